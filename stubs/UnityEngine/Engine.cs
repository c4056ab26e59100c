// Stand-in for the Unity engine's Time, Random, PlayerPrefs, Debug, Application, Input, Camera, Light,
// ParticleSystem, Rigidbody, colliders and collisions: not the engine, only the members the game's scripts
// call, and the setters the example needs to play the host. Bodies detect no contact: the host reports them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random hasard = new System.Random();
        /// <summary>
        /// NextDouble never reaches 1, so this stub draws from [min, max), whereas Unity's float
        /// Range can also return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)hasard.NextDouble() * (max - min);
    }

    // Values are kept in a plain text file, one "key=value" a line; a missing key reads 0.
    public static class PlayerPrefs
    {
        static string chemin = "playerprefs.txt";
        static Dictionary<string, string> valeurs;
        public static string path { get => chemin; set { chemin = value; valeurs = null; } }

        static Dictionary<string, string> Valeurs => valeurs ??= File.Exists(chemin)
            ? File.ReadAllLines(chemin).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static float GetFloat(string key) => Valeurs.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0;
        public static int GetInt(string key) => Valeurs.TryGetValue(key, out var v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0;
        public static void SetFloat(string key, float value) => Ecrire(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetInt(string key, int value) => Ecrire(key, value.ToString(CultureInfo.InvariantCulture));

        static void Ecrire(string key, string value)
        {
            Valeurs[key] = value;
            // Each Set rewrites the whole file at once, whereas Unity keeps changes in memory
            // until PlayerPrefs.Save or quit.
            File.WriteAllLines(chemin, Valeurs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static event Action quitting;
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// This stub only raises quitting and leaves the process running, unlike a Unity player,
        /// which exits. The host's loop ends on the fini flag that this event sets.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
    }

    // The host sets the mouse, the wheel and the touches; the press, the wheel and the touches last one frame.
    public static class Input
    {
        static bool bouton, appui;
        static float molette;
        static Touch[] touches = new Touch[0];

        public static Vector3 mousePosition { get; private set; }
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? molette : 0;
        /// <summary>
        /// The button index is ignored, so every index reads the single host-set button, unlike
        /// Unity, which tracks each mouse button separately.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => appui;
        public static bool GetMouseButton(int button) => bouton;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];

        public static void SetMouse(Vector3 position, bool? down)
        {
            mousePosition = position;
            if (down.HasValue)
            {
                appui = down.Value && !bouton;
                bouton = down.Value;
            }
        }
        public static void SetScroll(float value) => molette = value;
        public static void SetTouches(params Touch[] value) => touches = value;

        internal static void FinFrame()
        {
            appui = false;
            molette = 0;
            touches = new Touch[0];
        }
    }

    // The screen is 1920 x 1080 pixels.
    public class Camera : Behaviour
    {
        public static Camera main => PlayerLoop.objets.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
        public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / 1920, position.y / 1080, position.z);
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public float startSize = 1, startSpeed = 5;
        public Color startColor;
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    // One physics step moves and turns the body; no gravity, no drag. Inertia is taken as the mass.
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += Changement(force, mode);
        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * force, mode);
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += Changement(torque, mode);
        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => AddTorque(transform.rotation * torque, mode);

        Vector3 Changement(Vector3 f, ForceMode mode) =>
            mode == ForceMode.Force ? f * (0.02f / mass) : mode == ForceMode.Acceleration ? f * 0.02f : mode == ForceMode.Impulse ? f / mass : f;

        internal void Pas(float dt)
        {
            transform.position += velocity * dt;
            if (angularVelocity.magnitude > 0)
                transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * 180 / (float)Math.PI, angularVelocity) * transform.rotation;
        }
    }

    public class Collider : Component { }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    public class Collision
    {
        public Collision(GameObject other, ContactPoint contact)
        {
            gameObject = other;
            contacts = new[] { contact };
        }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public ContactPoint[] contacts { get; }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}
