using UnityEngine;

public class ChoqueConBola : MonoBehaviour {

	public AudioSource bolaSuelo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Plays the landing sound for balls of either side.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "bola" || other.tag == "bolaInversa")
        {
		bolaSuelo.Play();
        }
    }
}
