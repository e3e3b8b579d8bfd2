// A stand-in for the ad service, which is not rebuilt here: it only says that an ad shows now.
using UnityEngine;

public class callad : MonoBehaviour
{
    public void showad() { Debug.Log("callad: an ad shows now"); }
}
