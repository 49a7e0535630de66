/*
 * Shows the joystick and this object at start only when the scene has the tag for an enabled
 * rotation mode; otherwise it hides both.
 */
using UnityEngine;

public class WlaczJoystickLP : MonoBehaviour {

	public GameObject JoyWlasciwy;
	public bool wlaczLewoPrawo;
	public bool wlaczWszystkieKierunki;
	GameObject go;
	GameObject go2;
	// Use this for initialization
	void Start () {
		go=GameObject.FindGameObjectWithTag("ObracanieLewoPrawo");
		go2=GameObject.FindGameObjectWithTag("ObracanieWszystkieStrony");
		// Either matching tag-and-flag pair is enough.
		if ((go!=null && wlaczLewoPrawo) ||(go2!=null && wlaczWszystkieKierunki)){
			JoyWlasciwy.SetActive(true);
			this.gameObject.SetActive(true);
		}
		else
		{
			JoyWlasciwy.SetActive(false);
			this.gameObject.SetActive(false);
		}
	}

}
