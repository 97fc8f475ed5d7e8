/*
 * Turns text lines into simulated player input. Execute splits a line on spaces and dispatches on
 * the first word, to Click, to Engine's tap, key, run, print and quit calls, or to Show. It then
 * advances one Engine frame unless the command was unknown or quit. Click and Show both read
 * Engine.Live filtered to objects active in the hierarchy, so they see only what the current scene
 * has alive. Show builds a text snapshot in a fixed order: labels, buttons, the GUI list, the
 * health bar scale, then skill cooldown fills read by reflection.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's inputs, one command a line, each followed by a frame: click NAME, tap X Y,
/// key NAME, wait S, show, quit.
/// </summary>
public static class Commands
{
    /// <summary>Runs one command line; false once the game has quit.</summary>
    public static bool Execute(string line)
    {
        // RemoveEmptyEntries collapses repeated spaces, so "tap  1   2" still gives three words. A
        // blank or whitespace-only line gives zero words and returns without a frame.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        switch (words[0])
        {
            case "click":
                // Button names may contain spaces, so every word after the first is rejoined with
                // single spaces; "click Skill1 Left" looks for an object named "Skill1 Left".
                Click(string.Join(" ", words.Skip(1)));
                break;
            case "tap":
                // Coordinates go through Number, so the decimal mark is always '.', whatever the
                // machine's culture.
                Engine.Tap(Number(words[1]), Number(words[2]));
                break;
            case "key":
                // The word must match a KeyCode member name; Enum.Parse throws on a name it
                // doesn't know.
                Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "wait":
                Engine.Run(Number(words[1]));
                break;
            case "show":
                Engine.Print(Show());
                break;
            case "quit":
                Engine.Quit();
                return false;
            default:
                // Unknown commands return before Engine.Frame, so they cost no frame.
                Engine.Print("unknown command: " + words[0]);
                return true;
        }
        // Every accepted command, show included, is followed by exactly one frame, and the result
        // turns false if that frame ended the game.
        Engine.Frame();
        return !Engine.HasQuit;
    }

    /// <summary>
    /// With the invariant culture, "0.5" means one half even where the system culture writes
    /// decimals with a comma.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>Presses the active Button of that name, as a touch would; nothing if it can't be pressed.</summary>
    public static bool Click(string name)
    {
        // Objects without a Button map to null and FirstOrDefault skips them, so the first active
        // object with this exact name that has an enabled Button wins.
        Button button = Engine.Live.Where(o => o.name == name && o.activeInHierarchy)
            .Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null && b.enabled);
        // A missing button and a found but non-interactable one get different messages, and
        // neither runs any listener.
        if (button == null || !button.interactable)
        {
            Engine.Print(button == null ? "no button " + name : name + " can't be pressed");
            return false;
        }
        // Runs the listeners that the scene builders attached with AddListener.
        button.onClick.Invoke();
        return true;
    }

    /// <summary>What the screen would show: texts, buttons, the hero's health bar and the skill cooldowns.</summary>
    public static string Show()
    {
        var s = new StringBuilder();
        foreach (GameObject o in Engine.Live.Where(o => o.activeInHierarchy))
        {
            Text text = o.GetComponent<Text>();
            if (text != null && text.enabled)
                s.AppendLine(o.name + ": " + text.text);
        }
        foreach (GameObject o in Engine.Live.Where(o => o.activeInHierarchy))
        {
            Button button = o.GetComponent<Button>();
            if (button != null && button.enabled)
            {
                Image image = o.GetComponent<Image>();
                s.AppendLine("[" + o.name + "]" + (image != null && image.sprite != null ? " " + image.sprite.name : "")
                    + (button.interactable ? "" : " (can't be pressed)"));
            }
        }
        foreach (string label in GUI.Shown)
            s.AppendLine("[" + label + "] (top right)");
        if (PlayerController.Instance != null)
            s.AppendLine("health bar: " + PlayerController.Instance.healthBar.transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture));
        foreach (AbstractButtonSkill skill in Engine.Live.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<AbstractButtonSkill>()).Where(b => b != null))
        {
            // The cooldown Image is read from the public field named foreGround, where SkillButton
            // in the level builder stores it; a skill type without that field yields null and
            // prints no line.
            Image fill = skill.GetType().GetField("foreGround")?.GetValue(skill) as Image;
            if (fill != null)
                s.AppendLine("cooldown " + skill.name + ": " + fill.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        }
        // TrimEnd drops the newline that the last AppendLine leaves, so an empty screen gives an
        // empty string.
        return s.ToString().TrimEnd();
    }
}
