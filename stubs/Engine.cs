// Stand-in for the Unity engine: the scene list and the frame loop that the host steps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        internal readonly struct Invocation
        {
            public readonly MonoBehaviour owner;
            public readonly string methodName;
            public readonly double dueTime;

            public Invocation(MonoBehaviour owner, string methodName, double dueTime)
            {
                this.owner = owner;
                this.methodName = methodName;
                this.dueTime = dueTime;
            }
        }

        // Scene names match ignoring case, as in Unity.
        private static readonly Dictionary<string, KeyValuePair<string, Action>> scenes =
            new Dictionary<string, KeyValuePair<string, Action>>(StringComparer.OrdinalIgnoreCase);
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Action> frameEnd = new List<Action>();
        private static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        private static string pendingScene;
        private static bool building;
        internal static double time;
        internal static int frame;

        public static string loadedScene { get; private set; }
        public static bool quitRequested { get; internal set; }

        // The host names a builder that makes each scene's objects.
        public static void RegisterScene(string sceneName, Action build)
        {
            scenes[sceneName] = new KeyValuePair<string, Action>(sceneName, build);
        }

        // Empties the scene and the clock; registered scenes stay.
        public static void Reset()
        {
            Unload();
            pendingScene = null;
            loadedScene = null;
            quitRequested = false;
            time = 0;
            frame = 0;
            Input.ReleaseAxes();
        }

        // Takes a prefab out of the scene: an asset that is not found or updated.
        public static GameObject MakeAsset(GameObject prefab)
        {
            prefab.LeaveScene();
            return prefab;
        }

        internal static void LoadScene(string sceneName)
        {
            if (scenes.ContainsKey(sceneName))
            {
                pendingScene = scenes[sceneName].Key;
            }
            else
            {
                Show("[error] Scene '" + sceneName + "' couldn't be loaded: it is not registered");
            }
        }

        // Prints what a screen would show, except while a scene is being built.
        internal static void Show(string line)
        {
            if (!building)
            {
                Console.WriteLine(line);
            }
        }

        // One frame of 1/60 s of game time.
        public static void Frame()
        {
            frame++;
            if (pendingScene != null)
            {
                Unload();
                loadedScene = pendingScene;
                pendingScene = null;
                Show("[scene] " + loadedScene);
                building = true;
                try
                {
                    scenes[loadedScene].Value();
                }
                finally
                {
                    building = false;
                }
            }

            // Start once, before the first Update; one activated during a Start starts this frame.
            bool started = true;
            while (started)
            {
                started = false;
                for (int i = 0; i < behaviours.Count; i++)
                {
                    MonoBehaviour behaviour = behaviours[i];
                    if (!behaviour.started && behaviour.isLive)
                    {
                        behaviour.started = true;
                        started = true;
                        // Unity also sends Awake and OnEnable before Start; this stub sends only
                        // Start and Update.
                        Send(behaviour, "Start");
                    }
                }
            }
            for (int i = 0; i < behaviours.Count; i++)
            {
                if (behaviours[i].started && behaviours[i].isLive)
                {
                    Send(behaviours[i], "Update");
                }
            }

            time += FrameTime;
            foreach (Invocation call in invokes.ToArray())
            {
                if (!call.owner.isLive)
                {
                    invokes.Remove(call);
                }
                else if (call.dueTime <= time + 1e-6)
                {
                    invokes.Remove(call);
                    Send(call.owner, call.methodName);
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.owner.isLive)
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutine.isDue)
                {
                    coroutine.Step();
                }
            }
            // Unity runs trigger callbacks in the physics step before Update and needs a
            // Rigidbody2D on one of the pair and a trigger collider. This stub tests circle
            // overlaps after Update and coroutines for any two active colliders, and sends only
            // OnTriggerEnter2D, never Exit or Stay.
            Touch();
            foreach (Action draw in frameEnd.Distinct().ToArray())
            {
                draw();
            }
            frameEnd.Clear();
        }

        private static void Unload()
        {
            // Unity sends OnDisable and OnDestroy to an unloaded scene's behaviours; this stub
            // only marks the objects as out of the scene.
            foreach (GameObject gameObject in objects)
            {
                gameObject.inScene = false;
            }
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            frameEnd.Clear();
            contacts.Clear();
        }

        // Two active colliders that start to overlap each get OnTriggerEnter2D.
        private static void Touch()
        {
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
            HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Vector3 a = colliders[i].transform.position;
                    Vector3 b = colliders[j].transform.position;
                    float reach = colliders[i].radius + colliders[j].radius;
                    if ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) < reach * reach)
                    {
                        touching.Add((colliders[i], colliders[j]));
                        if (!contacts.Contains((colliders[i], colliders[j])))
                        {
                            entered.Add((colliders[i], colliders[j]));
                        }
                    }
                }
            }
            contacts = touching;
            foreach ((Collider2D first, Collider2D second) in entered)
            {
                Enter(first, second);
                Enter(second, first);
            }
        }

        private static void Enter(Collider2D self, Collider2D other)
        {
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                if (behaviour.isLive)
                {
                    Send(behaviour, "OnTriggerEnter2D", other);
                }
            }
        }

        // Calls a message method, public or private, when the behaviour's class has one.
        private static void Send(MonoBehaviour behaviour, string methodName, params object[] arguments)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != arguments.Length)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, arguments);
            }
            catch (TargetInvocationException exception)
            {
                // Unity logs an exception thrown by a message method and goes on with the frame;
                // this stub rethrows it, which ends the frame there.
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
            }
        }
    }
}
