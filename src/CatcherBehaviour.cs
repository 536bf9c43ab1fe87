/*
 * Moves a catcher transform one unit along x per trigger, range steps toward negative x and then
 * range steps back. It loads the win scene when a Coin hits it and destroys any Trash.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CatcherBehaviour : TriggerObject
{

	public Transform catcher;
	public float catcherSpeed = 0.0f;
	public int range = 0;
	public float frequence = 0;
	public bool toLeft = true;
	int run_count;
	// Use this for initialization
	void Start()
	{
		run_count = range;
	}

	/// <summary>
	/// The reversal happens on the call after the last step, and that call also takes the first
	/// step back. With range 3, three calls move left, then the fourth flips and moves right.
	/// </summary>
	public override void performAction()
	{
		if (run_count > 0 && toLeft == true)
		{
			catcher.transform.position = new Vector3(catcher.transform.position.x - 1, catcher.transform.position.y, catcher.transform.position.z);
			run_count = run_count - 1;
		}
		else if (run_count == 0 && toLeft == true)
		{
			toLeft = false;
			run_count = range;
		}

		if (run_count > 0 && toLeft == false)
		{
			catcher.transform.position = new Vector3(catcher.transform.position.x + 1, catcher.transform.position.y, catcher.transform.position.z);
			run_count = run_count - 1;
		}
		else if (run_count == 0 && toLeft == false)
		{
			toLeft = true;
			run_count = range;
		}
	}

	void OnCollisionEnter(Collision coll)
	{
		if (coll.gameObject.tag == "Coin")
		{
			coll.gameObject.GetComponent<AudioSource>().Play();
			SceneManager.LoadScene("winScene");
		}
		else if (coll.gameObject.tag == "Trash") { Destroy(coll.gameObject); }
	}
}
