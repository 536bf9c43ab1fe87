/*
 * While this object touches a tagged conveyor, it is carried along its local x axis. conveyorRight
 * sets speed to 2 and conveyorLeft sets it to -2.
 */
using UnityEngine;

public class ConveyorBehaviour : MonoBehaviour
{
	public float speed = 2.0f;
	bool onConveyor = false;
	bool right = false;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// The direction comes only from the sign of speed, which the collision handlers set.
		if (onConveyor == true)
		{
			if (right == true)
			{
				transform.Translate(Vector2.right * speed * Time.deltaTime);

			}
			else
			{
				transform.Translate(Vector2.right * speed * Time.deltaTime);
			}
		}
	}

	void OnCollisionEnter(Collision coll)
	{
		if (coll.gameObject.tag == "conveyorRight")
		{
			onConveyor = true;
			speed = 2;
			right = true;

		}
		else if (coll.gameObject.tag == "conveyorLeft")
		{
			onConveyor = true;
			speed = -2;
			right = false;

		}
	}

	/// <summary>
	/// Re-reading the tag on every contact frame picks up a conveyor whose tag changes while the
	/// object rests on it.
	/// </summary>
	void OnCollisionStay(Collision coll)
	{
		if (coll.gameObject.tag == "conveyorRight")
		{
			
			onConveyor = true;
			speed = 2;
			right = true;
		}
		else if (coll.gameObject.tag == "conveyorLeft")
		{
			
			onConveyor = true;
			speed = -2;
			right = false;
		}
	}

	void OnCollisionExit(Collision coll)
	{
		if (coll.gameObject.tag == "conveyorRight" || coll.gameObject.tag == "conveyorLeft")
		{
			onConveyor = false;
		}
	}
}
