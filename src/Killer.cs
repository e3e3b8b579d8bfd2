/*
 * Objects placed beyond z 1050 when they wake are destroyed lifeTime seconds later; others are
 * left alone.
 */
using UnityEngine;

[System.Serializable]
public class Killer : MonoBehaviour
{
	public float lifeTime = 60;

	public void Awake(){
		if(gameObject.transform.position.z > 1050){
			Destroy(gameObject, lifeTime);
			Debug.Log("Killing "+gameObject.name+"  "+lifeTime);
		}
	}
}
