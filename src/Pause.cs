using UnityEngine;

[System.Serializable]
public class Pause : MonoBehaviour
{
    private Ray ray;
    public RaycastHit hit;
    public TextMesh pauseButton;
    public bool paused;


    // Use this for initialization
    public void  Awake ()
    {
	}
    
    public void  Start ()
    {
    	paused = false;
    	Time.timeScale = 1;
    }
    
    // Update is called once per frame
    public void  Update ()
    {
    // Follows the same single-tap raycast pattern as the menus.
    if(Input.touchCount==1)
    {
    	ray=Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
    	if(Physics.Raycast(ray,out hit))
    		{
    			Debug.Log("Menu--"+hit.transform.name+"  "+Input.GetTouch(0).phase);
    			if(hit.transform.name=="Pause"){
    				// A tap pauses the game's time, the next tap resumes it.
    				if( TouchPhase.Began == Input.GetTouch(0).phase){
    					paused = !paused;
    					Time.timeScale = paused ? 0 : 1;
    					pauseButton.text = paused ? "Resume" : "Pause";
    				}
    			}
    		}
    }
    }
}
