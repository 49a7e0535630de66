/*
 * Shows a link button only from the tenth launch on, and only until it has been pressed once;
 * pressing it opens a store page, records the press and removes the button.
 */
using UnityEngine;

public class ButtonTRR : MonoBehaviour {

    string czyNacisnieto = "nacisnietoTrr";
	string piatyRaz = "piatyRaz";
	void Start () {

        if(PlayerPrefs.GetInt(czyNacisnieto) > 0)
        {
            Zniszcz();
        }
        
        // Destroy takes effect at the end of the frame, so the launch counter still rises even
        // when the press check has already removed the button.
        int ruchy = PlayerPrefs.GetInt(piatyRaz)+1;
        PlayerPrefs.SetInt(piatyRaz, ruchy);

        if (PlayerPrefs.GetInt(piatyRaz) < 10)
        {
            Zniszcz();
        }
    }

    public void NacisnietoButtonTRR()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.anycompany.TheRotatingRoom");
        PlayerPrefs.SetInt(czyNacisnieto, 100);     
        Zniszcz();
    }
    public void Zniszcz()
    {
        Destroy(gameObject);
    }
}
