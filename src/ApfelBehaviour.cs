/*
 * Moves a catcher transform one unit along z each time the trigger fires, range steps toward
 * positive z and then range steps back. It loads the win scene when a Coin hits it and destroys
 * any Trash.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ApfelBehaviour : TriggerObject
{

	public Transform catcher;
	public float catcherSpeed = 0.0f;
	public int range = 0;
	public float frequence = 0;
	public bool toTop = true;
	int run_count;
	// Use this for initialization
	void Start () {
		run_count = range;
	}
	
	/// <summary>
	/// The direction flips on the call that takes the last step. With range 2, calls go up, up,
	/// down, down, up. With range 0, nothing moves.
	/// </summary>
	public override void performAction () {

		if (run_count > 0 && toTop == true) {
			Debug.Log("UP");
			catcher.transform.position = new Vector3(catcher.transform.position.x, catcher.transform.position.y, catcher.transform.position.z + 1);
			run_count = run_count - 1;
			if (run_count == 0) {
				toTop = false;
				run_count = range;
			}
		} else if (run_count > 0 && toTop == false) {
			Debug.Log("DOWN");
			catcher.transform.position = new Vector3(catcher.transform.position.x, catcher.transform.position.y, catcher.transform.position.z - 1);
			run_count = run_count - 1;
			if (run_count == 0) {
				toTop = true;
				run_count = range;
			}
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
