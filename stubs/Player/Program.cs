// Stand-in for the Unity player (the host): registers the scene table, starts the game server stand-in, loads the
// start scene, runs frames, and plays the commands of a file or standard input. Not Unity's code.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            using (var host = Host.Start())
            {
                string line;
                while ((line = input.ReadLine()) != null && !Application.quitRequested)
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith("#")) continue;
                    Console.WriteLine("> " + line);
                    try { if (!host.Command(line)) break; }
                    catch (Exception e) { Console.WriteLine("! " + ((e as TargetInvocationException)?.InnerException ?? e)); }
                }
            }
            return 0;
        }
    }

    /// <summary>The running game: what the Unity player does, for the program and the tests.</summary>
    public sealed partial class Host : IDisposable
    {
        public const float StartSeconds = 5f;
        public readonly GameServer.BowlingServer Server = new GameServer.BowlingServer();
        readonly System.Collections.Generic.Dictionary<string, FriendGame> friends = new System.Collections.Generic.Dictionary<string, FriendGame>();

        /// <summary>Starts the server stand-in, points the game at it, loads the start scene and runs the first seconds.</summary>
        public static Host Start()
        {
            var host = new Host();
            Environment.SetEnvironmentVariable("BOWLING_SERVER_URL", host.Server.Start());
            Scenes.Register();
            SceneManager.Load(Scenes.Start, LoadSceneMode.Single);
            Engine.Run(StartSeconds);
            return host;
        }

        public void Dispose() { Server.Stop(); }

        /// <summary>Runs one command line; false on quit.</summary>
        public bool Command(string line)
        {
            var words = line.Split(' ', 2);
            var rest = words.Length > 1 ? words[1].Trim() : "";
            var a = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words[0])
            {
                case "wait": Engine.Run(Float(a[0])); break;
                case "tap": Tap(a[0], a.Length > 1 ? string.Join(" ", a.Skip(1)) : null); break;
                case "animation": AnimationEvents(a); break;
                case "press": Press(rest); break;
                case "swipe": Swipe(new Vector3(Float(a[0]), Float(a[1])), new Vector3(Float(a[2]), Float(a[3])), a.Length > 4 ? Float(a[4]) : 0.2f, a.Length > 6 ? a[5] : null, a.Length > 6 ? a[6] : null); break;
                case "gyro": Gyro(new Vector3(Float(a[0]), Float(a[1]), Float(a[2])), new Vector3(Float(a[3]), Float(a[4]), Float(a[5])), a.Length > 6 ? Float(a[6]) : 0f); break;
                case "tilt": Tilt(new Vector3(Float(a[0]), Float(a[1]), Float(a[2])), a.Length > 3 ? Float(a[3]) : 0f); break;
                case "trigger": Engine.Send(a[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Find(a[a.Length - 1]).GetComponent<Collider>(), Find(string.Join(" ", a.Skip(1).SkipLast(1)))); Engine.Frame(); break;
                case "collide": Engine.Send("OnCollisionEnter", new Collision(Find(a[1]).GetComponent<Collider>()), Find(a[0])); Engine.Frame(); break;
                case "move": Find(string.Join(" ", a.SkipLast(3))).transform.position += new Vector3(Float(a[a.Length - 3]), Float(a[a.Length - 2]), Float(a[a.Length - 1])); Engine.Frame(); break;
                case "socket": Server.Send(a[0], rest.Substring(a[0].Length).Trim()); Engine.Frame(); break;
                case "friend": (friends.TryGetValue(a[0], out var friend) ? friend : friends[a[0]] = new FriendGame(a[0])).Command(a); break;
                case "told": Console.WriteLine(Server.SocketReceived.LastOrDefault(e => e.name == "Tell" && e.data.str.Contains("\"dataPacketType\":\"" + rest + "\""))?.data.str); break;
                case "post": Console.WriteLine(Server.Post(a[0], rest.Substring(a[0].Length).Trim())); break;
                case "reward": Server.Reward(rest); break;
                case "pause": Engine.Send("OnApplicationPause", a[0] == "on"); Engine.Frame(); break;
                case "network": Application.internetReachability = a[0] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; break;
                case "screen": Console.WriteLine(Screen()); break;
                case "quit": Application.Quit(); return false;
                default: Console.WriteLine("! unknown command: " + words[0]); break;
            }
            return true;
        }

        static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static GameObject Find(string name)
        {
            return GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);
        }

        /// <summary>What a button wired in the scene does: calls a public method on the live component of that type.</summary>
        public static object Tap(string typeAndMethod, string arg = null)
        {
            var result = Call(typeAndMethod, arg);
            Engine.Frame();
            return result;
        }

        /// <summary>Animation events that Unity's animator fires in one frame: each method is called in turn, then the frame runs.</summary>
        public static void AnimationEvents(params string[] typeAndMethods)
        {
            foreach (var typeAndMethod in typeAndMethods) Call(typeAndMethod);
            Engine.Frame();
        }

        // What the game's buttons call on the IAP manager; the store's and the validation's callbacks are not a button's.
        static readonly string[] purchaseButtons = { "PurchesProduct", "RestorePurchases" };

        static object Call(string typeAndMethod, string arg = null)
        {
            int dot = typeAndMethod.LastIndexOf('.');
            string typeName = typeAndMethod.Substring(0, dot), methodName = typeAndMethod.Substring(dot + 1);
            if (typeName == nameof(IAPManager) && !purchaseButtons.Contains(methodName)) throw new ArgumentException("no button calls " + typeAndMethod + ": the store does");
            var type = typeof(Scenes).Assembly.GetReferencedAssemblies().Select(Assembly.Load).Append(typeof(Scenes).Assembly)
                .SelectMany(x => x.GetTypes()).FirstOrDefault(t => t.Name == typeName || t.FullName == typeName)
                ?? throw new ArgumentException("no type " + typeName);
            var target = UnityEngine.Object.FindObjectOfType(type) ?? throw new ArgumentException("no live " + typeName);
            var method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .First(m => m.Name == methodName && m.GetParameters().Length == (arg == null ? 0 : 1));
            var args = arg == null ? null : new[] { Convert(arg, method.GetParameters()[0].ParameterType) };
            return method.Invoke(target, args);
        }

        static object Convert(string s, Type t)
        {
            if (t.IsEnum) return Enum.Parse(t, s);
            if (t == typeof(GameObject)) return Find(s);
            return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        /// <summary>A finger drag from one screen point to another over the given seconds; when it starts on an element
        /// whose event trigger calls methods on pointer down and up (`Type.Method`), those run as the finger lands and lifts.</summary>
        public static void Swipe(Vector3 from, Vector3 to, float seconds, string pointerDown = null, string pointerUp = null)
        {
            Input.SetMouse(from, 0, true);
            if (pointerDown != null) Tap(pointerDown); else Engine.Frame();
            int frames = Math.Max(1, (int)(seconds / Engine.FrameTime));
            for (int i = 1; i <= frames; i++)
            {
                Input.SetMouse(Vector3.Lerp(from, to, (float)i / frames));
                Engine.Frame();
            }
            Input.SetMouse(to, 0, false);
            if (pointerUp != null) Tap(pointerUp); else Engine.Frame();
        }

        /// <summary>The phone's motion sensor (not rebuilt): from now on the gyroscope reads this user acceleration (g) and
        /// rotation rate (rad/s); the frames of the given seconds (at least one) run. A flick is a few such readings.</summary>
        public static void Gyro(Vector3 userAcceleration, Vector3 rotationRate, float seconds)
        {
            Input.gyro.userAcceleration = userAcceleration;
            Input.gyro.rotationRate = rotationRate;
            Engine.Run(seconds);
        }

        /// <summary>The phone's tilt, read by its motion sensor: from now on the gyroscope reads this gravity (g; x > 0: tilted
        /// to the right); the frames of the given seconds (at least one) run.</summary>
        public static void Tilt(Vector3 gravity, float seconds)
        {
            Input.gyro.gravity = gravity;
            Engine.Run(seconds);
        }

        /// <summary>Each active Text and UILabel on the screen (not one that a tween moved off it) with its object's name.</summary>
        public static string Screen()
        {
            var texts = UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>().Where(t => WithinScreen(t.transform)).Select(t => t.name + ": " + t.text)
                .Concat(UnityEngine.Object.FindObjectsOfType<UILabel>().Where(l => WithinScreen(l.transform)).Select(l => l.name + ": " + l.text));
            return string.Join(Environment.NewLine, texts);
        }

        // Within the screen, centred on the origin.
        static bool WithinScreen(Transform t)
        {
            return Math.Abs(t.position.x) <= UnityEngine.Screen.width / 2f && Math.Abs(t.position.y) <= UnityEngine.Screen.height / 2f;
        }
    }
}
