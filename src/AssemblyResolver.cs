/*
 * Loads missing assemblies from byte arrays held in a resource manager. The byte arrays are looked
 * up by simple name, with dots turned into underscores. Initialize attaches one handler to the
 * current AppDomain's AssemblyResolve event. Retargetable references that have no embedded bytes
 * are matched to an assembly already loaded under the same simple name.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.Reflection;
using System.Resources;

namespace CamAzureDeployer
{
    public class AssemblyResolver
    {
        private readonly ResourceManager _resourceManager;

        /// <summary>
        /// Static guard so repeated Initialize calls attach the handler only once per process.
        /// </summary>
        private static bool _isInitialized;

        private AssemblyResolver()
        {
            _resourceManager = Dependencies.ResourceManager;
        }

        public static void Initialize()
        {
            if (_isInitialized)
                return;
            _isInitialized = true;

            new AssemblyResolver().InitializeInternal();
        }

        private void InitializeInternal()
        {
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
        }

        private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            var dllName = GetDllName(args.Name);

            // Satellite resource assembly requests are answered with null, leaving them to the
            // runtime's default handling.
            if (dllName.EndsWith(".resources"))
                return null;

            // Example: "Newtonsoft.Json, Version=..." becomes "Newtonsoft.Json" and then the
            // resource key "Newtonsoft_Json".
            dllName = dllName.Replace(".", "_");
            var bytes = (byte[])_resourceManager.GetObject(dllName);

            if (bytes != null)
                return Assembly.Load(bytes);

            // Matches by simple name only, ignoring case and version.
            if (Retargetable(args.Name))
            {
                var assemblyFound = AppDomain.CurrentDomain.GetAssemblies()
                    .FirstOrDefault(x => GetDllName(args.Name).Equals(GetDllName(x.FullName), System.StringComparison.InvariantCultureIgnoreCase));
                return assemblyFound;
            }

            return null;
        }

        private string GetDllName(string fullAssemblyName)
        {
            return fullAssemblyName.Contains(",") ? fullAssemblyName.Substring(0, fullAssemblyName.IndexOf(',')) : fullAssemblyName.Replace(".dll", "");
        }

        private bool Retargetable(string fullAssemblyName)
        {
           return !string.IsNullOrEmpty(fullAssemblyName) && fullAssemblyName.Contains("Retargetable=Yes");
        }
    }
}
