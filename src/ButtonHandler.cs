/*
 * Connects on-screen pointer-down and pointer-up events to the spawned bike's
 * Motorcycle_Controller. Each handler sets accelerate, brake, left or right while a button is held
 * and clears it on release, and both steering directions also set and clear leftORright.
 */
using UnityEngine;

public class ButtonHandler : MonoBehaviour
{
    public GameObject bike;
    public Motorcycle_Controller mc;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The bike is spawned at runtime, so both references are looked up every frame until an
        // object tagged "Current" exists; mc must be set before any button is pressed.
        if (!bike)
        {
            bike = GameObject.FindGameObjectWithTag("Current");
            mc = FindObjectOfType<Motorcycle_Controller>();
        }
    }

    public void AcceleratePointerDown()
    {
        mc.accelerate = true;
    }

    public void AcceleratePointerUp()
    {
        mc.accelerate = false;
    }

    public void BrakePointerDown()
    {
        mc.brake = true;
    }

    public void BrakePointerUp()
    {
        mc.brake = false;
    }

    public void LeftPointerDown()
    {
        Debug.Log("Left Down");
        mc.leftORright = true;
        mc.left = true;
    }

    public void LeftPointerUp()
    {
        Debug.Log("Left Up");
        mc.leftORright = false;
        mc.left = false;
    }

    public void RightPointerDown()
    {
        Debug.Log("Right Down");
        mc.right = true;
        mc.leftORright = true;
    }

    public void RightPointerUp()
    {
        Debug.Log("Right Up");
        mc.leftORright = false;
        mc.right = false;
    }
}
