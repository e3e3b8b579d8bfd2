/*
 * Re-issues a 0.2 s cross-fade to "Walk" every frame, which keeps the object walking.
 */
using UnityEngine;

[System.Serializable]
public class GameOverAnimation : MonoBehaviour {
	
	public virtual void Start () {}
	
	public virtual void Update () 
	{
		
		gameObject.GetComponent<Animation>().CrossFade("Walk", 0.2f);
	}
}
