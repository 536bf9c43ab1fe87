/*
 * Each trigger spawns an arrow prefab at the object's starting position, rotated 90 degrees about
 * x, and pushes it along world x with force speed.
 */
using UnityEngine;

public class ArrowSpawner : TriggerObject
{
	public GameObject arrowPrefab;
	private int run_count;
	public float speed = 0;
	public GameObject arrow;
	private Vector3 spawnPos;
	// Use this for initialization
	void Start () {
		spawnPos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
	}
	public override void performAction()
	{
		arrow = (GameObject)Instantiate(arrowPrefab, spawnPos, Quaternion.Euler(Vector3.right * 90));
		arrow.GetComponent<Rigidbody>().AddForce(speed, 0, 0);
	}
}
