/*
 * Scores a block when it lands on an object tagged suelo. A red block gives blue a point and a
 * blue block gives red one. The block is untagged before scoring, so it counts only once, and two
 * seconds later it is frozen in place.
 */
using UnityEngine;
using System.Collections;

public class PiezaController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnCollisionEnter(Collision collision)
    {
		// Because the tag is cleared first, later bounces fail these checks, and the win
		// sequences' tag searches no longer find the block.
		if (collision.gameObject.tag == "suelo" && gameObject.tag == "bloqueRojo")
		{
			gameObject.tag = "Untagged";
			Rigidbody r = gameObject.GetComponent<Rigidbody>();
    		Collider c = gameObject.GetComponent<Collider>();
			PuntuacionController.Instance.sumaPuntoAzul();
			StartCoroutine(removeComponentsRojo(c, r));
		}		
		if (collision.gameObject.tag == "suelo" && gameObject.tag == "bloqueAzul")
		{
			gameObject.tag = "Untagged";
			Rigidbody r = gameObject.GetComponent<Rigidbody>();
    		Collider c = gameObject.GetComponent<Collider>();
			PuntuacionController.Instance.sumaPuntoRojo();
			StartCoroutine(removeComponentsAzul(c, r));
		}
	}

	/// <summary>
	/// After 2 seconds the block stops simulating physics and stops colliding, so it rests where it
	/// fell.
	/// </summary>
	IEnumerator removeComponentsRojo(Collider c, Rigidbody r)
	{
        yield return new WaitForSeconds(2);
        r.isKinematic = true;
        c.enabled = false;
	}

	IEnumerator removeComponentsAzul(Collider c, Rigidbody r)
	{
        yield return new WaitForSeconds(2);
        r.isKinematic = true;
        c.enabled = false;
	}
}
