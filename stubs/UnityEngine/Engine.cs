// Stand-in for the Unity engine's object model and frame loop: GameObjects, components and
// MonoBehaviours with their messages (Awake, Start, Update, OnDestroy), coroutines, and the
// references that a prefab would wire. The host runs it one frame at a time with Engine.RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The frame loop. A frame delivers what outside services answered, steps a scene load, calls
    /// Start once and then Update on each active MonoBehaviour, and resumes the coroutines that are due.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> gameObjects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;
        private static List<Action> answers = new List<Action>();

        public static void RunFrame()
        {
            frameCount++;
            Time.time += 1f / 30f;
            List<Action> dueAnswers = answers;
            answers = new List<Action>();
            foreach (Action answer in dueAnswers)
            {
                answer();
            }
            SceneManager.Step();
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.destroyed || !behaviour.gameObject.activeInHierarchy)
                {
                    continue;
                }
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    IEnumerator routine = Send(behaviour, "Start") as IEnumerator;
                    if (routine != null)
                    {
                        behaviour.StartCoroutine(routine);
                    }
                }
                Send(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                coroutine.Resume();
            }
        }

        /// <summary>
        /// Queues an outside service's answer for the next frame.
        /// </summary>
        internal static void Later(Action answer)
        {
            answers.Add(answer);
        }

        /// <summary>
        /// Calls an engine message by name, private ones too, as the engine finds them.
        /// </summary>
        internal static object Send(MonoBehaviour behaviour, string message)
        {
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    return method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
            }
            return null;
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                Engine.gameObjects.Remove(gameObject);
                foreach (Transform child in gameObject.transform.children.ToArray())
                {
                    Destroy(child.gameObject);
                }
                foreach (Component component in gameObject.components.ToArray())
                {
                    Destroy(component);
                }
            }
            MonoBehaviour behaviour = obj as MonoBehaviour;
            if (behaviour != null)
            {
                Engine.behaviours.Remove(behaviour);
                Engine.Send(behaviour, "OnDestroy");
            }
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.gameObjects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// The new component's empty public fields that hold an engine object get a fresh one, as a
        /// prefab's wired references would be; then Awake runs.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type fieldType = field.FieldType;
                if (!typeof(Object).IsAssignableFrom(fieldType) || field.GetValue(component) != null)
                {
                    continue;
                }
                Object part;
                if (fieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(fieldType))
                {
                    GameObject child = new GameObject(field.Name);
                    child.transform.SetParent(component.transform, false);
                    part = (fieldType == typeof(GameObject)) ? child : (fieldType == typeof(Transform)) ? child.transform : child.AddComponent(fieldType);
                }
                else
                {
                    part = (Object)Activator.CreateInstance(fieldType, true);
                    part.name = field.Name;
                }
                field.SetValue(component, part);
            }
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Engine.behaviours.Add(behaviour);
                Engine.Send(behaviour, "Awake");
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.MoveNext();
            return coroutine;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        /// <summary>
        /// Keeps the local position and rotation, as worldPositionStays false does; the game calls
        /// no other form.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }

        /// <summary>
        /// Turns about the transform's own axes.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }
    }

    /// <summary>
    /// A running coroutine: resumes on the next frame after yield return null, once the time of a
    /// WaitForSeconds has passed, or once an AsyncOperation is done; it ends with its owner.
    /// </summary>
    public class Coroutine
    {
        private MonoBehaviour owner;
        private IEnumerator routine;
        private float resumeTime;
        private int lastFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void MoveNext()
        {
            lastFrame = Engine.frameCount;
            if (!routine.MoveNext())
            {
                Engine.coroutines.Remove(this);
                return;
            }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            if (wait != null)
            {
                resumeTime = Time.time + wait.seconds;
            }
        }

        internal void Resume()
        {
            if (owner.destroyed)
            {
                Engine.coroutines.Remove(this);
                return;
            }
            AsyncOperation operation = routine.Current as AsyncOperation;
            if (lastFrame == Engine.frameCount || Time.time < resumeTime || (operation != null && !operation.isDone))
            {
                return;
            }
            MoveNext();
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
