// Stand-in for the Unity engine's rendering, audio and animation, plain: nothing is drawn or
// heard. Sprites and clips are blank placeholders; a renderer leaving the main camera's view gets
// OnBecameInvisible; an Animator plays the states the host gives it and fires their events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Vector2 size = Vector2.one;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        internal bool wasVisible;

        /// <summary>
        /// In this stub a plain Renderer's bounds are a zero-size box at the object's position;
        /// Unity's Renderer.bounds encloses the drawn geometry.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        internal static void CheckVisibility()
        {
            Camera cam = Camera.main;
            foreach (Renderer r in Engine.Components<Renderer>())
            {
                if (!r.enabled || cam == null)
                {
                    r.wasVisible = false;
                    continue;
                }
                bool visible = cam.Sees(r.bounds);
                if (r.wasVisible && !visible)
                    Engine.SendToAll(r.gameObject, "OnBecameInvisible", null);
                r.wasVisible = visible;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector2 size = sprite == null ? Vector2.zero : sprite.size;
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>
        /// This picks the first enabled Camera whatever its tag, whereas Unity's Camera.main
        /// returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Components<Camera>().FirstOrDefault(c => c.enabled);

        internal bool Sees(Bounds b)
        {
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            Vector3 p = transform.position;
            return b.center.x + b.size.x / 2 >= p.x - w && b.center.x - b.size.x / 2 <= p.x + w
                && b.center.y + b.size.y / 2 >= p.y - h && b.center.y - b.size.y / 2 <= p.y + h;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        /// <summary>
        /// Play does nothing in this stub; in Unity it starts playing the clip.
        /// </summary>
        public void Play() { }
    }

    public class ParticleSystem : Component
    {
        public float startLifetime = 1;
    }

    /// <summary>One event of a state's clip: a message sent to the object, or an object switched on or off.</summary>
    public class AnimationEvent
    {
        public float time;
        public string message;
        public GameObject target;
        public bool active;

        public AnimationEvent(float time, string message) { this.time = time; this.message = message; }
        public AnimationEvent(float time, GameObject target, bool active) { this.time = time; this.target = target; this.active = active; }
    }

    public class Animator : Behaviour
    {
        class State
        {
            public string name;
            public float length;
            public bool loop;
            public AnimationEvent[] events;
        }

        List<State> states = new List<State>();
        State current;
        float stateTime;
        int playCount;

        /// <summary>Set by the host for a clip that runs while Time.timeScale is 0.</summary>
        public bool unscaledTime;
        public string currentState { get; private set; }

        /// <summary>Host: adds a state; the first one plays when the object is enabled.</summary>
        public void AddState(string name, float length, bool loop, params AnimationEvent[] events) =>
            states.Add(new State { name = name, length = length, loop = loop, events = events.OrderBy(e => e.time).ToArray() });

        public void Play(string stateName)
        {
            playCount++;
            currentState = stateName;
            current = states.FirstOrDefault(s => s.name == stateName);
            stateTime = -1;
        }

        internal void PlayFirst()
        {
            if (states.Count > 0)
                Play(states[0].name);
        }

        internal void Stop()
        {
            current = null;
            currentState = null;
        }

        internal void Remap(Func<Object, Object> map) =>
            states = states.Select(s => new State
            {
                name = s.name, length = s.length, loop = s.loop,
                events = s.events.Select(e => e.target == null ? e : new AnimationEvent(e.time, (GameObject)map(e.target), e.active)).ToArray()
            }).ToList();

        /// <summary>Fires the events whose time falls in this step; playing another state drops the rest.</summary>
        internal void Tick(float dt)
        {
            if (current == null || dt <= 0 && stateTime >= 0)
                return;
            State state = current;
            int play = playCount;
            float from = stateTime, to = Math.Max(stateTime, 0) + dt;
            while (true)
            {
                foreach (AnimationEvent e in state.events)
                {
                    if (e.time <= from || e.time > to)
                        continue;
                    if (e.target != null)
                        e.target.SetActive(e.active);
                    else
                        gameObject.SendMessage(e.message);
                    if (play != playCount || destroyed || !gameObject.activeInHierarchy)
                        return;
                }
                if (!state.loop || state.length <= 0 || to < state.length)
                    break;
                to -= state.length;
                from = -1;
            }
            stateTime = to;
        }
    }
}
