// The start: it plays the engine's part. It registers the game's two scenes, loads the main menu
// and runs frames on the commands read from the console, one a line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Open(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "tap":
                Input.mouseDown = true;
                Engine.Frame();
                Input.mouseUp = true;
                Engine.Frame();
                break;
            case "space":
                Input.spaceDown = true;
                Engine.Frame();
                break;
            case "click":
                // As a UI button or toggle does: the public method of the scene's object of that type.
                string[] call = words[1].Split('.');
                Component target = UnityEngine.Object.FindObjectsOfType<Component>().FirstOrDefault(c => c.GetType().Name == call[0]);
                if (target == null)
                {
                    Console.WriteLine("no " + call[0] + " in this scene");
                    break;
                }
                target.GetType().GetMethod(call[1]).Invoke(target, words.Skip(2).Select(w => (object)int.Parse(w)).ToArray());
                Engine.Frame();
                break;
            case "wait":
                for (int i = 0; i < int.Parse(words[1]); i++)
                {
                    Engine.Frame();
                }
                break;
            case "show":
                foreach (GameObject o in Engine.Live())
                {
                    Console.WriteLine(o.name + " " + o.transform.position + " " + o.GetComponent<Text>()?.text + o.GetComponent<Image>()?.fillAmount);
                }
                break;
            default:
                Console.WriteLine("commands: tap, space, click TYPE.METHOD [N], wait N, show");
                break;
        }
    }
}
