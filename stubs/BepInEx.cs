// Stand-in for the mod loader BepInEx (IL2CPP flavour), which can't be had here: only the members
// that the mod calls. The host program sets Paths.ConfigPath, creates the plugin and calls Load().
using System;

namespace BepInEx
{
    public static class Paths
    {
        public static string ConfigPath { get; set; }
    }

    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
        }
    }

    public class BepInDependency : Attribute
    {
        public enum DependencyFlags
        {
            HardDependency = 1
        }

        public BepInDependency(string guid, DependencyFlags flags)
        {
        }
    }
}

namespace BepInEx.IL2CPP
{
    public abstract class BasePlugin
    {
        public Logging.ManualLogSource Log { get; } = new Logging.ManualLogSource();

        public abstract void Load();
    }
}

namespace BepInEx.Logging
{
    public class ManualLogSource
    {
        public void LogMessage(object data)
        {
            Console.WriteLine(data);
        }
    }
}
