/*
 * Builds a fixed scene in code and then plays it one frame at a time. The constructor resets the
 * engine's object list, makes each object at a world position, and sets the scripts' private
 * serialized fields through reflection, as the editor would. Frame turns a line of key names into
 * one 0.1-second engine frame.
 */
using System.Reflection;
using UnityEngine;

// In code, what the editor's scene would hold, its serialized fields filled.
public class Scene
{
    public GameObject Player, Circle, Camera, Background;
    public PathFollower Follower;

    public Scene()
    {
        // Without this reset, objects from an earlier Scene would stay in the engine's static list
        // and keep updating and colliding.
        Engine.NewScene();
        Player = Make(0, 0);
        Player.AddComponent<BirdScript>();
        Player.AddComponent<BoxCollider2D>();
        var path = Make(0, 0);
        Follower = path.AddComponent<PathFollower>();
        Make(4, 2, path).AddComponent<NodeScript>();
        Make(8, -1, path).AddComponent<NodeScript>();
        var node = Make(0, 0);
        node.AddComponent<NodeScript>();
        Circle = Make(0, 0);
        foreach (var (field, value) in new[] { ("Player", Player), ("Circle", Circle), ("StartPosition", Make(0, 0)), ("Node", node), ("Path", path) })
            Serialize(Follower, field, value);
        Camera = Make(0, 0);
        var controller = Camera.AddComponent<CamerController>();
        (controller.speed, controller.clampLeft, controller.clampRight) = (10, 0, 6);
        Serialize(Camera.AddComponent<CameraScript>(), "Player", Player);
        // With the player's unit box, the stub's overlap test passes once the player's x is above
        // 9 and its height is within 5.5 of zero.
        var obstacle = Make(10, 0);
        obstacle.transform.localScale = new(1, 10, 1);
        obstacle.AddComponent<BoxCollider2D>().isTrigger = true;
        Background = Make(0, 0);
        Background.AddComponent<ScrollingBackground>();
    }

    static GameObject Make(float x, float y, GameObject parent = null)
    {
        var o = new GameObject();
        o.transform.SetParent(parent?.transform);
        o.transform.position = new(x, y, 0);
        return o;
    }

    /// <summary>
    /// Only non-public instance fields are found. A misspelled or public field name makes GetField
    /// return null, and the call then throws a NullReferenceException.
    /// </summary>
    static void Serialize(object script, string field, GameObject value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

    // A frame of 0.1 s, holding the keys named (Mouse0: the left button).
    public void Frame(string keys) =>
        Engine.Frame(0.1f, keys.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>).ToArray());
}
