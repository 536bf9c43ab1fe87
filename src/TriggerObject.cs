using UnityEngine;

/// <summary>
/// Base for anything a button can trigger; subclasses override performAction.
/// </summary>
public class TriggerObject : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public virtual void performAction()
	{
		print("berk");
	}
}
