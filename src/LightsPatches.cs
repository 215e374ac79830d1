/*
 * Harmony patches that scale light data after the game computes it, using the multipliers from
 * Configuration, and can stop the local player's flashlight from being realigned.
 */
using HarmonyLib;

namespace LightsAdjustment
{
    class LightsPatches
    {
        [HarmonyPatch(typeof(CL_SpotLight), "UpdateData")]
        [HarmonyPostfix]
        static void ReduceSpotLightsBlinding(CL_SpotLight __instance)
        {
            sCL_SpotLight data = __instance.Data;
            // The first-person flashlight gets only its own irradiance multiplier, and its range
            // stays as computed.
            if (__instance.IsFPSFlashlight)
            {
                data.Irradiance *= Configuration.FlashlightIrradianceMult;
            }
            else
            {
                // With the default 0.75 this value drops by a quarter, which by its setting's
                // description lengthens the range.
                data.InvRangeSqr *= Configuration.LightsInvRangeSqrMult;
                data.Irradiance *= Configuration.LightsIrradianceMult;
            }

            __instance.Data = data;
        }

        [HarmonyPatch(typeof(CL_PointLight), "UpdateData")]
        [HarmonyPostfix]
        static void ReducePointLightsBlinding(CL_PointLight __instance)
        {
            sCL_PointLight data = __instance.Data;
            data.Irradiance *= Configuration.LightsIrradianceMult;

            __instance.Data = data;
        }

        [HarmonyPatch(typeof(PlayerInventoryBase), "UpdateFPSFlashlightAlignment")]
        [HarmonyPrefix]
        static bool DisallowPlayerFlashlightMovement(PlayerInventoryBase __instance)
        {
            // Returning false skips the original method, so alignment is suppressed only for the
            // local player.
            if (!__instance.Owner.IsLocallyOwned || Configuration.AllowFlashlightMovement)
            {
                return true;
            }

            return false;
        }
    }
}
