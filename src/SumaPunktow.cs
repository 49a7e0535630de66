/*
 * Runs a timed scoring round and keeps a per-level top-ten table in PlayerPrefs. czasZero is the
 * round deadline and zablokujPoPierwszymFire marks a running round. blokadaAzDoResetu stops
 * SprawdzNajwyzszyWynik from restarting the round until ZerujPunkty or CzasStop clears it. Update
 * shows the countdown and saves the score once after the deadline passes. AktualizujPunkty adds
 * points during a round and plays sounds by hit size.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SumaPunktow : MonoBehaviour {

	public AudioClip[] jeki;
	public AudioClip[] krzyki;
	public AudioClip[] sapanie;

	AudioSource AS;
	private int sumaPunktow;
	private Text txt;
	public Text[] txtPunkty;
	private float czasZero;
	private bool zablokujPoPierwszymFire;
	string levelName=string.Empty;
	public Text txtTime;
private bool czyPustyText;
private int czasTmp1;
private int czasTmp2=10;
private bool blokadaAzDoResetu;
private bool wylaczKrzykiJakStrzelamy;
private float maxCzasOczekiwania=10f;
	// Use this for initialization
	void Start () {
		levelName = SceneManager.GetActiveScene().name;
		GameObject g=GameObject.FindGameObjectWithTag("Luneta");
		if (g!=null)
		{
			// A Luneta-tagged object in the scene silences the hit sounds in AktualizujPunkty.
			wylaczKrzykiJakStrzelamy=true;
		}

		AS=GetComponent<AudioSource>();
		czyPustyText=true;
		txt = GetComponent<Text>();
		zablokujPoPierwszymFire = true;
		// Order matters here: SprawdzNajwyzszyWynik sees the round flag already set, so it sets no
		// deadline, and ZerujPunkty then leaves the game idle with a deadline a billion seconds
		// away.
		CzasStop();
		SprawdzNajwyzszyWynik();
		ZerujPunkty();
	}

	public void ZerujPunkty()
	{

		blokadaAzDoResetu=false;
		sumaPunktow=0;
		// Pushes the deadline far enough away that the timeout branch in Update does not fire
		// while the game is idle.
		czasZero = Time.time + 1000000000;
		czasTmp1=(int)(czasZero); 
			txt.text = "SCORE: "+0;
		zablokujPoPierwszymFire = false;
		txtTime.color=Color.white;
		czasTmp2=10;
		czasTmp1=0;
	}

	public void TextPunktyRowneZero()
	{
		txt.text = "SCORE: "+0;
	}
	public void SprawdzNajwyzszyWynik()
	{
		
		if(!blokadaAzDoResetu)
		{
			if (!zablokujPoPierwszymFire) //jak pierwszy raz to od razu ustawiamy gre
			{
			// Only an idle game starts a 10-second round here; a call during a running round keeps
			// the existing deadline.
			czasZero = Time.time + maxCzasOczekiwania;
			}
			zablokujPoPierwszymFire = true;
			sumaPunktow = 0;
			txt.text = "SCORE: "+0;
			czyPustyText=false;
			txtTime.color=Color.white;
			blokadaAzDoResetu=true;
		}
	}
public void  CzasStop()
{
	blokadaAzDoResetu=false;
	// A zero deadline makes the next Update treat the round as timed out, which saves the score if
	// the timer text is still white.
	czasZero = 0;
}
	void Update () {

		if (Time.time > czasZero)
		{
			// A white timer means the score has not been saved yet; switching to red stops the
			// save from repeating on later frames.
			if (txtTime.color==Color.white)
			{
				ZapiszPunkty();
				txtTime.color = Color.red;
				txtTime.text = "Time out";
			}
			
		}
			else if(czasZero>Time.time &&  zablokujPoPierwszymFire)
			{
				txtTime.color=Color.white;
				// Seconds left are truncated, so 7.4 shows 7, and the text is rewritten only when
				// this whole number changes.
				czasTmp1=(int)(czasZero-Time.time);
				if (czasTmp1!=czasTmp2)
				{
					txtTime.text="Time left: "+czasTmp1.ToString();
					czasTmp2=czasTmp1;
				}

			}
			else if (!czyPustyText)
			{
				// Idle with a far deadline: the countdown text is cleared once.
				txtTime.text=string.Empty;
				czyPustyText=true;
			}
		
	}




	private void ZapiszPunkty()
	{
		
		zablokujPoPierwszymFire = false;
		int obecnyWynik = sumaPunktow;
		txt.text = "SCORE: "+obecnyWynik.ToString("N0");
		int[] tabWynikow = new int[10];
		for (int i = 0; i < 10; i++)
		{
			// Keys that do not exist read as 0, so an empty table is ten zeros.
			tabWynikow[i] = PlayerPrefs.GetInt(levelName+"_-" + i.ToString());
		}
		for (int i = 0; i < 10; i++)
		{
			// The score goes into the first slot holding a strictly lower value, the lower entries
			// shift down and the tenth drops off; for example [500,300,100,…] with 300 becomes
			// [500,300,300,100,…].
			if (tabWynikow[i] < obecnyWynik)
			{
				for (int j = 9; j > i; j--)
				{
					tabWynikow[j] = tabWynikow[j - 1];
				}
				tabWynikow[i] = obecnyWynik;
				i = 100;
				break;
			}
		}
		for (int i = 0; i < 10; i++)
		{
			PlayerPrefs.SetInt(levelName+"_-" + i.ToString(), tabWynikow[i]);
			txtPunkty[i].color = Color.red;
			// Every entry equal to the score turns yellow, so ties light up several rows, and a
			// score of 0 on an empty table lights all ten; txtPunkty needs at least ten entries.
			if (tabWynikow[i] == obecnyWynik)
			{
				txtPunkty[i].color = Color.yellow;
			}
			txtPunkty[i].text = tabWynikow[i].ToString("N0");
		}
		obecnyWynik = 0;
		txtTime.color = Color.white;
	}

	public void AktualizujPunkty(int pkt)
	{
		// Points count only while a round is running and only for hits under 50000.
		if (Time.time <= czasZero && pkt<50000 && zablokujPoPierwszymFire )
		{
			sumaPunktow += pkt;
			txt.text="SCORE: "+sumaPunktow.ToString("N0");
		}	

				// Sounds play whether or not a round is running, but only when nothing is already
				// playing. Under 200 is silent, under 500 plays a random jeki clip, under 1000 a
				// random krzyki clip, and anything higher the first sapanie clip; for example, 750
				// picks from krzyki.
				if (!AS.isPlaying && !wylaczKrzykiJakStrzelamy)
				{
					if (pkt<200) //nie chce krzyknac na glowe
					{

					}
					else if (pkt<500)
					{
						AS.PlayOneShot(jeki[Random.Range(0,jeki.Length)],1f);
					}
					else if (pkt<1000)
					{
						AS.PlayOneShot(krzyki[Random.Range(0,krzyki.Length)],1f);
					}
					else 
					{
						AS.PlayOneShot(sapanie[0],1f);
					}
				}

	}
}
