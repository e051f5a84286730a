// The apps installed on the phone: the brands' launcher activities, found by type name in the projects the device
// program references (read from its .deps.json), so that referencing a head in Device.csproj installs its brand.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace DeviceStandIn
{
    public static class Apps
    {
        static readonly Dictionary<string, string> brands = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) {
            ["Belvinia"] = "Belvinia.Droid.MainActivity",
            ["Bald"] = "Bald.Droid.MainActivity",
            ["Ramp"] = "Ramp.Droid.MainActivity",
            ["Landetia"] = "Landetia.Droid.MainActivity",
        };

        public static IEnumerable<string> Brands => brands.Keys;

        /// <summary>The launcher activity of a brand, or the name itself when it is not a brand.</summary>
        public static string ActivityTypeName(string brand) => brands.TryGetValue(brand, out var t) ? t : brand;

        /// <summary>The type of that name in the loaded assemblies or in the projects this program references.</summary>
        public static Type FindType(string fullName)
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies()) {
                var t = a.IsDynamic ? null : a.GetType(fullName);
                if (t != null)
                    return t;
            }
            foreach (var name in ProjectAssemblies()) {
                Assembly a;
                try { a = Assembly.Load(new AssemblyName(name)); } catch (Exception) { continue; }
                var t = a.GetType(fullName);
                if (t != null)
                    return t;
            }
            return null;
        }

        /// <summary>The assemblies of the referenced projects: the runtime files of the "project" libraries of the
        /// entry program's .deps.json.</summary>
        static IEnumerable<string> ProjectAssemblies()
        {
            var entry = Assembly.GetEntryAssembly();
            var deps = entry == null ? null : Path.Combine(AppContext.BaseDirectory, entry.GetName().Name + ".deps.json");
            if (deps == null || !File.Exists(deps))
                yield break;
            using var doc = JsonDocument.Parse(File.ReadAllText(deps));
            var root = doc.RootElement;
            var projects = new HashSet<string>();
            if (root.TryGetProperty("libraries", out var libraries))
                foreach (var lib in libraries.EnumerateObject())
                    if (lib.Value.TryGetProperty("type", out var type) && type.GetString() == "project")
                        projects.Add(lib.Name);
            if (!root.TryGetProperty("targets", out var targets))
                yield break;
            foreach (var target in targets.EnumerateObject())
                foreach (var lib in target.Value.EnumerateObject())
                    if (projects.Contains(lib.Name) && lib.Value.TryGetProperty("runtime", out var runtime))
                        foreach (var file in runtime.EnumerateObject())
                            yield return Path.GetFileNameWithoutExtension(file.Name);
        }
    }
}
