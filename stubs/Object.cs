// Stand-in for the Unity engine: objects, components and behaviours, as far as src/ uses them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        // Takes a scene object and its children out of the scene at once.
        public static void Destroy(Object obj)
        {
            // Unity destroys at the end of the frame and also destroys components passed in; this
            // stub removes a GameObject from the scene at once and ignores anything else.
            GameObject gameObject = obj as GameObject;
            if (gameObject != null && gameObject.inScene)
            {
                Engine.Show("[destroyed] " + gameObject.name);
                gameObject.LeaveScene();
            }
        }

        // Puts a copy of the original's hierarchy into the scene under parent.
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy((GameObject)(Object)original, parent, copies);
            copy.name = original.name + "(Clone)";

            // References to the original's own objects are pointed at the copy's.
            foreach (Object made in copies.Values)
            {
                Component component = made as Component;
                if (component == null || component is Transform)
                {
                    continue;
                }
                foreach (System.Reflection.FieldInfo field in Fields(component.GetType()))
                {
                    Object value = field.GetValue(component) as Object;
                    if (value != null && copies.ContainsKey(value))
                    {
                        field.SetValue(component, copies[value]);
                    }
                }
            }
            Engine.Show("[created] " + copy.name);
            return (T)(Object)copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        // Components on active objects of the loaded scene only.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        private static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.active = original.active;
            copies[original] = copy;
            foreach (Component component in original.components.Skip(1))
            {
                Component made = copy.AddComponent(component.GetType());
                foreach (System.Reflection.FieldInfo field in Fields(component.GetType()))
                {
                    // Unity copies only serialized fields and calls Awake and OnEnable on the
                    // clone; this stub copies every field the component's classes declare and
                    // calls nothing.
                    field.SetValue(made, field.GetValue(component));
                }
                copies[component] = made;
            }
            copies[original.transform] = copy.transform;
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.parent = parent;
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        // The fields that a component's own classes declare, not the engine's base classes.
        private static IEnumerable<System.Reflection.FieldInfo> Fields(Type type)
        {
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
            for (Type t = type; t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (System.Reflection.FieldInfo field in t.GetFields(flags))
                {
                    yield return field;
                }
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        internal bool active = true;
        /// <summary>
        /// Unity throws when a tag that is not defined in the project is assigned or searched for;
        /// this stub accepts any string.
        /// </summary>
        public string tag = "Untagged";

        // A new object joins the loaded scene, as in Unity.
        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            inScene = true;
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        // Active when it and all its parents are.
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active != value)
            {
                // Unity also sends OnEnable or OnDisable to the object's behaviours; this stub
                // only flips the flag.
                active = value;
                Engine.Show((value ? "[shown] " : "[hidden] ") + name);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            // Unity calls Awake at once on a new component of an active object; this stub never
            // calls Awake.
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.gameObject = this;
            if (component is Transform)
            {
                transform = (Transform)component;
            }
            else if (!(transform is RectTransform) && (componentType.Namespace == "UnityEngine.UI" || componentType.Namespace == "TMPro"))
            {
                // UI objects carry a RectTransform in place of the plain one.
                RectTransform rect = new RectTransform();
                rect.gameObject = this;
                rect.position = transform.position;
                rect.localScale = transform.localScale;
                rect.parent = transform.parent;
                transform.parent = null;
                foreach (Transform child in transform.children.ToArray())
                {
                    child.parent = rect;
                }
                components[0] = rect;
                transform = rect;
            }
            components.Add(component);
            if (component is MonoBehaviour)
            {
                Engine.behaviours.Add((MonoBehaviour)component);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // The first active object of the loaded scene that has this tag.
        public static GameObject FindWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        internal void LeaveScene()
        {
            inScene = false;
            Engine.objects.Remove(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.LeaveScene();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Live while its object is in the scene and active.
        internal bool isLive
        {
            get { return gameObject.inScene && gameObject.activeInHierarchy; }
        }

        // Runs the routine to its first yield at once.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation(this, methodName, Engine.time + time));
        }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        private double resumeTime;
        private int resumeFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool isDue
        {
            get { return Engine.frame >= resumeFrame && Engine.time >= resumeTime - 1e-6; }
        }

        // Runs to the next yield: WaitForSeconds waits game time, anything else a frame.
        internal void Step()
        {
            if (!routine.MoveNext())
            {
                Engine.coroutines.Remove(this);
                return;
            }
            // Unity handles other yield values in their own way, waiting for a nested coroutine or
            // the end of the frame; this stub waits one frame for any of them.
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            resumeTime = wait != null ? Engine.time + wait.seconds : 0;
            resumeFrame = wait != null ? 0 : Engine.frame + 1;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Unlike in Unity, positions here are not tied to the parent: moving a parent leaves its
        /// children where they were.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return Activator.CreateInstance<T>();
        }
    }
}
