// Stand-in for the Unity engine (not the engine): only the members that the scripts and the example
// call, doing their work plainly. No rendering, collision, gravity or torque.
using System;
using System.Collections.Generic;
using Num = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only a null check here; Unity's conversion also gives false for an object that has been
        /// destroyed.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null; }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in GameObject.all)
                foreach (Component c in go.components)
                    if (go.active && type.IsInstanceOfType(c))
                        return c;
            return null;
        }
    }

    public class GameObject : Object
    {
        // Every object of the open scene, in the order created.
        public static List<GameObject> all = new List<GameObject>();
        public List<Component> components = new List<Component>();
        public string name;
        public bool active = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            // Nothing is called on the new component here, while Unity runs Awake at once on a
            // component added to an active object; in this stub Awake waits for Program.Send.
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public static GameObject Find(string name) { return all.Find(go => go.active && go.name == name); }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (Transform child in transform.children)
                child.gameObject.SetActiveRecursively(state);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return (Rigidbody)gameObject.components.Find(c => c is Rigidbody); } }

        public Component[] GetComponentsInChildren(Type type)
        {
            // Components of inactive objects are included here; Unity's overload without
            // includeInactive skips them.
            List<Component> found = gameObject.components.FindAll(type.IsInstanceOfType);
            foreach (Transform child in transform.children)
                found.AddRange(child.GetComponentsInChildren(type));
            return found.ToArray();
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
        public List<Transform> children = new List<Transform>();
        Quaternion rot = Quaternion.identity;
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            // Setting null throws here, where Unity moves the transform to the root, and the old
            // parent keeps this transform in its children list.
            set { parentTransform = value; value.children.Add(this); }
        }

        public Quaternion rotation
        {
            get { return rot; }
            set { rot = Quaternion.From(Num.Quaternion.Normalize(value.N)); }
        }

        // Read back from the rotation in Unity's order (Z, then X, then Y), each in 0..360.
        public Vector3 eulerAngles
        {
            get
            {
                Quaternion q = rot;
                float x = (float)Math.Asin(Math.Clamp(-2 * (q.y * q.z - q.w * q.x), -1, 1));
                float y = (float)Math.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y));
                float z = (float)Math.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z));
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        static float Degrees(float radians) { return (radians * Mathf.Rad2Deg % 360 + 360) % 360; }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }

        public void Translate(Vector3 translation) { position = position + rot * translation; }
    }

    public enum ForceMode { Force, VelocityChange }

    // Mass 1: a body that is not kinematic is moved by its velocity once a frame by the example.
    public class Rigidbody : Component
    {
        public bool isKinematic, freezeRotation;
        public Vector3 velocity;

        public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForceAtPosition(force, position, ForceMode.Force); }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            velocity = velocity + (mode == ForceMode.Force ? force * Time.deltaTime : force);
        }

        public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForceAtPosition(transform.rotation * force, transform.position, mode); }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        internal Num.Vector3 N { get { return new Num.Vector3(x, y, z); } }
        internal static Vector3 From(Num.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return From(a.N + b.N); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return From(a.N - b.N); }
        public static Vector3 operator -(Vector3 a) { return From(-a.N); }
        public static Vector3 operator *(Vector3 a, float d) { return From(a.N * d); }

        public Vector3 normalized { get { return N == Num.Vector3.Zero ? this : From(Num.Vector3.Normalize(N)); } }

        public static float Distance(Vector3 a, Vector3 b) { return Num.Vector3.Distance(a.N, b.N); }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return From(Num.Vector3.Cross(a.N, b.N)); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return From(Num.Vector3.Lerp(a.N, b.N, Mathf.Clamp(t, 0, 1))); }

        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity { get { return From(Num.Quaternion.Identity); } }

        internal Num.Quaternion N { get { return new Num.Quaternion(x, y, z, w); } }
        internal static Quaternion From(Num.Quaternion q) { return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W }; }

        // Degrees, applied Z, then X, then Y.
        public static Quaternion Euler(float x, float y, float z)
        {
            return From(Num.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
        }

        // With world up; a zero vector gives identity.
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            float pitch = (float)Math.Atan2(-f.y, Math.Sqrt(f.x * f.x + f.z * f.z));
            return Euler(pitch * Mathf.Rad2Deg, (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
        }

        /// <summary>
        /// Unlike Unity's Lerp, the result is not normalized here; only assigning it to
        /// Transform.rotation normalizes it.
        /// </summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return From(Num.Quaternion.Lerp(a.N, b.N, Mathf.Clamp(t, 0, 1))); }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return From(Num.Quaternion.Normalize(Num.Quaternion.Slerp(a.N, b.N, Mathf.Clamp(t, 0, 1))));
        }

        public static float Angle(Quaternion a, Quaternion b)
        {
            return (float)Math.Acos(Math.Min(Math.Abs(Num.Quaternion.Dot(a.N, b.N)), 1)) * 2 * Mathf.Rad2Deg;
        }

        public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(Num.Vector3.Transform(v.N, q.N)); }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI;

        /// <summary>
        /// Math.Clamp throws when min is greater than max, while Unity's Mathf.Clamp returns a
        /// value without throwing.
        /// </summary>
        public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }

        public static float Min(float a, float b) { return Math.Min(a, b); }
    }

    public static class Time
    {
        // One fixed step a frame.
        public static float deltaTime = 0.02f;
    }

    public enum KeyCode { F1 }

    // Set by the example for one frame at a time.
    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>();

        /// <summary>
        /// An axis with no value set for the frame reads 0 here; Unity throws for an axis name that
        /// is not set up, and smooths keyboard axes.
        /// </summary>
        public static float GetAxis(string name) { float value; axes.TryGetValue(name, out value); return value; }
        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
        public static bool GetButton(string name) { return held.Contains(name); }
        public static bool GetButtonUp(string name) { return heldBefore.Contains(name) && !held.Contains(name); }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public override string ToString() { return string.Format("({0}, {1}, {2}, {3})", x, y, width, height); }
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
    }

    // Each call is kept for the frame as kind, screen rect and text.
    public static class GUI
    {
        public static List<string> drawn = new List<string>();
        public static Vector3? click;
        static Stack<Rect> groups = new Stack<Rect>();

        public static void BeginGroup(Rect position) { groups.Push(Place(position)); }
        public static void EndGroup() { groups.Pop(); }
        public static void Box(Rect position, string text) { Draw("Box", position, text); }
        public static void Label(Rect position, string text) { Draw("Label", position, text); }

        public static bool Button(Rect position, string text)
        {
            Rect r = Draw("Button", position, text);
            return click.HasValue && click.Value.x >= r.x && click.Value.x < r.x + r.width
                && click.Value.y >= r.y && click.Value.y < r.y + r.height;
        }

        // A group offsets the rects inside it.
        static Rect Place(Rect position)
        {
            if (groups.Count > 0)
            {
                position.x += groups.Peek().x;
                position.y += groups.Peek().y;
            }
            return position;
        }

        internal static Rect Draw(string kind, Rect position, string text)
        {
            position = Place(position);
            drawn.Add(kind + " " + position + " " + text);
            return position;
        }
    }

    public static class GUILayout
    {
        /// <summary>
        /// Every call gets the same full-width rect at the top of the screen here, while Unity's
        /// layout places successive labels one below another.
        /// </summary>
        public static void Label(string text) { GUI.Draw("Label", new Rect(0, 0, Screen.width, 20), text); }
    }

    public static class Application
    {
        public static int levelToLoad = -1;
        public static bool quitRequested;

        public static void LoadLevel(int index) { levelToLoad = index; }
        public static void Quit() { quitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class AddComponentMenuAttribute : Attribute
    {
        public AddComponentMenuAttribute(string menuName) { }
    }
}
