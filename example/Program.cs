// The game's host, doing the engine's part: reads one command a line from standard input (see the
// README) and runs it on the current scene. A scene that the code requests is loaded when it is
// built here.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

// Reads standard input until it ends, splits each line on spaces and runs the command named by the
// first word against the current scene. load builds a scene through Scenes.Load, and frames runs
// engine frames. key holds a key, and click and set reach a scene component's method or field by
// reflection through Member. ad readies an ad result, and show prints objects, saves and RCC
// settings. After each command, and after each frame that frames runs, FollowRequest builds any
// scene the game asked SceneManager for, so later commands act on the new scene. Any exception,
// including a missing word or a bad number, becomes one error line and reading goes on.
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    try
    {
        switch (words[0])
        {
            case "load":
                // "load auto_tracks 2" saves Level 2 before building; without a third word, -1
                // leaves the saved level as it is.
                Load(words[1], words.Length > 2 ? int.Parse(words[2]) : -1);
                break;
            case "frames":
                // Counts down from the given number, so a count of zero or less runs no frame.
                for (int i = int.Parse(words[1]); i > 0; i--)
                {
                    Engine.Frame();
                    // Following after each frame means a scene requested mid-run is built before
                    // the next frame, so the remaining frames run in that scene.
                    FollowRequest();
                }
                break;
            case "key":
                // The key lasts one frame only, because Engine.Frame empties Input.held at its
                // end.
                Input.held.Add(Enum.Parse<KeyCode>(words[1]));
                break;
            case "click":
                var (owner, method) = Member(words[1]);
                // "click ModeSelection.SelectMode 2" calls SelectMode(2); with no third word the
                // method is invoked with no arguments. GetMethod looks the method up by name
                // alone.
                owner.GetType().GetMethod(method).Invoke(owner, words.Length > 2 ? new object[] { int.Parse(words[2]) } : null);
                break;
            case "set":
                var (target, name) = Member(words[1]);
                var field = target.GetType().GetField(name);
                // The text is converted to the field's own type, so "1" becomes a float for a
                // float field or an int for an int field.
                field.SetValue(target, Convert.ChangeType(words[2], field.FieldType));
                break;
            case "ad":
                // Parsing ignores case, so "ad finished" readies a Finished result.
                Advertisement.ready = Enum.Parse<ShowResult>(words[1], true);
                break;
            case "show":
                // With no filter word, the empty string is contained in every name, so every
                // object is shown.
                Show(words.Length > 1 ? words[1] : "");
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
        FollowRequest();
    }
    catch (Exception e)
    {
        // A method called through reflection throws a TargetInvocationException, and unwrapping it
        // prints the game's own message.
        Console.WriteLine("error: " + (e.InnerException ?? e).Message);
    }
}

void Load(string scene, int level = -1)
{
    Console.WriteLine(Scenes.Load(scene, level) ? "loaded " + scene : scene + " is not built here");
}

void FollowRequest()
{
    var scene = SceneManager.requested;
    // The request is cleared before loading, so a scene asked for during that load's first frame
    // stays set for the next FollowRequest.
    SceneManager.requested = null;
    if (scene != null)
    {
        Load(scene);
    }
}

// "Type.member": the scene's component of that type, and the member's name.
(Component, string) Member(string text)
{
    var parts = text.Split('.');
    // The type is looked up in the game scripts' assembly, and an unknown name throws. A text
    // without a dot fails on parts[1].
    var type = typeof(GameManager).Assembly.GetType(parts[0], true);
    // Only components of active objects are found.
    var component = (Component)UnityEngine.Object.FindObjectOfType(type);
    return (component ?? throw new Exception("no " + parts[0] + " in the scene"), parts[1]);
}

void Show(string filter)
{
    foreach (var obj in Engine.Objects.Where(o => o.name.Contains(filter)))
    {
        Console.WriteLine($"{obj.name} ({(obj.activeSelf ? "active" : "inactive")}, {obj.tag})");
        foreach (var component in obj.components)
        {
            Console.WriteLine("  " + component.GetType().Name + Values(component));
        }
    }
    Console.WriteLine("PlayerPrefs" + string.Concat(PlayerPrefs.saved.Select(p => $" {p.Key}={p.Value}")));
    Console.WriteLine("RCC_Settings" + Values(RCC_Settings.Instance));
}

string Values(object obj)
{
    // Only value-type and string fields are printed, so references such as object arrays are left
    // out.
    return string.Concat(obj.GetType().GetFields()
        .Where(f => f.FieldType.IsValueType || f.FieldType == typeof(string))
        .Select(f => $" {f.Name}={f.GetValue(obj)}"));
}
