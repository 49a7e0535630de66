/*
 * Caches the OdswiezPrzeszkode on the tagged object at start and forwards reset requests, doing
 * nothing if none was found.
 */
using UnityEngine;

public class ZobaczCzyJestPrzeszkodaDoOdswiezenia : MonoBehaviour {

	OdswiezPrzeszkode op;



	void Start () {
	GameObject g=GameObject.FindGameObjectWithTag("PrzeszkodaDoOdswiezenia");
	if (g!=null)
	{
		op= g.GetComponent<OdswiezPrzeszkode>();
	}
	}
	
	public void OdswiezPrzeszkode () {
		if (op!=null)
		{
			op.ResetPrzeszkody();
		}
	}
}
