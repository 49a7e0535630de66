/*
 * Plays the clip on every collision once anything tagged "ofiara" has hit this object; before that
 * first hit it stays silent, and the flag never resets.
 */
using UnityEngine;

public class DzwiekPoUderzeniu : MonoBehaviour
{
    private AudioSource AS;
    bool czyZainicjowano;

    void Awake ()
    {
        AS = GetComponent<AudioSource>();
        czyZainicjowano = false;
    }

    void OnCollisionEnter(Collision collision)
    {
        if(collision.collider.tag == "ofiara")
            czyZainicjowano = true;

        if (czyZainicjowano)
        {
            AS.PlayOneShot(AS.clip, 1F);
        }        
    }
}
