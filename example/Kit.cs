// The engine's part of the start: small helpers the scene builders share to make objects in code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Example
{
    public static class Kit
    {
        /// <summary>What a drag on a handle calls, by the handle's name (its drag event's wiring).</summary>
        public static readonly Dictionary<string, Action> DragHandlers = new Dictionary<string, Action>();

        /// <summary>A new object under the parent (at the root when none), active or not.</summary>
        public static GameObject Make(string name, GameObject parent = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.parent = parent.transform;
            go.SetActive(active);
            return go;
        }

        /// <summary>A new object with one component, returned.</summary>
        public static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component
        {
            return Make(name, parent, active).AddComponent<T>();
        }

        /// <summary>Art is not shipped: every picture is a blank sprite.</summary>
        public static Sprite Blank(string name = "blank")
        {
            return new Sprite { name = name };
        }

        /// <summary>An object holding an Animator, as every animated panel and effect has.</summary>
        public static GameObject Animated(string name, GameObject parent = null, bool active = true)
        {
            GameObject go = Make(name, parent, active);
            go.AddComponent<Animator>();
            return go;
        }
    }
}
