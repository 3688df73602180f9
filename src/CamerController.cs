/*
 * Pans this object along x while an arrow key is held, at speed units per second, within clampLeft
 * and clampRight.
 */
using UnityEngine;

public class CamerController : MonoBehaviour
{
    public float speed;
    public float clampLeft;
    public float clampRight;
    private float cameraX;

    // Start is called before the first frame update
    void Start()
    {
        cameraX = transform.position.x;
    }


    // Update is called once per frame
    void Update()
    {
        // The bound is tested before each step, so x can overshoot it by up to one frame's
        // movement.
        if (Input.GetKey(KeyCode.RightArrow))
            if (transform.position.x < clampRight)
                transform.Translate(new Vector3(speed * Time.deltaTime, 0, 0));



        if (Input.GetKey(KeyCode.LeftArrow))
            if (transform.position.x > clampLeft)
                    transform.Translate(new Vector3(-speed * Time.deltaTime, 0, 0));

        if (Input.GetKey(KeyCode.Space))
            Debug.Log(cameraX);
    }
}
