using UnityEngine;

namespace Destruction.Common
{
	/// <summary>
	/// The base of destructible objects; each says how it breaks at the impact point.
	/// </summary>
	public abstract class BaseDestructable : MonoBehaviour, IDestructable
	{
		public abstract void Destroy(Vector3 point, float force);
	}
}
