/*
 * Handles the same pelvis-trigger contest as the lion script, but for a warrior. A touch during an
 * attack plays monstercry and "Die02" and slides the container 3 left and 15 forward in z. A touch
 * without an attack, while the warrior is not killed, ends the run. On that loss the script also
 * disables this collider, zeroes UpdaterScript.carSpeed and cross-fades the warrior to "idle".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CollisionWarriorResult : MonoBehaviour {

	public AudioClip manSound;
	public AudioClip kickSound;
	public AudioClip monstercry;
	public GameObject iRadar;
	public GameObject LionContainer;

	public bool killed;
	
	public virtual void Start () 
	{
		killed=false;
	}

	/// <summary>
	/// Clamped lerp over time seconds; after the final step Vector3.Lerp holds the object on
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
				gameObject.GetComponent<AudioSource> ().volume = 1;
				gameObject.GetComponent<AudioSource> ().PlayOneShot (monstercry);
				killed=true;
				Debug.Log ("Howling1 ");
				gameObject.GetComponent<Animation> ().Play ("Die02");
				Debug.Log ("Howling2 ");
				
				// LionContainer is moved from this warrior's current position, so the offset is
				// relative to where the hit happened.
				StartCoroutine (MoveObject(LionContainer.transform,transform.position, new Vector3(transform.position.x-3,transform.position.y, transform.position.z+15), 0.3f));
				
				Debug.Log ("Howled ");
				
				
			} 
			
			else if (!GestureDetection.hitting  && !killed) 
			{
				gameObject.GetComponent<AudioSource> ().volume = 1;
				gameObject.GetComponent<AudioSource> ().PlayOneShot(kickSound);
				gameObject.GetComponent<AudioSource> ().PlayOneShot(manSound);
				GestureDetection.jumping=false;
				PONMenu.playing=false;
				PONMenu.first=false;
				iRadar.GetComponent<Animation> ().CrossFade ("death", 0);
				// With the collider disabled, OnTriggerEnter cannot fire again for this warrior
				// after the loss.
				gameObject.GetComponent<Collider>().enabled=false;
				// Setting the static speed to 0 stops whatever UpdaterScript drives with it.
				UpdaterScript.carSpeed=0;
				gameObject.GetComponent<Animation> ().CrossFade ("idle", 0.8f);


			}
		}
	}
}
