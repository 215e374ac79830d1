// Stand-in for the game's lights and player inventory: the members that the mod calls, plus each
// light's own irradiance and range, from which UpdateData fills Data afresh. Nothing is rendered.
using System.Runtime.CompilerServices;
using Agents;

namespace Agents
{
    public class Agent
    {
        public bool IsLocallyOwned;
    }
}

public struct sCL_SpotLight
{
    public float Irradiance;
    public float InvRangeSqr;
}

public struct sCL_PointLight
{
    public float Irradiance;
}

public class CL_SpotLight
{
    public float Irradiance;
    public float Range;
    public bool IsFPSFlashlight;
    public sCL_SpotLight Data;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateData()
    {
        Data = new sCL_SpotLight { Irradiance = Irradiance, InvRangeSqr = 1f / (Range * Range) };
    }
}

public class CL_PointLight
{
    public float Irradiance;
    public sCL_PointLight Data;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateData()
    {
        Data = new sCL_PointLight { Irradiance = Irradiance };
    }
}

public class PlayerInventoryBase
{
    public Agent Owner;
    public int AlignmentUpdates;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateFPSFlashlightAlignment()
    {
        AlignmentUpdates++;
    }
}
