/*
 * Places the selected cat on this button when the button is clicked. It hands the manager's
 * catpower to the ButtonBehaviour on the same object and clears the selection. It then swaps the
 * chosen selector for a grey copy at the same pose.
 */
using UnityEngine;

public class CatSpawner : MonoBehaviour
{
	private Camera camera;
	private GameManager manager;

	void Start () {
		manager = GameObject.Find ("GameManager").GetComponent<GameManager>();

		camera = (Camera)FindObjectOfType(typeof(Camera));
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0) && manager.catpower != 0)
		{
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.collider.gameObject == this.gameObject) {
					ButtonBehaviour bb = this.gameObject.GetComponent<ButtonBehaviour>();
					bb.catSpeed = manager.catpower;
					bb.catFound = true;
					bb.showPawUp();
					manager.catpower = 0;
					// The grey copy is spawned from manager.cat's transform before that object is
					// destroyed.
					Instantiate(Resources.Load("Prefabs/Cat_Selector_Grey"), manager.cat.transform.position, manager.cat.transform.rotation);
					Destroy(manager.cat);
				}
			}
		}
	}
}
