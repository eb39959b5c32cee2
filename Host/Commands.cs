using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// One input line: press KEY, hold KEY N, call Object.Method [args], click Name, wait N, text Name, quit.
    /// A "#" line is a comment.
    /// </summary>
    public class Commands
    {
        readonly Player _Player;
        readonly TextWriter _Out;

        public Commands(Player player, TextWriter output)
        {
            _Player = player;
            _Out = output;
        }

        /// <returns>False once the input says quit.</returns>
        public bool Run(string line)
        {
            var parts = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts[0].StartsWith("#")) return true;
            if ((parts[0] == "press" || parts[0] == "hold") && (parts.Length < 2 || !Enum.TryParse(parts[1], true, out KeyCode _)))
            {
                _Out.WriteLine("Unknown key: " + line);
                return true;
            }
            switch (parts[0])
            {
                case "press":
                    UnityEngine.Input.Press(Key(parts[1]));
                    _Player.Frames(2);
                    return true;
                case "hold":
                    int n = int.Parse(parts[2]);
                    UnityEngine.Input.Press(Key(parts[1]), n);
                    _Player.Frames(n + 1);
                    return true;
                case "wait":
                    _Player.Frames(int.Parse(parts[1]));
                    return true;
                case "call":
                    // The object's name may hold spaces ("SCREEN MANAGER"): it runs to the word with the method.
                    int m = Math.Max(1, Array.FindIndex(parts, 1, p => p.Contains('.')));
                    Call(string.Join(" ", parts, 1, m), parts.Skip(m + 1).ToArray());
                    _Player.Frames(1);
                    return true;
                case "click":
                    Click(string.Join(" ", parts.Skip(1)));
                    _Player.Frames(1);
                    return true;
                case "text":
                    var name = string.Join(" ", parts.Skip(1));
                    _Out.WriteLine(name + ": " + Text(name));
                    return true;
                case "quit":
                    return false;
            }
            _Out.WriteLine("Unknown input: " + line);
            return true;
        }

        static KeyCode Key(string name)
        {
            return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
        }

        /// <summary>A GameObject by name, the active one first.</summary>
        public static GameObject Find(string name)
        {
            return GameObject.Find(name) ?? Engine.Objects().FirstOrDefault(go => go.name == name);
        }

        /// <summary>Calls a public method of a script on the named object, as a button wired in the scene does.</summary>
        public void Call(string target, string[] args)
        {
            int dot = target.LastIndexOf('.');
            var go = Find(target.Substring(0, dot));
            string method = target.Substring(dot + 1);
            if (go == null)
            {
                _Out.WriteLine("No object " + target.Substring(0, dot));
                return;
            }
            foreach (var c in go.GetComponents<MonoBehaviour>())
            {
                var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                var values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
                try
                {
                    var result = m.Invoke(c, values);
                    if (result is System.Collections.IEnumerator routine) c.StartCoroutine(routine);
                }
                catch (TargetInvocationException e)
                {
                    UnityEngine.Debug.LogException(e.InnerException);
                }
                return;
            }
            _Out.WriteLine("No method " + target);
        }

        /// <summary>A mouse click on the named button: its onClick runs when it is active and interactable.</summary>
        void Click(string name)
        {
            var go = Find(name);
            var button = go != null ? go.GetComponent<UnityEngine.UI.Button>() : null;
            if (button == null) _Out.WriteLine("No button " + name);
            else
            {
                try
                {
                    button.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current));
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            }
        }

        static object Convert(string value, Type type)
        {
            if (type.IsEnum) return Enum.Parse(type, value, true);
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>The text a named object shows.</summary>
        public static string Text(string name)
        {
            var go = Find(name);
            if (go == null) return "(no object)";
            foreach (var c in go.GetComponents<Component>())
            {
                var p = c.GetType().GetProperty("text", typeof(string));
                if (p != null) return p.GetValue(c) as string;
            }
            return "(no text)";
        }
    }
}
