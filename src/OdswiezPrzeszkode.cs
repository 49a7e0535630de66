using UnityEngine;

/// <summary>
/// Sits on the object tagged "PrzeszkodaDoOdswiezenia" and puts it back where it stood at Start.
/// </summary>
public class OdswiezPrzeszkode : MonoBehaviour {

	Vector3 pozycjaStartowa;
	Quaternion obrotStartowy;
	Rigidbody rb;

	void Start () {
		pozycjaStartowa = transform.position;
		obrotStartowy = transform.rotation;
		rb = GetComponent<Rigidbody>();
	}

	public void ResetPrzeszkody()
	{
		transform.position = pozycjaStartowa;
		transform.rotation = obrotStartowy;
		if (rb != null)
		{
			rb.velocity = Vector3.zero;
		}
	}
}
