// Stand-in for the Unity engine (Unity can't run here): objects, components, transforms, colliders,
// audio and the animator, in their plainest form. What a player would see and hear is printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    // False once destroyed, as in Unity.
    public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

    // Takes effect at the frame's end.
    public static void Destroy(Object obj) => Engine.doomed.Add(obj);

    // Clones the prefab's components and their field values into the scene.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
        clone.transform.localPosition = position;
        clone.transform.localRotation = rotation;
        // Only the prefab's own components are copied, shallowly, so lists are shared; Unity also
        // clones child objects and serialized field contents.
        foreach (Component c in original.components.Where(c => !(c is Transform)))
        {
            var copy = (Component)c.MemberwiseClone();
            copy.gameObject = clone;
            clone.components.Add(copy);
        }
        Engine.Print(clone.name + " spawned");
        return clone;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new List<Component>();
    bool active = true;

    // A prefab is not in the scene.
    public GameObject(string name, bool prefab = false)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        if (!prefab)
            Engine.objects.Add(this);
    }

    public bool activeSelf => active;

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        if (active != value)
            Engine.Print(name + (value ? " shown" : " hidden"));
        active = value;
    }

    public void SendMessage(string methodName, object value)
    {
        // A name no script defines is ignored here, while Unity's SendMessage logs an error when
        // nothing receives it.
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            b.Call(methodName, value);
    }

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeSelf);
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    internal Vector3? shownAt;

    public Vector3 position => parent ? parent.position + parent.rotation * localPosition : localPosition;

    public Quaternion rotation => parent ? parent.rotation * localRotation : localRotation;

    public Vector3 forward => rotation * new Vector3(0f, 0f, 1f);

    // Moves along the object's own axes.
    public void Translate(Vector3 translation) => localPosition += localRotation * translation;
}

public class Behaviour : Component
{
    bool on = true;

    public bool enabled
    {
        get => on;
        set
        {
            if (on != value)
                Engine.Print(gameObject.name + " " + GetType().Name + (value ? " enabled" : " disabled"));
            on = value;
        }
    }
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

    // Calls the script's own method of that name, if it has one.
    internal void Call(string method, params object[] args)
    {
        MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(this, m.GetParameters().Length == 0 ? null : args);
    }
}

public class SerializeField : Attribute
{
}

public class Camera : Behaviour
{
}

// A box of this size around the object's position.
public class Collider : Component
{
    public Vector3 size = new Vector3(1f, 1f, 1f);
}

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
    public AudioClip clip;

    public void Play() => PlayOneShot(clip, 1f);

    public void PlayOneShot(AudioClip clip, float volumeScale) => Engine.Print(gameObject.name + " plays " + clip.name);
}

public struct AnimatorStateInfo
{
}

public class StateMachineBehaviour : Object
{
    public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}

// Bool parameters, and the host's states: each is entered when its parameter turns true
// and left when its clip ends, calling its animation event and its behaviour's OnStateExit.
public class Animator : MonoBehaviour
{
    public class State
    {
        public string Parameter, Event;
        public float Length;
        public StateMachineBehaviour Behaviour;
        internal float time = -1;
        internal bool played;
    }

    public List<State> States = new List<State>();
    Dictionary<string, bool> bools = new Dictionary<string, bool>();

    public void SetBool(string name, bool value)
    {
        if (GetBool(name) != value)
            Engine.Print(gameObject.name + " animator " + name + " = " + value);
        bools[name] = value;
    }

    public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

    void Update()
    {
        foreach (State s in States)
        {
            if (s.time >= 0 && (s.time += Time.deltaTime) >= s.Length)
            {
                s.time = -1;
                s.played = true;
                if (s.Event != null)
                    gameObject.SendMessage(s.Event, null);
                s.Behaviour?.OnStateExit(this, new AnimatorStateInfo(), 0);
            }
            else if (s.time < 0 && !s.played && GetBool(s.Parameter))
                s.time = 0;
            if (!GetBool(s.Parameter))
                s.played = false;
        }
    }
}
