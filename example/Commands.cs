using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The typed commands that stand for the player's touches, keys and tilt, the physics' results,
/// and the editor's views of the scene (README lists them).
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        // Runs of spaces still give one word each, and a line of only spaces gives no words, so
        // words[0] throws IndexOutOfRangeException.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "click":
                Host.Pointer = new Vector2(Number(words[1]), Number(words[2]));
                // Host.Frame clears Click after one frame, but the pointer stays where it was put
                // for later commands.
                Host.Click = true;
                Frames(1, true);
                break;
            case "hold":
                Host.Pointer = new Vector2(Number(words[1]), Number(words[2]));
                // "hold x y n" holds the mouse at that point for n frames without a click.
                Frames(int.Parse(words[3]), true);
                break;
            case "wait":
                Frames(int.Parse(words[1]), false);
                break;
            case "key":
                // The name must be a KeyCode member such as Escape; Enum.Parse throws
                // ArgumentException otherwise, and KeyUp lasts the one frame.
                Host.KeyUp = Enum.Parse<KeyCode>(words[1]);
                Frames(1, false);
                break;
            case "steer":
                // No frame runs here; the axis value stays until changed and is read on the frames
                // later commands step.
                Host.Horizontal = Number(words[1]);
                break;
            case "tilt":
                Host.Tilt = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                break;
            case "send":
                // "send target message [other]": the third name is optional.
                Send(Find(words[1]), words[2], words.Length > 3 ? Find(words[3]) : null);
                break;
            case "physics":
                SetPhysics(Find(words[1]), words.Skip(2));
                break;
            case "move":
                var place = Find(words[1]).transform;
                place.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                // The optional sixth word is a yaw in degrees; pitch and roll are reset to zero.
                if (words.Length > 5)
                    place.rotation = Quaternion.Euler(0, Number(words[5]), 0);
                break;
            case "show":
                // Only show joins the remaining words, so names with spaces such as "Main Camera"
                // work here and nowhere else.
                Show(Find(string.Join(' ', words.Skip(1))));
                break;
            case "list":
                // Host.Objects also holds inactive objects, so they are listed too.
                foreach (var o in Host.Objects)
                    Console.WriteLine($"{o.name} {(o.activeInHierarchy ? "active" : "inactive")} {o.transform.position}");
                break;
            case "gizmos":
                Host.Gizmos.ForEach(Console.WriteLine);
                break;
            default:
                throw new ArgumentException($"unknown command '{words[0]}'");
        }
    }

    /// <summary>
    /// The invariant culture makes "1.5" parse the same whatever the machine's locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static GameObject Find(string name) =>
        GameObject.Find(name) ?? throw new ArgumentException($"no active object named '{name}'");

    /// <summary>Frames with the mouse button held or not; the game may quit on the way.</summary>
    static void Frames(int count, bool held)
    {
        Host.MouseHeld = held;
        // Stops early when the game quits, so "wait 1000" after a quit does no more frames.
        for (int i = 0; i < count && !Host.Quit; i++)
            Host.Frame();
        // Resets the button so later frames, such as those of a wait, don't see it held.
        Host.MouseHeld = false;
    }

    /// <summary>The engine's trigger and collision messages: OnTrigger... gets the other's collider,
    /// OnCollision... a collision with the other.</summary>
    static void Send(GameObject target, string message, GameObject other)
    {
        // With no other object, OnTrigger gets null; names of neither kind also pass null.
        object value = message.StartsWith("OnTrigger") ? other?.GetComponent<Collider>()
            : message.StartsWith("OnCollision") ? new Collision(other) : null;
        target.SendMessage(message, value);
        Frames(1, false);
    }

    static void SetPhysics(GameObject body, System.Collections.Generic.IEnumerable<string> settings)
    {
        // Each setting is "name=value"; a missing '=' throws IndexOutOfRangeException, and unknown
        // names parse but change nothing. For example, "physics Charger rpm=500 speed=20" sets
        // every wheel's rpm to 500, then gives the body a velocity of 20 along its forward axis,
        // which is (20, 0, 0) at a yaw of 90.
        foreach (string[] setting in settings.Select(s => s.Split('=')))
        {
            float value = Number(setting[1]);
            foreach (var wheel in body.GetComponentsInChildren<WheelCollider>())
            {
                if (setting[0] == "rpm")
                    wheel.rpm = value;
                if (setting[0] == "slip")
                    wheel.sidewaysSlip = value;
            }
            if (setting[0] == "speed")
                body.rigidbody.velocity = body.transform.rotation * Vector3.forward * value;
        }
    }

    /// <summary>Each place in the object's tree, then the public fields of its components.</summary>
    static void Show(GameObject shown)
    {
        // The list includes each Transform, which prints its place; every other component prints
        // its public fields.
        foreach (var component in shown.GetComponentsInChildren<Component>())
        {
            if (component is Transform place)
            {
                Console.WriteLine($"{place.name} at {place.position} angles {place.eulerAngles}");
                continue;
            }
            var type = component.GetType();
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
                Console.WriteLine($"  {type.Name}.{field.Name} = {Text(field.GetValue(component))}");
        }
    }

    /// <summary>
    /// string is tested before IEnumerable so text isn't printed as a list of characters;
    /// collections print recursively, e.g. the gear ratios print as "[4.3, 2.7, 1.9, 1.4, 1.1,
    /// 0.9]".
    /// </summary>
    static string Text(object value) => value switch
    {
        null => "null",
        string text => text,
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Text)) + "]",
        _ => value.ToString(),
    };
}
