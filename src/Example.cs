// The engine's part: builds the scenes and plays keys, one an argument held for some steps
// (d40; d is d1): w a s d walk, . nothing, e Enter, x Escape, m the mouse held at the target.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using static System.Console;

public static class Example
{
    /// <summary>
    /// Filled by Build each time scene 0 loads; Main reads both after every argument while scene 0
    /// is active.
    /// </summary>
    private static GameObject _player;
    private static GameObject _door;

    public static void Main(string[] args)
    {
        // The handler prints and ends the process, so any arguments left after a quit are never
        // played.
        Application.quitting += () =>
        {
            WriteLine("quit");
            System.Environment.Exit(0);
        };
        // Subscribed before LoadScene because the stub loads and raises sceneLoaded at once, so
        // scene 0 is built inside the next call.
        SceneManager.sceneLoaded += Build;
        SceneManager.LoadScene(0);
        // Held at (8, 0), where Build places the target.
        Input.mousePosition = new Vector2(8, 0);
        foreach (var arg in args)
        {
            var key = arg[0];
            // The rest of the argument is the step count: "d40" runs 40 ticks walking right, and a
            // bare "d" runs one.
            for (var i = arg.Length > 1 ? int.Parse(arg[1..]) : 1; i > 0; i--)
            {
                // Both axes are set on every tick, so any key but w, a, s or d leaves the player
                // standing.
                Input.axes["Horizontal"] = key == 'd' ? 1 : key == 'a' ? -1 : 0;
                Input.axes["Vertical"] = key == 'w' ? 1 : key == 's' ? -1 : 0;
                if (key is 'e' or 'x') Input.keysDown.Add(key == 'e' ? KeyCode.Return : KeyCode.Escape);
                // Fires only when the button was up on the last tick, so "m3 m2" presses once and
                // holds for five ticks.
                if (key == 'm' && !Input.mouseButton)
                    foreach (var handler in Object.FindObjectsOfType<MonoBehaviour>().OfType<IPointerDownHandler>())
                        handler.OnPointerDown(new PointerEventData());
                Input.mouseButton = key == 'm';
                Engine.Tick();
            }
            // Other scenes hold none of these objects, so the state is printed only in scene 0.
            if (SceneManager.GetActiveScene().buildIndex == 0)
                WriteLine($"{arg}: player {_player.transform.position}, door {(_door.activeSelf ? "closed" : "open")}, " +
                          $"{Object.FindObjectsOfType<ShadowPlayerBehaviour>().Length} shadows");
        }
    }

    private static void Build(Scene scene)
    {
        WriteLine($"scene {scene.buildIndex}");
        if (scene.buildIndex == 1) new GameObject().AddComponent<ContinueUIButtonScript>();
        if (scene.buildIndex == 2) new GameObject().AddComponent<ExitUIButtonScript>();
        if (scene.buildIndex != 0) return;
        // The shadow template starts inactive, so Engine skips it for collisions and
        // FindObjectsOfType leaves it out of the shadow count.
        var shadow = Place(0, 0, false);
        shadow.AddComponent<Rigidbody2D>();
        shadow.AddComponent<SpriteRenderer>();
        shadow.AddComponent<ShadowPlayerBehaviour>().onDeath = new GameObject();
        shadow.SetActive(false);
        _player = Place(0, 0, false);
        _player.tag = "Player";
        _player.AddComponent<Rigidbody2D>();
        var controls = _player.AddComponent<PlayerControls>();
        controls.speed = 10;
        controls.respawn = 50;
        controls.ShadowPrefab = shadow;
        _door = Place(5, 0, false);
        _door.AddComponent<DoorScript>();
        Place(4, 1, true).AddComponent<ButtonScript>().door = _door;
        Place(8, 0, true).AddComponent<TargetScript>();
    }

    private static GameObject Place(float x, float y, bool isTrigger)
    {
        var placed = new GameObject();
        placed.transform.position = new Vector2(x, y);
        placed.AddComponent<Collider2D>().isTrigger = isTrigger;
        return placed;
    }
}
