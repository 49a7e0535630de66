/*
 * In scenes with a Bieganie-tagged object, deactivates every listed object at start.
 */
using UnityEngine;

public class WylaczDoBiegania : MonoBehaviour {

	public GameObject[] CoWylaczyc;
	// Use this for initialization
	void Start () {
		GameObject g =GameObject.FindGameObjectWithTag("Bieganie");
		if (g!=null)
		{
			foreach(GameObject o in CoWylaczyc)
			{
				o.SetActive(false);
			}
		}
	}
	

}
