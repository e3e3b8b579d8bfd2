/*
 * At start, shows the saved "Lion_Score" integer in this object's GUIText; PlayerPrefs.GetInt
 * returns 0 when the key is missing.
 */
using UnityEngine;

[System.Serializable]
public class LoadHighScore : MonoBehaviour {


	public virtual void Start () {

		gameObject.GetComponent<GUIText>().text=string.Empty + PlayerPrefs.GetInt("Lion_Score");
	}
	
	public virtual void Update () {

		}
}
