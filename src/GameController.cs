/*
 * Builds the level scene at start. It spawns the bike prefab named by the saved "Current Bike",
 * then the level prefab chosen by "Current Level", and unknown or missing values fall back to the
 * yellow bike and level one. When the UIController reports a retry, the level choice is skipped
 * and the prefab already held in currentStage is spawned again.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public GameObject test;
    /// <summary>
    /// Level prefabs that correspond to saved level numbers 1 to 15.
    /// </summary>
    public GameObject levelOne;
    public GameObject levelTwo;
    public GameObject levelThree;
    public GameObject levelFour;
    public GameObject levelFive;
    public GameObject levelSix;
    public GameObject levelSeven;
    public GameObject levelEight;
    public GameObject levelNine;
    public GameObject levelTen;
    public GameObject levelEleven;
    public GameObject levelTwelve;
    public GameObject levelThirteen;
    public GameObject levelFourteen;
    public GameObject levelFifteen;

    public GameObject YellowBike;
    public GameObject BlackBike;
    public GameObject RedBike;
    public GameObject GreenBike;
    public GameObject BrownBike;

    UIController uic;
    /// <summary>
    /// Holds the chosen level prefab, not the spawned copy, because the result of Instantiate is
    /// discarded.
    /// </summary>
    public GameObject currentStage;


    // Start is called before the first frame update
    void Start()
    {
        // A UIController must be present in the scene, because its isRetrying flag is read below.
        uic = FindObjectOfType<UIController>();
        switch (PlayerPrefs.GetString("Current Bike"))
        {
            case "Yellow": Instantiate(YellowBike); break;
            case "Black": Instantiate(BlackBike); break;
            case "Red": Instantiate(RedBike); break;
            case "Green": Instantiate(GreenBike); break;
            case "Brown": Instantiate(BrownBike); break;
            default: Instantiate(YellowBike); break;
        }


        if (!uic.isRetrying)
        {
            // Numbers outside 1 to 15, including the 0 returned when nothing was saved, load level
            // one.
            switch (PlayerPrefs.GetInt("Current Level"))
            {
                case 1: Instantiate(levelOne); currentStage = levelOne; break;
                case 2: Instantiate(levelTwo); currentStage = levelTwo; break;
                case 3: Instantiate(levelThree); currentStage = levelThree; break;
                case 4: Instantiate(levelFour); currentStage = levelFour; break;
                case 5: Instantiate(levelFive); currentStage = levelFive; break;
                case 6: Instantiate(levelSix); currentStage = levelSix; break;
                case 7: Instantiate(levelSeven); currentStage = levelSeven; break;
                case 8: Instantiate(levelEight); currentStage = levelEight; break;
                case 9: Instantiate(levelNine); currentStage = levelNine; break;
                case 10: Instantiate(levelTen); currentStage = levelTen; break;
                case 11: Instantiate(levelEleven); currentStage = levelEleven; break;
                case 12: Instantiate(levelTwelve); currentStage = levelTwelve; break;
                case 13: Instantiate(levelThirteen); currentStage = levelThirteen; break;
                case 14: Instantiate(levelFourteen); currentStage = levelFourteen; break;
                case 15: Instantiate(levelFifteen); currentStage = levelFifteen; break;
                default: Instantiate(levelOne); currentStage = levelOne; break;
            }
        }
        else
        {
            Instantiate(currentStage);
        }
            
    }

    // Update is called once per frame
    void Update()
    {

    }
}
