/*
 * Runs the main menu: Start finds the scene's MusicSystem and hides the panels, and the button
 * handlers play its click clip before showing panels, hiding them, opening links or loading the
 * "Bike Selection" scene. Each frame, Update shows the "Total Points" preference as the score and
 * applies the "Audio" preference. SetAudio only flips that preference, so the sound change takes
 * effect on the next Update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    /// <summary>
    /// Set in Start; the handlers play their click through it, so they need a MusicSystem in the
    /// scene.
    /// </summary>
    MusicSystem ms;
    public string YouTubeLink;
    public string FaceBookLink;
    public int score;
    public Text scoreText;
    public Sprite mute, unmute;


    public string iosRateUsLink, androidRateUsLink;
    public string moreGameLinkIOS, moreGamesLinkAndroid;

    public GameObject settingsPanel, storePanel, creditPanel, ratePopup;
    public Image audioimg;

    public GameObject panel;
    // Start is called before the first frame update
    void Start()
    {
        ms = FindObjectOfType<MusicSystem>();

        panel.SetActive(false);

        settingsPanel.SetActive(false);
        storePanel.SetActive(false);
        creditPanel.SetActive(false);

        PlayerPrefs.SetInt("Rate Popup", 0);
        Debug.Log(PlayerPrefs.GetInt("Rate Popup"));


    }

    public void SetAudio ()
	{
        ms.src.PlayOneShot(ms.clip);

        // Flips the stored flag between 0 and 1; any other value is left unchanged.
        switch (PlayerPrefs.GetInt("Audio"))
		{
            case 0:
                PlayerPrefs.SetInt("Audio", 1);
                break;
            case 1:
                PlayerPrefs.SetInt("Audio", 0);
                break;
        }
	}

    public void MoreGames()
	{
        ms.src.PlayOneShot(ms.clip);
        Application.OpenURL(moreGamesLinkAndroid);
	}

    // Update is called once per frame
    void Update()
    {
        score = PlayerPrefs.GetInt("Total Points");
        scoreText.text = score.ToString();

        // A missing key reads as 0, so a first launch shows the unmute sprite at full volume.
        switch (PlayerPrefs.GetInt("Audio"))
		{
            case 0:
                audioimg.GetComponent<Image>().sprite = unmute;
                AudioListener.volume = 1;
                PlayerPrefs.SetInt("Audio", 0);
                break;
            case 1:
                audioimg.GetComponent<Image>().sprite = mute;
                AudioListener.volume = 0;
                PlayerPrefs.SetInt("Audio", 1);
                break;
		}
    }

    public void RateUs ()
	{
        Application.OpenURL(androidRateUsLink);
	}

    public void OpenSettings()
	{
        ms.src.PlayOneShot(ms.clip);

        settingsPanel.SetActive(true);
    }

    public void OpenStore()
	{
        ms.src.PlayOneShot(ms.clip);

        storePanel.SetActive(true);
    }

    public void ShowMenu()
	{
        ms.src.PlayOneShot(ms.clip);

        // Hides the rate popup too, which Start does not hide.
        ratePopup.SetActive(false);

        settingsPanel.SetActive(false);
        storePanel.SetActive(false);
        creditPanel.SetActive(false);
    }

    public void FaceBook ()
	{
        ms.src.PlayOneShot(ms.clip);

        Application.OpenURL(FaceBookLink);
    }

    public void YouTube()
	{
        ms.src.PlayOneShot(ms.clip);

        Application.OpenURL(YouTubeLink);
    }

    public void PlayGame ()
	{
        ms.src.PlayOneShot(ms.clip);

        SceneManager.LoadScene("Bike Selection");
    }

    public void ShowCredits ()
	{
        ms.src.PlayOneShot(ms.clip);

        creditPanel.SetActive(true);
    }

    public void CloseCredits ()
	{
        ms.src.PlayOneShot(ms.clip);

        creditPanel.SetActive(false);
    }
}
