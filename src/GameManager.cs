/*
 * Holds shared game state and the cat selection. At start it places three cat selectors in a row.
 * A click on one stores its power and object in catpower and cat for a button to take. Buttons and
 * the countdown read gameStarted, and the start button toggles it.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public GameObject cat_selector_prefab;
	public GameObject slow_cat_selector_prefab;
	public GameObject normal_cat_selector_prefab;
	public GameObject fast_cat_selector_prefab;
	public Camera camera; 

	GameObject cat_1;
	GameObject cat_2;
	GameObject cat_3;

	public GameObject cat;
	public int catpower = 0;
	public int tmp_catpower = 0;
	public bool gameStarted = false;


	// Use this for initialization
	void Start () {
		// The selectors end up at x -8, -5.5 and -3, with the same y and z.
		Vector3 catpos = new Vector3 (-8f, 0.0f, 7.1f);
		cat_1 = (GameObject)Instantiate (slow_cat_selector_prefab, catpos, Quaternion.Euler (Vector3.right * 90));
		cat_2 = (GameObject)Instantiate (normal_cat_selector_prefab, catpos, Quaternion.Euler (Vector3.right * 90));
		cat_3 = (GameObject)Instantiate (fast_cat_selector_prefab, catpos, Quaternion.Euler (Vector3.right * 90));
		cat_2.transform.position = new Vector3 (cat_2.transform.position.x + 2.5f, cat_2.transform.position.y, cat_2.transform.position.z);
		cat_3.transform.position = new Vector3 (cat_3.transform.position.x + 5f, cat_3.transform.position.y, cat_3.transform.position.z);
	 

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast(ray, out hit))
			{

				if (hit.collider.gameObject == cat_1) {
					// The powers 10, 20 and 50 match the speeds that ButtonBehaviour recognises.
					catpower = 10;
					cat = cat_1;
						
				}
				else if (hit.collider.gameObject == cat_2) {
					catpower = 20;
					cat = cat_2;

					
				}
				else if (hit.collider.gameObject == cat_3) {
					catpower = 50;
					cat = cat_3;

				}
			}
		}
	}
}
