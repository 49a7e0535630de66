// Stand-in for the Unity engine (UnityEngine): the part of the engine that holds the scene and runs
// its frames, for a host program or a test to drive. Not Unity's code.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static List<GameObject> obiekty = new List<GameObject>();
        internal static List<Object> doZniszczenia = new List<Object>();
        internal static List<Coroutine> korutyny = new List<Coroutine>();
        internal static int numerKlatki;

        /// <summary>An empty scene of that name at time zero, with the default gravity and no key pressed.</summary>
        public static void Reset(string scena = "")
        {
            SceneManagement.SceneManager.aktywna = scena;
            obiekty.Clear();
            doZniszczenia.Clear();
            korutyny.Clear();
            Input.wcisniete.Clear();
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Physics.gravity = new Vector3(0, -9.81f, 0);
        }

        /// <summary>
        /// Runs one frame: Awake then Start once on new behaviours, FixedUpdate and Update, the
        /// coroutines whose wait is over, then removes what was destroyed.
        /// </summary>
        public static void Frame(float seconds)
        {
            numerKlatki++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour m in Aktywne().Where(m => !m.obudzony)) { m.obudzony = true; Wywolaj(m, "Awake"); }
            foreach (MonoBehaviour m in Aktywne().Where(m => !m.wystartowany)) { m.wystartowany = true; Wywolaj(m, "Start"); }
            foreach (MonoBehaviour m in Aktywne().Where(m => m.wystartowany)) { Wywolaj(m, "FixedUpdate"); }
            foreach (MonoBehaviour m in Aktywne().Where(m => m.wystartowany)) { Wywolaj(m, "Update"); }
            foreach (Coroutine c in korutyny.ToArray())
            {
                if (c.wlasciciel.zniszczony || !c.wlasciciel.gameObject.activeInHierarchy) { korutyny.Remove(c); }
                else if (numerKlatki > c.klatka && Time.time >= c.czasWznowienia && !c.Dalej()) { korutyny.Remove(c); }
            }
            foreach (Object o in doZniszczenia.ToArray()) { Usun(o); }
            doZniszczenia.Clear();
            Input.wcisniete.Clear();
        }

        static MonoBehaviour[] Aktywne()
        {
            return obiekty.Where(o => o.activeInHierarchy).SelectMany(o => o.komponenty).OfType<MonoBehaviour>().Where(m => m.enabled).ToArray();
        }

        internal static bool Wywolaj(Component c, string metoda, params object[] argumenty)
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == metoda && x.GetParameters().Length == argumenty.Length);
            if (m == null) { return false; }
            m.Invoke(c, argumenty);
            return true;
        }

        static void Usun(Object o)
        {
            o.zniszczony = true;
            if (o is Component c) { c.gameObject.komponenty.Remove(c); }
            if (o is GameObject g)
            {
                obiekty.Remove(g);
                g.transform.SetParent(null);
                foreach (Transform d in g.transform.dzieci.ToArray()) { Usun(d.gameObject); }
            }
        }
    }
}
