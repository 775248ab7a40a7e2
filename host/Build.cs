/*
 * Creates and configures the bare GameObjects and components that the scene builders need. Obj
 * makes a named object, optionally parents and places it, and sets it active or inactive. Add
 * attaches a component, runs a setter on it and returns it, so a single expression can both create
 * and configure. Label and Btn chain Obj and Add. Anim fills an Animator's per-state event lists,
 * SetField writes a field through reflection, and Points makes one child per position.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    /// <summary>Short helpers that make the plainest objects the scripts look for.</summary>
    static class Build
    {
        public static GameObject Obj(string name, Transform parent = null, Vector3 position = default, bool active = true)
        {
            var go = new GameObject(name);
            // Parenting with worldPositionStays false keeps the child's local values, and the
            // position below is set as local, so a child at (0, 1, 0) sits one unit above its
            // parent.
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = position;
            go.SetActive(active);
            return go;
        }

        public static T Add<T>(this GameObject go, Action<T> set) where T : Component
        {
            T c = go.AddComponent<T>();
            set(c);
            return c;
        }

        public static Text Label(string name, Transform parent, string text = "", bool active = true) =>
            Obj(name, parent, active: active).Add<Text>(t => t.text = text);

        public static Button Btn(string name, Transform parent, UnityAction action, bool active = true) =>
            Obj(name, parent, active: active).Add<Button>(b => b.onClick.AddListener(action));

        public static Animator Anim(GameObject go, params (string state, float time, string function)[] events)
        {
            var animator = go.AddComponent<Animator>();
            foreach (var e in events)
            {
                // The first event for a state creates its list, and later ones append to it, so
                // events keep the order they were passed in.
                if (!animator.events.ContainsKey(e.state)) animator.events[e.state] = new List<(float, string)>();
                animator.events[e.state].Add((e.time, e.function));
            }
            return animator;
        }

        /// <summary>A field the editor sets but the script keeps private.</summary>
        public static void SetField(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);

        public static GameObject[] Points(Transform parent, params Vector3[] positions)
        {
            var points = new GameObject[positions.Length];
            // Children are named point0, point1 and so on in array order, and an empty array
            // yields no children.
            for (int i = 0; i < positions.Length; i++) points[i] = Obj("point" + i, parent, positions[i]);
            return points;
        }

        public static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);
    }
}
