/*
 * Spins the object about its local z axis, negatively, by speed degrees per second.
 */
using UnityEngine;

public class Loop_rotate : MonoBehaviour {

		public int speed;

		void Start () {
			
		}
		
		void Update () {
			this.transform.Rotate (Vector3.back * Time.deltaTime * speed);
		}
}
