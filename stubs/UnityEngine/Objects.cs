// A stand-in for the Unity engine, not the engine: objects and components, only what the scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add(obj);
        }

        // Puts a copy of original into the scene, each component copied with its field values.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                copy.Add((Component)component.MemberwiseClone());
            }
            copy.transform.position = position;
            Engine.scene.Add(copy);
            return copy;
        }
    }

    // Made with new, a GameObject is a prefab, out of the scene.
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Any tag string works here, while Unity throws for a tag not defined in the project.
            return Engine.Active().Where(g => g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;

        public void Translate(Vector3 translation)
        {
            position += translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }
    }

    // Orthographic, 5 world units from the camera to the top of the screen; screen y points up.
    public class Camera : Component
    {
        public int pixelHeight => Screen.height;

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float scale = pixelHeight / 10.0f;
            Vector3 offset = (position - gameObject.transform.position) * scale;
            return new Vector3(offset.x + Screen.width / 2.0f, offset.y + pixelHeight / 2.0f, offset.z);
        }
    }

    // A circle one unit across, at its object's position.
    public class Collider2D : Component
    {
        public bool enabled = true;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}
