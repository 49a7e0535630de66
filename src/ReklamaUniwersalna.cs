/*
 * Shows a house ad once every 30 launches, using a PlayerPrefs launch counter that cycles from 0
 * to 29. When it reaches 1, a random ad entry fills the title, video and background, the camera is
 * fitted into the frame, and the main canvas is hidden. Skipped launches and closed ads both end
 * in WylaczReklame, which restores the canvas and destroys the ad object. While the ad is open,
 * Update zooms the camera to keep an edge marker in view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.Analytics;

public class ReklamaUniwersalna : MonoBehaviour
{
    public ReklamaDane[] rd;
    public GameObject canvasWlasciwy;
    public SpriteRenderer obrazek;
    public VideoPlayer vp;
    public Text tytul;
    public Camera kamera;
    private float czasStart;
    private bool wlaczony;
    public GameObject UI;
    public Transform krawedz;
    public Transform krawedzMargines;
    public RectTransform rtRamka;
    private int nrReklamy;
    string ktore = "ktoreUruchomienie";
    private float tyleOdczekajZanimAktywujeszButton = 0.5f;
    string adresReklamy = string.Empty;

    void Start()
    {
        int iloscOdpalen = PlayerPrefs.GetInt(ktore);
        iloscOdpalen++;
        // A stored 29 becomes 30 and resets to 0, so the next launch reaches 1 and shows the ad.
        if (iloscOdpalen > 29) { iloscOdpalen = 0; }
        PlayerPrefs.SetInt(ktore, iloscOdpalen);

        if (iloscOdpalen == 1)
        {
            // The viewport is inset by the frame's lower-left anchor on both sides; anchors (0.1,
            // 0.05) give a rect at (0.1, 0.05) sized 0.8 by 0.9.
            kamera.rect = new Rect(rtRamka.anchorMin.x, rtRamka.anchorMin.y, 1.0f - 2.0f * rtRamka.anchorMin.x, 1.0f - 2.0f * rtRamka.anchorMin.y);

            nrReklamy = UnityEngine.Random.Range(0, rd.Length);

            // Fields are read from a copy of the chosen entry, and the copy is destroyed once they
            // are applied.
            ReklamaDane tmpRD = Instantiate(rd[nrReklamy]);

            if (tmpRD != null)
            {
                tytul.text = tmpRD.tytulString;
                vp.clip = tmpRD.vc;
                obrazek.sprite = tmpRD.obrazekWTle;

                adresReklamy = tmpRD.link;

                //Analytics
                Analytics.CustomEvent("MojaReklamaWyswietlenie", new Dictionary<string, object>  { { "AnimButton_" + tytul.text, 1 }  });

                canvasWlasciwy.SetActive(false);
                czasStart = Time.time + tyleOdczekajZanimAktywujeszButton;

                Destroy(tmpRD);
            }
            else
            {
                WylaczReklame();
            }
        }
        else
        {
            WylaczReklame();
        }
    }
    /// <summary>
    /// Logs the click with the ad title, opens the ad's link and closes the ad.
    /// </summary>
    public void WejdzDoSklepu()
    {
        //Analytics
        Analytics.CustomEvent("MojaReklamaKlikniecie", new Dictionary<string, object>  { { "AnimButton_" + tytul.text, 1 }  });

        Application.OpenURL(adresReklamy);
        WylaczReklame();
    }
    public void WylaczReklame()
    {
        canvasWlasciwy.SetActive(true);
        Destroy(gameObject);
    }

    private void Update()
    {
        // The UI and video start tyleOdczekajZanimAktywujeszButton seconds after the ad opens.
        if (!wlaczony)
        {
            if (Time.time > czasStart)
            {
                wlaczony = true;                
                UI.SetActive(true);
                vp.Play();
            }
        }
        if (krawedz != null)
        {
            // Zooms out by 0.02 per frame while the edge marker sits left of the viewport's left
            // edge, and zooms in while the margin marker is still right of it, so that edge
            // settles between the two markers.
            if (kamera.WorldToScreenPoint(krawedz.position).x < Screen.width * kamera.rect.x)
            {
                kamera.orthographicSize += 0.02f;
            }
            else if (kamera.WorldToScreenPoint(krawedzMargines.position).x > Screen.width * kamera.rect.x)
            {
                kamera.orthographicSize -= 0.02f;
            }
        }
    }
}
