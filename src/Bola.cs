using UnityEngine;

/// <summary>
/// On the ball prefabs: launches the ball along its own forward axis.
/// </summary>
public class Bola : MonoBehaviour {

    public void lanzarBola(float power)
    {
        GetComponent<Rigidbody>().velocity = transform.forward * power;
    }
}
