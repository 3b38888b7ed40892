/*
 * Gives allied beetle guards drone weapon displays. The mod loads the beetle ally body and two
 * drone weapon display prefabs, then tags the beetle body as mechanical. It hooks inventory
 * changes, and any beetle ally clone holding either drone weapons display item gets a minigun and
 * a launcher attached to fixed model bones, then spawned over the network.
 */
using BepInEx;
using RoR2;
using UnityEngine;
using UnityEngine.Networking;
using On;
using UnityEngine.AddressableAssets;

namespace BeetleTurretPlus
{
    [BepInPlugin("com.Garbevel.BeetleTurretPlus", "BeetleTurretPlus", "1.0.0")]

    public class BeetleTurretPlus : BaseUnityPlugin
    {
        /// <summary>
        /// These loads block until done, so the prefabs exist before Awake edits them.
        /// </summary>
        GameObject beetleAlly = Addressables.LoadAssetAsync<GameObject>("RoR2/Base/BeetleGland/BeetleGuardAllyBody.prefab").WaitForCompletion();
        GameObject chaingunDisplay = Addressables.LoadAssetAsync<GameObject>("RoR2/DLC1/DroneWeapons/DisplayDroneWeaponMinigun.prefab").WaitForCompletion();
        GameObject launcherDisplay = Addressables.LoadAssetAsync<GameObject>("RoR2/DLC1/DroneWeapons/DisplayDroneWeaponLauncher.prefab").WaitForCompletion();
        public void Awake()
        {
            // Adds a NetworkIdentity to each prefab so that NetworkServer.Spawn can accept its
            // instances.
            chaingunDisplay.AddComponent<NetworkIdentity>();
            launcherDisplay.AddComponent<NetworkIdentity>();
            // Sets the flag on the prefab, so every later beetle ally instance carries it.
            beetleAlly.GetComponent<CharacterBody>().bodyFlags = beetleAlly.GetComponent<CharacterBody>().bodyFlags | CharacterBody.BodyFlags.Mechanical;
            On.RoR2.CharacterBody.OnInventoryChanged += CharacterBody_OnInventoryChanged;
        }

        private void CharacterBody_OnInventoryChanged(On.RoR2.CharacterBody.orig_OnInventoryChanged orig, CharacterBody self)
        {
            // Runs the original first, so the item counts read below are current.
            orig(self);
            if (self.name == "BeetleGuardAllyBody(Clone)")
            {

                if (self.inventory.GetItemCount(DLC1Content.Items.DroneWeaponsDisplay1) > 0 || self.inventory.GetItemCount(DLC1Content.Items.DroneWeaponsDisplay2) > 0)
                {
                    // Follows four first-child steps to a fixed bone. The minigun hangs off its
                    // child and the launcher off its grandchild.
                    Transform model = self.modelLocator.modelTransform.GetChild(0).GetChild(0).GetChild(0).GetChild(0);
                    Transform turretMinigun = model.GetChild(0).Find("DisplayDroneWeaponMinigun(Clone)");
                    Transform turretLauncher = model.GetChild(0).GetChild(0).Find("DisplayDroneWeaponLauncher(Clone)");

                    // Each display is looked up by its clone name first, so repeated inventory
                    // changes never stack duplicates.
                    if (turretMinigun == null)
                    {
                        GameObject chaingun = Instantiate(chaingunDisplay, model.GetChild(0));
                        chaingun.transform.localPosition = new Vector3(0f, 1f, 0f);
                        chaingun.transform.rotation *= Quaternion.Euler(0f, -90f, 0f);
                        NetworkServer.Spawn(chaingun);
                    }
                    if (turretLauncher == null)
                    {
                        GameObject launcher = Instantiate(launcherDisplay, model.GetChild(0).GetChild(0));
                        launcher.transform.localPosition = new Vector3(1f, -0.75f, 0.25f);
                        NetworkServer.Spawn(launcher);
                    }
                }
            }
        }
    }
}
