using UnityEngine;

[System.Serializable]
public class Transparent : MonoBehaviour {

	// Use this for initialization		
	public void  Start ()
	{
	
	}
	
	// Update is called once per frame
	public void  Update ()
	{
	    // Alpha is written every frame, so anything else that changes the alpha is overwritten.
	    float alpha = 0.5f;
    	// Reading material gives this renderer its own material instance.
    	Color newColor = gameObject.GetComponent<Renderer>().material.color;
    	newColor.a = alpha;
    	gameObject.GetComponent<Renderer>().material.color = newColor;
	}
}
