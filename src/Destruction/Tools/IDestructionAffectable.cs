/*
 * Callbacks around a destruction: before with the target, after with the fragment colliders.
 */
using System.Collections.Generic;
using UnityEngine;
using Destruction.Common;

namespace Destruction.Tools
{
	public interface IDestructionAffectable
	{
		void OnPreDestruction(BaseDestructable objectToDestroy);
		void OnPostDestruction(List<Collider> fragments);
	}
}
