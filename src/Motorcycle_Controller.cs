using UnityEngine;

/// <summary>
/// Drives the bike along x from the on-screen buttons that ButtonHandler routes here, and ends the
/// run with the resume popup on a crash or with the level complete panel at the finish post.
/// </summary>
public class Motorcycle_Controller : MonoBehaviour
{
    // The furthest whole x reached in this run; UIController clears it before every scene change.
    public static int points;
    public bool accelerate, brake, leftORright, left, right;

    // Speeds are in units per second and the tilt rates in degrees per second.
    public float topSpeed;
    public float acceleration;
    public float braking;
    public float tiltSpeed;
    public float levelSpeed;

    float speed;
    bool isOver;
    UIController uic;
    GameObject finishPost;

    // Start is called before the first frame update
    void Start()
    {
        // A spawned or respawned bike starts at rest, whatever its copy held, and the progress bar
        // follows it from now on.
        speed = 0;
        accelerate = brake = leftORright = left = right = false;
        uic = FindObjectOfType<UIController>();
        finishPost = GameObject.Find("Finish Post");
        FindObjectOfType<ProgressBar>().player = gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        if (isOver)
        {
            return;
        }
        if (accelerate)
        {
            speed = Mathf.Clamp(speed + acceleration * Time.deltaTime, 0, topSpeed);
        }
        if (brake)
        {
            speed = Mathf.Clamp(speed - braking * Time.deltaTime, 0, topSpeed);
        }

        // Left tilts the bike back (anticlockwise), right forward; with no turn held it settles back
        // to level.
        if (left)
        {
            transform.Rotate(Vector3.forward * tiltSpeed * Time.deltaTime);
        }
        if (right)
        {
            transform.Rotate(Vector3.back * tiltSpeed * Time.deltaTime);
        }
        if (!leftORright)
        {
            transform.Rotate(Vector3.forward * Mathf.Clamp(-Tilt(), -levelSpeed * Time.deltaTime, levelSpeed * Time.deltaTime));
        }

        transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
        if ((int)transform.position.x > points)
        {
            points = (int)transform.position.x;
        }

        float tilt = Tilt();
        if (tilt > 90 || tilt < -90)
        {
            // Crashed: the player may resume from a checkpoint or give up.
            isOver = true;
            speed = 0;
            uic.ControlPanels(uic.resumePopup, true);
        }
        else if (transform.position.x >= finishPost.transform.position.x)
        {
            // Finished: the run's points are banked and the next stage opens. A missing
            // "Current Level" is stage one, as GameController spawns it.
            isOver = true;
            speed = 0;
            PlayerPrefs.SetInt("Total Points", PlayerPrefs.GetInt("Total Points") + points);
            if (PlayerPrefs.GetInt("Unlocked Levels", 1) < PlayerPrefs.GetInt("Current Level", 1) + 1)
            {
                PlayerPrefs.SetInt("Unlocked Levels", PlayerPrefs.GetInt("Current Level", 1) + 1);
            }
            uic.ControlPanels(uic.levelComplete, true);
        }
    }

    // The tilt from -180 to 180 degrees, positive when tilted back.
    float Tilt()
    {
        return Mathf.Repeat(transform.eulerAngles.z + 180, 360) - 180;
    }
}
