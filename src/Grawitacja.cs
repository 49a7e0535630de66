/*
 * Cycles global physics gravity through Earth, Jupiter and Moon on each ZmienGrawitacje call, and
 * shows the ratio to Earth gravity with the body's name. Start seeds the Moon value so that its
 * first call lands on Earth.
 */
using UnityEngine;
using UnityEngine.UI;

public class Grawitacja : MonoBehaviour
{    
    private Text tx;
    private float przyspieszenie;
    private const float     gZiemia = 9.8f,
                            gKsiezyc = 1.62f,
                            gJowisz = 24.79f;

    void Start()
    {
        tx = GetComponent<Text>();
        przyspieszenie = gKsiezyc;
        ZmienGrawitacje();
    }
    public void ZmienGrawitacje()
    {
        string opis = string.Empty;
        // Exact float comparison holds because przyspieszenie is only ever assigned these three
        // constants.
        if (przyspieszenie == gJowisz)
        {
            przyspieszenie = gKsiezyc;
            opis = "Moon";
        }
        else if (przyspieszenie == gKsiezyc)
        {
            przyspieszenie = gZiemia;
            opis = "Earth";
        }
        else
        {
            przyspieszenie = gJowisz;
            opis = "Jupiter";
        }
        // The ratio is przyspieszenie / 9.8: 1.00 for Earth, 2.53 for Jupiter, 0.17 for the Moon.
        tx.text = "Gravity x " + (1f/ (gZiemia / przyspieszenie )).ToString("F2") + "\n" + opis;
        Physics.gravity = new Vector3(0, -przyspieszenie, 0);
    }
}
