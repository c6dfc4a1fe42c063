/*
 * Spins the object about its z axis by minus speed degrees per second on each physics step.
 */
using UnityEngine;
using UnityEngine.UI;
public class RotateScript : MonoBehaviour
{
    [Range(0.0f, 1000.0f)] public float speed;

    void FixedUpdate()
    {
        transform.Rotate(0, 0, -speed * Time.deltaTime);
    }

}
