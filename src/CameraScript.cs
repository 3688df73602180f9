using UnityEngine;

public class CameraScript : MonoBehaviour
{
    float lastPlayerX;
    [SerializeField] private GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        lastPlayerX = Player.transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        // Shifts the camera by the player's x change since the last frame, so the camera keeps its
        // starting horizontal offset.
        if(Player.transform.position.x != lastPlayerX)
        {
            float deviationX = Player.transform.position.x - lastPlayerX;
            transform.position += new Vector3(deviationX, 0, 0);
            lastPlayerX = Player.transform.position.x;
        }
    }
}
