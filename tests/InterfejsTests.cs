/*
 * Drives the game's interface components through scripted frames and checks what they display,
 * which objects they switch on or off, what they keep in PlayerPrefs and which engine calls they
 * print. Each test builds its objects with the base class helpers and wires their public fields by
 * hand. Most tests then run a frame before calling methods, so each component's start-up code has
 * already read its fields and the scene. EngineHost.Reset inside a test starts a fresh scene while
 * PlayerPrefs survive, which is how later launches of the game are simulated. Printed lines such
 * as PlayOneShot, OpenURL or LoadScene record the engine calls the components make.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class InterfejsTests : Scena
{
    /// <summary>
    /// Builds a score counter on the Text named Punkty, which shows the running score. The
    /// AudioSource is needed for the hit sounds. Each sound list holds one clip with its own name,
    /// so the printed PlayOneShot line tells which list was used. The ten Wynik texts receive the
    /// ten best scores.
    /// </summary>
    SumaPunktow Punkty()
    {
        SumaPunktow suma = Obiekt<Text>("Punkty").gameObject.AddComponent<SumaPunktow>();
        suma.gameObject.AddComponent<AudioSource>();
        suma.jeki = new[] { new AudioClip { name = "jek" } };
        suma.krzyki = new[] { new AudioClip { name = "krzyk" } };
        suma.sapanie = new[] { new AudioClip { name = "sapanie" } };
        suma.txtTime = Obiekt<Text>("Czas");
        suma.txtPunkty = Enumerable.Range(0, 10).Select(i => Obiekt<Text>("Wynik" + i)).ToArray();
        return suma;
    }

    [Fact]
    public void ATimedRoundScoresAndEntersTheTenBest()
    {
        // The scene is named Ulica because best scores are kept per scene under keys
        // "<scene>_-<rank>". The Dach entry must stay untouched.
        EngineHost.Reset("Ulica");
        PlayerPrefs.SetInt("Ulica_-0", 1000);
        PlayerPrefs.SetInt("Ulica_-1", 100);
        PlayerPrefs.SetInt("Dach_-1", 5000);
        SumaPunktow suma = Punkty();
        Text txt = suma.GetComponent<Text>();
        Klatki(1);
        suma.SprawdzNajwyzszyWynik();
        suma.AktualizujPunkty(150);
        suma.AktualizujPunkty(150);
        Assert.Equal("SCORE: 300", txt.text);
        // Twenty frames of 0.02 s bring the round 0.4 s in, and the label then reads 9.
        Klatki(20);
        Assert.Equal("Time left: 9", suma.txtTime.text);
        // 500 more frames add 10 s, enough to end the round. The label turns red and the score is
        // filed.
        Klatki(500);
        Assert.Equal("Time out", suma.txtTime.text);
        Assert.Equal(Color.red, suma.txtTime.color);
        // Ranks 0 and 1 held 1000 and 100. The 300 slots in between them, and the lower entries
        // shift down one rank.
        Assert.Equal(new[] { 1000, 300, 100, 0 }, Enumerable.Range(0, 4).Select(i => PlayerPrefs.GetInt("Ulica_-" + i)));
        Assert.Equal(new[] { 0, 5000, 0 }, Enumerable.Range(0, 3).Select(i => PlayerPrefs.GetInt("Dach_-" + i)));
        // Labels use a thousands separator, and only the new score's label is yellow.
        Assert.Equal(new[] { "1,000", "300", "100" }, suma.txtPunkty.Take(3).Select(t => t.text));
        Assert.Equal(new[] { Color.red, Color.yellow, Color.red }, suma.txtPunkty.Take(3).Select(t => t.color));
        // Once time is out, hits no longer count.
        suma.AktualizujPunkty(10);
        Assert.Equal("SCORE: 300", txt.text);
    }

    [Fact]
    public void HugeHitsScoreNothingAndTheSoundFollowsThePoints()
    {
        SumaPunktow suma = Punkty();
        Klatki(1);
        suma.SprawdzNajwyzszyWynik();
        // 199 + 499 + 999 + 1000 = 2697, so the 50000 hit adds nothing. The printed sounds show
        // that 199 picks a jek clip, 499 a krzyk clip, and 999 and 1000 each a sapanie clip, while
        // 50000 plays none.
        foreach (int pkt in new[] { 199, 499, 999, 1000, 50000 }) { suma.AktualizujPunkty(pkt); }
        Assert.Equal("SCORE: 2,697", suma.GetComponent<Text>().text);
        Assert.Equal("PlayOneShot jek\nPlayOneShot krzyk\nPlayOneShot sapanie\nPlayOneShot sapanie\n", Wypisane);

        // In a scene that holds an object tagged Luneta when the counter starts, a 700 hit plays
        // no sound.
        EngineHost.Reset();
        new GameObject("Luneta") { tag = "Luneta" };
        suma = Punkty();
        Klatki(1);
        string przed = Wypisane;
        suma.AktualizujPunkty(700);
        Assert.Equal(przed, Wypisane);
    }

    [Fact]
    public void GravityCyclesEarthJupiterMoon()
    {
        // The text shows the factor against Earth's 9.8 and the body's name, e.g. 24.79 / 9.8 =
        // 2.53 for Jupiter and 1.62 / 9.8 = 0.17 for the Moon. The third call returns to Earth.
        Text tx = Obiekt<Text>("Grawitacja");
        Grawitacja g = tx.gameObject.AddComponent<Grawitacja>();
        Klatki(1);
        Assert.Equal("Gravity x 1.00\nEarth", tx.text);
        Assert.Equal(-9.8f, Physics.gravity.y);
        g.ZmienGrawitacje();
        Assert.Equal("Gravity x 2.53\nJupiter", tx.text);
        Assert.Equal(-24.79f, Physics.gravity.y);
        g.ZmienGrawitacje();
        Assert.Equal("Gravity x 0.17\nMoon", tx.text);
        Assert.Equal(-1.62f, Physics.gravity.y);
        g.ZmienGrawitacje();
        Assert.Equal("Gravity x 1.00\nEarth", tx.text);
    }

    [Fact]
    public void FpsShowsTheRateEverySecondFrameInRedOrGreen()
    {
        // The text starts red so the change of colour can be seen. The first 1/50 s frame leaves
        // the text empty, and the rate appears on the second frame. It is zero-padded to three
        // digits, green at 50 and red at 20 frames per second.
        FPS fps = Obiekt<FPS>("FPS");
        fps.txt = Obiekt<Text>("Tekst");
        fps.txt.color = Color.red;
        Klatki(1, 1 / 50f);
        Assert.Equal(string.Empty, fps.txt.text);
        Klatki(1, 1 / 50f);
        Assert.Equal("FPS: 050", fps.txt.text);
        Assert.Equal(Color.green, fps.txt.color);
        Klatki(2, 1 / 20f);
        Assert.Equal("FPS: 020", fps.txt.text);
        Assert.Equal(Color.red, fps.txt.color);
        Klatki(2, 1 / 128f);
        Assert.Equal("FPS: 128", fps.txt.text);
    }

    /// <summary>
    /// The reset count is stored before the button is created, and one frame runs so the button's
    /// start-up code reads that count. The button is the parent of the Napis text, which is the
    /// part that blinks. The five on and five off star objects are indexed by rating.
    /// </summary>
    ButtonRateMe RateMe(int ileReset)
    {
        PlayerPrefs.SetInt("ileReset", ileReset);
        ButtonRateMe rm = Obiekt<ButtonRateMe>("RateMe");
        rm.button = Obiekt<Text>("Napis", new GameObject("Button").transform).transform.parent.gameObject;
        rm.panelRateMe = new GameObject("Panel");
        rm.panelRateMeDzieki = new GameObject("Dzieki");
        rm.gwiazdkaOn = Enumerable.Range(0, 5).Select(i => new GameObject("On")).ToArray();
        rm.gwiazdkaOff = Enumerable.Range(0, 5).Select(i => new GameObject("Off")).ToArray();
        rm.buttonPotwierdzOcene = new GameObject("Potwierdz");
        Klatki(1);
        return rm;
    }

    [Fact]
    public void RateMeShowsAfter15ResetsAndGoodRatingsOpenTheStore()
    {
        // With 15 resets the button stays hidden; with 16 it is shown.
        Assert.False(RateMe(15).button.activeSelf);
        EngineHost.Reset();
        ButtonRateMe rm = RateMe(16);
        Text napis = rm.button.GetComponentInChildren<Text>();
        Assert.True(rm.button.activeSelf);
        Assert.True(napis.enabled);
        // The label blinks: it is off 25 frames later and on again 30 frames after that.
        Klatki(25);
        Assert.False(napis.enabled);
        Klatki(30);
        Assert.True(napis.enabled);

        // Three stars light only the first three star objects. Confirming them shows the thank-you
        // panel without opening a store page. Four stars do open it, hide both the button and the
        // panel, and store 555 under czyWduszonoButton.
        rm.NacisnietoButton();
        rm.CoRobicNacisnietoGwiazdki(3);
        Assert.Equal(new[] { true, true, true, false, false }, rm.gwiazdkaOn.Select(g => g.activeSelf));
        rm.PotwierdzonoGwiazdki();
        Assert.True(rm.panelRateMeDzieki.activeSelf);
        Assert.DoesNotContain("OpenURL", Wypisane);

        rm.CoRobicNacisnietoGwiazdki(4);
        rm.PotwierdzonoGwiazdki();
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.FULLPHYSICSRAGDOLL", Wypisane);
        Assert.False(rm.button.activeSelf || rm.panelRateMe.activeSelf);
        Assert.Equal(555, PlayerPrefs.GetInt("czyWduszonoButton"));
    }

    [Fact]
    public void DismissingTheThankYouHidesRateMeOnLaterStarts()
    {
        // PlayerPrefs survive EngineHost.Reset, so closing the thank-you panel is remembered. The
        // button stays hidden on the next start even with 20 resets.
        RateMe(20).ZgasDziekiZaGwiazdki();
        EngineHost.Reset();
        Assert.False(RateMe(20).button.activeSelf);
    }

    [Fact]
    public void OtherGamesButtonsOpenTheirStorePages()
    {
        // Each Reset is one game start. The TRR button survives only the tenth and removes itself
        // on the other nine.
        for (int start = 1; start <= 10; start++)
        {
            EngineHost.Reset();
            Obiekt<ButtonTRR>("TRR");
            Klatki(1);
            Assert.Equal(start == 10, GameObject.Find("TRR") != null);
        }
        // Pressing the button removes it after a frame, and it stays removed on the following
        // start.
        GameObject.Find("TRR").SendMessage("NacisnietoButtonTRR");
        Klatki(1);
        Assert.Null(GameObject.Find("TRR"));
        EngineHost.Reset();
        Obiekt<ButtonTRR>("TRR");
        Klatki(1);
        Assert.Null(GameObject.Find("TRR"));

        // The three OpenURL lines come exactly from the press above, from TrrLaduj and from the
        // LaserBalls button, in that order.
        Obiekt<Trr>("Trr").TrrLaduj();
        Obiekt<ButtonRateMe>("RateMe").NacisnietoButtonLaserBalls();
        Assert.Equal("OpenURL https://play.google.com/store/apps/details?id=com.anycompany.TheRotatingRoom\n" +
            "OpenURL https://play.google.com/store/apps/details?id=com.anycompany.TheRotatingRoom\n" +
            "OpenURL https://play.google.com/store/apps/details?id=com.WeltaRex.LaserBalls\n", Wypisane);
    }

    /// <summary>
    /// Builds the own video ad with one entry, a main canvas to hide, a frame anchored at 0.1 and
    /// an edge object at x = -20, which serves as both edge and margin. The ad UI starts hidden,
    /// and one frame runs so the ad decides at start whether to show.
    /// </summary>
    ReklamaUniwersalna WlasnaReklama()
    {
        ReklamaUniwersalna ru = Obiekt<ReklamaUniwersalna>("Reklama");
        ru.rd = new[] { new ReklamaDane { tytulString = "Gra", vc = new VideoClip { name = "film" }, obrazekWTle = new Sprite(), link = "https://sklep/gra" } };
        ru.canvasWlasciwy = new GameObject("Canvas");
        ru.obrazek = Obiekt<SpriteRenderer>("Obrazek");
        ru.vp = Obiekt<VideoPlayer>("Wideo");
        ru.tytul = Obiekt<Text>("Tytul");
        ru.kamera = Obiekt<Camera>("Kamera");
        ru.UI = new GameObject("UI");
        ru.UI.SetActive(false);
        ru.rtRamka = Obiekt<RectTransform>("Ramka");
        ru.rtRamka.anchorMin = new Vector2(0.1f, 0.1f);
        ru.krawedz = Obiekt<Transform>("Krawedz");
        ru.krawedz.position = new Vector3(-20, 0, 0);
        ru.krawedzMargines = ru.krawedz;
        Klatki(1);
        return ru;
    }

    [Fact]
    public void TheOwnVideoAdShowsOnTheFirstOf30LaunchesAndOpensItsLink()
    {
        // PlayerPrefs were cleared, so this is the first launch. The ad fills in the title, clip
        // and background, hides the main canvas and sends a custom analytics event named after the
        // title.
        ReklamaUniwersalna ru = WlasnaReklama();
        Assert.Equal("Gra", ru.tytul.text);
        Assert.Equal("film", ru.vp.clip.name);
        Assert.Same(ru.rd[0].obrazekWTle, ru.obrazek.sprite);
        Assert.False(ru.canvasWlasciwy.activeSelf);
        Assert.Contains("CustomEvent MojaReklamaWyswietlenie AnimButton_Gra=1", Wypisane);
        // The camera is narrowed to 0.8 of the screen width and its orthographic size raised above
        // 5.
        Assert.Equal(0.8f, ru.kamera.rect.width, 4);
        Assert.True(ru.kamera.orthographicSize > 5);
        // The ad UI is still hidden after 24 frames in all (0.48 s) and is shown after 26, when
        // the video plays.
        Klatki(23);
        Assert.False(ru.UI.activeSelf);
        Klatki(2);
        Assert.True(ru.UI.activeSelf);
        Assert.Contains("Play film", Wypisane);

        // Going to the store opens the entry's link, brings the main canvas back and destroys the
        // ad object within a frame.
        ru.WejdzDoSklepu();
        Klatki(1);
        Assert.Contains("OpenURL https://sklep/gra", Wypisane);
        Assert.True(ru.canvasWlasciwy.activeSelf);
        Assert.Null(GameObject.Find("Reklama"));
    }

    [Fact]
    public void TheOwnVideoAdClosesAtOnceOnOtherLaunchesAndWrapsAfter29()
    {
        // On launch 29 the ad closes at once and sends no event. The next start, with PlayerPrefs
        // kept, shows it again, so the count wraps back to a showing launch.
        PlayerPrefs.SetInt("ktoreUruchomienie", 29);
        ReklamaUniwersalna ru = WlasnaReklama();
        Assert.True(ru.canvasWlasciwy.activeSelf);
        Assert.Null(GameObject.Find("Reklama"));
        Assert.DoesNotContain("CustomEvent", Wypisane);
        EngineHost.Reset();
        Assert.False(WlasnaReklama().canvasWlasciwy.activeSelf);
    }

    [Fact]
    public void TheFullScreenAdShowsOnceItsScriptIsFound()
    {
        // The menu starts a frame before the object tagged Reklama exists. The first ZmienReklame
        // after that shows nothing, and each of the next two shows the interstitial with the ad's
        // id.
        ExitToMenu menu = Obiekt<ExitToMenu>("Menu");
        Klatki(1);
        Obiekt<Reklama>("Reklama", null, "Reklama").idReklamy = "pelny-ekran";
        Klatki(1);
        menu.ZmienReklame();
        Assert.DoesNotContain("ShowInterstitial", Wypisane);
        menu.ZmienReklame();
        menu.ZmienReklame();
        Assert.EndsWith("ShowInterstitial pelny-ekran\nShowInterstitial pelny-ekran\n", Wypisane);
    }

    [Fact]
    public void EscapeQuitsInTheMenuAndLeavesALevelForTheMenu()
    {
        // Escape quits the game when pressed in the main menu.
        Obiekt<Exit>("Exit");
        Klatki(1);
        Input.PressKey(KeyCode.Escape);
        Klatki(1);
        Assert.Contains("Quit", Wypisane);

        EngineHost.Reset();
        // The screen starts in landscape so the switch to portrait can be seen. Escape in a level
        // loads ScenaMenu, and the menu object is gone after that frame. LadujMenu loads the menu
        // directly.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Obiekt<ExitToMenu>("Menu");
        Klatki(1);
        Input.PressKey(KeyCode.Escape);
        Klatki(1);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.EndsWith("LoadScene ScenaMenu\n", Wypisane);
        Assert.Null(GameObject.Find("Menu"));
        Obiekt<ExitToMenu>("Menu").LadujMenu();
        Assert.EndsWith("LoadScene ScenaMenu\nLoadScene ScenaMenu\n", Wypisane);
    }

    [Fact]
    public void SceneModeSwitchesHideTheirObjectsOnlyInTheirMode()
    {
        // The false case runs with no mode tags; the true case has the left-right, running and
        // Luneta tags present. The joystick starts active without tags and inactive with them, so
        // each case shows the component switching it. With tags, the joystick and its own object
        // both end up active; the other two switches hide their listed objects only when their tag
        // is present.
        foreach (bool tryb in new[] { false, true })
        {
            EngineHost.Reset();
            if (tryb)
            {
                new GameObject("LP") { tag = "ObracanieLewoPrawo" };
                new GameObject("Bieganie") { tag = "Bieganie" };
                new GameObject("Tryb") { tag = "Luneta" };
            }
            WlaczJoystickLP joy = Obiekt<WlaczJoystickLP>("Joy");
            joy.wlaczLewoPrawo = true;
            joy.JoyWlasciwy = new GameObject("Joystick");
            joy.JoyWlasciwy.SetActive(!tryb);
            WylaczDoBiegania wdb = Obiekt<WylaczDoBiegania>("WDB");
            wdb.CoWylaczyc = new[] { new GameObject("A") };
            CoWylaczyc cw = Obiekt<CoWylaczyc>("CW");
            cw.jakiTagWylaczamy = "Luneta";
            cw.CoWylaczamy = new[] { new GameObject("B") };
            Klatki(1);
            Assert.Equal(tryb, joy.JoyWlasciwy.activeSelf && joy.gameObject.activeSelf);
            Assert.Equal(!tryb, wdb.CoWylaczyc[0].activeSelf);
            Assert.Equal(!tryb, cw.CoWylaczamy[0].activeSelf);
        }
    }

    [Fact]
    public void TheObstacleIsPutBackWhereItStartedAtRest()
    {
        // The obstacle records its place during the first frame. Afterwards both the move and the
        // downward speed must be undone by OdswiezPrzeszkode.
        Rigidbody przeszkoda = Obiekt<Rigidbody>("Przeszkoda", null, "PrzeszkodaDoOdswiezenia");
        przeszkoda.gameObject.AddComponent<OdswiezPrzeszkode>();
        przeszkoda.transform.position = new Vector3(1, 2, 3);
        ZobaczCzyJestPrzeszkodaDoOdswiezenia z = Obiekt<ZobaczCzyJestPrzeszkodaDoOdswiezenia>("Odswiez");
        Klatki(1);
        przeszkoda.transform.position = new Vector3(7, 0, 0);
        przeszkoda.velocity = new Vector3(0, -3, 0);
        z.OdswiezPrzeszkode();
        Blisko(new Vector3(1, 2, 3), przeszkoda.transform.position);
        Blisko(Vector3.zero, przeszkoda.velocity);
    }

    [Fact]
    public void ShadowSoundAndSparksFollowTheirObjects()
    {
        // After two frames the shadow sits 3 units above the body, and its forward points straight
        // down. A move of the body shows up one frame late: the frame right after the move still
        // has the old place.
        CelujCieniemPodNogi cien = Obiekt<CelujCieniemPodNogi>("Cialo");
        cien.transform.position = new Vector3(1, 2, 3);
        cien.jakWysokoNadObiektem = 3;
        cien.cien = Obiekt<Transform>("Cien");
        Klatki(2);
        Blisko(new Vector3(1, 5, 3), cien.cien.position);
        Blisko(Vector3.down, cien.cien.TransformDirection(Vector3.forward));
        cien.transform.position = Vector3.zero;
        Klatki(1);
        Blisko(new Vector3(1, 5, 3), cien.cien.position);
        Klatki(1);
        Blisko(new Vector3(0, 3, 0), cien.cien.position);

        // A hit on the untagged wall plays no sound and spawns three spark clones, the second at
        // (0, 1, 0). Then a hit on an ofiara collider and a second wall hit play the clip twice in
        // total.
        AudioSource dzwiek = Obiekt<AudioSource>("Drut");
        dzwiek.clip = new AudioClip { name = "brzdek" };
        dzwiek.gameObject.AddComponent<DzwiekPoUderzeniu>();
        IskryDruty iskry = dzwiek.gameObject.AddComponent<IskryDruty>();
        iskry.iskry = new GameObject("Iskry");
        Klatki(1);
        Collider sciana = Obiekt<BoxCollider>("Sciana"), ofiara = Obiekt<BoxCollider>("Reka", null, "ofiara");
        dzwiek.gameObject.SendMessage("OnCollisionEnter", new Collision(sciana, Vector3.zero, Vector3.up, Vector3.forward));
        Assert.DoesNotContain("PlayOneShot", Wypisane);
        GameObject[] klony = GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "Iskry(Clone)").ToArray();
        Assert.Equal(3, klony.Length);
        Blisko(Vector3.up, klony[1].transform.position);
        dzwiek.gameObject.SendMessage("OnCollisionEnter", new Collision(ofiara, Vector3.zero));
        dzwiek.gameObject.SendMessage("OnCollisionEnter", new Collision(sciana, Vector3.zero));
        Assert.Equal(2, Wypisane.Split("PlayOneShot brzdek").Length - 1);
    }

    /// <summary>
    /// Exposes two protected members of the touch input base so the test can read them.
    /// </summary>
    class Dotyk : CnControls.BaseInputHelper
    {
        public Camera Kamera { get { return UiRootCamera; } }
        public PointerEventData Wskaznik { get { return PointerEventDataCache; } }
    }

    [Fact]
    public void TheTouchInputBaseTakesTheCanvasCameraOnAwake()
    {
        // During the first frame, the base takes its camera from the Canvas above it and creates
        // its pointer data.
        Canvas canvas = Obiekt<Canvas>("Canvas");
        canvas.worldCamera = Obiekt<Camera>("Kamera");
        Obiekt<EventSystem>("EventSystem");
        Dotyk dotyk = Obiekt<Dotyk>("Joystick", canvas.transform);
        Klatki(1);
        Assert.Same(canvas.worldCamera, dotyk.Kamera);
        Assert.NotNull(dotyk.Wskaznik);
    }
}
