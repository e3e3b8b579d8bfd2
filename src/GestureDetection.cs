/*
 * Turns the first touch into a jump, an attack or a lane change while PONMenu.playing is set. A
 * touch's Began phase records its start position and resets the per-touch latches. During Moved,
 * the first swipe that passes the distance and comfort-zone tests fires once, because moving
 * latches it. If nothing fired while moving, Ended re-tests with the final position. The statics
 * jumping and hitting are shared with the collision scripts and JumpSound, and jumpObject clears
 * both when the motion ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GestureDetection : MonoBehaviour {
	public float startTime;
	public Vector2 startPos;
	public Vector3 pointA;
	public float speed = 1.0f;
	public Transform arm;
	public bool couldBeSwipe;
	public float minSwipeDist;
	public float maxSwipeTime = 20000;
	public float minSwipeTime;
	/// <summary>
	/// Largest horizontal drift, in screen pixels, that still lets a touch count as an up or down
	/// swipe.
	/// </summary>
	public float comfortZoneVerticalSwipe = 350;
	public float comfortZoneHorizontalSwipe = 350;
	/// <summary>
	/// Minimum swipe length in screen pixels. Main sets it to 50, which replaces any inspector
	/// value.
	/// </summary>
	public float minSwipeDistance;
	public bool moving;
	public static bool jumping;
	public static bool hitting;
	public float swipedistance = 4;
	public float mynormalheight = 10;
	public float previousHeight;
	public GameObject iRadar;
	public AudioClip swordSound;
	public AudioClip jumpSound;
	/// <summary>
	/// Start assigns jumplength, attacklength and attackheight, so inspector values for these are
	/// replaced.
	/// </summary>
	public int jumplength;
	public int attacklength;
	public int attackheight;
	/// <summary>
	/// Set on Began and cleared when a Moved-phase gesture fires. Ended only tests the touch again
	/// while it is still true.
	/// </summary>
	public bool first;
	
	public virtual void goIdle()
	{
		// Plays "Idle" on any Transform in this hierarchy named "Lion_Run", this object included.
		foreach(Transform child in gameObject.GetComponentsInChildren (typeof(Transform)))
		{
			if (child.name=="Lion_Run") 
			{
				child.GetComponent<Animation>().Play("Idle");
			}
		}
	}
	
	public virtual void updateSwipe(bool right)
	{
		// A 0.1 s sideways move of 3.5 units, computed from the current position.
		if (right) StartCoroutine (MoveObject(transform,transform.position, new Vector3(transform.position.x + 3.5f, transform.position.y, transform.position.z), 0.1f));
		else StartCoroutine (MoveObject(transform,transform.position, new Vector3(transform.position.x - 3.5f, transform.position.y, transform.position.z), 0.1f));
	}

	/// <summary>
	/// Same clamped lerp as MoveObject. It moves both the jump and the attack's lunge, so when it
	/// ends the hero has landed and the attack is over.
	/// </summary>
	public virtual IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		var i= 0.0f;
		var rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		jumping=false;
		hitting=false;
	}

	/// <summary>
	/// Clamped lerp like jumpObject, but it leaves jumping and hitting untouched.
	/// </summary>
	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) 
	{
		var i= 0.0f;
		var rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	public virtual void Start () 
	{
		jumplength=6;
		attacklength=3;
		attackheight=0;
		Main();
	}
	
	public virtual void Update () {
		// Only touches[0] is read; any other fingers are ignored.
		if ((Input.touchCount > 0) && PONMenu.playing) 
		{
			Touch t = Input.touches[0];
			var phase= t.phase;
			if (phase ==TouchPhase.Began) {
				first=true;	
				moving=false;
				startPos = t.position;
				startTime = Time.time;
			}
			else if (phase ==TouchPhase.Moved) {
				
				var elapsedDistance = (t.position - startPos).magnitude;
				Debug.Log(elapsedDistance + " Moved " + minSwipeDistance);
				
				// Tests run in the order up, down, left, right, and moving makes the first match
				// win. A diagonal with dx 100 and dy 80 is 128 px long and has |dx| under 350, so
				// it jumps.
				if (Mathf.Abs (t.position.x - startPos.x) < comfortZoneVerticalSwipe && elapsedDistance > minSwipeDistance && Mathf.Sign (t.position.y - startPos.y) > 0 && !moving) 
				{
					first=false;
					moving=true;
					Debug.Log("--UPWARDS");
					
					// A jump only starts while jumping is false. jumpObject clears it on landing.
					if(!jumping)
					{
						if(iRadar!=null)
						iRadar.transform.GetComponent<Animation>().Play("jump");

			
						// The jump moves forward jumplength (6) in z over 0.2 s with no change in
						// y; the "jump" animation supplies the visual lift.
						StartCoroutine (jumpObject(transform,transform.position,new Vector3(transform.position.x, transform.position.y, transform.position.z+jumplength),0.2f));
						gameObject.GetComponent<AudioSource> ().volume = 1;
						gameObject.GetComponent<AudioSource> ().PlayOneShot(jumpSound);
						
						
						// The coroutine yields before it can finish, so its clearing of jumping
						// always runs after this assignment.
						jumping=true;
						

					}
				}
				
				if (Mathf.Abs (t.position.x - startPos.x) < comfortZoneVerticalSwipe && elapsedDistance > minSwipeDistance && Mathf.Sign (t.position.y - startPos.y) < 0 && !moving) 
				{
					// Attacks are accepted only while the hero's z is above -3.
					if(transform.position.z>-3)
					{
						// Read by the collision scripts to decide kill or game over. jumpObject
						// clears it when the lunge ends.
						hitting=true;
						first=false;
						moving=true;
						gameObject.GetComponent<AudioSource> ().volume = 1;
						gameObject.GetComponent<AudioSource> ().PlayOneShot(swordSound);
						if(iRadar!=null)
						{
							iRadar.transform.GetComponent<Animation>().Play("attack 4");
							// The lunge goes attacklength (3) forward in z and attackheight (0)
							// up; when it ends, jumpObject clears hitting.
							StartCoroutine (jumpObject(transform,transform.position,new Vector3(transform.position.x, transform.position.y+attackheight, transform.position.z+attacklength),0.2f));

							arm.GetComponent<Renderer>().enabled=true;
						}
					}
				}
				// Lane bounds: from x = 0 a left swipe reaches -3.5, and then x > -2 fails, so no
				// further left step is taken.
				if (Mathf.Abs (t.position.y - startPos.y) < comfortZoneHorizontalSwipe && elapsedDistance > minSwipeDistance && Mathf.Sign (t.position.x - startPos.x) < 0 && !moving) 
				{
					if(transform.position.x>-2)
					{
						first=false;
						moving=true;
						updateSwipe(false);
					}
				}
				if (Mathf.Abs (t.position.y - startPos.y) < comfortZoneHorizontalSwipe && elapsedDistance > minSwipeDistance && Mathf.Sign (t.position.x - startPos.x) > 0 && !moving) 
				{
					// Mirror bound: from x = 0 a right swipe reaches 3.5, and then x < 2 blocks
					// another step.
					if(transform.position.x<2)
					{
						first=false;
						moving=true;
						updateSwipe(true);
					}
				}
			}
			else if (phase ==TouchPhase.Ended) {
				// first still true means no gesture fired during Moved, for example a flick whose
				// movement is only reported at Ended, so the final position is classified here.
				if(first)
				{
				var elapsedDistance = (t.position - startPos).magnitude;
				Debug.Log(elapsedDistance + " Ended " + minSwipeDistance);
				
				if (Mathf.Abs (t.position.x - startPos.x) < comfortZoneVerticalSwipe && elapsedDistance > minSwipeDistance && Mathf.Sign (t.position.y - startPos.y) > 0 && !moving) 
				{
					
					moving=true;
					if(!jumping)
					{
						
						if(iRadar!=null)
							iRadar.transform.GetComponent<Animation>().Play("jump");
							
						StartCoroutine (jumpObject(transform,transform.position,new Vector3(transform.position.x, transform.position.y, transform.position.z+jumplength),0.2f));
						gameObject.GetComponent<AudioSource> ().volume = 1;
						gameObject.GetComponent<AudioSource> ().PlayOneShot(jumpSound);
						
						jumping=true;
						

					}
				}
				
				if (Mathf.Abs (t.position.x - startPos.x) < comfortZoneVerticalSwipe && elapsedDistance > minSwipeDistance && Mathf.Sign (t.position.y - startPos.y) < 0 && !moving) 
				{
					if(transform.position.z>-3)
					{
						hitting=true;
						moving=true;

						gameObject.GetComponent<AudioSource> ().volume = 1;
						gameObject.GetComponent<AudioSource> ().PlayOneShot(swordSound);

						if(iRadar!=null)
						{
							iRadar.transform.GetComponent<Animation>().Play("attack 4");
						
							StartCoroutine (jumpObject(transform,transform.position,new Vector3(transform.position.x, transform.position.y+attackheight, transform.position.z+attacklength),0.2f));
							arm.GetComponent<Renderer>().enabled=true;
						}
					}
				}
				if (Mathf.Abs (t.position.y - startPos.y) < comfortZoneHorizontalSwipe && elapsedDistance > minSwipeDistance && Mathf.Sign (t.position.x - startPos.x) < 0 && !moving) 
				{
					if(transform.position.x>-2)
					{
						moving=true;
						updateSwipe(false);
					}
				}
				if (Mathf.Abs (t.position.y - startPos.y) < comfortZoneHorizontalSwipe && elapsedDistance > minSwipeDistance && Mathf.Sign (t.position.x - startPos.x) > 0 && !moving) 
				{
					if(transform.position.x<2)
					{
						moving=true;
						updateSwipe(true);
					}
				}
				}
				
			}
		}

		// Recorded every frame, whether or not a touch is active.
		previousHeight=transform.position.y;
	}


	/// <summary>
	/// Called from Start; fixes both distance thresholds at 50 pixels and minSwipeTime at 0.
	/// </summary>
	public virtual void Main() {
		minSwipeDist = 50;
		minSwipeTime = 0;
		minSwipeDistance = 50;
		
	}
}
