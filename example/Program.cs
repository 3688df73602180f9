// Plays a frame for each line of standard input, then prints where things stand.
var scene = new Scene();
while (Console.ReadLine() is { } line)
{
    scene.Frame(line);
    var player = scene.Player.transform.position;
    Console.WriteLine($"camera {scene.Camera.transform.position.x:0.##} player {player.x:0.##} {player.y:0.##} hidden {!scene.Player.activeSelf}"
        + $" circle {scene.Circle.transform.localScale.x:0.##} background {scene.Background.transform.position.x:0.##}");
}
