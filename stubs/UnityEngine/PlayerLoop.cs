// Stand-in for the Unity engine's player loop: not the engine. The example calls Frame as the host would.
// A frame: Start for new scripts, FixedUpdate and a physics step per 0.02 s of scaled time, Update,
// due Invokes, then due destroys. An exception in a script's message is printed and the frame goes on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objets = new List<GameObject>();
        internal static readonly List<(double quand, MonoBehaviour cible, string methode)> invocations = new List<(double, MonoBehaviour, string)>();
        internal static readonly List<(double quand, GameObject cible)> destructions = new List<(double, GameObject)>();
        static double tempsFrame, tempsFixe;

        public static void Reset()
        {
            objets.Clear();
            invocations.Clear();
            destructions.Clear();
            tempsFrame = tempsFixe = 0;
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.FinFrame();
            Input.SetMouse(Vector3.zero, false);
            CrossPlatformInputManager.Reset();
        }

        public static void Frame(float dt)
        {
            foreach (var m in Scripts())
                if (!m.demarre && m.enabled && m.gameObject.activeInHierarchy)
                {
                    m.demarre = true;
                    Appeler(m, "Start");
                }

            tempsFrame += dt * Time.timeScale;
            // Catch-up steps are not capped here, unlike Unity, whose maximum allowed timestep
            // bounds the fixed updates run in one frame.
            while (tempsFixe + 0.02 <= tempsFrame + 1e-6)
            {
                tempsFixe += 0.02;
                Time.time = (float)tempsFixe;
                Time.deltaTime = 0.02f;
                Message("FixedUpdate");
                foreach (var corps in objets.Where(g => g.activeInHierarchy).SelectMany(g => g.composants.OfType<Rigidbody>()).ToList())
                    corps.Pas(0.02f);
            }

            Time.time = (float)tempsFrame;
            // deltaTime is not capped by a maximum delta time here, unlike Unity.
            Time.deltaTime = dt * Time.timeScale;
            Message("Update");

            foreach (var i in invocations.Where(i => i.quand <= tempsFrame).ToList())
            {
                invocations.Remove(i);
                if (i.cible) Appeler(i.cible, i.methode);
            }
            foreach (var d in destructions.Where(d => d.quand <= tempsFrame).ToList())
            {
                destructions.Remove(d);
                if (d.cible) Detruire(d.cible);
            }
            Input.FinFrame();
        }

        static List<MonoBehaviour> Scripts() =>
            objets.Where(g => g.activeInHierarchy).SelectMany(g => g.composants.OfType<MonoBehaviour>()).ToList();

        static void Message(string nom)
        {
            foreach (var m in Scripts())
                if (m.demarre && m.enabled && m.gameObject.activeInHierarchy && m) Appeler(m, nom);
        }

        internal static void Appeler(MonoBehaviour m, string nom, params object[] arguments)
        {
            var methode = m.GetType().GetMethod(nom, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (methode == null || methode.GetParameters().Length != arguments.Length) return;
            try { methode.Invoke(m, arguments); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }

        static void Detruire(GameObject g)
        {
            g.transform.parent_?.enfants.Remove(g.transform);
            // Destroyed objects get no OnDestroy message in this stub, unlike Unity.
            foreach (var t in g.transform.GetComponentsInChildren<Transform>())
            {
                t.gameObject.detruit = true;
                objets.Remove(t.gameObject);
            }
        }
    }
}
