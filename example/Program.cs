// The start: does the engine's part for the street scene. It builds the scene's objects with their
// components and inspector fields, then turns each line of standard input into what a player's tap
// would call, and runs one second of frames after it.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Reuses a component T already on the new object: every object gets its Transform when built,
    /// so Obiekt&lt;Transform&gt; returns that one instead of adding another.
    /// </summary>
    static T Obiekt<T>(string nazwa, Transform rodzic = null, string tag = "Untagged") where T : Component, new()
    {
        GameObject g = new GameObject(nazwa) { tag = tag };
        g.transform.SetParent(rodzic);
        return g.GetComponent<T>() ?? g.AddComponent<T>();
    }

    static AudioClip[] Dzwiek(string nazwa)
    {
        return new[] { new AudioClip { name = nazwa } };
    }

    static void Main()
    {
        // The four corners become waypoint children in the order listed, since SetParent appends
        // each new child.
        Transform sciezka = Obiekt<NarysujSciezke>("Sciezka", null, "Sciezka").transform;
        foreach (Vector3 punkt in new[] { new Vector3(0, 0, 0), new Vector3(5, 0, 0), new Vector3(5, 0, 5), new Vector3(0, 0, 5) })
        {
            Obiekt<Transform>("Punkt", sciezka).transform.position = punkt;
        }
        // Centred at y -0.5 with a height of 1, the floor's top face lies at y 0.
        BoxCollider podloga = Obiekt<BoxCollider>("Podloga");
        podloga.transform.position = new Vector3(0, -0.5f, 0);
        podloga.size = new Vector3(100, 1, 100);

        GameObject ofiara = new GameObject("Ofiara");
        ofiara.AddComponent<Animator>();
        ChodzenieOfiary co = ofiara.AddComponent<ChodzenieOfiary>();
        UderzanieOfiary uo = ofiara.AddComponent<UderzanieOfiary>();
        CzyMamPodlogePodStopa stopy = ofiara.AddComponent<CzyMamPodlogePodStopa>();
        uo.toggle = new GameObject("Uderzenie");
        uo.zmianaKamery = new GameObject("ZmianaKamery");
        uo.bFire = Obiekt<Button>("Fire");
        Transform[] kosci = new Transform[4];
        string[] nazwy = { "Biodra", "Glowa", "LewaStopa", "PrawaStopa" };
        for (int i = 0; i < kosci.Length; i++)
        {
            kosci[i] = Obiekt<Rigidbody>(nazwy[i], ofiara.transform, "ofiara").transform;
            kosci[i].gameObject.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
            // Hips land at (0, 1), head at (0.2, 1.6) and the feet at x 0 and 0.2 with y 0.1, so
            // the 0.2-high foot boxes rest on the floor's top face.
            kosci[i].position = new Vector3(i % 2 * 0.2f, i < 2 ? 1 + i * 0.6f : 0.1f, 0);
            // Only the hip and head toggles start on, since i < 2 holds for the first two names.
            Obiekt<Toggle>("Toggle" + nazwy[i], uo.toggle.transform).isOn = i < 2;
        }
        co.dupa = kosci[0];
        stopy.LewaStopa = kosci[2];
        stopy.prawaStopa = kosci[3];

        Text punkty = Obiekt<Text>("Punkty");
        SumaPunktow suma = punkty.gameObject.AddComponent<SumaPunktow>();
        punkty.gameObject.AddComponent<AudioSource>();
        suma.jeki = Dzwiek("jek");
        suma.krzyki = Dzwiek("krzyk");
        suma.sapanie = Dzwiek("sapanie");
        suma.txtTime = Obiekt<Text>("Czas");
        suma.txtPunkty = new Text[10];
        for (int i = 0; i < 10; i++)
        {
            suma.txtPunkty[i] = Obiekt<Text>("Wynik" + i);
        }
        Text grawitacja = Obiekt<Text>("Grawitacja");
        grawitacja.gameObject.AddComponent<Grawitacja>();
        Obiekt<ExitToMenu>("Menu");
        Obiekt<Reklama>("Reklama", null, "Reklama").idReklamy = "reklama-pelnoekranowa";

        // The first pass takes an empty line, which splits to no words, so 50 frames run Awake and
        // Start before any input; end of input ends the loop.
        for (string linia = string.Empty; linia != null; linia = Console.ReadLine())
        {
            string[] slowa = linia.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            GameObject cel = slowa.Length > 0 ? GameObject.Find(slowa[0]) : null;
            // Pressed keys are cleared after each frame, so Escape is seen only in the first of
            // the 50 frames that follow.
            if (slowa.Length == 1 && slowa[0] == "Escape")
            {
                Input.PressKey(KeyCode.Escape);
            }
            else if (cel != null)
            {
                // The third word is parsed as an int and passed as the one argument; a non-numeric
                // third word throws and ends the program.
                cel.SendMessage(slowa.Length > 1 ? slowa[1] : string.Empty, slowa.Length > 2 ? int.Parse(slowa[2]) : null);
            }
            else if (slowa.Length > 0)
            {
                Console.WriteLine("No object named " + slowa[0]);
            }
            // Fifty frames of 0.02 s make one second of game time at a time scale of 1.
            for (int i = 0; i < 50; i++)
            {
                EngineHost.Frame(0.02f);
            }
            // Line breaks in the gravity text become spaces, keeping one output line per input
            // line.
            Console.WriteLine(punkty.text + " | " + suma.txtTime.text + " | " + grawitacja.text.Replace("\n", " "));
        }
    }
}
