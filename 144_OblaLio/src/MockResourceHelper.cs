using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Resources;
using OblaLio.Collections;

namespace OblaLio
{
    internal static class MockResourceHelper
    {
        /// <summary>
        /// Replaces all resource managers in known assemblies to return resource keys.
        /// </summary>
        /// <param name="mockResourcesType">Controls if and how resource keys are returned.</param>
        /// <param name="rootAssembly">The root assembly to begin searching types from. If no assembly is specified it will search all assemblies in the current app domain.</param>
        /// <returns><c>true</c> if mocking completed. <c>false</c> if no mocking was requested.</returns>
        public static bool MockAllResources(DebugMockResourcesType mockResourcesType, Assembly rootAssembly = null)
        {
            if (mockResourcesType == DebugMockResourcesType.None) return false;
            
            // Without a root assembly, only assemblies already loaded into the app domain are
            // searched.
            foreach (Assembly assembly in rootAssembly != null ? new[] {rootAssembly } : AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    ICollection<Type> types = GetTypes(assembly);
                    foreach (Type type in types)
                    {
                        if (type == null) continue;

                        if (IsTypeAllowed(type.FullName))
                        {
                            TrySetResourceManager(type, mockResourcesType);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure in one assembly is traced and skipped so that the other assemblies
                    // are still processed.
                    Trace.WriteLine("MockAllResources Exception: " + assembly.FullName + " - " + ex.Message);
                }
            }
            
            return true;
        }

        private static bool IsTypeAllowed(string typeName)
        {
            if (typeName.StartsWith("OblaLio.")) return true;
            if (typeName.StartsWith("Melmedex.")) return true;
            if (typeName.StartsWith("Additive.AddIn.")) return true;
            return false;
        }

        private static ICollection<Type> GetTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes().ToList();
            }
            catch (ReflectionTypeLoadException ex)
            {
                Trace.WriteLine("MockAllResources Exception: " + assembly.FullName + " - " + ex.Message);
                // Types that failed to load come back as null entries, which the caller skips.
                return ex.Types; // Just go with what we have
            }
            catch (Exception ex)
            {
                Trace.WriteLine("MockAllResources Exception: " + assembly.FullName + " - " + ex.Message);
                return EmptyCollection<Type>.Default; // Just go with what we have
            }
        }

        private static bool TrySetResourceManager(Type type, DebugMockResourcesType mockResourcesType)
        {
            // Only classes with a private static resourceMan field are changed; others are left
            // alone.
            FieldInfo field = type.GetField("resourceMan", BindingFlags.NonPublic | BindingFlags.Static);
            if (field == null) return false;

            object resourceManagerValue;
            // The static ResourceManager getter is read first; in generated resource classes it
            // fills resourceMan lazily, so the field is not null when read below.
            if (!type.TryGetStaticPropertyValue("ResourceManager", out resourceManagerValue))
            {
                return false;
            }

            object oldResourceManager = field.GetValue(null);
            ResourceManager oldResourceManagerCast = oldResourceManager as ResourceManager;
            if (oldResourceManagerCast == null) return false;

            // Already replaced, so calling this again leaves the manager as it is and still counts
            // as success.
            if (oldResourceManager is ExtendedResourceManager) return true;

            // The new manager keeps the old base name and the declaring type's assembly, so it
            // looks up the same resource set.
            field.SetValue(null, new ExtendedResourceManager(oldResourceManagerCast.BaseName, type.Assembly, mockResourcesType));
            return true;
        }
    }
}
