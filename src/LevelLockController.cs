/*
 * Dims a level button unless its level number is within the saved "Unlocked Levels" count, which
 * defaults to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLockController : MonoBehaviour
{
    public int level;
    Image img;

    public GameObject locked;
    public GameObject button;

    // Start is called before the first frame update
    void Start()
    {
        img = GetComponent<Image>();
        if (PlayerPrefs.GetInt("Unlocked Levels", 1) >= level)
        {
            // Only alpha changes: full for playable levels and half for locked ones, which also
            // show the lock and disable the button.
            img.color = new Color(img.color.r, img.color.g, img.color.b, 1f);
            locked.SetActive(false);
            button.GetComponent<Button>().interactable = true;
        }
        else
        {
            img.color = new Color(img.color.r, img.color.g, img.color.b, 0.5f);
            locked.SetActive(true);
            button.GetComponent<Button>().interactable = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
