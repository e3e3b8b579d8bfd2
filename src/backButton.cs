/*
 * When Escape is pressed away from home, this ends play, sets the back-home switch and shows an
 * ad. At home, it quits only when this is not the first visit and play is off.
 */
using UnityEngine;

[System.Serializable]
public class backButton : MonoBehaviour {

	public string playerName = "currentActivity";
	public bool once;
	public callad adComp;

	public void Start(){
		once = false;
	}

	public void Update () {
		once = false;
        if (Input.GetKeyDown(KeyCode.Escape)) 
        {
            if(!PONMenu.home){
            	PONMenu.backhomeswitch = true;
            	PONMenu.playing = false;
            	adComp.showad();
            }	
            else if(PONMenu.home && !PONMenu.first && !PONMenu.playing)
            	Application.Quit();
        }
		
	}
}
