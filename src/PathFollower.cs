/*
 * Moves the player's y along a chain of child nodes as its x advances; a click moves on to the
 * next node or, after the last, spawns a node at the player. CheckNode starts each segment from
 * the player's current position, and Update maps x to progress and lerps y from it.
 */
using UnityEngine;

public class PathFollower : MonoBehaviour
{
    NodeScript[] PathNode;
    int currentNode;
    static Vector3 currentPositionHolder;

    [SerializeField] private GameObject Player;
    [SerializeField] private GameObject Circle;
    [SerializeField] private GameObject StartPosition;

    float progress;
    [SerializeField] private GameObject Node;
    [SerializeField] private GameObject Path;

    // Start is called before the first frame update
    void Start()
    {
        PathNode = GetComponentsInChildren<NodeScript>();
        CheckNode();
    }

    void CheckNode()
    {
        progress = 0;
        StartPosition.transform.position = Player.transform.position;
        currentPositionHolder = PathNode[currentNode].transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // InverseLerp clamps to 0..1: e.g. start x 0, node x 4, player x 1 gives progress 0.25.
        progress = Mathf.InverseLerp(StartPosition.transform.position.x, PathNode[currentNode].transform.position.x, Player.transform.position.x);

        if (Player.transform.position != currentPositionHolder)
        {
            // Only y is driven here; x must change elsewhere for progress to advance.
            Player.transform.position = new Vector3(Player.transform.position.x
                , Mathf.Lerp(StartPosition.transform.position.y, currentPositionHolder.y, progress)
                , Player.transform.position.z);

            // Circle scale falls from 0.65/0.3 ≈ 2.17 at progress 0 to 0.5 at progress 1.
            Circle.transform.localScale = new Vector3(0.65f / (progress + 0.3f), 0.65f / (progress + 0.3f), 0.65f / (progress + 0.3f));
        }


        if (Input.GetMouseButtonDown(0))
        {
            Debug.Log("x : " + Player.transform.localPosition.x + " / y : " + Player.transform.localPosition.y);
            if (currentNode < PathNode.Length - 1)
            {
                currentNode += 1;
                CheckNode();
            }
            else
            {
                // Created under the player, then moved to Path so it no longer follows the player.
                var PointObject = Instantiate(Node, Player.transform);
                PointObject.transform.SetParent(Path.transform);
                PointObject.transform.position = Player.transform.position;

            }
        }
    }
}
