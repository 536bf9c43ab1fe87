using UnityEngine;

/// <summary>
/// Removes anything that collides with it.
/// </summary>
public class Destroyer : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnCollisionEnter(Collision coll)
	{
		Destroy(coll.gameObject);
	}
}
