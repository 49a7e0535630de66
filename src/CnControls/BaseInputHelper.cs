/*
 * Base class for input helpers that, on Awake, caches a pointer event tied to the scene's
 * EventSystem and the world camera of the nearest parent Canvas.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
	/// <summary>
	/// Base input helper.
	/// </summary>
	public class BaseInputHelper : MonoBehaviour
	{
        protected PointerEventData PointerEventDataCache;
        protected Camera UiRootCamera;
		protected int LastFingerId = -1;
		
		/// <summary>
		/// Subclasses that override Awake must call this base version, or both caches stay null.
		/// </summary>
		protected virtual void Awake()
		{
            PointerEventDataCache = new PointerEventData(FindObjectOfType<EventSystem>());
            UiRootCamera = GetComponentInParent<Canvas>().worldCamera;            
        }
      
    }
}
