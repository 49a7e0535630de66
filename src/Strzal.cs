/*
 * Aims and fires along this object's forward direction by raycasting against the mask layers.
 * Start can build a two-point line renderer, and Update moves the aim dot to the hit point or to a
 * fixed distance ahead. WystrzelPocisk casts further, then either knocks a tagged victim or leaves
 * a bullet-hole decal, and finally spawns the projectile.
 */
using UnityEngine;

public class Strzal : MonoBehaviour {

	public GameObject Pocisk;
	public Transform kropka;
	public LayerMask mask = -1;
	Material material;
	LineRenderer lineRenderer;
	Vector3 forward;
	RaycastHit hit;
	Ray ray;
	public Color c1 = Color.green;
	float szerokoscPoczatku = 0.04f;
	float szerokoscKonca = 0.04f;
	GameObject g;
	public bool czyPokazywacLinerenderer;
	public bool czyPokazywackropke;

	public bool czyWalicWOfiare=true;
	public bool decalON;
	public GameObject dziuraPoKuli;
	public GameObject blyskStrzalu;
	public Transform prawdziwWylotLufy;
	// Use this for initialization
	void Start () {
		if (czyPokazywacLinerenderer)
		{
			material =
			new Material(Shader.Find("Mobile/Particles/Additive"));
			lineRenderer = gameObject.AddComponent<LineRenderer>();
			lineRenderer.material = material;
			lineRenderer.useLightProbes = false;
			// Lowers opacity from the default full alpha, so green at 1.0 becomes 0.5; the line
			// and this object's renderer share that colour.
			c1.a -= 0.5f;
			GetComponent<Renderer>().material.color = c1;
			lineRenderer.SetColors(c1, c1);
			lineRenderer.SetWidth(szerokoscPoczatku, szerokoscKonca);
			lineRenderer.SetVertexCount(2);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (czyPokazywackropke) { 
		// The direction is scaled to 200 units, so on a miss the dot and the line end sit 200
		// units ahead, while the ray test reaches only 100.
		forward = transform.TransformDirection(Vector3.forward) * 200;
		hit = new RaycastHit();
		ray = new Ray(transform.position, forward);

		if (czyPokazywacLinerenderer){
			lineRenderer.SetPosition(0, transform.position);
			}

		if (Physics.Raycast(ray, out hit, 100, mask.value))
		{
			if (czyPokazywacLinerenderer){
				lineRenderer.SetPosition(1, hit.point);
			}

			// Turns the dot toward the shooter before moving it onto the surface.
			kropka.transform.LookAt(transform.position);
			kropka.transform.position = hit.point;
		}
		else
		{
			if (czyPokazywacLinerenderer){
				lineRenderer.SetPosition(1, transform.position + forward);
			}
			kropka.transform.position = transform.position + forward;
		}

		}

		
	}

	public void WystrzelPocisk()
	{
		if (decalON)
			Instantiate(blyskStrzalu,prawdziwWylotLufy.position,Quaternion.identity);
		RaycastHit hit;
		hit = new RaycastHit();
		forward = transform.TransformDirection(Vector3.forward) * 200;
		Ray ray = new Ray(transform.position, forward);
		// This ray reaches 500 units, further than the aim dot's 100.
		if (Physics.Raycast(ray, out hit, 500, mask.value))
		{						
			if (czyWalicWOfiare && (hit.collider.tag=="ofiara" ||  hit.collider.tag=="ofiaraInneCzesci")) {
				// A tagged victim gets the WyluzujOfiare message up its hierarchy, plus an impulse
				// of forward times 10, which has a magnitude of 2000 because forward is 200 units
				// long.
				hit.collider.SendMessageUpwards("WyluzujOfiare");
				Rigidbody rb = hit.collider.gameObject.GetComponent<Rigidbody>();
				if (rb!=null){
					rb.AddForce(forward*10f,ForceMode.Impulse);
				}

			}
			else
			{
				if (decalON)
				{	
					// Rotates the decal so its forward axis matches the surface normal.
					Instantiate(dziuraPoKuli, hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal));
				}
			}

		}
		// The projectile spawns whether or not the ray hit anything.
		if (Pocisk != null)
		{
			Instantiate(Pocisk, transform.position, transform.rotation);
		}
	}
}
