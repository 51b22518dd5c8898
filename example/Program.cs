/*
 * Reads standard input one line at a time until input ends or a quit is requested, and turns each
 * line into a call on Scenes, Engine or SceneManager, so the game can be driven by hand or by a
 * piped script. Numbers use the invariant culture, so 0.5 means one half in any locale. A missing
 * argument or a malformed number throws and ends the program.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Does the engine's part: registers the scenes, loads the first, and plays typed commands.
var number = CultureInfo.InvariantCulture;
Scenes.Register();
// The optional first argument is the starting build index, for example 3 for Level2; without one,
// the menu (scene 0) loads.
SceneManager.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    // Empty entries are dropped, so repeated spaces do no harm. A blank line gives no words and
    // reaches case null.
    var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (word.FirstOrDefault())
    {
        case "wait": Scenes.Play(float.Parse(word[1], number)); break;
        case "tap": Engine.Tap(float.Parse(word[1], number), float.Parse(word[2], number)); break;
        case "key": Engine.PressKey(Enum.Parse<KeyCode>(word[1])); break;
        case "tilt": Input.acceleration = new Vector3(float.Parse(word[1], number), 0, 0); break;
        case "fire":
            // The name is rejoined with single spaces, so a name such as Main Camera works, but
            // runs of spaces inside a name collapse to one.
            var target = string.Join(" ", word.Skip(1));
            if (GameObject.Find(target) == null) Console.WriteLine("no object " + target);
            else Scenes.Fire(target);
            break;
        case "load": SceneManager.Load(int.Parse(word[1])); break;
        case "screen":
            Console.WriteLine($"scene {Application.loadedLevel} {Application.loadedLevelName}, {Time.timeSinceLevelLoad:0.00} s");
            foreach (var (r, what) in Engine.draws) Console.WriteLine(FormattableString.Invariant($"  draw {r.x:0},{r.y:0} {r.width:0}x{r.height:0} {what}"));
            if (Handheld.activityIndicatorStarted) Console.WriteLine("  activity indicator");
            foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
            {
                var animation = o.GetComponent<Animation>();
                var sound = o.GetComponent<AudioSource>();
                // For a sound this prints the last played clip's name (or "played" when that entry
                // is null), then the count.
                Console.WriteLine($"  {o.name} {o.transform.position} facing {o.transform.rotation * Vector3.forward}" + (animation != null ? $" animation {animation.playing ?? "-"}" : "")
                    + (sound != null ? $" sound {(sound.played.Count > 0 ? sound.played[^1]?.name ?? "played" : "-")} x{sound.played.Count}" + (sound.mute ? " muted" : "") : ""));
            }
            break;
        case null: break;
        default: Console.WriteLine("commands: wait S, tap X Y, key Escape, tilt X, fire NAME, load N, screen"); break;
    }
}
if (Application.quitRequested) Console.WriteLine("quit");
