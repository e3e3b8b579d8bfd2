/*
 * Plays the Lion's Attack animation once, on the first trigger contact with an object named Bip01
 * Pelvis while PONMenu.playing is set.
 */
using UnityEngine;

[System.Serializable]
public class WarrierCollider : MonoBehaviour
{
    public AudioClip crySound;
    public AudioClip hitSound;
    public GameObject Lion;
    public bool flag;
    
    
    public void  Start ()
    {
		flag = true;
    }
    
    public void  OnTriggerEnter ( Collider  other  )
    {
    	Debug.Log ("TRIGGER "+gameObject.name+" with "+other.gameObject.name);
    	if(other.gameObject.name=="Bip01 Pelvis" && PONMenu.playing && flag)
    	{
    		// Clearing flag and disabling this collider keep later contacts from replaying the
    		// attack.
    		flag = false;
    		Lion.GetComponent<Animation>().Play("Attack");
    		Debug.Log ("anim");
    		GetComponent<Collider>().enabled = false;
    	}    
    }
}
