/*
 * BepInEx entry point that binds the configuration and then installs the light patches when the
 * plugin loads.
 */
using BepInEx;
using BepInEx.IL2CPP;
using BepInEx.Logging;
using HarmonyLib;

namespace LightsAdjustment
{
    [BepInPlugin(GUID, MODNAME, VERSION)]
    [BepInDependency("dev.gtfomodding.gtfo-api", BepInDependency.DependencyFlags.HardDependency)]
    public class Loader : BasePlugin
    {
        public const string MODNAME = "LightsAdjustment";
        public const string AUTHOR = "Jalvora";
        public const string GUID = "com.Jalvora.LightsAdjustment";
        public const string VERSION = "1.0.0";
        public static ManualLogSource Logger;

        public override void Load()
        {
            Logger = base.Log;
            Log.LogMessage($"Loading {MODNAME}");

            // Binding before patching means the first patched calls already see the configured
            // multipliers rather than the initial 1 values.
            LightsAdjustment.Configuration.CreateAndBindAll();

            // PatchAll with a type applies only the patch attributes found on LightsPatches.
            new Harmony(MODNAME).PatchAll(typeof(LightsPatches));

            Log.LogMessage($"Loaded {MODNAME}");
        }
    }
}
