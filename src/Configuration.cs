/*
 * Reads four lighting settings from a BepInEx config file into static fields that the light
 * patches read on every call. Until CreateAndBindAll runs, the fields keep their initializers.
 * Each binder declares one key in the same section with a default, which is written to the file
 * when the key is absent. The binder stores the bound value once, so edits made to the file after
 * loading are not picked up.
 */
using System.IO;
using BepInEx;
using BepInEx.Configuration;

namespace LightsAdjustment
{
    public static class Configuration
    {
        /// <summary>
        /// Initial values of 1 leave lights unchanged if a patch runs before binding, and Bind
        /// replaces them.
        /// </summary>
        public static float LightsInvRangeSqrMult = 1f;
        public static float LightsIrradianceMult = 1f;
        public static float FlashlightIrradianceMult = 1f;
        public static bool AllowFlashlightMovement = false;

        public static void CreateAndBindAll()
        {
            // The true argument saves the file on creation, so a missing file is generated with
            // the defaults below.
            BindAll(new ConfigFile(Path.Combine(Paths.ConfigPath, "LightsAdjustment.cfg"), true));
        }

        private static void BindAll(ConfigFile config)
        {
            BindInvRange(config);
            BindIrradiance(config);
            BindFlashlightIrradiance(config);
            BindFlashlightMovement(config);
        }

        private static void BindIrradiance(ConfigFile config)
        {
            string section = "General Settings";
            string key = "LightsIrradianceMult";
            float defaultValue = 0.2f;
            string description = "Lights irradiance multiplier. Effectively controls brightness.";
            LightsIrradianceMult = config.Bind(new ConfigDefinition(section, key), defaultValue, new ConfigDescription(description)).Value;
        }

        private static void BindInvRange(ConfigFile config)
        {
            string section = "General Settings";
            string key = "LightsInvRangeSqrMult";
            float defaultValue = 0.75f;
            string description = "Inverted range of lights multiplier. Lower values mean longer range.";
            LightsInvRangeSqrMult = config.Bind(new ConfigDefinition(section, key), defaultValue, new ConfigDescription(description)).Value;
        }

        private static void BindFlashlightIrradiance(ConfigFile config)
        {
            string section = "General Settings";
            string key = "FlashlightIrradianceMult";
            float defaultValue = 0.2f;
            string description = "Flashlight irradiance multiplier.";
            FlashlightIrradianceMult = config.Bind(new ConfigDefinition(section, key), defaultValue, new ConfigDescription(description)).Value;
        }

        private static void BindFlashlightMovement(ConfigFile config)
        {
            string section = "General Settings";
            string key = "AllowFlashlightMovement";
            bool defaultValue = false;
            string desc = "Reduces flashlight movement, especially noticeable when sprinting.";
            // When true, the original flashlight alignment runs for the local player; the default
            // false makes the patch skip it.
            AllowFlashlightMovement = config.Bind(new ConfigDefinition(section, key), defaultValue, new ConfigDescription(desc)).Value;
        }
    }
}
