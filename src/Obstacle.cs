/*
 * Destroys any object that collides with this one, whatever its tag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Obstacle : MonoBehaviour
{
	void OnCollisionEnter(Collision coll)
	{
		Destroy(coll.gameObject);
	}
}
