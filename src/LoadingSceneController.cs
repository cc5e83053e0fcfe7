using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingSceneController : MonoBehaviour
{
    bool isGo;
    // Start is called before the first frame update
    void Start()
    {
        isGo = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The guard makes sure the level scene is loaded only once from this scene, even if Update
        // runs again before the switch.
        if (!isGo)
        {
            SceneManager.LoadScene("Level Scene");
            isGo = true;
            Debug.Log("lewf");
        }
    }
}
