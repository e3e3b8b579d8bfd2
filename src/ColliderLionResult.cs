/*
 * Decides the outcome when the hero's "Bip01 Pelvis" enters this trigger during play. If
 * GestureDetection.hitting shows an attack lunge is in progress, the lion is marked killed, howls
 * and its container is slid away. Otherwise, unless it was already killed, kick and tick sounds
 * play and the run ends: PONMenu.playing and GestureDetection.jumping are cleared and iRadar
 * cross-fades to "death".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ColliderLionResult : MonoBehaviour 
{

	public AudioClip ticSound;
	public AudioClip kickSound;
	public AudioClip lion_death;
	public GameObject iRadar;
	public GameObject LionContainer;

	public bool killed;

	public virtual void Start () 
	{
		killed=false;
	}

	/// <summary>
	/// Advances i by Time.deltaTime / time each frame. With time 0.3 that is about 0.3 s of frames.
	/// The last step can push i past 1, but Vector3.Lerp clamps, so the object stops exactly on
	/// endPos.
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

	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name=="Bip01 Pelvis" && PONMenu.playing) 
		{
			Debug.Log ("Touch ");
			if (GestureDetection.hitting) 
			{

				killed=true;
				Debug.Log ("Howling ");
				gameObject.GetComponent<AudioSource> ().volume = 1;
				gameObject.GetComponent<AudioSource> ().PlayOneShot (lion_death);

				if(gameObject.GetComponent<Animation>().IsPlaying("walk"))
				{
					gameObject.GetComponent<Animation>().Stop("walk");
				}
				gameObject.GetComponent<Animation>().Play ("Howl");
				Debug.Log ("Howling ");
			
				// Moves LionContainer rather than this object, starting from this object's
				// position and ending 2 units left and 7 forward in z.
				StartCoroutine (MoveObject (LionContainer.transform, transform.position, new Vector3 (transform.position.x-2, transform.position.y, transform.position.z + 7), 0.3f));
				
				Debug.Log ("Howled ");

				
			} 

			else if (!GestureDetection.hitting && !killed) 
			{
				// The !killed check keeps a lion that has already been killed from ending the game
				// if the hero touches it again.
				gameObject.GetComponent<AudioSource> ().volume = 1;
				gameObject.GetComponent<AudioSource> ().PlayOneShot (kickSound);
				gameObject.GetComponent<AudioSource> ().PlayOneShot (ticSound);
				GestureDetection.jumping = false;
				PONMenu.playing = false;
				PONMenu.first = false;
				iRadar.GetComponent<Animation> ().CrossFade ("death", 0);
			}


		}
	}




}
