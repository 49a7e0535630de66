using UnityEngine;

/// <summary>
/// The camera script; switches the camera between the views of the scene.
/// </summary>
public class Kamera : MonoBehaviour {

	public Transform punktWidokuBieganie;

	/// <summary>
	/// The running view: the camera takes the position and rotation of the point set in the inspector.
	/// </summary>
	public void WidokBieganie()
	{
		transform.position = punktWidokuBieganie.position;
		transform.rotation = punktWidokuBieganie.rotation;
	}
}
