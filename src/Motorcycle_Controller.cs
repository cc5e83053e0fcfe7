using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour
{
    public static int points;
    public bool accelerate, brake, leftORright, left, right;
}
