/*
 * Plays the angrySound clip at volume 0.2 on each frame where GestureDetection.jumping turns from
 * false to true; previousJump remembers the last value.
 */
using UnityEngine;

[System.Serializable]
public class JumpSound : MonoBehaviour {


	public AudioClip angrySound;
	public bool previousJump;

	public virtual void Start () 
	{
		GetComponent<AudioSource>().clip=angrySound;
	}
	
	public virtual void Update () 
	{
	
		if(GestureDetection.jumping && previousJump==false)
		{
			GetComponent<AudioSource>().volume=.2f;
			GetComponent<AudioSource>().Play();
		}
		previousJump=GestureDetection.jumping;

	}
}
