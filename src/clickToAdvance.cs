using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Any click loads the scene named Untitled.
/// </summary>
public class clickToAdvance : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			SceneManager.LoadScene ("Untitled");
		}

	}
}
