/*
 * On each trigger, spawns an item half a unit below itself: timesTrash trash objects in a row,
 * then one coin, and then the count restarts.
 */
using UnityEngine;

public class Factory : TriggerObject
{
	public GameObject pre_trash;
	public GameObject pre_coin;
	private GameObject myTrashClone;
	private GameObject myCoinClone;
	private int countTrash;

	
	public float firstspawn = 2;
	public float frequenze = 2;
	public int timesTrash = 1;
	private Vector3 spawnPos;


	// Use this for initialization
	void Start()
	{
		countTrash = timesTrash;
		spawnPos = new Vector3(this.transform.position.x, this.transform.position.y - 0.5f, this.transform.position.z);

	}

	public override void performAction()
	{
		
		// With timesTrash 2, calls produce trash, trash, coin, trash, trash, coin. With 0, every
		// call produces a coin.
		if (countTrash > 0)
		{
			myTrashClone = (GameObject)Instantiate(pre_trash, spawnPos, Quaternion.Euler(Vector3.right * 90));
			countTrash = countTrash - 1;
		}
		else if (countTrash == 0) {
			myCoinClone = (GameObject)Instantiate(pre_coin, spawnPos, Quaternion.Euler(Vector3.right * 90));
			countTrash = timesTrash;
		}
	}
}
