// Stand-in for BepInEx, the game's plugin loader: the attributes and base class that the plugin uses,
// and the loader's own part (Chainloader), which starts a plugin as the game would.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID;
            this.Name = Name;
            this.Version = Version;
        }

        public string GUID { get; }
        public string Name { get; }
        public string Version { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute
    {
        public BepInDependency(string DependencyGUID)
        {
            this.DependencyGUID = DependencyGUID;
        }

        public string DependencyGUID { get; }
    }

    public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
    }
}

namespace BepInEx.Configuration
{
    public class ConfigFile
    {
    }
}

namespace BepInEx.Bootstrap
{
    public static class Chainloader
    {
        // The GUIDs of the plugins already loaded: in the game, Jotunn is loaded before the plugins that depend on it.
        private static readonly HashSet<string> loadedGuids = new HashSet<string> { Jotunn.Main.ModGuid };

        /// <summary>
        /// Finds the class marked [BepInPlugin] in the assembly, checks its dependencies, creates it and
        /// calls its Awake as Unity does. Returns null when a dependency is not loaded.
        /// </summary>
        public static BaseUnityPlugin LoadPlugin(Assembly assembly)
        {
            var type = assembly.GetTypes().First(t => t.GetCustomAttribute<BepInPlugin>() != null);
            var info = type.GetCustomAttribute<BepInPlugin>();
            var missing = type.GetCustomAttributes<BepInDependency>()
                .Where(d => !loadedGuids.Contains(d.DependencyGUID))
                .Select(d => d.DependencyGUID)
                .ToList();
            if (missing.Count > 0)
            {
                Console.WriteLine($"[Error  :   BepInEx] Could not load [{info.Name} {info.Version}] because it has missing dependencies: {string.Join(", ", missing)}");
                return null;
            }

            Console.WriteLine($"[Info   :   BepInEx] Loading [{info.Name} {info.Version}]");
            var plugin = (BaseUnityPlugin)Activator.CreateInstance(type, true);
            type.GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(plugin, null);
            return plugin;
        }
    }
}
