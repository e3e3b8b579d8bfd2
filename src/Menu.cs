using UnityEngine;

[System.Serializable]
public class Menu : MonoBehaviour
{
    private Ray ray;
    public RaycastHit hit;
    public TextMesh guiScore;
    public TextMesh volButton;


    // Use this for initialization
    public void  Awake ()
    {
	    guiScore.text = ""+PlayerPrefs.GetInt("Lion_Score");
	}
    
    public void  Start ()
    {
	    // The stored key sets the volume and the label: 0 is ON, 1 is OFF.
	    if(PlayerPrefs.GetInt("volumeKey",0) == 0){
	    	AudioListener.volume = 1;
	    	volButton.text="Sound : ON";
	    }
    	else{
    		AudioListener.volume = 0;
    		volButton.text="Sound : OFF";
    	}
    }
    
    // Update is called once per frame
    public void  Update ()
    {
    if(Input.touchCount==1)
    {
    	ray=Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
    	if(Physics.Raycast(ray,out hit))
    		{
    			Debug.Log("Menu--"+hit.transform.name+"  "+Input.GetTouch(0).phase);
    			if(hit.transform.name=="Play"){
    				// Each button acts only on TouchPhase.Began, so a held finger does not fire it
    				// again every frame.
    				if( TouchPhase.Began == Input.GetTouch(0).phase)
	   					Application.LoadLevel("loading");
    			}
    			if(hit.transform.name=="Exit"){
    				if( TouchPhase.Began == Input.GetTouch(0).phase)
	   					Application.Quit();
    			}
    			// Tapping Title skips the loading scene and opens Game directly.
    			if(hit.transform.name=="Title"){
    				if( TouchPhase.Began == Input.GetTouch(0).phase){
						Application.LoadLevel("Game");
    				}
    			}
    			if(hit.transform.name=="Rate"){
    				if( TouchPhase.Began == Input.GetTouch(0).phase)	
						Application.OpenURL ("market://details?id=com.example.games.runner");
    			}
    			if(hit.transform.name=="Volume"){
    				if( TouchPhase.Began == Input.GetTouch(0).phase){
	    				// Key 0 (ON) sets volume 0 and stores 1, key 1 (OFF) sets volume 1 and stores
	    				// 0; the label set here matches the new volume.
	    				if(PlayerPrefs.GetInt("volumeKey",0) == 0){
	    					AudioListener.volume = 0;
	    					PlayerPrefs.SetInt("volumeKey",1);
	    					volButton.text="Sound : OFF";
	    				}
	    				else{
	    					AudioListener.volume = 1;
	    					PlayerPrefs.SetInt("volumeKey",0);
	    					volButton.text="Sound : ON";
	    				}
    				}
    			}
    		}
    }
    }
}
