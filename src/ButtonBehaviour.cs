/*
 * Drives a cat-operated button once a cat is placed and the game has started. A timer fills by
 * catSpeed every physics step, raising the paw at the halfway mark. When the timer is full, it
 * plays the sound, lowers the paw and fires every linked trigger object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonBehaviour : MonoBehaviour
{
	AudioSource source;
	public TriggerObject[] reactiveObject;
	private SpriteRenderer spriterend;
	public Sprite[] sprites;
	public GameManager manager;
	public Animator  anim;

	public bool catFound = false;
	public int catSpeed = 0;
	private int triggerButtonTimer = 0;


	// Use this for initialization
	void Start()
	{
		source = GetComponent<AudioSource>();
		spriterend = GetComponent<SpriteRenderer>();
	}
	void FixedUpdate()
	{
		if (manager.gameStarted)
		{

			if (catFound == true)
			{
				// With catSpeed 50 the paw rises after 35 fixed steps and fires after 70. With
				// catSpeed 10 it takes 175 and 350 steps.
				triggerButtonTimer = triggerButtonTimer + catSpeed;
				if(triggerButtonTimer >= 1750){
					showPawUp();
				}

				if (triggerButtonTimer >= 3500)
				{
					triggerButtonTimer = 0;
					foreach (TriggerObject obj in reactiveObject)
					{
						source.Play();
						showPawDown();
						obj.performAction();
					}
				}
			}
		}
	}
	public void showPawUp()
	{
		// sprites holds raised paws at 0 to 2 and lowered paws at 3 to 5, for speeds 10, 20 and
		// 50. Any other speed leaves the sprite unchanged.
		if (catSpeed == 10) { spriterend.sprite = sprites[0]; }
		else if (catSpeed == 20) { spriterend.sprite = sprites[1]; }
		else if (catSpeed == 50) { spriterend.sprite = sprites[2]; }
		
	}
	public void showPawDown()
	{
		if (catSpeed == 10) { spriterend.sprite = sprites[3]; }
		else if (catSpeed == 20) { spriterend.sprite = sprites[4]; }
		else if (catSpeed == 50) { spriterend.sprite = sprites[5]; }
	}
	public void animate()
	{
		if (catSpeed == 10) {
			anim.SetBool("isFast", false);
			anim.SetBool("isNormal", false);
			anim.SetBool("isSlow", true);
		} else if (catSpeed == 20) {
			anim.SetBool("isFast", false);
			anim.SetBool("isSlow", false);
			anim.SetBool("isNormal", true);
		} else if (catSpeed == 50) {
			anim.SetBool("isSlow", false);
			anim.SetBool("isNormal", false);
			anim.SetBool("isFast", true);
		}
	}
}
