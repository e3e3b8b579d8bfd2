using UnityEngine;

[System.Serializable]
public class MenuRun : MonoBehaviour
{

    /// <summary>
    /// Static and not serialized, so the Inspector cannot change it and every instance shares one
    /// speed.
    /// </summary>
    [System.NonSerialized]
    public static float forwardSpeed = 21;
    

    // Use this for initialization
    public void  Start ()
    {
    }
    
    // Update is called once per frame
    public void  Update (){
	// Scaled by deltaTime, so it moves 21 units per second whatever the frame rate.
	transform.Translate (Vector3.forward*Time.deltaTime*forwardSpeed);   		
    }
}
