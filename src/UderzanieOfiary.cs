/*
 * Applies the player's hit to a ragdoll, or fires the gun in shooting scenes. Start picks the mode
 * by the ObracanieWszystkieStrony tag and gathers the child rigidbodies and toggles.
 * aktualizujSile stores the strength that WalWOfiare later spreads over the selected body parts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UderzanieOfiary : MonoBehaviour {

	[SerializeField] Toggle[] toggleWCoWalimy;
	[SerializeField] Rigidbody[] boneRig;
	int silaUderzenia;
	public GameObject toggle;
	private int mnoznikSily=30;
	float maxSila = 1200;
	ChodzenieOfiary co;
	public GameObject zmianaKamery;
	public Button bFire;
	bool czyStrzelamy;
	Strzal s;
	public void aktualizujSile(int sila)
	{
		silaUderzenia=sila;
	}

	// Use this for initialization
	void Start () {
		zmianaKamery.SetActive(false);
		// Rigidbodies and toggles are paired by index, so their child order must match.
		boneRig = GetComponentsInChildren<Rigidbody>();
		toggleWCoWalimy=toggle.GetComponentsInChildren<Toggle>();		
		co = GetComponent<ChodzenieOfiary>();

		GameObject g=GameObject.FindGameObjectWithTag("ObracanieWszystkieStrony");
		if (g!=null)
		{
			GameObject lufa=GameObject.FindGameObjectWithTag("Lufa");
			if (lufa!=null)
			{
				s=lufa.GetComponent<Strzal>();
			}
			// In shooting mode WalWOfiare calls Strzal.WystrzelPocisk instead of applying a hit.
			czyStrzelamy=true;
		}
	
	}

	public void WalWOfiare()
	{
		if (!czyStrzelamy)
		{
			zmianaKamery.SetActive(true);
			// The button stays disabled after a hit; this method does not re-enable it.
			bFire.interactable=false;
			int t = 0;
			for (int i = 0; i < toggleWCoWalimy.Length; i++)
			{
				if (toggleWCoWalimy[i].isOn)
				{
					t++;
				}
			}
			
			co.WyluzujOfiare();
			if (t > 0)
			{
				// The math is integer before conversion to float: strength 100 over 7 parts gives
				// 3000/7 = 428, and over 2 parts gives 1500, which is capped at 1200.
				float siła = silaUderzenia * mnoznikSily / t;
				if (siła > maxSila)
				{
					siła = maxSila;
				}

				// Zero or negative strength applies no force.
				if (t > 0 && silaUderzenia > 0)
				{
					for (int i = 0; i < toggleWCoWalimy.Length; i++)
					{
						if (toggleWCoWalimy[i].isOn)
						{
							boneRig[i].AddForce(transform.TransformDirection(Vector3.forward) * siła,ForceMode.Impulse);
						}
					}
				}
				
			}
		}
		else
		{
			s.WystrzelPocisk();
			// Limits shooting to one shot per 0.2 seconds by disabling the button for that time.
			StartCoroutine(BlokujFire());
		}
		
	}

	IEnumerator BlokujFire()
	{
		bFire.interactable=false;
		yield return new WaitForSeconds(0.2f);
		bFire.interactable=true;
	}
}
