// The start: loads the scene on the Unity stand-in and plays it from commands typed on standard
// input, one a line, doing the engine's part (input and frames) and no more.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Set by Main and read by Show for the wheel line, so Show needs Load to have run first.
    /// </summary>
    public static Scene Scene;
    const string Help = "commands: tap | swipe left|right|up|down | click NAME | key NAME SECONDS | wait SECONDS | show | quit";
    /// <summary>
    /// The screen midpoint, fixed once when the class is first used; tap, swipe and click all press
    /// here.
    /// </summary>
    static readonly Vector3 Center = new Vector3(Screen.width / 2, Screen.height / 2, 0);
    /// <summary>
    /// Swipe offsets of 200 screen units, e.g. "swipe up" drags from Center to Center plus (0, 200,
    /// 0).
    /// </summary>
    static readonly Dictionary<string, Vector3> Directions = new Dictionary<string, Vector3> {
        { "left", new Vector3(-200, 0, 0) }, { "right", new Vector3(200, 0, 0) },
        { "up", new Vector3(0, 200, 0) }, { "down", new Vector3(0, -200, 0) } };

    public static void Main()
    {
        Scene = Scene.Load();
        Console.WriteLine(Help);
        string line;
        // Stops at end of input or when Command returns false for quit; both paths reach Dispose.
        while ((line = Console.ReadLine()) != null && Command(line)) { }
        Scene.Dispose();
    }

    /// <summary>Carries out one command; false for quit.</summary>
    public static bool Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds = 0;
        // Parsed up front from the last word with the invariant culture, so "0.5" reads the same
        // in every locale; only key and wait use it, e.g. "wait 2.5" gives seconds 2.5 and timed
        // true, while "wait soon" leaves timed false and falls through to the help text.
        bool timed = words.Length > 1 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
        KeyCode key;
        Vector3 direction;
        // A blank or all-space line splits to no words and is ignored without printing help.
        if (words.Length == 0) return true;
        if (words[0] == "quit") return false;
        // One frame pressed and one released at the centre, so scripts see a press and then a
        // release.
        if (words[0] == "tap" && words.Length == 1)
        {
            Frame(true, Center);
            Frame(false, Center);
        }
        else if (words[0] == "swipe" && words.Length == 2 && Directions.TryGetValue(words[1], out direction))
        {
            // Press at the centre, move 200 units in the second frame while still held, release
            // there: three frames in all.
            Frame(true, Center);
            Frame(true, Center + direction);
            Frame(false, Center + direction);
        }
        else if (words[0] == "click" && words.Length == 2) Click(words[1]);
        else if (words[0] == "key" && words.Length == 3 && Enum.TryParse(words[1], out key) && timed)
        {
            Input.keysHeld.Add(key);
            Engine.Run(seconds);
            Input.keysHeld.Remove(key);
        }
        else if (words[0] == "wait" && words.Length == 2 && timed) Engine.Run(seconds);
        else if (words[0] == "show" && words.Length == 1) Console.Write(Show());
        else Console.WriteLine(Help);
        return true;
    }

    /// <summary>
    /// The pointer state is set before Engine.Frame, so every script reads it in that same frame.
    /// </summary>
    static void Frame(bool held, Vector3 position)
    {
        Input.mouseHeld = held;
        Input.mousePosition = position;
        Engine.Frame();
    }

    /// <summary>Shown when every Canvas above it is enabled.</summary>
    static bool Shown(Component c)
    {
        if (!c.gameObject.activeInHierarchy) return false;
        for (var t = c.transform; t != null; t = t.parent)
        {
            var canvas = t.GetComponent<Canvas>();
            if (canvas != null && !canvas.enabled) return false;
        }
        return true;
    }

    /// <summary>
    /// Collects components of type T from each object in Engine.SceneObjects, in that order.
    /// </summary>
    static T[] All<T>() where T : class
    {
        return Engine.SceneObjects.SelectMany(g => g.GetComponents<T>()).ToArray();
    }

    /// <summary>Presses and releases on the button, over the UI, and runs its onClick.</summary>
    static void Click(string name)
    {
        // Takes the first button with that name that is also shown and interactable, so a
        // same-named button on a hidden page doesn't block a visible one.
        var button = All<Button>().FirstOrDefault(b => b.name == name && Shown(b) && b.interactable);
        if (button == null)
        {
            Console.WriteLine(name + " can't be clicked");
            return;
        }
        // Marks the pointer as over the UI for both frames, so scripts that ask UIFunctions don't
        // also take the press as a tap; it is cleared afterwards so later taps count.
        EventSystem.pointerOverUI = true;
        Frame(true, Center);
        // The listeners run between the press frame and the release frame.
        button.onClick.Invoke();
        Frame(false, Center);
        EventSystem.pointerOverUI = false;
    }

    public static string Show()
    {
        var s = new StringBuilder();
        foreach (var manager in All<InterfaceManager>())
        {
            // A page is a direct child with an Interface whose Canvas is enabled; "(hidden)" is
            // added when the manager itself isn't shown, e.g. the in-game manager while its Ingame
            // page is off.
            var pages = Enumerable.Range(0, manager.transform.childCount).Select(i => manager.transform.GetChild(i))
                .Where(t => t.GetComponent<Interface>() != null && t.GetComponent<Canvas>().enabled).Select(t => t.name);
            s.AppendLine("page " + manager.name + ": " + string.Join(", ", pages) + (Shown(manager) ? "" : " (hidden)"));
        }
        foreach (var text in All<Text>().Where(Shown)) s.AppendLine("text " + text.name + ": " + text.text);
        // TextMesh sits outside any Canvas, so only the active state is checked.
        foreach (var text in All<TextMesh>().Where(t => t.gameObject.activeInHierarchy)) s.AppendLine("textmesh " + text.name + ": " + text.text);
        foreach (var button in All<Button>().Where(Shown)) s.AppendLine("button " + button.name + (button.interactable ? "" : " (locked)"));
        foreach (var image in All<Image>().Where(Shown)) s.AppendLine(string.Format(CultureInfo.InvariantCulture, "image {0}: fill {1:F2}", image.name, image.fillAmount));
        if (All<activateFlag>().Any(Shown)) s.AppendLine("flag");
        // With no player, all player, obstacle and coin lines are replaced by "no player".
        var player = respawnController.Player;
        if (player != null)
        {
            var move = player.GetComponent<CharacterMovement>();
            var skin = player.GetComponentInChildren<changeColor>();
            // Compared by name, because reading Renderer.materials replaces the shared materials
            // with copies that keep the name.
            bool gold = skin.GetComponent<Renderer>().sharedMaterials.Any(m => m.name == skin.Gold.name);
            s.AppendLine(string.Format(CultureInfo.InvariantCulture, "player lane {0} at {1} score {2:F1} speed x{3:F2}{4}{5}{6}{7}", move.currentLane,
                player.transform.position, scoreController.score, CharacterMovement.speedmult, move.Invincible ? " invincible" : "", move.gameOver ? " dead" : "",
                gold ? " gold" : "", move.Heiligenschein.activeSelf ? " halo" : ""));

            // What lies within 40 units ahead, nearest first: obstacles with the lanes that their colliders block, then coins not yet picked up.
            float z = player.transform.position.z;
            // The window is (z, z + 40]: anything level with or behind the player is left out.
            Func<Component, bool> ahead = c => c.transform.position.z > z && c.transform.position.z <= z + 40;
            foreach (var obstacle in All<coinLocationScript>().Where(ahead).OrderBy(o => o.transform.position.z))
            {
                var box = obstacle.GetComponent<BoxCollider>();
                // World x of the collider centre; a lane counts as blocked when it lies within
                // half the collider width. With an unscaled obstacle at x 0, the Barrier (centre
                // -1, width 0.9) blocks lane -1 only, and the Wall (centre 0.5, width 1.9) blocks
                // 0 and 1, since |0 - 0.5| and |1 - 0.5| are under 0.95.
                float x = obstacle.transform.TransformPoint(box.center.x, 0, 0).x;
                var lanes = new[] { -1, 0, 1 }.Where(lane => Mathf.Abs(lane - x) < box.size.x / 2);
                s.AppendLine(string.Format(CultureInfo.InvariantCulture, "obstacle {0} at z {1:F2} blocks lanes {2}", obstacle.name, obstacle.transform.position.z, string.Join(" ", lanes)));
            }
            // Coins whose model is inactive are left out; the lane is x rounded to the nearest
            // integer.
            foreach (var coin in All<coinPickup>().Where(c => ahead(c) && c.CoinModel.gameObject.activeSelf).OrderBy(c => c.transform.position.z))
                s.AppendLine(string.Format(CultureInfo.InvariantCulture, "coin at z {0:F2} lane {1} height {2:F2}", coin.transform.position.z,
                    Mathf.RoundToInt(coin.transform.position.x), coin.transform.position.y));
        }
        else s.AppendLine("no player");
        var body = Scene.Wheel.GetComponent<Rigidbody>();
        // Adding 0f turns a negative zero into positive zero, so a still wheel prints 0.0 rather
        // than -0.0.
        s.AppendLine(string.Format(CultureInfo.InvariantCulture, "wheel spin {0:F1} motion {1:F2}", body.angularVelocity.x + 0f,
            Scene.WheelController.motionVectorRenderer.material.GetFloat(Shader.PropertyToID("_MotionAmount")) + 0f));
        return s.ToString();
    }
}
