/*
 * At Start, deactivates every listed object if any object carrying the configured tag exists in
 * the scene; otherwise it leaves them unchanged.
 */
using UnityEngine;

public class CoWylaczyc : MonoBehaviour
{
    public GameObject[] CoWylaczamy;
    public string jakiTagWylaczamy = string.Empty;

    private void Start()
    {
        GameObject biegacz = GameObject.FindGameObjectWithTag(jakiTagWylaczamy);
        if(biegacz != null)
        {
            foreach(GameObject go in CoWylaczamy)
            {
                go.SetActive(false);
            }
        }
    }
}
