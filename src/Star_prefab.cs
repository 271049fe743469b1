/*
 * Spins a collectible star about its up axis; on any trigger contact it spawns the particle
 * prefab, turns off its own collider and renderer, and adds one to the shared star count.
 */
using UnityEngine;

public class Star_prefab : MonoBehaviour {
	public Save_score saves;
	public Transform particles;
	private int speed=50;
	// Use this for initialization
	void Start () {
		saves.current_stars = 0;
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.Rotate(Vector3.up* Time.deltaTime*speed);
	}
	void OnTriggerEnter(Collider other)
	{
		Instantiate(particles,this.transform.position, Quaternion.identity);
		
		this.transform.collider.enabled = false;
		this.transform.renderer.enabled = false;
		
		add_coin();
	}
	void add_coin()
	{
		saves.current_stars =  saves.current_stars+1;
	}
}
