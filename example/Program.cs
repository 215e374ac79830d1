// Does the host's part for one frame: the loader loads the mod, then the game updates its lights
// and the flashlight alignment.
using System;
using Agents;
using BepInEx;
using LightsAdjustment;

Paths.ConfigPath = args[0];
new Loader().Load();

foreach (var light in new[] { new CL_SpotLight { Irradiance = 10f, Range = 20f }, new CL_SpotLight { Irradiance = 4f, Range = 10f, IsFPSFlashlight = true } })
{
    light.UpdateData();
    Console.WriteLine($"{(light.IsFPSFlashlight ? "flashlight" : "spot light")}: irradiance {light.Irradiance} -> {light.Data.Irradiance}, inverse squared range {1f / (light.Range * light.Range)} -> {light.Data.InvRangeSqr}");
}

var point = new CL_PointLight { Irradiance = 5f };
point.UpdateData();
Console.WriteLine($"point light: irradiance {point.Irradiance} -> {point.Data.Irradiance}");

foreach (bool local in new[] { true, false })
{
    var inventory = new PlayerInventoryBase { Owner = new Agent { IsLocallyOwned = local } };
    inventory.UpdateFPSFlashlightAlignment();
    Console.WriteLine($"{(local ? "local" : "other")} player's flashlight alignment ran: {inventory.AlignmentUpdates > 0}");
}
