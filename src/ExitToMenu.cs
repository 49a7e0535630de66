/*
 * Returns to the menu scene in portrait orientation, either on Escape or through LadujMenu.
 * Requests for the next full-screen ad are forwarded to a Reklama component found by the "Reklama"
 * tag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ExitToMenu : MonoBehaviour
{
    private Reklama r;
    int pokazdTrr = 0;

    void Start()
    {
        ZnajdzReklame();
    }

    void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            LadujMenu();
        }
    }
    public void LadujMenu()
    {
        Screen.orientation = ScreenOrientation.Portrait;
        SceneManager.LoadScene("ScenaMenu");
    }
    private void ZnajdzReklame()
    {
        GameObject tmpGO = GameObject.FindGameObjectWithTag("Reklama");
        if (tmpGO != null)
        {
            r = tmpGO.GetComponent<Reklama>();
        }
        else
        {
            Debug.Log("nie ma reklamy ???");
        }
    }

    /// <summary>
    /// When no Reklama has been found yet, this call only searches again; the ad is shown from the
    /// next call on.
    /// </summary>
    public void ZmienReklame()
    {
        if (r != null)
        {
            r.NastepnyFullScreen();
        }
        else
        {
            ZnajdzReklame();
        }
    }
}
