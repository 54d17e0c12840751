/*
 * Each physics step raises mainCamera by 0.1 units on y and keeps its x and z.
 */
using UnityEngine;

public class shakeScreen : MonoBehaviour
{
    private Vector3 originalCameraPosition;
    public float shakeTimer;
    public float shakeAmout;

    public Camera mainCamera;


    /// <summary>
    /// FixedUpdate follows the physics rate, so at the default 0.02 s step the camera climbs 5
    /// units per second.
    /// </summary>
    void FixedUpdate()
    {
        mainCamera.transform.position = new Vector3(mainCamera.transform.position.x, mainCamera.transform.position.y + 0.1f, mainCamera.transform.position.z);
    }
}
