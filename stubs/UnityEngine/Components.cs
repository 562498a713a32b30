// Stand-in for the Unity engine (UnityEngine): Animator (current state, and animation events
// the host attaches in place of the clips), SpriteRenderer, Sprite, TextMesh, Canvas, AudioSource, AudioClip.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly List<(string key, float seconds, string method)> events = new List<(string, float, string)>();
        internal readonly List<(double at, string method)> pending = new List<(double, string)>();

        // The last state played or trigger set.
        public string CurrentState { get; private set; }

        // The stand-in's own: `method` is sent to this GameObject `seconds` (scaled time) after the state is
        // played or the trigger or bool set on an active object. A newly played state or set trigger drops
        // events still pending, as does deactivation.
        public void AddEvent(string stateOrTrigger, float seconds, string method) => events.Add((stateOrTrigger, seconds, method));

        public void SetTrigger(string name) => Enter(name, true);

        public void SetBool(string name, bool value)
        {
            if (value) Enter(name, false);
        }

        // No transitions are modelled, so an integer parameter changes nothing.
        public void SetInteger(string name, int value) { }

        public void Play(string stateName, int layer, float normalizedTime) => Enter(stateName, true);

        private void Enter(string name, bool isState)
        {
            if (isState)
            {
                CurrentState = name;
                pending.Clear();
            }
            if (!gameObject.activeInHierarchy) return;
            foreach (var e in events)
            {
                if (e.key == name) pending.Add((EngineHost.time + EngineHost.Seconds(e.seconds), e.method));
            }
            var inOrder = pending.OrderBy(p => p.at).ToList();
            pending.Clear();
            pending.AddRange(inOrder);
        }

        // Due events go out while the animator is enabled on an active object.
        internal void FireDue()
        {
            while (pending.Count > 0 && pending[0].at <= EngineHost.time + 1e-6 && isActiveAndEnabled)
            {
                string method = pending[0].method;
                pending.RemoveAt(0);
                gameObject.SendMessage(method);
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    // Placeholder art: a named blank.
    public class Sprite : Object { }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public class Canvas : Behaviour { }

    public class AudioClip : Object { }

    // PlayOneShot writes "[sound] <clip>"; silent while the object is inactive or the source disabled.
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (!isActiveAndEnabled || clip == null) return;
            Console.WriteLine("[sound] " + clip.name);
        }
    }
}
