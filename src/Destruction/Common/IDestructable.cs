/*
 * Contract for breaking an object apart from a world point with a force.
 */
using UnityEngine;

namespace Destruction.Common
{
	internal interface IDestructable
	{
		void Destroy(Vector3 point, float force);
	}
}
