using UnityEngine;

public class CameraScript : MonoBehaviour
{
    float initialPlayerX;
    [SerializeField] private GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        initialPlayerX = Player.transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        // Shifts the camera by the player's x change since the last frame, so the camera keeps its
        // starting horizontal offset.
        if(Player.transform.position.x != initialPlayerX)
        {
            float deviationX = Player.transform.position.x - initialPlayerX;
            transform.position += new Vector3(deviationX, 0, 0);
            initialPlayerX = Player.transform.position.x;
        }
    }
}
