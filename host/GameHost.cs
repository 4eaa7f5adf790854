using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using com.bribevex.Context.Game;
using com.bribevex.Context.Game.Brick;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// Plays Unity's part: builds the start scene, runs frames and carries out the typed commands.
    /// </summary>
    public class GameHost
    {
        public const string UICanvasPrefab = "Prefabs/UIs/UICanvas";
        public const string BrickRootPrefab = "Prefabs/Brick3D/BrickRoot";
        public const string RedPacketManagerPrefab = "Prefabs/RedPacket/RedPacketManager";

        readonly TextWriter _out;

        public bool Quitted { get; private set; }

        public GameHost(TextWriter output)
        {
            _out = output;
        }

        /// <summary>
        /// The start scene: the UI canvas tagged UIRoot, the event system, the brick root, the red
        /// packet manager, the objects that receive native SDK messages, then GameRoot.
        /// </summary>
        public void BuildScene()
        {
            Spawn(UICanvasPrefab, "UICanvas");
            new GameObject("EventSystem", typeof(EventSystem));
            Spawn(BrickRootPrefab, "BrickRoot");
            Spawn(RedPacketManagerPrefab, "RedPacketManager");
            new GameObject("AllSDKCallBack", typeof(com.bribevex.ChannelSDK.AllSDKCallBack));
            new GameObject("AllIOSSDKCallBack", typeof(AllIOSSDKCallBack));
            new GameObject("IOSCallBack", typeof(IOSCallBack));
            new GameObject("GameRoot", typeof(GameRoot));
        }

        static void Spawn(string path, string name)
        {
            var prefab = Resources.Load<GameObject>(path);
            if (prefab == null)
            {
                Debug.LogError("missing prefab " + path);
                return;
            }
            Object.Instantiate(prefab).name = name;
        }

        public void Frames(int count)
        {
            for (var i = 0; i < count && !Quitted; i++)
            {
                PlayerLoop.RunFrame();
                if (Application.QuitRequested)
                {
                    Quit();
                }
            }
        }

        /// <summary>
        /// Runs the frames that the seconds take, paced in real time, so that replies from the
        /// servers arrive while the game waits, as they would on a device.
        /// </summary>
        public void Wait(float seconds)
        {
            var frames = (int)Math.Ceiling(seconds * 60f - 0.001f);
            var clock = System.Diagnostics.Stopwatch.StartNew();
            for (var i = 1; i <= frames && !Quitted; i++)
            {
                Frames(1);
                var ahead = i * 1000 / 60 - (int)clock.ElapsedMilliseconds;
                if (ahead > 0)
                {
                    System.Threading.Thread.Sleep(ahead);
                }
            }
        }

        public void Quit()
        {
            if (Quitted)
            {
                return;
            }
            Quitted = true;
            PlayerLoop.Quit();
            _out.WriteLine("quit");
        }

        /// <summary>
        /// Runs one command line.
        /// </summary>
        public void Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                return;
            }
            var parts = line.Split(' ', 2);
            var arg = parts.Length > 1 ? parts[1].Trim() : "";
            switch (parts[0])
            {
                case "frames":
                    Frames(int.Parse(arg));
                    break;
                case "wait":
                    Wait(float.Parse(arg, CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show();
                    break;
                case "tree":
                    Tree(arg);
                    break;
                case "click":
                    Click(arg);
                    break;
                case "touch":
                    Touch(arg, TouchPhase.Began);
                    break;
                case "move":
                    Touch(arg, TouchPhase.Moved);
                    break;
                case "release":
                    Touch(null, TouchPhase.Ended);
                    break;
                case "drag":
                    Drag(arg);
                    break;
                case "key":
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                    Frames(1);
                    break;
                case "type":
                    TypeText(arg);
                    break;
                case "contact":
                    Contact(arg);
                    break;
                case "send":
                    Send(arg);
                    break;
                case "quit":
                    Quit();
                    break;
                default:
                    _out.WriteLine("unknown command: " + parts[0]);
                    break;
            }
        }

        public void Run(TextReader input)
        {
            string line;
            while (!Quitted && (line = input.ReadLine()) != null)
            {
                _out.WriteLine("> " + line);
                Execute(line);
            }
            Quit();
        }

        static string PathOf(Transform t)
        {
            return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        }

        /// <summary>
        /// An active object by full path, or by a path suffix that is unique among active objects;
        /// PATH#N picks the N-th of objects that share a path (cubes all share theirs), as `show`
        /// numbers them.
        /// </summary>
        public GameObject Find(string path)
        {
            var index = 0;
            var hash = path.LastIndexOf('#');
            if (hash > 0 && int.TryParse(path.Substring(hash + 1), out index))
            {
                path = path.Substring(0, hash);
            }
            var all = PlayerLoop.SceneObjects().Where(go => go.activeInHierarchy).Select(go => go.transform).ToList();
            var found = all.Where(t => PathOf(t) == path).ToList();
            if (found.Count == 0 || (found.Count > 1 && index == 0))
            {
                found = all.Where(t => PathOf(t).EndsWith("/" + path)).ToList();
            }
            if (index > 0 && index <= found.Count)
            {
                return found[index - 1].gameObject;
            }
            if (found.Count == 1 && index == 0)
            {
                return found[0].gameObject;
            }
            _out.WriteLine(found.Count == 0 ? "no active object " + path : "ambiguous " + path + ": " + string.Join(", ", found.Select(PathOf)));
            return null;
        }

        static int IndexOf(Transform t)
        {
            var path = PathOf(t);
            return PlayerLoop.SceneObjects().Where(go => go.activeInHierarchy && PathOf(go.transform) == path).Select(go => go.transform).ToList().IndexOf(t) + 1;
        }

        void Show()
        {
            foreach (var root in PlayerLoop.RootObjects().OrderBy(r => r.name))
            {
                ShowUI(root.transform);
            }
            var cubes = Object.FindObjectsOfType<BrickCube>().Where(c => c.gameObject.activeInHierarchy).ToList();
            _out.WriteLine("board: " + cubes.Count + " cubes");
            foreach (var cube in cubes.OrderBy(c => c.transform.position.y).ThenBy(c => c.transform.position.x))
            {
                var p = cube.transform.position;
                var flags = (cube.freedom ? " free" : " held") + (cube.isHammer ? " hammer" : "") + (cube.isColorfull ? " rainbow" : "") + (cube.isRedPacketCube ? " redpacket" : "");
                _out.WriteLine(string.Format(CultureInfo.InvariantCulture, "  {6}#{7}: cube {0} (level {1}) at ({2:0.##}, {3:0.##}, {4:0.##}){5}", cube.number, cube.level, p.x, p.y, p.z, flags, PathOf(cube.transform), IndexOf(cube.transform)));
            }
        }

        /// <summary>
        /// Prints the UI objects that carry something to read: texts, images, inputs, toggles.
        /// </summary>
        void ShowUI(Transform t)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            var items = new List<string>();
            foreach (var text in t.GetComponents<Text>())
            {
                items.Add("text \"" + text.text + "\"");
            }
            foreach (var tmp in t.GetComponents<TMP_Text>())
            {
                items.Add("text \"" + tmp.text + "\"");
            }
            foreach (var input in t.GetComponents<InputField>())
            {
                items.Add("input \"" + input.text + "\"");
            }
            foreach (var image in t.GetComponents<Image>())
            {
                items.Add("image " + (image.sprite != null ? image.sprite.name : "-") + (image.fillAmount < 1f ? string.Format(CultureInfo.InvariantCulture, " fill {0:0.##}", image.fillAmount) : ""));
            }
            foreach (var toggle in t.GetComponents<Toggle>())
            {
                items.Add("toggle " + (toggle.isOn ? "on" : "off"));
            }
            if (items.Count > 0)
            {
                _out.WriteLine(PathOf(t) + ": " + string.Join(", ", items));
            }
            foreach (Transform child in t)
            {
                ShowUI(child);
            }
        }

        void Tree(string path)
        {
            if (path.Length == 0)
            {
                foreach (var root in PlayerLoop.RootObjects().OrderBy(r => r.name))
                {
                    Tree(root.transform, "");
                }
                return;
            }
            var go = Find(path);
            if (go != null)
            {
                Tree(go.transform, "");
            }
        }

        void Tree(Transform t, string indent)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            var components = t.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name);
            _out.WriteLine(indent + t.name + ": " + string.Join(", ", components));
            foreach (Transform child in t)
            {
                Tree(child, indent + "  ");
            }
        }

        void Click(string path)
        {
            var go = Find(path);
            if (go == null)
            {
                return;
            }
            ExecuteEvents.Click(go, Vector2.zero);
            Frames(1);
        }

        static Vector2 Point(string x, string y)
        {
            return new Vector2(float.Parse(x, CultureInfo.InvariantCulture), float.Parse(y, CultureInfo.InvariantCulture));
        }

        void Touch(string arg, TouchPhase phase)
        {
            if (arg != null)
            {
                var xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                Input.SetTouch(Point(xy[0], xy[1]), phase);
            }
            else
            {
                Input.SetTouch(Input.touchCount > 0 ? Input.GetTouch(0).position : Vector2.zero, phase);
            }
            Frames(1);
        }

        /// <summary>
        /// A swipe on a UI object: finger 0 begins at the first point with a pointer down on the
        /// object, moves to the second, and ends there with a pointer up on the object, a frame each;
        /// meanwhile the pointer is over that object.
        /// </summary>
        void Drag(string arg)
        {
            var parts = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var go = Find(parts[0]);
            if (go == null)
            {
                return;
            }
            var from = Point(parts[1], parts[2]);
            var to = Point(parts[3], parts[4]);
            EventSystem.HoveredObject = go;
            Input.SetTouch(from, TouchPhase.Began);
            var data = ExecuteEvents.PointerDown(go, from);
            Frames(1);
            Input.SetTouch(to, TouchPhase.Moved);
            Frames(1);
            Input.SetTouch(to, TouchPhase.Ended);
            ExecuteEvents.PointerUp(data, to);
            Frames(1);
            EventSystem.HoveredObject = null;
        }

        void TypeText(string arg)
        {
            var parts = arg.Split(' ', 2);
            var go = Find(parts[0]);
            if (go == null)
            {
                return;
            }
            go.GetComponent<InputField>().text = parts.Length > 1 ? parts[1] : "";
        }

        /// <summary>
        /// What the physics engine would report when two objects touch: trigger enter, stay and
        /// exit, and a collision enter, to each side's scripts with the other side's collider.
        /// </summary>
        void Contact(string arg)
        {
            var parts = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var a = Find(parts[0]);
            var b = parts.Length > 1 ? Find(parts[1]) : null;
            if (a == null || b == null)
            {
                return;
            }
            var ca = ContactCollider(a);
            var cb = ContactCollider(b);
            Deliver(a, cb);
            Deliver(b, ca);
            Frames(1);
        }

        static Collider ContactCollider(GameObject go)
        {
            return go.GetComponentsInChildren<Collider>().FirstOrDefault(c => c.CompareTag("Cube")) ?? go.GetComponentInChildren<Collider>();
        }

        static void Deliver(GameObject target, Collider other)
        {
            var collision = new Collision(other);
            foreach (var method in new[] { "OnTriggerEnter", "OnTriggerStay", "OnTriggerExit", "OnCollisionEnter" })
            {
                foreach (var behaviour in target.GetComponents<MonoBehaviour>().ToList())
                {
                    if (behaviour == null || !behaviour.isActiveAndEnabled)
                    {
                        continue;
                    }
                    var m = FindMethod(behaviour.GetType(), method);
                    if (m != null)
                    {
                        m.Invoke(behaviour, new object[] { method == "OnCollisionEnter" ? (object)collision : other });
                    }
                }
            }
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    return m;
                }
            }
            return null;
        }

        /// <summary>
        /// A native message: the named method on every script of the named object, as
        /// UnitySendMessage delivers SDK callbacks; a receiver's exception is logged, as Unity does.
        /// </summary>
        void Send(string arg)
        {
            var parts = arg.Split(' ', 3);
            var go = GameObject.Find(parts[0]);
            if (go == null)
            {
                _out.WriteLine("no object " + parts[0]);
                return;
            }
            var text = parts.Length > 2 ? parts[2] : "";
            var delivered = false;
            foreach (var behaviour in go.GetComponents<MonoBehaviour>())
            {
                var m = FindMethod(behaviour.GetType(), parts[1]);
                if (m == null)
                {
                    continue;
                }
                try
                {
                    m.Invoke(behaviour, m.GetParameters().Length == 0 ? new object[0] : new object[] { text });
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException ?? e, behaviour);
                }
                delivered = true;
            }
            if (!delivered)
            {
                _out.WriteLine("no method " + parts[1] + " on " + parts[0]);
            }
            Frames(1);
        }
    }
}
