/*
 * Manages the in-level panels and scene changes; each exit resets the static
 * Motorcycle_Controller.points before loading a scene. Resume either clears the bike to continue
 * from a checkpoint or restarts the level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour
{
    public GameObject moto;
    public GameObject levelComplete;
    public GameObject levelFailed;
    public GameObject resumePopup;
    public bool isRetrying;
    public bool isCheckPointed;

    private AdsManager ads;
    // Start is called before the first frame update
    void Start()
    {
        ads = FindObjectOfType<AdsManager>();
        isCheckPointed = isRetrying = false;
        levelComplete.SetActive(false);
        levelFailed.SetActive(false);
        resumePopup.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The bike is spawned at runtime, so its "Current"-tagged object is looked up again every
        // frame for Resume to destroy.
        moto = GameObject.FindGameObjectWithTag("Current");
    }

    public void GoToMenu()
    {
        Motorcycle_Controller.points = 0;
        SceneManager.LoadScene("Main Menu");
    }

    public void RetryFailedLevel()
    {
        Motorcycle_Controller.points = 0;
        SceneManager.LoadScene("Level Scene");
    }

    public void RetryCompletedLevel()
    {
        Motorcycle_Controller.points = 0;
        // Read by GameController to respawn its stored stage instead of choosing one by the saved
        // level number.
        isRetrying = true;
        SceneManager.LoadScene("Level Scene");
    }

    public void GoToNext()
    {
        Motorcycle_Controller.points = 0;
        SceneManager.LoadScene("Level Selection");
    }

    public void Resume()
    {
        if (isCheckPointed)
        {
            Destroy(moto);
            Checkpoint.Reset();
        }
        else
        {
            RetryFailedLevel();
        }
    }

    public void ControlPanels(GameObject obj, bool action)
    {
        obj.SetActive(action);
    }

    /// <summary>
    /// Declining the resume offer shows an interstitial through AdsManager, then swaps the resume
    /// popup for the failed panel.
    /// </summary>
    public void No()
    {
        ads.ShowInterstitial();
        ControlPanels(resumePopup, false);
        ControlPanels(levelFailed, true);
    }
}
