/*
 * Shows a rate-me button with blinking text once the reset count passes 15 and no rating has been
 * finished. Pressing it opens a star panel. Picking stars lights them and reveals a confirm
 * button. Confirming with four or five stars opens the store page, while fewer stars show a
 * thank-you panel. ZgasDziekiZaGwiazdki stores the marker value under "czyWduszonoButton" and
 * closes everything, so every later Start keeps the button hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonRateMe : MonoBehaviour
{
    public GameObject button;    
    Text text;
    const int wartoscKontrolna = 555;
    public GameObject panelRateMe;
    public GameObject panelRateMeDzieki;
    public GameObject[] gwiazdkaOn;
    public GameObject[] gwiazdkaOff;
    public GameObject buttonPotwierdzOcene;
    int ileGwiazdek;
    int poIluResetachWlaczycbutton = 15;

    void Start()
    {
        panelRateMeDzieki.SetActive(false);
        panelRateMe.SetActive(false);

        // "ileReset" is raised by ChodzenieOfiary.UsztywnijOfiare, so with the threshold of 15 the
        // button first appears once the stored count reaches 16.
        if (PlayerPrefs.GetInt("czyWduszonoButton") != wartoscKontrolna && PlayerPrefs.GetInt("ileReset") > poIluResetachWlaczycbutton)
        {
            button.SetActive(true);
            text = button.GetComponentInChildren<Text>();
            StartCoroutine(Mruganie());
        }
        else
        {
            button.SetActive(false);
        }
    }
    public void NacisnietoButton()
    {
        panelRateMe.SetActive(true);
    }
    public void CoRobicNacisnietoGwiazdki(int aleIleGwiazdek)
    {   
        ileGwiazdek = aleIleGwiazdek;
        // Expects aleIleGwiazdek from 0 to 5 and five entries in each star array; for 3, stars 0
        // to 2 turn on and stars 3 and 4 turn off.
        for (int i = 0; i < aleIleGwiazdek; i++)
        {
            gwiazdkaOn[i].SetActive(true);
            gwiazdkaOff[i].SetActive(false);
        }
        for (int i = aleIleGwiazdek; i < 5; i++)
        {
            gwiazdkaOn[i].SetActive(false);
            gwiazdkaOff[i].SetActive(true);
        }
        buttonPotwierdzOcene.SetActive(true);
    }
    public void PotwierdzonoGwiazdki()
    {
        // A rating below 4 only shows the thank-you panel; the finished flag is not written in
        // this branch.
        if (ileGwiazdek >= 4)
        {           
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.FULLPHYSICSRAGDOLL");
            ZgasDziekiZaGwiazdki();
        }
        else
        {
            panelRateMeDzieki.SetActive(true);
        }
    }
    public void ZgasDziekiZaGwiazdki()
    {
        PlayerPrefs.SetInt("czyWduszonoButton", wartoscKontrolna);        
        panelRateMeDzieki.SetActive(false);
        panelRateMe.SetActive(false);
        button.SetActive(false);
    }
    public void NacisnietoButtonLaserBalls()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.WeltaRex.LaserBalls");
    }
    IEnumerator Mruganie()
    {
        // Toggles the text every half second for as long as the object lives.
        while (true)
        {
            text.enabled = true;
            yield return new WaitForSeconds(0.5f);
            text.enabled = false;
            yield return new WaitForSeconds(0.5f);
        }
    }
}
