using UnityEngine;

public class textureChange : MonoBehaviour {
	public Save_score saves;
	
	public Material[] materials;
	// Use this for initialization
	void Start () {
		// texture_model must be a valid index into materials, from 0 to Length - 1.
		this.transform.renderer.material = materials[saves.texture_model];
	}
	
	// Update is called once per frame
	void Update () {
	}
}
