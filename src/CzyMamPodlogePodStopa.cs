/*
 * Watches whether the character still stands on ground, and switches it to ragdoll when it does
 * not. While checking is on, it casts a ray down from the lower foot every second frame. A hit
 * farther than 0.4 units, or no hit at all, turns checking off and calls
 * ChodzenieOfiary.WyluzujOfiare once. Checking starts off and turns on only through
 * SprawdzajPodloge, and only if the path object's GetCzySprawdzac returns true.
 */
using UnityEngine;

public class CzyMamPodlogePodStopa : MonoBehaviour
{
    private ChodzenieOfiary co;
    private RaycastHit hit;
    private Ray ray;
    public Transform LewaStopa, prawaStopa;
    private Transform nizszaStopa;
    private bool coDrugaKlatka, czySprawdzamyPodlogePodStopami;
    private NarysujSciezke sciezka;

    void Start()
    {
        nizszaStopa = LewaStopa;
        hit = new RaycastHit();
        // Requires a ChodzenieOfiary on the same object, since a failed floor test calls it
        // directly.
        co = gameObject.GetComponent<ChodzenieOfiary>();
        GameObject doSciezki = GameObject.FindGameObjectWithTag("Sciezka");
        if (doSciezki != null) {
            sciezka = doSciezki.GetComponent<NarysujSciezke>();
            czySprawdzamyPodlogePodStopami = sciezka.GetCzySprawdzac();
        }
        else
        {
            czySprawdzamyPodlogePodStopami = false;
        }
        

    NieSprawdzajpodlogi();

    }

    /// <summary>
    /// Rereads the path's setting on each call, so checking stays off when no "Sciezka" object was
    /// found at Start.
    /// </summary>
    public void SprawdzajPodloge()
    {
       
        if (sciezka != null) {
            czySprawdzamyPodlogePodStopami = sciezka.GetCzySprawdzac();
        }
        else
        {
            czySprawdzamyPodlogePodStopami = false;
        }
    }
    public void NieSprawdzajpodlogi()
    {
        czySprawdzamyPodlogePodStopami = false;
    }
    void Update()
    {
        if (czySprawdzamyPodlogePodStopami)
        {
            if (coDrugaKlatka)
            {
                // Tests whichever foot is lower in world y; equal heights pick the left foot.
                if (LewaStopa.position.y > prawaStopa.position.y)
                {
                    nizszaStopa = prawaStopa;
                }
                else
                {
                    nizszaStopa = LewaStopa;
                }
                ray = new Ray(nizszaStopa.transform.position, Vector3.down);
                Debug.DrawRay(nizszaStopa.transform.position, Vector3.down, Color.blue);
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.distance > 0.4f)
                    {
                        // Checking is cleared before the ragdoll call, so the switch happens only
                        // once until SprawdzajPodloge is called again.
                        czySprawdzamyPodlogePodStopami = false;
                        co.WyluzujOfiare();
                    }
                }
                else
                {
                    czySprawdzamyPodlogePodStopami = false;
                    co.WyluzujOfiare();
                }
                coDrugaKlatka = false;
            }
            else
            {
                coDrugaKlatka = true;
            }
        }
    }
}
