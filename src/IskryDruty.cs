/*
 * Spawns one spark prefab instance, unrotated, at every contact point of each collision.
 */
using UnityEngine;

public class IskryDruty : MonoBehaviour {

    public GameObject iskry;
	void Start () {
		
	}
    void OnCollisionEnter(Collision collision)
    {
        foreach (ContactPoint c in collision.contacts)
        {
            Instantiate(iskry, c.point, Quaternion.identity);
        }
    }
}
