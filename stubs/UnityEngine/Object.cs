// Stand-in for Unity's engine (UnityEngine), not Unity: the scene's objects and their components as plain C# objects.
// Positions are kept as world positions, with no hierarchy maths; prefabs are inactive objects, and a clone is active.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            // The clone keeps the original's name, unlike Unity, which appends "(Clone)".
            GameObject clone = new GameObject(original.name);
            clone.transform.parent = parent;
            // The clone is always active, unlike Unity, where it takes the original's active
            // state.
            clone.transform.SetPositionAndRotation(position, rotation);
            foreach (Component component in original.components)
            {
                Component copy = clone.AddComponent(component.GetType());
                foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    field.SetValue(copy, field.GetValue(component));
                }
            }
            foreach (Transform child in original.transform)
            {
                Instantiate(child.gameObject, child.position - original.transform.position + position, child.rotation, clone.transform);
            }
            return clone;
        }

        public static void Destroy(GameObject obj)
        {
            // The object only leaves the scene or its parent, at once, unlike Unity, which
            // destroys it at the end of the frame and calls OnDestroy.
            obj.transform.Detach();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject : Object
    {
        // the scene's root objects
        public static List<GameObject> scene = new List<GameObject>();
        public Transform transform;
        public List<Component> components = new List<Component>();
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Find(name, scene);
        }

        private static GameObject Find(string name, IEnumerable<GameObject> objects)
        {
            foreach (GameObject obj in objects)
            {
                if (!obj.activeSelf)
                {
                    continue;
                }
                if (obj.name == name)
                {
                    return obj;
                }
                GameObject found = Find(name, obj.transform.children.ConvertAll(child => child.gameObject));
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here, unlike Unity, which also calls OnEnable or OnDisable on
            // the scripts.
            activeSelf = value;
        }

        // calls the method on every component that has it; as in Unity, an exception in a script is logged and the frame goes on
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                // A component without the method is skipped in silence, unlike Unity, which by
                // default logs an error when no component receives the message.
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
                try
                {
                    method?.Invoke(component, null);
                }
                catch (TargetInvocationException e)
                {
                    Console.Error.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                }
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        public Quaternion rotation;
        internal List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Detach();
                parentTransform = value;
                if (value == null)
                {
                    GameObject.scene.Add(gameObject);
                }
                else
                {
                    value.children.Add(this);
                }
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        internal void Detach()
        {
            if (parentTransform == null)
            {
                GameObject.scene.Remove(gameObject);
            }
            else
            {
                parentTransform.children.Remove(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // a copy of the children, so that a child can be destroyed while they are enumerated
        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }

        public void Rotate(Vector3 eulers)
        {
            rotation = Quaternion.Euler(rotation.eulerAngles.x + eulers.x, rotation.eulerAngles.y + eulers.y, rotation.eulerAngles.z + eulers.z);
        }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }
    }
}
