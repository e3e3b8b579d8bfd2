using UnityEngine;

[System.Serializable]
public class PONMenu : MonoBehaviour
{
	public static bool playing;
	public static bool home;
	public static bool first;
	public static bool backhomeswitch;

	public virtual void Start () 
	{
		home=true;
		playing=false;
		first=false;
		backhomeswitch=false;
	}

	public virtual void Update () 
	{
		// At home, a one-finger touch that begins starts a run. High_Score keeps the best score
		// from before this run, which PONmenuHide compares the run's score with.
		if(home && Input.touchCount==1 && Input.GetTouch(0).phase==TouchPhase.Began)
		{
			home=false;
			playing=true;
			first=true;
			PlayerPrefs.SetInt("High_Score", PlayerPrefs.GetInt("Lion_Score"));
		}
		// Set by backButton: a fresh Game level opens on the home screen.
		if(backhomeswitch)
			Application.LoadLevel("Game");
	}
}
