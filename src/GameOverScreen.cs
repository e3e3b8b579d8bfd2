/*
 * Shows the saved score when the object wakes; on each frame with exactly one touch, a ray from
 * the main camera picks a scene to load by the hit object's name.
 */
using UnityEngine;

[System.Serializable]
public class GameOverScreen : MonoBehaviour
{
    private Ray ray;
    public RaycastHit hit;
    public TextMesh guiScore;


    // Use this for initialization
    public void  Awake ()
    {
	    // A missing key reads as 0, so the label shows 0 until a score is saved.
	    guiScore.text = ""+PlayerPrefs.GetInt("This_Score");
	}
    
    public void  Start (){}
    
    // Update is called once per frame
    public void  Update ()
    {
    if(Input.touchCount==1)
    {
    	ray=Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
    	if(Physics.Raycast(ray,out hit))
    		{
    			Debug.Log("GO---"+hit.transform.name);
    			if(hit.transform.name=="Play"){
	   			Application.LoadLevel("loading");
    			}
    			if(hit.transform.name=="Home"){
	   			Application.LoadLevel("Menu");
    			}
    		}
    }
    }
}
