/*
 * Drives the bike selection screen: one of five bikes is on display at a time, tracked by the
 * isYellow/isBlack/isRed/isGreen/isBrown flags, which Start seeds from the saved "Current Bike"
 * and Next/Back rotate. ControlBike makes the matching model and specs panel visible after each
 * flag change, while Update rebuilds the price tag, lock image and buttons every frame from
 * PlayerPrefs. Ownership is saved as a "Locked" or "Unlocked" string per bike and kept in step
 * with the price fields, where a price of 0 means owned. BuyBike spends "Total Points" or opens
 * the buy panel, and SelectBike saves the shown bike and moves on to level selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BikeSelection : MonoBehaviour
{
    /// <summary>
    /// Specs panels, one per bike; ControlBike keeps only the displayed bike's panel active.
    /// </summary>
    public GameObject YBSpecs;
    public GameObject BBSpecs;
    public GameObject RBSpecs;
    public GameObject GBSpecs;
    public GameObject BrBSpecs;

    /// <summary>
    /// Bike models in the scene; ControlBike shows one of them, and BuyBike may hide it while the
    /// buy panel is open.
    /// </summary>
    public GameObject YellowBike;
    public GameObject RedBike;
    public GameObject BlackBike;
    public GameObject GreenBike;
    public GameObject BrownBike;

    /// <summary>
    /// Per-bike prices, where 0 marks the bike as owned and Update saves that as "Unlocked".
    /// BuyBike compares them with the integer point total and subtracts the price cast to int, so a
    /// fractional part is dropped: a price of 250.7 takes 250 points.
    /// </summary>
    public double YBPrice;
    public double BBPrice;
    public double RBPrice;
    public double GBPrice;
    public double BrBPrice;

    /// <summary>
    /// Set by BuyBike when it hides a model for the buy panel, so CloseStorePanel knows which model
    /// to show again; CloseStorePanel checks them in yellow, black, red, green, brown order and
    /// clears only the first one that is set.
    /// </summary>
    public bool HideYellow;
    public bool HideBlack;
    public bool HideRed;
    public bool HideGreen;
    public bool HideBrown;

    /// <summary>
    /// Shows "Selected", "Owned" or "Price: N" for the displayed bike; Update rewrites it every
    /// frame.
    /// </summary>
    public Text PriceTag; 

    /// <summary>
    /// Which bike is on display. Start, Next and Back leave exactly one of these true, and the
    /// other methods branch on them in yellow, black, red, green, brown order.
    /// </summary>
    public bool isYellow;
    public bool isBlack;
    public bool isRed;
    public bool isGreen;
    public bool isBrown;
    /// <summary>
    /// Rewritten each frame by Update: the select button is interactable only for the current or an
    /// owned bike, and Buy versus Play and the lock image follow the lock state.
    /// </summary>
    public GameObject selectButton;
    public GameObject LockImage;
    public GameObject BuyButton;
    public GameObject PlayButton;
    /// <summary>
    /// buyPanel opens when a purchase lacks points, and storePanel is opened and closed by the
    /// store buttons; Start hides both.
    /// </summary>
    public GameObject buyPanel;
    public GameObject storePanel;
    public Text Wallet;

    /// <summary>
    /// Copy of the saved "Total Points", refreshed every frame for the wallet text.
    /// </summary>
    public int score;

    /// <summary>
    /// Found in Start; every button handler except none plays its click through it, so a
    /// MusicSystem must exist in the scene before any button is pressed.
    /// </summary>
    public MusicSystem ms;

    // Start is called before the first frame update
    void Start()
    {
        ms = FindObjectOfType<MusicSystem>();
        buyPanel.SetActive(false);
        storePanel.SetActive(false);
        // An empty or unknown saved value falls through to the default, so with nothing saved the
        // yellow bike is shown.
        switch (PlayerPrefs.GetString("Current Bike"))
        {
            case "Yellow": isYellow = true; break;
            case "Black": isBlack = true; break;
            case "Red": isRed = true; break;
            case "Green": isGreen = true; break;
            case "Brown": isBrown = true; break;
            default: isYellow = true; break;
        }
        // Setting a flag alone changes nothing on screen; this call makes the chosen bike's model
        // and specs visible and hides the rest.
        ControlBike();
    }

    public void OpenStorePanel()
    {
        // Leaves the Hide flags alone, so a model hidden by BuyBike stays hidden while the store
        // is open.
        ms.src.PlayOneShot(ms.clip);
        buyPanel.SetActive(false);
        storePanel.SetActive(true);
    }

    public void CloseStorePanel()
    {
        ms.src.PlayOneShot(ms.clip);
        buyPanel.SetActive(false);
        storePanel.SetActive(false);
        // Brings back the model that BuyBike hid when it opened the buy panel.
        if (HideYellow)
        {
            HideYellow = false;
            YellowBike.SetActive(true);
        }else if (HideBlack)
        {
            HideBlack = false;
            BlackBike.SetActive(true);
        }
        else if (HideRed)
        {
            HideRed = false;
            RedBike.SetActive(true);
        }
        else if (HideGreen)
        {
            HideGreen = false;
            GreenBike.SetActive(true);
        }
        else if (HideBrown)
        {
            HideBrown = false;
            BrownBike.SetActive(true);
        }
    }

    /// <summary>
    /// Buys the displayed bike. With enough "Total Points" it deducts the price and sets the price
    /// field to 0, which the next Update saves as "Unlocked"; for example, 500 points and a price
    /// of 300 leave 200 points. Short of points, the buy panel replaces the store panel and the
    /// model is hidden, with its Hide flag set for CloseStorePanel.
    /// </summary>
    public void BuyBike()
    {
        ms.src.PlayOneShot(ms.clip);
        if (isYellow)
        {
            if(PlayerPrefs.GetInt("Total Points") >= YBPrice)
            {
                PlayerPrefs.SetInt("Total Points", PlayerPrefs.GetInt("Total Points") - (int)YBPrice);
                // A zero price is what Update turns into the saved "Unlocked" state.
                YBPrice = 0;
            }
            else
            {
                // The hidden model is restored later by CloseStorePanel through HideYellow.
                buyPanel.SetActive(true);
                storePanel.SetActive(false);
                HideYellow = true;
                YellowBike.SetActive(false);
            }
        }else if (isBlack)
        {
            if (PlayerPrefs.GetInt("Total Points") >= BBPrice)
            {
                PlayerPrefs.SetInt("Total Points", PlayerPrefs.GetInt("Total Points") - (int)BBPrice);
                BBPrice = 0;
            }
            else
            {
                buyPanel.SetActive(true);
                storePanel.SetActive(false);
                HideBlack = true;
                BlackBike.SetActive(false);
            }
        }
        else if (isRed)
        {
            if (PlayerPrefs.GetInt("Total Points") >= RBPrice)
            {
                PlayerPrefs.SetInt("Total Points", PlayerPrefs.GetInt("Total Points") - (int)RBPrice);
                RBPrice = 0;
            }
            else
            {
                buyPanel.SetActive(true);
                storePanel.SetActive(false);
                HideRed = true;
                RedBike.SetActive(false);
            }
        }        
        else if (isGreen)
        {
            if (PlayerPrefs.GetInt("Total Points") >= GBPrice)
            {
                PlayerPrefs.SetInt("Total Points", PlayerPrefs.GetInt("Total Points") - (int)GBPrice);
                GBPrice = 0;
            }
            else
            {
                buyPanel.SetActive(true);
                storePanel.SetActive(false);
                HideGreen = true;
                GreenBike.SetActive(false);
            }
        }
        else if (isBrown)
        {
            if (PlayerPrefs.GetInt("Total Points") >= BrBPrice)
            {
                PlayerPrefs.SetInt("Total Points", PlayerPrefs.GetInt("Total Points") - (int)BrBPrice);
                BrBPrice = 0;
            }
            else
            {
                buyPanel.SetActive(true);
                storePanel.SetActive(false);
                HideBrown = true;
                BrownBike.SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Reads saved ownership first. Prices come from the inspector on each load, so without
        // zeroing them here the writes below would save an owned bike as "Locked" again.
        if(PlayerPrefs.GetString("Yellow Bike") == "Unlocked")
        {
            YBPrice = 0;
        }
        if (PlayerPrefs.GetString("Black Bike") == "Unlocked")
        {
            BBPrice = 0;
        }
        if (PlayerPrefs.GetString("Red Bike") == "Unlocked")
        {
            RBPrice = 0;
        }
        if (PlayerPrefs.GetString("Green Bike") == "Unlocked")
        {
            GBPrice = 0;
        }
        if (PlayerPrefs.GetString("Brown Bike") == "Unlocked")
        {
            BrBPrice = 0;
        }
        // The wallet follows the saved total, so points spent in BuyBike show up on the next
        // frame.
        score = PlayerPrefs.GetInt("Total Points");
        Wallet.text = "Wallet: " + score;
        // Writes each bike's lock state back from its price: a price above 0 saves "Locked" and 0
        // saves "Unlocked", which makes a purchase last across loads.
        if (YBPrice > 0)
        {
            PlayerPrefs.SetString("Yellow Bike", "Locked");
        }
        else
        {
            PlayerPrefs.SetString("Yellow Bike", "Unlocked");
        }

        if (BBPrice > 0)
        {
            PlayerPrefs.SetString("Black Bike", "Locked");
        }
        else
        {
            PlayerPrefs.SetString("Black Bike", "Unlocked");
        }

        if (RBPrice > 0)
        {
            PlayerPrefs.SetString("Red Bike", "Locked");
        }
        else
        {
            PlayerPrefs.SetString("Red Bike", "Unlocked");
        }

        if (GBPrice > 0)
        {
            PlayerPrefs.SetString("Green Bike", "Locked");
        }
        else
        {
            PlayerPrefs.SetString("Green Bike", "Unlocked");
        }

        if (BrBPrice > 0)
        {
            PlayerPrefs.SetString("Brown Bike", "Locked");
        }
        else
        {
            PlayerPrefs.SetString("Brown Bike", "Unlocked");
        }

        // Refreshes the tag and buttons for the displayed bike only. Being the saved current bike
        // takes precedence over lock state and shows "Selected"; otherwise a locked bike shows its
        // price, lock and Buy button with selection disabled, and an owned one shows "Owned" and
        // Play.
        if (isYellow)
        {
            if (PlayerPrefs.GetString("Current Bike") == "Yellow")
            {
                selectButton.GetComponent<Button>().interactable = true;
                LockImage.SetActive(false);
                BuyButton.SetActive(false);
                PlayButton.SetActive(true);
                PriceTag.text = "Selected";
            }
            else
            {
                switch (PlayerPrefs.GetString("Yellow Bike"))
                {
                    case "Locked": PriceTag.text = "Price: " + YBPrice; LockImage.SetActive(true); BuyButton.SetActive(true); PlayButton.SetActive(false); selectButton.GetComponent<Button>().interactable = false; break;
                    case "Unlocked": PriceTag.text = "Owned"; LockImage.SetActive(false); BuyButton.SetActive(false); PlayButton.SetActive(true); selectButton.GetComponent<Button>().interactable = true; break;
                    // After the writes above, the saved value is always one of the two handled
                    // states.
                    default: break;
                }
            }
        }
        else if (isBlack)
        {
            if (PlayerPrefs.GetString("Current Bike") == "Black")
            {
                selectButton.GetComponent<Button>().interactable = true;
                BuyButton.SetActive(false);
                PlayButton.SetActive(true);
                LockImage.SetActive(false);
                PriceTag.text = "Selected";
            }
            else
            {
                switch (PlayerPrefs.GetString("Black Bike"))
                {
                    case "Locked": PriceTag.text = "Price: " + BBPrice; BuyButton.SetActive(true); PlayButton.SetActive(false); LockImage.SetActive(true); selectButton.GetComponent<Button>().interactable = false; break;
                    case "Unlocked": PriceTag.text = "Owned"; LockImage.SetActive(false); BuyButton.SetActive(false); PlayButton.SetActive(true); selectButton.GetComponent<Button>().interactable = true; break;
                }
            }
        }
        else if (isRed)
        {
            if (PlayerPrefs.GetString("Current Bike") == "Red")
            {
                selectButton.GetComponent<Button>().interactable = true;
                BuyButton.SetActive(false);
                PlayButton.SetActive(true);
                LockImage.SetActive(false);
                PriceTag.text = "Selected";
            }
            else
            {
                switch (PlayerPrefs.GetString("Red Bike"))
                {
                    case "Locked": PriceTag.text = "Price: " + RBPrice; LockImage.SetActive(true); BuyButton.SetActive(true); PlayButton.SetActive(false); selectButton.GetComponent<Button>().interactable = false; break;
                    case "Unlocked": PriceTag.text = "Owned"; LockImage.SetActive(false); BuyButton.SetActive(false); PlayButton.SetActive(true); selectButton.GetComponent<Button>().interactable = true; break;
                    default: break;
                }
            }
        }
        else if (isGreen)
        {
            if (PlayerPrefs.GetString("Current Bike") == "Green")
            {
                selectButton.GetComponent<Button>().interactable = true;
                BuyButton.SetActive(false);
                PlayButton.SetActive(true);
                LockImage.SetActive(false);
                PriceTag.text = "Selected";
            }
            else
            {
                switch (PlayerPrefs.GetString("Green Bike"))
                {
                    case "Locked": PriceTag.text = "Price: " + GBPrice; BuyButton.SetActive(true); PlayButton.SetActive(false); LockImage.SetActive(true); selectButton.GetComponent<Button>().interactable = false; break;
                    case "Unlocked": PriceTag.text = "Owned"; LockImage.SetActive(false); BuyButton.SetActive(false); PlayButton.SetActive(true); selectButton.GetComponent<Button>().interactable = true; break;
                }
            }
        }
        else if (isBrown)
        {
            if (PlayerPrefs.GetString("Current Bike") == "Brown")
            {
                selectButton.GetComponent<Button>().interactable = true;
                BuyButton.SetActive(false);
                PlayButton.SetActive(true);
                LockImage.SetActive(false);
                PriceTag.text = "Selected";
            }
            else
            {
                switch (PlayerPrefs.GetString("Brown Bike"))
                {
                    case "Locked": PriceTag.text = "Price: " + BrBPrice; BuyButton.SetActive(true); PlayButton.SetActive(false); LockImage.SetActive(true); selectButton.GetComponent<Button>().interactable = false; break;
                    case "Unlocked": PriceTag.text = "Owned"; LockImage.SetActive(false); BuyButton.SetActive(false); PlayButton.SetActive(true); selectButton.GetComponent<Button>().interactable = true; break;
                }
            }
        }
    }

    /// <summary>
    /// Steps forward through yellow, black, red, green, brown and wraps back to yellow; with no
    /// flag set it also lands on yellow. Each branch clears the other flags before setting the
    /// next, so a single bike stays on display.
    /// </summary>
    public void Next()
    {
        ms.src.PlayOneShot(ms.clip);
        if (isYellow)
        {
            isGreen=isBrown=isYellow=isRed= false;
            isBlack = true;
        }
        else if (isBlack)
        {
            isGreen=isBrown=isYellow=isBlack = false;
            isRed = true;
        }
        else if (isRed)
        {
            isRed=isBrown = isYellow=isBlack = false;
            isGreen = true;
        }        
        else if (isGreen)
        {
            isGreen=isRed = isYellow=isBlack = false;
            isBrown = true;
        }
        else if (isBrown)
        {
            isGreen=isBrown=isRed=isBlack= false;
            isYellow = true;
        }
        else
        {
            isGreen=isBrown = isRed=isBlack = false;
            isYellow = true;
        }

        ControlBike();
    }

    /// <summary>
    /// Reverse of Next: yellow goes to brown, black to yellow, and so on, and no flag set gives
    /// yellow.
    /// </summary>
    public void Back()
    {
        ms.src.PlayOneShot(ms.clip);
        if (isYellow)
        {
            isGreen=isYellow=isRed=isBlack = false;
            isBrown = true;
        }
        else if (isBlack)
        {
            isGreen=isBrown=isRed=isBlack = false;
            isYellow = true;
        }
        else if (isRed)
        {
            isGreen=isBrown=isRed=isYellow = false;
            isBlack = true;
        }        
        else if (isGreen)
        {
            isGreen=isBrown=isYellow=isBlack = false;
            isRed = true;
        }
        else if (isBrown)
        {
            isYellow=isBrown=isRed=isBlack = false;
            isGreen = true;
        }
        else
        {
            isGreen=isBrown=isRed=isBlack = false;
            isYellow = true;
        }

        ControlBike();
    }

    void UncheckAll()
    {
        isBrown = isGreen = isYellow = isBlack = isRed = false;
    }

    /// <summary>
    /// Saves the displayed bike as "Current Bike", which GameController reads to spawn it, then
    /// loads level selection. With no flag set the saved value is left unchanged.
    /// </summary>
    public void SelectBike()
    {
        ms.src.PlayOneShot(ms.clip);
        if (isYellow) { PlayerPrefs.SetString("Current Bike", "Yellow"); }
        else if (isBlack) { PlayerPrefs.SetString("Current Bike", "Black"); }
        else if (isRed) { PlayerPrefs.SetString("Current Bike", "Red"); }
        else if (isGreen) { PlayerPrefs.SetString("Current Bike", "Green"); }
        else if (isBrown) { PlayerPrefs.SetString("Current Bike", "Brown"); }
        SceneManager.LoadScene("Level Selection");
    }

    public void GoToMenu()
    {
        ms.src.PlayOneShot(ms.clip);
        SceneManager.LoadScene("Main Menu");
    }

    /// <summary>
    /// Sets every model and specs panel to match its flag, so only the displayed bike is visible.
    /// </summary>
    public void ControlBike()
    {
        if (isYellow)
        {
            YBSpecs.SetActive(true);
            YellowBike.SetActive(true);
        }
        else
        {
            YBSpecs.SetActive(false);
            YellowBike.SetActive(false);
        }

        if (isBlack)
        {
            BBSpecs.SetActive(true);
            BlackBike.SetActive(true);
        }
        else
        {
            BBSpecs.SetActive(false);
            BlackBike.SetActive(false);
        }

        if (isRed)
        {
            RBSpecs.SetActive(true);
            RedBike.SetActive(true);
        }
        else
        {
            RBSpecs.SetActive(false);
            RedBike.SetActive(false);
        }

        if (isGreen)
        {
            GBSpecs.SetActive(true);
            GreenBike.SetActive(true);
        }
        else
        {
            GBSpecs.SetActive(false);
            GreenBike.SetActive(false);
        }

        if (isBrown)
        {
            BrBSpecs.SetActive(true);
            BrownBike.SetActive(true);
        }
        else
        {
            BrBSpecs.SetActive(false);
            BrownBike.SetActive(false);
        }
    }
}
