// Stand-in for the Unity engine (UnityEngine): objects, components and the scene, with only the
// members that the scripts call and the few that a host needs to drive them. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool zniszczony;

        public static void Destroy(Object obj) { EngineHost.doZniszczenia.Add(obj); }

        public static T Instantiate<T>(T original) where T : Object
        {
            // A component given here is copied alone, still pointing at the original object and
            // not listed among its components, unlike Unity, which clones the component's whole
            // object and returns the copy's component.
            return original is GameObject g ? (T)(Object)g.Kopiuj() : (T)original.MemberwiseClone();
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject kopia = original.Kopiuj();
            kopia.transform.position = position;
            kopia.transform.rotation = rotation;
            return kopia;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return EngineHost.obiekty.Where(o => o.activeInHierarchy).SelectMany(o => o.komponenty).OfType<T>().FirstOrDefault();
        }
    }

    public class ScriptableObject : Object { }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal List<Component> komponenty = new List<Component>();
        bool aktywny = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineHost.obiekty.Add(this);
        }

        public bool activeSelf { get { return aktywny; } }
        public bool activeInHierarchy { get { return aktywny && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { aktywny = value; }

        /// <summary>
        /// Awake waits for the next frame in this stub, unlike Unity, which calls it at once on a
        /// new behaviour of an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            komponenty.Add(c);
            return c;
        }

        public T GetComponent<T>() { return komponenty.OfType<T>().FirstOrDefault(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        /// <summary>The object itself first, then its children depth first, in order.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            // Inactive children are searched too, unlike Unity, which skips them unless told to
            // include them.
            return komponenty.OfType<T>().Concat(transform.dzieci.SelectMany(d => d.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array in this stub, unlike Unity, which
            // throws.
            return EngineHost.obiekty.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        /// <summary>Host: looks an active object up by name.</summary>
        public static GameObject Find(string name)
        {
            // Only an exact name matches in this stub, unlike Unity, which also takes a
            // slash-separated path.
            return EngineHost.obiekty.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>Host: calls the method on every component that has it, as a UI button does.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!Wywolaj(methodName, value == null ? new object[0] : new[] { value }))
            {
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }

        internal bool Wywolaj(string metoda, params object[] argumenty)
        {
            bool znaleziono = false;
            foreach (Component c in komponenty.ToArray()) { znaleziono |= EngineHost.Wywolaj(c, metoda, argumenty); }
            return znaleziono;
        }

        internal GameObject Kopiuj()
        {
            GameObject kopia = (GameObject)MemberwiseClone();
            kopia.name = name + "(Clone)";
            kopia.komponenty = komponenty.Select(c => c.Kopiuj(kopia)).ToList();
            kopia.transform = kopia.GetComponent<Transform>();
            kopia.transform.rodzic = null;
            kopia.transform.dzieci = new List<Transform>();
            EngineHost.obiekty.Add(kopia);
            foreach (Transform d in transform.dzieci)
            {
                GameObject dziecko = d.gameObject.Kopiuj();
                dziecko.name = d.gameObject.name;
                dziecko.transform.SetParent(kopia.transform);
            }
            return kopia;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.GetComponent<T>();
                if (c != null) { return c; }
            }
            return default(T);
        }

        public void SendMessageUpwards(string methodName)
        {
            bool znaleziono = false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                znaleziono |= t.gameObject.Wywolaj(methodName);
            }
            if (!znaleziono) { Console.WriteLine("SendMessage " + methodName + " has no receiver!"); }
        }

        internal virtual Component Kopiuj(GameObject wlasciciel)
        {
            Component kopia = (Component)MemberwiseClone();
            kopia.gameObject = wlasciciel;
            return kopia;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool obudzony, wystartowany;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { wlasciciel = this, przebieg = routine };
            if (c.Dalej()) { EngineHost.korutyny.Add(c); }
            return c;
        }

        internal override Component Kopiuj(GameObject wlasciciel)
        {
            MonoBehaviour kopia = (MonoBehaviour)base.Kopiuj(wlasciciel);
            kopia.obudzony = kopia.wystartowany = false;
            return kopia;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour wlasciciel;
        internal IEnumerator przebieg;
        internal float czasWznowienia;
        internal int klatka;

        /// <summary>Runs to the next yield; false when the routine has ended.</summary>
        internal bool Dalej()
        {
            if (!przebieg.MoveNext()) { return false; }
            klatka = EngineHost.numerKlatki;
            czasWznowienia = przebieg.Current is WaitForSeconds w ? Time.time + w.sekundy : Time.time;
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal float sekundy;
        public WaitForSeconds(float seconds) { sekundy = seconds; }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Position and rotation are plain world values here, so moving a parent does not move its
        /// children, unlike Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal Transform rodzic;
        internal List<Transform> dzieci = new List<Transform>();

        public Transform parent { get { return rodzic; } set { SetParent(value); } }

        public void SetParent(Transform nowyRodzic)
        {
            if (rodzic != null) { rodzic.dzieci.Remove(this); }
            rodzic = nowyRodzic;
            if (rodzic != null) { rodzic.dzieci.Add(this); }
        }

        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
