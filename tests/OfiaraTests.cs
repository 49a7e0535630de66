/*
 * Checks the walking figure and the components around it. It covers following waypoint paths,
 * switching between animated kinematic bones and limp physics, resetting to a start point, being
 * struck or shot, and going limp when the feet lose the floor. Figures come from the base's Ofiara
 * helper, which assigns the first bone as dupa. Scenes are marked by tagged objects: Sciezka
 * paths, PunktStartu start points and mode tags such as Bieganie. A frame always runs before the
 * figure is acted on, so it has already picked its path or start point.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OfiaraTests : Scena
{
    [Fact]
    public void WalksItsPathWaypointByWaypointAndLoops()
    {
        // Three waypoints sit under one path. The figure starts on one of them, found by distance,
        // and walks with Speed 0.5.
        Transform sciezka = Obiekt<NarysujSciezke>("Sciezka", null, "Sciezka").transform;
        Transform[] punkty = new[] { new Vector3(0, 0, 0), new Vector3(10, 0, 0), new Vector3(10, 0, 10) }
            .Select(p => { Transform t = Obiekt<Transform>("Punkt", sciezka); t.position = p; return t; }).ToArray();
        ChodzenieOfiary co = Ofiara(new Vector3(0, 1, 0));
        Animator anim = co.GetComponent<Animator>();
        Klatki(1);
        int start = Array.FindIndex(punkty, p => Vector3.Distance(p.position, co.transform.position) < 0.01f);
        Assert.True(start >= 0);
        Assert.Equal(0.5f, anim.GetFloat("Speed"));
        // Each step first places the figure at the waypoint after its target, where a Speed of 7
        // is left alone. Moving it within 0.4 of the target makes it reset Speed to 0.5. Three
        // steps of (start + step) % 3 cover the wrap from the last point to the first.
        for (int krok = 1; krok <= 3; krok++)
        {
            int cel = (start + krok) % 3;
            anim.SetFloat("Speed", 7);
            co.transform.position = punkty[(cel + 1) % 3].position;
            Klatki(1);
            Assert.Equal(7, anim.GetFloat("Speed"));
            co.transform.position = punkty[cel].position + new Vector3(0.4f, 0, 0);
            Klatki(1);
            Assert.Equal(0.5f, anim.GetFloat("Speed"));
        }
        // A sixth path is left out, and the figure starts on one of the first five.
        for (int proba = 0; proba < 40; proba++)
        {
            EngineHost.Reset();
            for (int i = 0; i < 6; i++) { Obiekt<Transform>("Punkt", Obiekt<NarysujSciezke>("Sciezka", null, "Sciezka").transform).position = new Vector3(i, 0, 0); }
            co = Ofiara(new Vector3(0, 1, 0));
            Klatki(1);
            Assert.True(co.transform.position.x < 5);
        }
    }

    [Fact]
    public void GoesLimpKeepingVelocitiesAndResetsPinnedToTheStartPoint()
    {
        // The start point's LineRenderer is on while the figure is stiff and off while it is limp.
        Transform punkt = PunktStartu(new Vector3(3, 0, 4));
        LineRenderer linia = punkt.GetComponent<LineRenderer>();
        ChodzenieOfiary co = Ofiara(new Vector3(0, 1, 0), new Vector3(0, 2, 0));
        Rigidbody[] kosci = co.GetComponentsInChildren<Rigidbody>();
        Klatki(1);
        Blisko(punkt.position, co.transform.position);
        kosci[1].velocity = new Vector3(1, 2, 3);

        // Going limp frees every bone, keeps the velocity a bone already had and stops the
        // animator. The figure is no longer pulled back to the start point.
        co.WyluzujOfiare();
        Assert.All(kosci, k => Assert.False(k.isKinematic));
        Blisko(new Vector3(1, 2, 3), kosci[1].velocity);
        Assert.False(co.GetComponent<Animator>().enabled);
        Assert.False(linia.enabled);
        co.transform.position = new Vector3(9, 9, 9);
        Klatki(1);
        Blisko(new Vector3(9, 9, 9), co.transform.position);

        // Stiffening reverses all of that and brings the reset counter to 2. On the next frame it
        // pins the figure to the start point again.
        co.UsztywnijOfiare();
        Assert.All(kosci, k => Assert.True(k.isKinematic));
        Assert.True(co.GetComponent<Animator>().enabled);
        Assert.True(linia.enabled);
        Assert.Equal(2, PlayerPrefs.GetInt("ileReset"));
        co.transform.position = new Vector3(9, 9, 9);
        Klatki(1);
        Blisko(punkt.position, co.transform.position);
    }

    [Fact]
    public void RunningModeMovesTheCameraToTheRunningViewAndRuns()
    {
        // The object tagged Bieganie switches on running mode. The camera moves to its running
        // view and Speed is 1.
        PunktStartu(Vector3.zero);
        PunktStartu(Vector3.zero, "Bieganie");
        Transform widok = PunktStartu(new Vector3(0, 5, -10), "Untagged");
        ChodzenieOfiary co = Ofiara(new Vector3(0, 1, 0));
        co.skryptKamera = Obiekt<Kamera>("Kamera");
        co.skryptKamera.punktWidokuBieganie = widok;
        Klatki(1);
        Blisko(widok.position, co.skryptKamera.transform.position);
        Assert.Equal(1f, co.GetComponent<Animator>().GetFloat("Speed"));
    }

    [Fact]
    public void ABodyFarFromThePathIsDroppedBackFromHeight60()
    {
        PunktStartu(Vector3.zero);
        ChodzenieOfiary co = Ofiara(new Vector3(0, 1, 0), new Vector3(0, 2, 0));
        Klatki(1);
        co.WyluzujOfiare();
        // At 150 units from the path, the body is moved to (0, 60, 0), and every bone is given a
        // fall of 10 units per second.
        co.dupa.position = new Vector3(150, 0, 0);
        Klatki(1);
        Blisko(new Vector3(0, 60, 0), co.dupa.position);
        Assert.All(co.GetComponentsInChildren<Rigidbody>(), k => Blisko(new Vector3(0, -10, 0), k.velocity));
    }

    /// <summary>
    /// Builds a figure with one bone per flag, all at (0, 1, 0), in front of a start point turned
    /// towards +x. Each bone gets one Toggle set to its flag.
    /// </summary>
    UderzanieOfiary Uderzanie(params bool[] zaznaczone)
    {
        PunktStartu(Vector3.zero).rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
        UderzanieOfiary uo = Ofiara(zaznaczone.Select(z => Vector3.up).ToArray()).gameObject.AddComponent<UderzanieOfiary>();
        uo.toggle = new GameObject("Uderzenie");
        foreach (bool z in zaznaczone) { Obiekt<Toggle>("Toggle", uo.toggle.transform).isOn = z; }
        uo.zmianaKamery = new GameObject("ZmianaKamery");
        uo.bFire = Obiekt<Button>("Fire");
        Klatki(1);
        return uo;
    }

    [Fact]
    public void StrikeSplitsTheForceAmongTheSelectedBonesAlongForward()
    {
        UderzanieOfiary uo = Uderzanie(true, false, true);
        Rigidbody[] kosci = uo.GetComponentsInChildren<Rigidbody>();
        Assert.False(uo.zmianaKamery.activeSelf);
        // Force 7 with two selected bones gives each of them 105 along +x, the start point's
        // forward. The unselected bone is freed but gets no speed. The camera switch is shown and
        // the fire button is locked.
        uo.aktualizujSile(7);
        uo.WalWOfiare();
        Assert.All(kosci, k => Assert.False(k.isKinematic));
        Blisko(new Vector3(105, 0, 0), kosci[0].velocity);
        Blisko(Vector3.zero, kosci[1].velocity);
        Blisko(new Vector3(105, 0, 0), kosci[2].velocity);
        Assert.True(uo.zmianaKamery.activeSelf);
        Assert.False(uo.bFire.interactable);
    }

    [Fact]
    public void StrikeForceIsCappedAt1200()
    {
        // With one bone, force 100 gives more than the limit and is cut to 1200.
        UderzanieOfiary uo = Uderzanie(true);
        uo.aktualizujSile(100);
        uo.WalWOfiare();
        Blisko(new Vector3(1200, 0, 0), uo.GetComponentInChildren<Rigidbody>().velocity);
    }

    [Fact]
    public void InShootingModeFireShootsAndBlocksTheButtonFor02Seconds()
    {
        // The ObracanieWszystkieStrony tag turns firing into shooting: a projectile is cloned and
        // the figure stays stiff. The button is still locked after 5 frames (0.1 s) and free again
        // after 11 (0.22 s).
        new GameObject("Tryb") { tag = "ObracanieWszystkieStrony" };
        Strzal lufa = Obiekt<Strzal>("Lufa", null, "Lufa");
        lufa.Pocisk = new GameObject("Pocisk");
        UderzanieOfiary uo = Uderzanie(true);
        uo.aktualizujSile(7);
        uo.WalWOfiare();
        Assert.NotNull(GameObject.Find("Pocisk(Clone)"));
        Assert.True(uo.GetComponentInChildren<Rigidbody>().isKinematic);
        Assert.False(uo.bFire.interactable);
        Klatki(5);
        Assert.False(uo.bFire.interactable);
        Klatki(6);
        Assert.True(uo.bFire.interactable);
    }

    [Fact]
    public void AShotAtTheFigureMakesItLimpAndPushesTheBone()
    {
        PunktStartu(Vector3.zero);
        // A bone straight ahead of the barrel at z = 10 is hit. The figure goes limp and that bone
        // gets 2000 along the shot.
        ChodzenieOfiary co = Ofiara(new Vector3(0, 0, 10));
        Strzal lufa = Obiekt<Strzal>("Lufa");
        Klatki(1);
        lufa.WystrzelPocisk();
        Rigidbody kosc = co.GetComponentInChildren<Rigidbody>();
        Assert.False(kosc.isKinematic);
        Blisko(new Vector3(0, 0, 2000), kosc.velocity);
    }

    [Fact]
    public void AShotAtAWallLeavesAHoleAndAFlashAndTheDotFollowsTheAim()
    {
        // The wall's box is 1 deep around z = 10, so its face is at z = 9.5. The aiming dot and
        // the bullet hole land there, and the flash appears at the muzzle. With the wall off, the
        // dot sits 200 units along the aim.
        BoxCollider sciana = Obiekt<BoxCollider>("Sciana");
        sciana.transform.position = new Vector3(0, 0, 10);
        Strzal lufa = Obiekt<Strzal>("Lufa");
        lufa.decalON = true;
        lufa.czyPokazywackropke = true;
        lufa.kropka = Obiekt<Transform>("Kropka");
        lufa.dziuraPoKuli = new GameObject("Dziura");
        lufa.blyskStrzalu = new GameObject("Blysk");
        lufa.prawdziwWylotLufy = Obiekt<Transform>("Wylot");
        lufa.prawdziwWylotLufy.position = new Vector3(0, 0, 0.5f);
        Klatki(1);
        Blisko(new Vector3(0, 0, 9.5f), lufa.kropka.position);
        lufa.WystrzelPocisk();
        Blisko(new Vector3(0, 0, 9.5f), GameObject.Find("Dziura(Clone)").transform.position);
        Blisko(new Vector3(0, 0, 0.5f), GameObject.Find("Blysk(Clone)").transform.position);
        sciana.gameObject.SetActive(false);
        Klatki(1);
        Blisko(new Vector3(0, 0, 200), lufa.kropka.position);
    }

    [Fact]
    public void TheFloorCheckMakesTheFigureLimpOverAGapUntilItIsTurnedOff()
    {
        // One waypoint and a 10 × 1 × 10 floor whose top is at y = 0.5. One foot is at x = 50, off
        // the floor, and the other is at y = 0.6 above it.
        Transform sciezka = Obiekt<NarysujSciezke>("Sciezka", null, "Sciezka").transform;
        Obiekt<Transform>("Punkt", sciezka);
        BoxCollider podloga = Obiekt<BoxCollider>("Podloga");
        podloga.size = new Vector3(10, 1, 10);
        ChodzenieOfiary co = Ofiara(new Vector3(0, 1, 0), new Vector3(50, 0.8f, 0), new Vector3(0, 0.6f, 0));
        CzyMamPodlogePodStopa stopy = co.gameObject.AddComponent<CzyMamPodlogePodStopa>();
        Rigidbody[] kosci = co.GetComponentsInChildren<Rigidbody>();
        stopy.LewaStopa = kosci[1].transform;
        stopy.prawaStopa = kosci[2].transform;
        Klatki(1);
        // Checking is off on the path at first, so even a floor far below leaves the figure stiff.
        podloga.transform.position = new Vector3(0, -5, 0);
        stopy.SprawdzajPodloge();
        Klatki(4);
        Assert.True(kosci[0].isKinematic);

        // With checking on, a 0.1 gap under the right foot keeps the figure stiff. Lowering the
        // floor by 0.5 makes the gap 0.6 and the figure goes limp, as it also does with the floor
        // switched off.
        sciezka.GetComponent<NarysujSciezke>().czySprawdzacPodlogePodStopami = true;
        podloga.transform.position = Vector3.zero;
        stopy.SprawdzajPodloge();
        Klatki(4);
        Assert.True(kosci[0].isKinematic);
        podloga.transform.position = new Vector3(0, -0.5f, 0);
        Klatki(4);
        Assert.False(kosci[0].isKinematic);

        co.UsztywnijOfiare();
        stopy.SprawdzajPodloge();
        podloga.gameObject.SetActive(false);
        Klatki(4);
        Assert.False(kosci[0].isKinematic);

        co.UsztywnijOfiare();
        stopy.SprawdzajPodloge();
        // NieSprawdzajpodlogi stops the check, so with no floor the figure stays stiff.
        stopy.NieSprawdzajpodlogi();
        Klatki(4);
        Assert.True(kosci[0].isKinematic);
    }
}
