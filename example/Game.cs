#:project ../src
// Does the game's part: loads the plugin, gives an ally beetle the items in args, prints it.
using System.Numerics;
using RoR2;
using UnityEngine;
using UnityEngine.AddressableAssets;

GameObject prefab = Addressables.LoadAssetAsync<GameObject>("RoR2/Base/BeetleGland/BeetleGuardAllyBody.prefab").WaitForCompletion();
prefab.AddComponent<CharacterBody>();
new GameObject("BepInEx").AddComponent<BeetleTurretPlus.BeetleTurretPlus>().Awake();
CharacterBody ally = GameObject.Instantiate(prefab, null).GetComponent<CharacterBody>();
Transform bone = new GameObject("Model").transform;
ally.inventory = new();
ally.modelLocator = new() { modelTransform = bone };
for (int i = 1; i <= 6; i++)
{
    bone = GameObject.Instantiate(new GameObject($"Bone{i}"), bone).transform;
}
foreach (string word in args)
{
    // A field of DLC1Content.Items, else an unrelated item.
    ally.inventory.Add(typeof(DLC1Content.Items).GetField(word)?.GetValue(null) as ItemDef ?? new());
    ally.OnInventoryChanged();
}
Console.WriteLine($"{ally.name}: {ally.bodyFlags}");
Print(ally.modelLocator.modelTransform, "");

void Print(Transform transform, string indent)
{
    // Rounded so that x86 and Arm print the same.
    Console.WriteLine($"{indent}{transform.name} {transform.localPosition} {Vector4.Round(transform.rotation.AsVector4() * 100) / 100}");
    for (int i = 0; i < transform.childCount; i++)
    {
        Print(transform.GetChild(i), indent + " ");
    }
}
