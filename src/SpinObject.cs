using UnityEngine;

/// <summary>
/// Each press turns the object 90 degrees, 45 steps of 2, alternating between two positions.
/// </summary>
public class SpinObject : TriggerObject
{
	public float speed = 10.0f;
	public bool buttonPressed;
	public bool spinRight;
	int i = 0;
	int j = 0;
	void FixedUpdate()
	{
		if (spinRight == false)
		{
			if (i > 0)
			{
				transform.Rotate(0, 0, 2);
				i--;
			}
			if (j > 0)
			{
				transform.Rotate(0, 0, -2);
				j--;
			}
		}
		else
		{
			if (i > 0)
			{
				transform.Rotate(0, 0, -2);
				i--;
			}
			if (j > 0)
			{
				transform.Rotate(0, 0, 2);
				j--;
			}
		}
	}

	public override void performAction()
	{
		buttonPressed = !buttonPressed;

		if (buttonPressed == true)
		{
			// Starting from 45 minus the steps still owed lets a press during a turn reverse it
			// from the current angle.
			j = 45 - i;
			i = 0;
		}
		else
		{
			i = 45 - j;
			j = 0;
		}
	}
}
