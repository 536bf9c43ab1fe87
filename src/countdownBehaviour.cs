/*
 * While the game runs, shows the remaining time truncated to whole seconds and counts it down by
 * frame time. Once it reaches zero, the active scene is reloaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class countdownBehaviour : MonoBehaviour
{
	private TextMesh tMesh;
	public float timeLeft;
	public GameManager manager;
	// Use this for initialization
	void Start()
	{
		tMesh = gameObject.GetComponent<TextMesh>();
	}

	// Update is called once per frame
	void Update()
	{
		if (manager.gameStarted)
		{
			tMesh.text = "Time left:\n" + ((int)timeLeft) + " seconds.";
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0)
			{
				SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
			}
		}
	}
}
