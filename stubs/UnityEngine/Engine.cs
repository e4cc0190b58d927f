// Stands in for Unity's engine services: Time, Input, Random, Debug, Application, Resources, JsonUtility, Camera, Canvas and the inspector attributes.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        None = 0,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        internal static bool down, up;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>
        /// Always zero here; in Unity this is the pointer's screen position in pixels.
        /// </summary>
        public static Vector3 mousePosition => Vector3.zero;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        internal static void Clear()
        {
            down = up = false;
            keys.Clear();
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => minInclusive < maxExclusive ? random.Next(minInclusive, maxExclusive)
            : maxExclusive < minInclusive ? random.Next(maxExclusive + 1, minInclusive + 1) : minInclusive;
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * (random.Next(16777217) / 16777216f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string persistentDataPath => Directory.CreateDirectory(EngineHost.DataPath).FullName;
        /// <summary>
        /// Only prints the address; Unity's OpenURL opens it in the browser or the app that handles
        /// it.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("[url] " + url);
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Object));

        static Object Load(string path, Type type)
        {
            var dir = Path.Combine(EngineHost.ResourcesPath, Path.GetDirectoryName(path));
            if (!Directory.Exists(dir))
            {
                return null;
            }
            foreach (var file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*").Where(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)))
            {
                var bytes = File.ReadAllBytes(file);
                // A PNG gives only its width and height read from the header, with no pixels, and
                // every other non-meta file becomes a TextAsset, so loading an AudioClip or Sprite
                // finds nothing here, unlike Unity.
                Object asset = file.EndsWith(".png") ? new Texture2D(BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20)))
                    : file.EndsWith(".meta") ? null : new TextAsset(bytes);
                if (type.IsInstanceOfType(asset))
                {
                    asset.name = Path.GetFileName(path);
                    return asset;
                }
            }
            return null;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new FieldsOnly(), ObjectCreationHandling = ObjectCreationHandling.Replace };

        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj, settings);
        public static string ToJson(object obj, bool prettyPrint) => JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);
        public static void FromJsonOverwrite(string json, object objectToOverwrite) => JsonConvert.PopulateObject(json, objectToOverwrite, settings);

        // The fields Unity's serializer keeps, no properties.
        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType) => Serial.Fields(objectType).ToList<MemberInfo>();

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Readable = property.Writable = true;
                if (!typeof(Object).IsAssignableFrom(property.PropertyType))
                {
                    property.ValueProvider = new NullAsEmpty(property.ValueProvider, property.PropertyType);
                }
                return property;
            }
        }

        // Unity writes a null string, array, list or data class as an empty one.
        class NullAsEmpty : IValueProvider
        {
            readonly IValueProvider inner;
            readonly Type type;

            public NullAsEmpty(IValueProvider inner, Type type)
            {
                this.inner = inner;
                this.type = type;
            }

            public object GetValue(object target) => inner.GetValue(target)
                ?? (type == typeof(string) ? "" : type.IsArray ? Array.CreateInstance(type.GetElementType(), 0) : Activator.CreateInstance(type, true));

            public void SetValue(object target, object value) => inner.SetValue(target, value);
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first camera on an active object, whatever its tag; Unity returns the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => (Camera)Object.FindObjectOfType(typeof(Camera));
        /// <summary>
        /// Returns its argument unchanged; Unity's camera maps screen pixels and depth into world
        /// space.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}

namespace UnityEngine.SceneManagement
{
    static class SceneManager { }
}
