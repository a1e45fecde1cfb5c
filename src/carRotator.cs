/*
 * Each frame while isRotating is true, orbits this object around the pivot about its own up axis;
 * ToggleRotate flips the flag.
 */
using UnityEngine;

public class carRotator : MonoBehaviour
{
    public GameObject pivot;
    public bool isRotating = true;
    public float rotationSpeed = 10.0f;

    // Update is called once per frame
    void Update()
    {
        if (isRotating)
        {
            // Multiplying by deltaTime makes rotationSpeed degrees per second: 10 gives one full
            // turn in 36 seconds.
            transform.RotateAround(pivot.transform.position, transform.up, Time.deltaTime * rotationSpeed);
        }
    }

    public void ToggleRotate()
    {
        isRotating = !isRotating;
    }
}
