// Plain stand-ins for what the plugin and the example call of the engine, the mod loader and the game.
using UnityEngine;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z)
    {
        public override string ToString() => $"({x}, {y}, {z})";
    }
    public static class Quaternion
    {
        // Turns about z, then x, then y, as the engine does.
        public static System.Numerics.Quaternion Euler(float x, float y, float z) => System.Numerics.Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180);
    }
    public class Object
    {
        public string name;
        /// <summary>
        /// The clone gets a fresh Transform with no children and shallow copies of the components,
        /// unlike Unity, which copies the whole hierarchy with its child transforms.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject clone = new(original.name + "(Clone)");
            clone.components = original.components.ConvertAll(component => (Component)component.MemberwiseClone());
            clone.components.ForEach(component => component.name = clone.name);
            parent?.children.Add(clone.transform);
            return clone;
        }
    }
    public class Component : Object;
    public class GameObject : Object
    {
        public Transform transform;
        internal List<Component> components = [];
        public GameObject(string name) => (this.name, transform) = (name, new() { name = name });
        public T AddComponent<T>() where T : Component, new()
        {
            components.Add(new T { name = name });
            return (T)components[^1];
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }
    public class Transform : Component
    {
        internal List<Transform> children = [];
        public Vector3 localPosition;
        public System.Numerics.Quaternion rotation = System.Numerics.Quaternion.Identity;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        // Direct children only, as in the engine.
        public Transform Find(string name) => children.Find(child => child.name == name);
    }
}

namespace UnityEngine.AddressableAssets
{
    public record AsyncOperationHandle<T>(T asset)
    {
        public T WaitForCompletion() => asset;
    }
    public static class Addressables
    {
        static Dictionary<string, GameObject> loaded = [];
        /// <summary>
        /// A key that was never loaded gives a new empty GameObject named after the file, kept for
        /// later calls, unlike Addressables, where an unknown key fails.
        /// </summary>
        public static AsyncOperationHandle<T> LoadAssetAsync<T>(string key) => new((T)(object)(loaded.TryGetValue(key, out GameObject asset) ? asset : loaded[key] = new(Path.GetFileNameWithoutExtension(key))));
    }
}

namespace UnityEngine.Networking
{
    public class NetworkIdentity : Component;
    public static class NetworkServer
    {
        /// <summary>
        /// This stub spawns nothing and only throws when the object has no NetworkIdentity, unlike
        /// the engine, which spawns the object on clients.
        /// </summary>
        public static void Spawn(GameObject gameObject) => _ = gameObject.GetComponent<NetworkIdentity>() ?? throw new ArgumentException(gameObject.name);
    }
}

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
        }
    }
    public class BaseUnityPlugin : Component;
}

namespace RoR2
{
    public class ItemDef;
    public static class DLC1Content
    {
        public static class Items
        {
            public static ItemDef DroneWeaponsDisplay1 = new(), DroneWeaponsDisplay2 = new();
        }
    }
    public class Inventory : List<ItemDef>
    {
        public int GetItemCount(ItemDef item) => this.Count(held => held == item);
    }
    public class ModelLocator
    {
        public Transform modelTransform;
    }
    public class CharacterBody : Component
    {
        [Flags]
        public enum BodyFlags { None, Mechanical }
        public BodyFlags bodyFlags;
        public Inventory inventory;
        public ModelLocator modelLocator;
        // Runs the hooks around an empty original.
        public void OnInventoryChanged() => On.RoR2.CharacterBody.OnInventoryChanged?.Invoke(_ => { }, this);
    }
}

namespace On.RoR2
{
    public static class CharacterBody
    {
        public delegate void orig_OnInventoryChanged(global::RoR2.CharacterBody self);
        public static Action<orig_OnInventoryChanged, global::RoR2.CharacterBody> OnInventoryChanged;
    }
}
