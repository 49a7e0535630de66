/*
 * Every second frame, shows the smoothed frame rate multiplied by Time.timeScale. The text is
 * coloured by the unscaled rate: green at 30 or more, red below.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour {

    public Text txt;
    private bool coDrugaKlatka;
    private float fps;
    void Start () {
		
	}
	
	void Update ()
    {
        fps = 1f / Time.smoothDeltaTime;

        if (coDrugaKlatka) {
            // The colour flips only from red to green or back, so text that starts in another
            // colour keeps it.
            if (fps >= 30 && txt.color == Color.red)
            {
                txt.color = Color.green;
            }
            else if(fps < 30 && txt.color == Color.green)
            {
                txt.color = Color.red;
            }
            // Values under 100 get a leading zero, so 45 shows as "FPS: 045".
            if (fps * Time.timeScale < 100)
            {
                txt.text = "FPS: 0" + ((int)(fps * Time.timeScale)).ToString();
            }
            else
            {
                txt.text = "FPS: " + ((int)(fps * Time.timeScale)).ToString();
            }
            coDrugaKlatka = false;
        }
        else
        {
            coDrugaKlatka = true;
        }
    }
}
