/*
 * Keeps one process-wide registry of color materials keyed by their FullName, which every static
 * method here reads or changes.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public class ColorMaterialRepository
    {
        private static Dictionary<string, IColorMaterial> defaultMaterials = new Dictionary<string, IColorMaterial>();

        /// <summary>
        /// The first material registered under a FullName wins; a later one with the same name is
        /// not stored and the call returns false.
        /// </summary>
        public static bool AddMaterial(IColorMaterial material)
        {
            if (!defaultMaterials.ContainsKey(material.FullName))
            {
                defaultMaterials.Add(material.FullName, material);
                return true;
            }
            return false;
        }

        public static bool Contains(string fullName)
        {
            return defaultMaterials.ContainsKey(fullName);
        }

        public static bool TryGetMaterial(string fullName, out IColorMaterial material)
        {
            return defaultMaterials.TryGetValue(fullName, out material);
        }

        public static void Clear()
        {
            defaultMaterials.Clear();
        }

    }
}
