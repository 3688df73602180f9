/*
 * Slides this object left two units per second, every frame.
 */
using UnityEngine;

public class ScrollingBackground : MonoBehaviour
{
    private float speed = 2.0f;
    void Update()
    {
        transform.position -= new Vector3(1f, 0, 0) * Time.deltaTime * speed;
    }
}
