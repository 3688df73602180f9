using UnityEngine;

/// <summary>
/// Marker component; PathFollower collects nodes by finding it on children.
/// </summary>
public class NodeScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
