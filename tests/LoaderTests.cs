/*
 * Runs the mod's Loader once against a fresh temporary config folder, then checks the file it
 * writes and how the patched game stubs behave. The static constructor does this setup before any
 * test, so every test sees the patches applied. Tests share Configuration's static fields and set
 * each value they rely on before calling the game methods.
 */
using System.IO;
using Agents;
using BepInEx;
using Xunit;

namespace LightsAdjustment.Tests
{
    public class LoaderTests
    {
        private static readonly string ConfigFile;

        static LoaderTests()
        {
            // A random name under the temp folder gives a directory with no earlier settings file,
            // so Load has to write every default.
            Paths.ConfigPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            ConfigFile = Path.Combine(Paths.ConfigPath, "LightsAdjustment.cfg");
            new Loader().Load();
        }

        [Fact]
        public void LoadWritesDefaultsAndReadsUserValues()
        {
            string text = File.ReadAllText(ConfigFile);
            Assert.Contains("LightsInvRangeSqrMult = 0.75", text);
            Assert.Contains("LightsIrradianceMult = 0.2", text);
            Assert.Contains("FlashlightIrradianceMult = 0.2", text);
            Assert.Contains("AllowFlashlightMovement = False", text);

            // Leaves out two keys; rebinding must pick up the two given values, with "true"
            // accepted in lower case.
            File.WriteAllText(ConfigFile, "[General Settings]\nLightsIrradianceMult = 0.5\nAllowFlashlightMovement = true");
            Configuration.CreateAndBindAll();
            Assert.Equal(0.5f, Configuration.LightsIrradianceMult);
            Assert.True(Configuration.AllowFlashlightMovement);
        }

        [Fact]
        public void SpotLightsAndFlashlightAreScaledOncePerUpdate()
        {
            Configuration.LightsInvRangeSqrMult = 0.5f;
            Configuration.LightsIrradianceMult = 0.25f;
            Configuration.FlashlightIrradianceMult = 0.125f;
            var spot = new CL_SpotLight { Irradiance = 8f, Range = 2f };
            var flashlight = new CL_SpotLight { Irradiance = 8f, Range = 2f, IsFPSFlashlight = true };
            // Two passes show the scaling does not compound, since each UpdateData rebuilds Data
            // from the raw fields: spot irradiance 8 × 0.25 = 2 and inverse squared range 1/(2×2)
            // × 0.5 = 0.125, while the flashlight gets 8 × 0.125 = 1 and keeps 0.25.
            for (int update = 0; update < 2; update++)
            {
                spot.UpdateData();
                flashlight.UpdateData();
                Assert.Equal(new sCL_SpotLight { Irradiance = 2f, InvRangeSqr = 0.125f }, spot.Data);
                Assert.Equal(new sCL_SpotLight { Irradiance = 1f, InvRangeSqr = 0.25f }, flashlight.Data);
            }
        }

        [Fact]
        public void PointLightIsScaled()
        {
            Configuration.LightsIrradianceMult = 0.25f;
            var point = new CL_PointLight { Irradiance = 8f };
            point.UpdateData();
            Assert.Equal(2f, point.Data.Irradiance);
        }

        [Fact]
        public void OnlyLocalFlashlightAlignmentIsSkippedUnlessAllowed()
        {
            var local = new PlayerInventoryBase { Owner = new Agent { IsLocallyOwned = true } };
            var other = new PlayerInventoryBase { Owner = new Agent() };
            Configuration.AllowFlashlightMovement = false;
            local.UpdateFPSFlashlightAlignment();
            other.UpdateFPSFlashlightAlignment();
            Configuration.AllowFlashlightMovement = true;
            local.UpdateFPSFlashlightAlignment();
            // The local owner's call under false was skipped and the one under true ran; the other
            // player's call ran under false.
            Assert.Equal(1, local.AlignmentUpdates);
            Assert.Equal(1, other.AlignmentUpdates);
        }
    }
}
