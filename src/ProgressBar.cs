using UnityEngine;
using UnityEngine.UI;

public class ProgressBar : MonoBehaviour
{
    public Slider progressBar;
    public GameObject player;
    public GameObject startPos;
    public GameObject endPos;

    private float totalDistance;
    private float distance;
    // Start is called before the first frame update
    void Start()
    {
        // The finish post is looked up by name because it belongs to a stage spawned at runtime.
        endPos = GameObject.Find("Finish Post");
        // The full length of the stage along x; if the start and finish posts share an x, it is
        // zero and the value becomes NaN or infinite.
        distance = endPos.transform.position.x - startPos.transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        // The distance still left to the finish post. Example: a length of 200
        // with 50 left gives 75.
        float distanceLeft = endPos.transform.position.x - player.transform.position.x;
        float distanceTraveled = distance - distanceLeft;
        progressBar.value = (distanceTraveled / distance) * 100;
    }
}
