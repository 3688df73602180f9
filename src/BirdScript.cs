using UnityEngine;

public class BirdScript : MonoBehaviour
{
    private float speed = 4.0f;
    private BoxCollider2D boxCollider;
    // Start is called before the first frame update
    void Start()
    {
        boxCollider = GetComponent<BoxCollider2D>();
    }
    

    /// <summary>
    /// Any trigger contact hides the bird; this needs a trigger collider on one side.
    /// </summary>
    private void OnTriggerEnter2D()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Moves right at a constant 4 units per second, independent of frame rate.
        transform.position += new Vector3(1f, 0, 0) * Time.deltaTime * speed;
    }
}
