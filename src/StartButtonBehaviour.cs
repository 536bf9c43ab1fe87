/*
 * Starts and restarts the game from a clickable sprite, and Start forces gameStarted off. A click
 * acts only when exactly three Button-tagged objects have a cat placed. The first accepted click
 * starts the game and shows the reset sprite. The next accepted click reloads the active scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartButtonBehaviour : MonoBehaviour {

	public GameManager manager;
	public Camera camera;
	public Sprite startButton;
	public Sprite resetButton;
	private SpriteRenderer Srenderer;
	private GameObject[] buttons;
	int allSet = 0;

	// Use this for initialization
	void Start () {
		Srenderer = GetComponent<SpriteRenderer>();
		manager.gameStarted = false;
		Srenderer.sprite = startButton;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.collider.gameObject == this.gameObject) {
					allSet = 0;
						//get all buttons
					buttons = GameObject.FindGameObjectsWithTag("Button");
					// Every object tagged Button must carry a ButtonBehaviour, because its
					// catFound is read directly.
					foreach(GameObject button in buttons){
						if(button.GetComponent<ButtonBehaviour>().catFound){
							allSet++;
						}
					}

					if(allSet == 3){
						manager.gameStarted = !manager.gameStarted;
					if(Srenderer.sprite == startButton){
						Srenderer.sprite = resetButton;
					} else { SceneManager.LoadScene (SceneManager.GetActiveScene().name); }
					}
				} 
			}
		}
	}
}
