/*
 * Runs the game from text commands. Start resets the engine, registers the scenes, loads the menu
 * and steps one frame. Main then feeds each input line to Run until input ends, a quit command
 * arrives or the engine asks to quit. Run parses a command, applies it to input or the engine, and
 * steps one frame, except for blank, screen and unknown lines. Click presses a named control, and
 * PrintScreen lists visible text, controls, on-screen colliders, GUI labels, playing sounds and
 * the camera.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// Does the engine's part: loads the scenes, steps frames of 1/60 s, takes typed touches and keys,
    /// and prints what the screen shows.
    /// </summary>
    public static class Game
    {
        public const float Frame = 1 / 60f;

        public static void Start()
        {
            Engine.Reset();
            Scenes.Register();
            Engine.LoadScene("menu");
            Engine.Step(Frame);
        }

        public static void Main()
        {
            Start();
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
                if (!Run(line)) break;
        }

        /// <summary>Runs one command; false once the game has quit.</summary>
        public static bool Run(string line)
        {
            // Repeated spaces are dropped, and a blank line returns true without stepping a frame.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            // The invariant culture makes 1.5 parse the same under every locale. A missing or
            // non-numeric argument throws.
            float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
            switch (words[0])
            {
                // The rest of the line is rejoined, so control names with spaces still match.
                case "click": Click(string.Join(" ", words.Skip(1))); break;
                case "touch": Input.SetFinger(true, Number(1), Number(2)); break;
                case "move": Input.SetFinger(true, Number(1), Number(2)); break;
                // Release lifts the finger at its last position.
                case "release": Input.SetFinger(false, Input.mousePosition.x, Input.mousePosition.y); break;
                case "key" when words.Length > 1 && words[1] == "escape": Input.Press(KeyCode.Escape); break;
                case "focus": Engine.Focus(words.Length > 1 && words[1] == "on"); break;
                case "wait":
                    // The loop runs round(t / Frame) − 1 steps, and the step after the switch adds
                    // one more. So wait 0.5 gives 29 + 1 = 30 frames, and wait 0 still gives one
                    // frame.
                    for (int i = 1; i < Math.Round(Number(1) / Frame); i++) Engine.Step(Frame);
                    break;
                case "screen": PrintScreen(); return true;
                case "quit": return false;
                default: Engine.Output("unknown command: " + line); return true;
            }
            Engine.Step(Frame);
            return !Engine.QuitRequested;
        }

        static void Click(string name)
        {
            // When several enabled controls share a name, the last one FindObjectsOfType returns
            // is used. A non-interactable match does nothing, and a match that is neither a Toggle
            // nor a Button fails the cast.
            Selectable target = Object.FindObjectsOfType<Selectable>().LastOrDefault(s => s.name == name && s.enabled);
            if (target == null) Engine.Output("no button: " + name);
            else if (target.interactable && target is Toggle toggle) toggle.isOn = !toggle.isOn;
            else if (target.interactable) ((Button)target).onClick.Invoke();
        }

        static string Point(Vector3 p) => Mathf.Round(p.x) + "," + Mathf.Round(p.y);

        static void PrintScreen()
        {
            Engine.Output("scene " + Engine.CurrentScene);
            foreach (Text t in Object.FindObjectsOfType<Text>().Where(t => t.enabled))
                Engine.Output("text " + t.name + ": " + t.text);
            foreach (Selectable s in Object.FindObjectsOfType<Selectable>().Where(s => s.enabled))
                Engine.Output("button " + s.name + (s.interactable ? "" : " locked"));
            Camera cam = Camera.main;
            if (cam != null)
                foreach (Collider c in Object.FindObjectsOfType<Collider>().Where(c => c.enabled && !c.isTrigger))
                {
                    // The collider's local centre is turned into a world point before it is
                    // projected. Only box, sphere and capsule colliders are handled.
                    Vector3 center = c.transform.TransformPoint(c is BoxCollider b ? b.center : c is SphereCollider s ? s.center : ((CapsuleCollider)c).center);
                    Vector3 p = cam.WorldToScreenPoint(center);
                    string name = c.transform.parent == null ? c.name : c.transform.root.name + "/" + c.name;
                    // An object is listed only if it is in front of the camera (z > 0) and inside
                    // the screen rectangle.
                    if (p.z > 0 && p.x >= 0 && p.y >= 0 && p.x <= UnityEngine.Screen.width && p.y <= UnityEngine.Screen.height) Engine.Output("object " + name + " at " + Point(p));
                }
            foreach (string label in Engine.GuiLabels) Engine.Output("gui " + label);
            if (musicController.instance != null)
                Engine.Output("sound playing:" + string.Concat(musicController.instance.list
                    .Select((s, i) => s != null && s.isPlaying && !s.mute ? " " + i : "")));
            if (cam != null)
            {
                Vector3 e = cam.transform.eulerAngles;
                // DeltaAngle turns a stored pitch of 350 into −10, so pitch prints as a signed
                // angle.
                Engine.Output("camera yaw " + Mathf.Round(e.y) + " pitch " + Mathf.Round(Mathf.DeltaAngle(0, e.x)) + " fov " + Mathf.Round(cam.fieldOfView));
            }
        }
    }
}
