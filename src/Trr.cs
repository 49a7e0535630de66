/*
 * Opens a fixed store page through Application.OpenURL when TrrLaduj is called.
 */
using UnityEngine;
	
public class Trr : MonoBehaviour {
		
		public void TrrLaduj () {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.anycompany.TheRotatingRoom");
		}
	}
