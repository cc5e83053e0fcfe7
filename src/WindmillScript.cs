using UnityEngine;

public class WindmillScript : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Rotates around -z, clockwise as seen from the camera, at speed degrees per second
        // regardless of frame rate.
        transform.Rotate(Vector3.back * speed * Time.deltaTime);
    }
}
