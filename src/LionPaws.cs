/*
 * When the object starts, plays the paw clip at full volume only if it begins at z greater than 0.
 */
using UnityEngine;

[System.Serializable]
public class LionPaws : MonoBehaviour {

	public AudioClip paw;

	public virtual void Start () 
	{
		if(transform.position.z>0)
		{
		gameObject.GetComponent<AudioSource>().volume=1;
		gameObject.GetComponent<AudioSource>().PlayOneShot(paw);
		}
	}
	
	public virtual void Update () 
	{
	
	}
}
