using UnityEngine;

[System.Serializable]
public class UpdaterScript : MonoBehaviour
{
	public static float carSpeed;
	public static int score;
	public float startZ;

	public virtual void Start () 
	{
		// The run's speed is MenuRun's.
		carSpeed=MenuRun.forwardSpeed;
		score=0;
		startZ=transform.position.z;
	}

	public virtual void Update () 
	{
		if(PONMenu.playing)
		{
			transform.Translate (Vector3.forward*Time.deltaTime*carSpeed);
			// The score is the distance run since Start.
			score=(int)(transform.position.z-startZ);
			PlayerPrefs.SetInt("This_Score", score);
			if(score > PlayerPrefs.GetInt("Lion_Score"))
				PlayerPrefs.SetInt("Lion_Score", score);
		}
	}
}
