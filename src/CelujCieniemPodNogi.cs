/*
 * On every second physics step, places the shadow object a set height above this object and turns
 * it to face a point one unit below the object.
 */
using UnityEngine;

public class CelujCieniemPodNogi : MonoBehaviour {

    public Transform cien;
    public float jakWysokoNadObiektem;
    bool coDrugaKlatka;

    private void FixedUpdate()
    {
        if (coDrugaKlatka)
        {
            cien.transform.position = transform.position + Vector3.up * jakWysokoNadObiektem;
            cien.LookAt(transform.position - Vector3.up);
            coDrugaKlatka = false;
        }
        else
        {
            coDrugaKlatka = true;
        }
        
    }
}
