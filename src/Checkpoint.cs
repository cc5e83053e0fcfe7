using UnityEngine;

/// <summary>
/// Keeps the bike as it was when it first passed this post, so that UIController.Resume can bring it
/// back here after a crash.
/// </summary>
public class Checkpoint : MonoBehaviour
{
    static GameObject savedBike;
    bool isPassed;

    // Update is called once per frame
    void Update()
    {
        if (isPassed)
        {
            return;
        }
        GameObject bike = GameObject.FindGameObjectWithTag("Current");
        if (bike && bike.transform.position.x >= transform.position.x)
        {
            isPassed = true;
            // The kept copy is inactive, so nothing finds it until Reset brings a copy of it back.
            savedBike = Instantiate(bike);
            savedBike.SetActive(false);
            savedBike.transform.position = new Vector3(transform.position.x, bike.transform.position.y, bike.transform.position.z);
            FindObjectOfType<UIController>().isCheckPointed = true;
        }
    }

    /// <summary>
    /// Brings a copy of the kept bike back at the checkpoint as the "Current" bike and closes the
    /// resume popup.
    /// </summary>
    public static void Reset()
    {
        Instantiate(savedBike).SetActive(true);
        UIController uic = FindObjectOfType<UIController>();
        uic.ControlPanels(uic.resumePopup, false);
    }
}
