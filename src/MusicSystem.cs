using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the shared click source and clip played by MenuController.
/// </summary>
public class MusicSystem : MonoBehaviour
{
    public AudioSource src;
    public AudioClip clip;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any inspector value, so this object needs an AudioSource.
        src = GetComponent<AudioSource>();
    }

    void Update()
    {
    }
}
