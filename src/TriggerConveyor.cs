using UnityEngine;

/// <summary>
/// Reverses a belt by swapping its tag, which ConveyorBehaviour reads while objects touch it.
/// </summary>
public class TriggerConveyor : TriggerObject
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public override void performAction()
	{
		print("change direction");
		// Objects tagged as neither belt are left unchanged.
		if (this.gameObject.tag == "conveyorRight")
		{
			this.gameObject.tag = "conveyorLeft";
		}
		else if (this.gameObject.tag == "conveyorLeft")
		{
			this.gameObject.tag = "conveyorRight";
		}
	}
}
