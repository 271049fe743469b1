/*
 * Counts up 15 per second and loads scene index 1 after about 5.3 seconds.
 */
using UnityEngine;

public class Loading_screen : MonoBehaviour {

		private float actual;

		void Start () {
			
		}
		
		void Update () {
			
			actual += Time.deltaTime*15.0f;
			
			if (actual >= 80.0f) {
				Application.LoadLevel (1);
			}
		}
}
