/*
 * Shows a short crash close-up when a ball enters this trigger. For colliders tagged "bola" or
 * "bolaInversa", it places camChoque near the ball, aims and enables it, and hides choque1 to
 * choque3. A coroutine then disables the camera after 3 seconds. The branches differ only in
 * whether the camera starts 3 units below or above the ball's z.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class choqueCastillo : MonoBehaviour {

    public GameObject camChoque;
    Vector3 positionCam;
    Quaternion rotacionCam;
    public GameObject choque1;
    public GameObject choque2;
    public GameObject choque3;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

   
    void OnTriggerEnter(Collider other)
    {
        

        if (other.tag == "bola" )
        {

           
            rotacionCam = other.gameObject.transform.rotation;
            positionCam = other.gameObject.transform.position;

            // The ball's world position is written as localPosition, so this matches in world
            // space only while camChoque's parent adds no offset.
            camChoque.transform.localPosition = new Vector3(positionCam.x, positionCam.y, positionCam.z-3);

            camChoque.transform.rotation = rotacionCam;

            camChoque.transform.LookAt(other.gameObject.transform);
            // After LookAt, the 20 degree turn about the local x axis tilts the view downward, and
            // Translate lifts the camera 2 units along its own up axis.
            camChoque.transform.Rotate(20, 0, 0);
            camChoque.transform.Translate(0, 2, 0);
            camChoque.SetActive(true);

            StartCoroutine(adiosCamChoque());

            choque1.SetActive(false);
            choque2.SetActive(false);
            choque3.SetActive(false);

        }

        if (other.tag == "bolaInversa")
        {
            
            rotacionCam = other.gameObject.transform.rotation;
            positionCam = other.gameObject.transform.position;

            camChoque.transform.localPosition = new Vector3(positionCam.x, positionCam.y, positionCam.z + 3);

            camChoque.transform.rotation = rotacionCam;

            camChoque.transform.LookAt(other.gameObject.transform);
            camChoque.transform.Rotate(20, 0, 0);
            camChoque.transform.Translate(0, 2, 0);
            camChoque.SetActive(true);

            StartCoroutine(adiosCamChoque());

            choque1.SetActive(false);
            choque2.SetActive(false);
            choque3.SetActive(false);

        }

    }

    /// <summary>
    /// Each hit starts its own timer, so an earlier timer can hide the camera before a later hit's
    /// 3 seconds pass.
    /// </summary>
    IEnumerator adiosCamChoque() {
        yield return new WaitForSeconds(3f);
        camChoque.SetActive(false);
    }
}
