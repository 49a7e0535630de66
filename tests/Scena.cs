/*
 * Sets up each test's fixture in the constructor and Dispose, which swap the console writer for a
 * buffer and back again. Helpers build tagged objects, advance frames of fixed length, compare
 * vectors to within 0.01, and assemble figures and start points.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene, time, input and PlayerPrefs are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and empty PlayerPrefs, and reads what was printed.
/// </summary>
public abstract class Scena : IDisposable
{
    readonly StringWriter wypisane = new StringWriter();
    readonly TextWriter konsola = Console.Out;

    protected Scena()
    {
        // PlayerPrefs are cleared separately because EngineHost.Reset keeps them, which tests use
        // to simulate later launches.
        EngineHost.Reset();
        PlayerPrefs.DeleteAll();
        Console.SetOut(wypisane);
    }

    public void Dispose() { Console.SetOut(konsola); }

    protected string Wypisane { get { return wypisane.ToString(); } }

    protected static T Obiekt<T>(string nazwa, Transform rodzic = null, string tag = "Untagged") where T : Component, new()
    {
        GameObject g = new GameObject(nazwa) { tag = tag };
        g.transform.SetParent(rodzic);
        // Returns a component the new object already has, such as its Transform, instead of adding
        // a second one.
        return g.GetComponent<T>() ?? g.AddComponent<T>();
    }

    protected static void Klatki(int ile, float dlugosc = 0.02f)
    {
        // The default of 0.02 s per frame is 50 frames per second.
        for (int i = 0; i < ile; i++) { EngineHost.Frame(dlugosc); }
    }

    protected static void Blisko(Vector3 oczekiwany, Vector3 jest)
    {
        Assert.True(Vector3.Distance(oczekiwany, jest) < 0.01f, "expected " + oczekiwany + ", got " + jest);
    }

    /// <summary>The figure with its Animator and one bone with a Rigidbody and box per position.</summary>
    protected static ChodzenieOfiary Ofiara(params Vector3[] kosci)
    {
        GameObject ofiara = new GameObject("Ofiara");
        ofiara.AddComponent<Animator>();
        ChodzenieOfiary co = ofiara.AddComponent<ChodzenieOfiary>();
        for (int i = 0; i < kosci.Length; i++)
        {
            Rigidbody kosc = Obiekt<Rigidbody>("Kosc" + i, ofiara.transform, "ofiara");
            kosc.transform.position = kosci[i];
            kosc.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
        }
        // The first bone becomes dupa, so at least one position must be given.
        co.dupa = ofiara.transform.GetComponentsInChildren<Rigidbody>()[0].transform;
        return co;
    }

    protected static Transform PunktStartu(Vector3 gdzie, string tag = "PunktStartu")
    {
        // The LineRenderer lets tests see whether the start point is shown or hidden.
        Transform punkt = Obiekt<LineRenderer>("PunktStartu", null, tag).transform;
        punkt.position = gdzie;
        return punkt;
    }
}
