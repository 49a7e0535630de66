/*
 * Drives a ragdoll character in one of three modes chosen at Start. It wanders along up to five
 * waypoint paths tagged "Sciezka", runs when an object tagged "Bieganie" exists, or otherwise
 * stands at the "PunktStartu" point. UsztywnijOfiare hands the body to the Animator by making
 * every Rigidbody kinematic and places it, while WyluzujOfiare hands it back to physics as a
 * ragdoll. Update walks the current path, rerolls the gait on a timer and pulls the body back when
 * it strays too far. Start must run first, since it fills the paths and the Rigidbody list both
 * methods use.
 */
using System;
using UnityEngine;
using UnityEngine.Analytics;

public class ChodzenieOfiary : MonoBehaviour {
    

    /// <summary>
    /// Active path; the five numbered arrays below hold the paths read at Start, and each reset in
    /// walking mode copies one of them here.
    /// </summary>
    Transform[] sciezka;
    Transform[] sciezka0;
    Transform[] sciezka1;
    Transform[] sciezka2;
    Transform[] sciezka3;
    Transform[] sciezka4;
    Animator anim;
    public Transform dupa;
    /// <summary>
    /// Index of the waypoint being walked to; Update wraps it back to 0 past the end.
    /// </summary>
    int ktoryPunktSciezki;
    bool czyIsc, czyBiegac;
    float dystansSTOPprzedPunktemSciezki = 0.5f, predkoscObrotu = 2;
    bool czyWyluzowany = true;
    LineRenderer lR;
    Rigidbody[] rb;
    int toIleMamySciezek;
    public Kamera skryptKamera;
    /// <summary>
    /// Time.time at which Update rerolls the gait.
    /// </summary>
    float zaIleNastepnaZmiana;

    void Start () {

        anim = GetComponent<Animator>();
        toIleMamySciezek = 0;
        GameObject[] doSciezki = GameObject.FindGameObjectsWithTag("Sciezka");
        GameObject biegacz = GameObject.FindGameObjectWithTag("Bieganie");
        if (doSciezki.Length > 0)
        {
            
            // At most five paths are kept, matching the five path arrays; seven tagged objects
            // still give 5.
            toIleMamySciezek = Math.Min(doSciezki.Length, 5);
            Debug.Log( toIleMamySciezek.ToString());
            czyIsc = true;
            czyBiegac = false;

            for (int i = 0; i < toIleMamySciezek; i++)
            {
                // GetComponentsInChildren includes the path object's own Transform, so copying
                // from index 1 keeps only its child waypoints; a path with 4 children gives a
                // 4-element array.
                Transform[] tmpSciezka = doSciezki[i].GetComponentsInChildren<Transform>();

                switch (i)
                {
                    case 0:
                        sciezka0 = new Transform[tmpSciezka.Length - 1];
                        for (int j = 1; j < tmpSciezka.Length; j++)
                        {
                            sciezka0[j - 1] = tmpSciezka[j];
                        }
                        break;
                    case 1:
                        sciezka1 = new Transform[tmpSciezka.Length - 1];
                        for (int j = 1; j < tmpSciezka.Length; j++)
                        {
                            sciezka1[j - 1] = tmpSciezka[j];
                        }
                        break;
                    case 2:
                        sciezka2 = new Transform[tmpSciezka.Length - 1];
                        for (int j = 1; j < tmpSciezka.Length; j++)
                        {
                            sciezka2[j - 1] = tmpSciezka[j];
                        }
                        break;
                    case 3:
                        sciezka3 = new Transform[tmpSciezka.Length - 1];
                        for (int j = 1; j < tmpSciezka.Length; j++)
                        {
                            sciezka3[j - 1] = tmpSciezka[j];
                        }
                        break;
                    case 4:
                        sciezka4 = new Transform[tmpSciezka.Length - 1];
                        for (int j = 1; j < tmpSciezka.Length; j++)
                        {
                            sciezka4[j - 1] = tmpSciezka[j];
                        }
                        break;
                }
            }
            
        }
        else if(biegacz != null)
        {
            skryptKamera.WidokBieganie();
            GameObject pkt = GameObject.FindGameObjectWithTag("PunktStartu");
            sciezka = new Transform[1];
            sciezka[0] = pkt.GetComponent<Transform>();
            czyBiegac = true;
        }
        else
        {
            // Static mode: the start point's LineRenderer is shown while the body is stiff and
            // hidden once it goes ragdoll.
            GameObject pkt = GameObject.FindGameObjectWithTag("PunktStartu");
            lR = pkt.GetComponent<LineRenderer>();
            sciezka = new Transform[1];
            sciezka[0] = pkt.GetComponent<Transform>();
            czyIsc = false;
            czyBiegac = false;
        }        
        // Collected once here; stiffening, ragdoll switching and the fall-back in Update all
        // iterate this list.
        rb = GetComponentsInChildren<Rigidbody>();
        UsztywnijOfiare();
    }



    public void UsztywnijOfiare()
    {
        // Counts resets in PlayerPrefs; ButtonRateMe reads this count to decide when to offer its
        // button.
        int ile = PlayerPrefs.GetInt("ileReset");
        ile++;
        PlayerPrefs.SetInt("ileReset", ile);     

        if (lR != null)
        {
            lR.enabled = true;
        }
       
        // Kinematic bodies follow the animated bones instead of simulating, so the Animator
        // enabled below controls the pose.
        foreach (Rigidbody rd in rb)
        {
            rd.isKinematic = true;
        }       
        if (czyIsc)
        {
            // Random.Range with int bounds excludes the upper bound, so with 3 paths this returns
            // 0, 1 or 2.
            switch (UnityEngine.Random.Range(0, toIleMamySciezek))
            {
                case 0:
                    sciezka = new Transform[sciezka0.Length];
                    for (int i = 0; i < sciezka.Length; i++)
                    {
                        sciezka[i] = sciezka0[i];
                    }
                    break;
                case 1:
                    sciezka = new Transform[sciezka1.Length];
                    for (int i = 0; i < sciezka.Length; i++)
                    {
                        sciezka[i] = sciezka1[i];
                    }
                    break;
                case 2:
                    sciezka = new Transform[sciezka2.Length];
                    for (int i = 0; i < sciezka.Length; i++)
                    {
                        sciezka[i] = sciezka2[i];
                    }
                    break;
                case 3:
                    sciezka = new Transform[sciezka3.Length];
                    for (int i = 0; i < sciezka.Length; i++)
                    {
                        sciezka[i] = sciezka3[i];
                    }
                    break;
                case 4:
                    sciezka = new Transform[sciezka4.Length];
                    for (int i = 0; i < sciezka.Length; i++)
                    {
                        sciezka[i] = sciezka4[i];
                    }
                    break;
            }
            // The body is placed on the waypoint it also targets, so Update finds it within 0.5 at
            // once and moves the target on to the next point.
            int losowyPunkt = UnityEngine.Random.Range(0, sciezka.Length);
            ktoryPunktSciezki = losowyPunkt;
            transform.position = sciezka[losowyPunkt].position;
            transform.rotation = sciezka[losowyPunkt].rotation;
            LosujSposobPoruszania();
        }
        else
        {
            transform.position = sciezka[0].position;
            transform.rotation = sciezka[0].rotation;
        }
        if (czyBiegac)
        {
            // Running mode starts at full animation speed and sets the time scale back to 1.
            anim.SetFloat("Speed", 1.0f);
            Time.timeScale = 1;
        }
        anim.enabled = true;
        czyWyluzowany = false;
       
    }

    public void WyluzujOfiare()
    {
        
        if (lR != null)
        {
            lR.enabled = false;
        }
        // Each body's velocity is saved before isKinematic is cleared and written back after the
        // Animator is disabled, so the switch to physics carries the saved velocities over.
        Vector3[] wektorPredkosci = new Vector3[rb.Length];
        int i = 0;
        foreach (Rigidbody rd in rb)
        {
            wektorPredkosci[i++] = rd.velocity;
            rd.isKinematic = false;
        }
        i = 0;
        // Disabling the Animator stops it from overriding the bones that physics now moves.
        anim.enabled = false;
        czyWyluzowany = true;
        foreach (Rigidbody rd in rb)
        {
            rd.velocity = wektorPredkosci[i++];
        }
    }

    void LosujSposobPoruszania()
    {
        zaIleNastepnaZmiana = Time.time + UnityEngine.Random.Range(3, 8);
        // Random.Range(0, 3) yields 0, 1 or 2: stand with Speed 0 for 0.5 to 1 s, walk with Speed
        // 0.5 for 1 to 2 s, or run with Speed 1 for 2 to 4 s, the float Range below setting the
        // next reroll time.
        int wlaczenie = UnityEngine.Random.Range(0, 3);
        float minCzas = 0.5f, maxCzas = 1;

        switch (wlaczenie)
        {
            case 0:
                anim.SetFloat("Speed", 0f);
                minCzas = 0.5f;
                maxCzas = 1f;
                break;
            case 1:
                anim.SetFloat("Speed", 0.5f);
                minCzas = 1f;
                maxCzas = 2;
                break;
            case 2:
                anim.SetFloat("Speed", 1.0f);
                minCzas = 2f;
                maxCzas = 4;
                break;
            case 3:
                if (anim.GetBool("Squat"))
                {
                    anim.SetBool("Squat", false);
                }
                else
                {
                    anim.SetBool("Squat", true);
                }
                minCzas = 2f;
                maxCzas = 4;
                break;
        }
        zaIleNastepnaZmiana = Time.time + UnityEngine.Random.Range(minCzas, maxCzas);

    }

    void Update()
    {

        if (!czyBiegac) { 
            // If the body drifts more than 100 units from the first path point, every bone gets a
            // downward velocity of 10 and the root is moved to (0, 60, 0), so it drops back in
            // from above.
            if (Vector3.Distance(sciezka[0].position, dupa.transform.position) > 100 )
            {
                foreach (Rigidbody rd in rb)
                {
                    rd.velocity = new Vector3(0, -10, 0);
                }
                dupa.transform.position = new Vector3(0, 60, 0);
            }
        }
        if (czyIsc) {
            if (zaIleNastepnaZmiana < Time.time)
            {
                LosujSposobPoruszania();
            }



            // Sprawdzamy czy indeks sciezki nie jest za duzy, i jesli tak, 
            // resetujemy go i  wracamy na poczatek sciezki
            if (ktoryPunktSciezki >= sciezka.Length)
            {
                ktoryPunktSciezki = 0;
            }

            //Sprawdzamy czy obiekt jest odpowiednio blisko punktu sciezki, jesli tak, 
            //przechodzimy do nastepnego punktu sciezki
            float odlegloscDoPktSciezki = Vector3.Distance(sciezka[ktoryPunktSciezki].position, transform.position);
            // Reaching a waypoint slows to a walk and delays the next gait roll by one second,
            // then targets the next point; with 4 points, index 3 wraps to 0.
            if (odlegloscDoPktSciezki < dystansSTOPprzedPunktemSciezki)
            {
                anim.SetFloat("Speed", 0.5f);
                zaIleNastepnaZmiana = Time.time + 1;
                if (ktoryPunktSciezki + 1 == sciezka.Length)
                {
                    ktoryPunktSciezki = 0;
                }
                else
                {
                    ktoryPunktSciezki++;
                }
            }

            //Obracamy obiekt w strone aktualnego punktu sciezki
            transform.rotation = Quaternion.Slerp(transform.rotation,
                Quaternion.LookRotation(sciezka[ktoryPunktSciezki].position - transform.position),
                predkoscObrotu * Time.deltaTime);
            Debug.DrawLine(transform.position, sciezka[ktoryPunktSciezki].position, Color.magenta);
        }
        else if (czyBiegac)
        {
            if (!czyWyluzowany)
            {
            }
        }
        else
        {
            // The stiff body is pinned to the first path point every frame; once ragdolled it is
            // left to physics.
            if (!czyWyluzowany)
            {
                transform.position = sciezka[0].position;
                transform.rotation = sciezka[0].rotation;
            }
        }
        


    }
    /// <summary>
    /// With czyIsc cleared, Update falls into the static branch and pins a stiff body to the first
    /// point of the current path.
    /// </summary>
    public void ChodzenieOff()
    {
        czyIsc = false;
    }
    /// <summary>
    /// Waypoint walking resumes on the next Update from the stored index.
    /// </summary>
    public void ChodzenieOn()
    {
        czyIsc = true;
    }
}
