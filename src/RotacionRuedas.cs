/*
 * Each physics step, sets this object's rotation to the cannon's yaw only, dropping pitch and
 * roll.
 */
using UnityEngine;

public class RotacionRuedas : MonoBehaviour {

    public GameObject canyon;

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
        Quaternion miRotacionCanyon = canyon.transform.rotation;

        transform.rotation = Quaternion.Euler(0f, miRotacionCanyon.eulerAngles.y, 0f);
    }
}
