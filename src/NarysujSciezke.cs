using UnityEngine;

/// <summary>
/// Sits on the object tagged "Sciezka"; its children are the waypoints of the path.
/// </summary>
public class NarysujSciezke : MonoBehaviour {

	public bool czySprawdzacPodlogePodStopami;

	/// <summary>
	/// Whether the floor under the feet is checked on this path.
	/// </summary>
	public bool GetCzySprawdzac()
	{
		return czySprawdzacPodlogePodStopami;
	}
}
