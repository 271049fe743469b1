/*
 * Draws two fixed text labels on screen through immediate-mode GUI.
 */
using UnityEngine;

public class Follow_UI : MonoBehaviour {
	
	void OnGUI(){
		GUILayout.Label("Bear revenge!!");
		GUILayout.Label("Basic follow script, with randomized animator.speed to unsync followers");
	}
}
