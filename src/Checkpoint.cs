using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    public static void Reset()
    {
    }
}
