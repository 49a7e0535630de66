using UnityEngine;

public class CelujCieniemPodNogi : MonoBehaviour {

    public Transform cien;
    public float jakWysokoNadObiektem;
    bool coDrugalatka;

    /// <summary>
    /// Moves the shadow on every second physics step, above the object, looking straight down.
    /// </summary>
    private void FixedUpdate()
    {
        if (coDrugalatka)
        {
            cien.transform.position = transform.position + Vector3.up * jakWysokoNadObiektem;
            cien.LookAt(transform.position - Vector3.up);
            coDrugalatka = false;
        }
        else
        {
            coDrugalatka = true;
        }
        
    }
}
