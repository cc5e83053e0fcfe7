/*
 * Runs the level selection screen. On start it shows a rating popup on every other visit, and each
 * stage button stores a level number under "Current Level" before loading the level scene. Other
 * buttons close the popup or return to bike selection after a click sound, or open the rating
 * link.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelController : MonoBehaviour
{
    public GameObject ratePopup;
    public GameObject text;

    public string iosRateUsLink;
    public string androidRateUsLink;

    MusicSystem ms;

    // Start is called before the first frame update
    void Start()
    {
        ms =FindObjectOfType<MusicSystem>();
        text.SetActive(false);
        ratePopup.SetActive(false);
        // Uses a visit counter: the popup appears when the count read before this visit is even
        // and nonzero. Visits read 0, 1, 2, 3, 4, so the popup appears on the third and fifth
        // visits.
        if(PlayerPrefs.GetInt("Rate Popup", 0) % 2 == 0 && PlayerPrefs.GetInt("Rate Popup", 0) != 0)
        {
            ratePopup.SetActive(true);
        }
        else
        {
            ratePopup.SetActive(false);
        }
        // The increment comes after the check, so the first visit reads 0 and shows no popup.
        PlayerPrefs.SetInt("Rate Popup", PlayerPrefs.GetInt("Rate Popup", 0) + 1);
        Debug.Log(PlayerPrefs.GetInt("Rate Popup"));
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void RateUs()
    {
        Application.OpenURL(androidRateUsLink);
    }

    private static Dictionary<string, int> levelByButtonName = new Dictionary<string, int>
    {
        {"Button", 1 },
        {"Button (1)", 2 },
        {"Button (2)", 3 },
        {"Button (3)", 4 },
        {"Button (4)", 5 },
        {"Button (5)", 6 },
        {"Button (6)", 7 },
        {"Button (7)", 8 },
        {"Button (8)", 9 },
        {"Button (9)", 10 },
        {"Button (10)", 11 },
        {"Button (11)", 12 },
        {"Button (12)", 13 },
        {"Button (13)", 14 },
        {"Button (14)", 15 }
    };

    public void ClosePopup()
    {
        ms.src.PlayOneShot(ms.clip);
        ratePopup.SetActive(false);
    }

    public void GoBack()
    {
        ms.src.PlayOneShot(ms.clip);
        SceneManager.LoadScene("Bike Selection");
    }

    public void SelectStage()
    {
        ms.src.PlayOneShot(ms.clip);
        text.SetActive(true);
        // The clicked button is taken from the EventSystem's selected object, so button names must
        // match these cases: "Button" is level 1 and "Button (n)" is level n+1. An unmatched name
        // leaves the saved level unchanged.
        switch (EventSystem.current.currentSelectedGameObject.name)
        {
            case "Button": PlayerPrefs.SetInt("Current Level", 1); break;
            case "Button (1)": PlayerPrefs.SetInt("Current Level", 2); break;
            case "Button (2)": PlayerPrefs.SetInt("Current Level", 3); break;
            case "Button (3)": PlayerPrefs.SetInt("Current Level", 4); break;
            case "Button (4)": PlayerPrefs.SetInt("Current Level", 5); break;
            case "Button (5)": PlayerPrefs.SetInt("Current Level", 6); break;
            case "Button (6)": PlayerPrefs.SetInt("Current Level", 7); break;
            case "Button (7)": PlayerPrefs.SetInt("Current Level", 8); break;
            case "Button (8)": PlayerPrefs.SetInt("Current Level", 9); break;
            case "Button (9)": PlayerPrefs.SetInt("Current Level", 10); break;
            case "Button (10)": PlayerPrefs.SetInt("Current Level", 11); break;
            case "Button (11)": PlayerPrefs.SetInt("Current Level", 12); break;
            case "Button (12)": PlayerPrefs.SetInt("Current Level", 13); break;
            case "Button (13)": PlayerPrefs.SetInt("Current Level", 14); break;
            case "Button (14)": PlayerPrefs.SetInt("Current Level", 15); break;
        }


        SceneManager.LoadScene("Level Scene");
    }
}
