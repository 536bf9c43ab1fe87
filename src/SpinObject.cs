/*
 * Each trigger swings the object 90 degrees about z, 2 degrees per physics step over 45 steps. The
 * next trigger swings it back, and spinRight flips the direction.
 */
using UnityEngine;

public class SpinObject : TriggerObject
{
	public float speed = 10.0f;
	public bool buttonPressed;
	public bool spinRight;
	int releaseSteps = 0;
	int pressSteps = 0;
	void FixedUpdate()
	{
		if (spinRight == false)
		{
			if (releaseSteps > 0)
			{
				transform.Rotate(0, 0, 2);
				releaseSteps--;
			}
			if (pressSteps > 0)
			{
				transform.Rotate(0, 0, -2);
				pressSteps--;
			}
		}
		else
		{
			if (releaseSteps > 0)
			{
				transform.Rotate(0, 0, -2);
				releaseSteps--;
			}
			if (pressSteps > 0)
			{
				transform.Rotate(0, 0, 2);
				pressSteps--;
			}
		}
	}

	public override void performAction()
	{
		buttonPressed = !buttonPressed;

		if (buttonPressed == true)
		{
			// Reversing mid-swing undoes only the part already turned. Fifteen steps into a press,
			// 30 steps remain, so the release gets 15 steps back.
			pressSteps = 45 - releaseSteps;
			releaseSteps = 0;
		}
		else
		{
			releaseSteps = 45 - pressSteps;
			pressSteps = 0;
		}
	}
}
