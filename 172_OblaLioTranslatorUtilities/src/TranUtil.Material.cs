using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.TranslatorUtilities
{
    public static partial class TranUtil
    {
        /// <summary>
        /// Builds a document material from the ACIS material attributes a translator read with a body
        /// (key, value, ACIS unit), the reverse of what export writes: the name from
        /// SPAATTRIB_MATERIAL_NAME, each known SPAATTRIB_MATERIAL_* key as its material property, the
        /// density from the mass density. A material of that name and density already in the document
        /// is reused. Returns null when the attributes hold no name or no property, so the caller
        /// falls back to finding the material by name.
        /// </summary>
        public static IMaterial CreateMaterialFromMaterial(IEvalContext context, SuffixAndType entry, IList<Triple<string, string, string>> materialAttributes)
        {
            string name = null;
            MaterialProperties properties = new MaterialProperties();
            foreach (Triple<string, string, string> attribute in materialAttributes)
            {
                if (attribute.First == "SPAATTRIB_MATERIAL_NAME")
                {
                    name = attribute.Second;
                    continue;
                }

                string prop = GetMaterialPropertyFromAcisKey(attribute.First);
                DefaultNewMaterialProperty defaultProperty;
                if (prop == null || string.IsNullOrEmpty(attribute.Second) ||
                    !MaterialProperty.DefaultNewMaterialProperties.TryGetValue(prop, out defaultProperty))
                {
                    continue;
                }

                properties.SetProperty(new MaterialProperty(prop, defaultProperty.Name, ConvertFromACISUnit(attribute.Third), attribute.Second, true), true);
            }

            if (string.IsNullOrEmpty(name) || properties.ListCopy.Count == 0)
            {
                return null;
            }

            double density = BodyMaterial.UnknownMaterialDensity;
            properties.GetComplexProperties(out Dictionary<MaterialPropertyType, double?> _, out double? dens);
            if (dens.HasValue)
            {
                density = dens.Value;
            }

            IDocumentSettings settings = DocumentSettings.GetDocumentSettings(context);
            IMaterial existing = settings.Materials.FirstOrDefault(material => material.Name == name && material.Density == density);
            return existing ?? BodyMaterial.Create(settings, name, density, properties);
        }

        /// <summary>The material property an ACIS material attribute key stands for; null for other keys.</summary>
        private static string GetMaterialPropertyFromAcisKey(string key)
        {
            switch (key)
            {
                case "SPAATTRIB_MATERIAL_SPECIFIC_HEAT":
                    return "Heat.Iso.Cp";
                case "SPAATTRIB_MATERIAL_THERMAL_CONDUCTIVITY":
                    return "Heat.Iso.Conduction";
                case "SPAATTRIB_MATERIAL_YOUNG_MODULUS":
                    return "Linear.Isotropic.Emodulus";
                case "SPAATTRIB_MATERIAL_POISSON_RATIO":
                    return "Linear.Isotropic.Poisson";
                case "SPAATTRIB_MATERIAL_DENSITY":
                    return "General.Density.Mass";
                case "SPAATTRIB_MATERIAL_THERMAL_EXP_COEFFICIENT":
                    return "Expansion.Iso";
                case "SPAATTRIB_MATERIAL_YIELD_STRENGTH":
                    return "Nonlinear.vonMises.Yield";
                case "SPAATTRIB_MATERIAL_SHEAR_MODULUS":
                    return "Linear.Isotropic.Gmodulus";
                case "SPAATTRIB_MATERIAL_TENSILE_STRENGTH":
                    return "Nonlinear.vonMises.Ultimate";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps ACIS unit names to the unit strings of material properties, the reverse of export's
        /// table ("kg_m3" becomes "kg/m^3"). Unknown names pass through unchanged, and null stays null.
        /// </summary>
        private static string ConvertFromACISUnit(string acisUnitString)
        {
            switch (acisUnitString)
            {
                case "N_m2":
                    return "Pa";
                case "g_m3":
                    return "g/m^3";
                case "g_cm3":
                    return "g/cm^3";
                case "g_mm3":
                    return "g/mm^3";
                case "kg_m3":
                    return "kg/m^3";
                case "kg_cm3":
                    return "kg/cm^3";
                case "kg_mm3":
                    return "kg/mm^3";
                case "_Kdeg":
                    return "1/deg C";
                case "W_m_Kdeg":
                    return "W/m-K";
                case "J_kg_Kdeg":
                    return "J/kg-deg C";
                default:
                    return acisUnitString;
            }
        }
    }
}
