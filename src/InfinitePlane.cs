using UnityEngine;

[System.Serializable]
public class InfinitePlane : MonoBehaviour
{

	    /// <summary>
	    /// Empty placeholder script.
	    /// </summary>
	    public void  Start (){}
    
    // Update is called once per frame
    public void  Update (){}
}
