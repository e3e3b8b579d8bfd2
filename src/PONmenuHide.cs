/*
 * Each frame sets which HUD and menu elements show from two static flags, PONMenu.playing and
 * PONMenu.home. Playing shows the pause button and the live score and coin. Home shows the tap
 * prompt and the menu score. Neither flag shows the round-end screen with the final score, the
 * final coin, and the home and play buttons. The high-score title is added only when the round
 * beat the stored record.
 */
using UnityEngine;

[System.Serializable]
public class PONmenuHide : MonoBehaviour
{
	public GUIText tap;
	public GUIText score;
	public GUIText coin;
	public GUIText finalScore;
	public GUIText finalCoin;
	public GUIText finalHsTitle;
	public GUIText mscore;	
	public GUIText mcoin;	
	public GUIText mscoreTitle;
	public Transform menu;
	public TextMesh pause;
	public TextMesh gohome;
	public TextMesh goplay;
	public GUITexture t1;
	public GUITexture t2;


    // Use this for initialization
    public void  Start (){}
    
    // Update is called once per frame
    public void  Update ()
    {
    if(PONMenu.playing)
    {
    	pause.gameObject.active = true;
    }
    else
    {
    	pause.gameObject.active = false;
    }
    
    if(PONMenu.home)
	{

	    tap.enabled = true;
	    mscore.enabled = true;	
	    mcoin.enabled = true;	
	    mscoreTitle.enabled = true;
		// t1 and t2 are only hidden here; nothing in this method turns them back on.
		t1.gameObject.active = false;
		t2.gameObject.active = false;
	}
	else
	{

	    tap.enabled = false;
	    mscore.enabled = false;	
	    mcoin.enabled = false;	
	    mscoreTitle.enabled = false;
	}
	
	
	
	
	if(PONMenu.playing)
	{

    	score.enabled = true; 
    	coin.enabled = true; 
    }
    else
    {

    	score.enabled = false; 
    	coin.enabled = false;
    }


    if(!PONMenu.playing && !PONMenu.home)
	{
		
		gohome.gameObject.active = true;
		goplay.gameObject.active = true;
		
		finalScore.gameObject.active = true;
		finalCoin.gameObject.active = true;

		// High_Score defaults to 0, so with no stored record any score above 0 shows the title.
		if(UpdaterScript.score > PlayerPrefs.GetInt("High_Score", 0))	       
			finalHsTitle.gameObject.active = true;      
	}
	else
	{

		gohome.gameObject.active = false;
		goplay.gameObject.active = false;
	
		finalScore.gameObject.active = false;
		finalCoin.gameObject.active = false;
		finalHsTitle.gameObject.active = false;
	} 
    
    }
}
