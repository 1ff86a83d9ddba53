/*
 * Static lookup tables for material properties: each MaterialPropertyType maps to an internal name
 * and to a technical dotted path, and each internal name maps to a localized title. All three
 * tables, plus the localized material name, are filled once in the static constructor, so the
 * resource strings are captured when the type is first used. Forward lookups go from type to
 * internal name to title, and reverse lookups go from a title back to an internal name through the
 * association's key lookup. The technical paths are what MaterialProperties uses to find stored
 * entries.
 */
using System;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio
{
    public static class MaterialLibraryPropertyList
    {
        /// <summary>
        /// Type to technical dotted path; this is the key GetComplexProperties uses to look up
        /// stored properties.
        /// </summary>
        private static readonly Association<MaterialPropertyType, string> propertiesDictionary;
        /// <summary>
        /// Type to internal name; its values are the keys of internalNameToTranslatedName, which
        /// GetUserVisibleTitle(MaterialPropertyType) relies on.
        /// </summary>
        private static readonly Association<MaterialPropertyType, string> namesDictionary;

        /// <summary>
        /// For simplicity, keys are strings, not nms. THis association's keys are different from other such
        /// associations used to store materials, they are the same as spacebeam's properties names
        /// </summary>
        private static readonly Association<string, string> internalNameToTranslatedName;
        /// <summary>
        /// Internal names; each appears both as a value in namesDictionary and as a key in
        /// internalNameToTranslatedName, so renaming one requires keeping both tables in step.
        /// </summary>
        public const String InternalMaterialNameString = "Name";
        public const String InternalMaterialDensityString = "Density";
        public const String InternalMaterialTensileStrengthString = "Tensile Strength";
        public const String InternalMaterialElasticModulusString = "Elastic Modulus";
        public const String InternalMaterialShearModulusString = "Shear Modulus";
        public const String InternalMaterialPoissonsRatioString = "Poisson's Ratio";
        public const String InternalMaterialThermalConductivityString = "Thermal Conductivity";
        public const String InternalMaterialSpecificHeatString = "Specific Heat";
        public const String InternalMaterialExternalReferenceString = "External Reference";
        public static readonly string TranslatedMaterialName;

        static MaterialLibraryPropertyList()
        {
            // The resources are read here once; later culture changes do not alter any of the
            // stored strings.
            TranslatedMaterialName = OblaLio.Properties.Resources.MaterialName;
            propertiesDictionary = GetInitialPropertiesAssociation();
            namesDictionary = GetInitialNamesAssociation();
            internalNameToTranslatedName = GetInitialTranslatedNamesAssociation();
        }

        private static Association<string, string> GetInitialTranslatedNamesAssociation()
        {
            Association<string, string> result = new Association<string, string>();

            // The Name entry takes its title from BomMaterialName, not from the MaterialName
            // resource held in TranslatedMaterialName.
            result.Add(InternalMaterialNameString, Properties.Resources.BomMaterialName);
            result.Add(InternalMaterialDensityString, Properties.Resources.MaterialDensity);
            result.Add(InternalMaterialTensileStrengthString,
                Properties.Resources.MaterialTensileStrength);
            result.Add(InternalMaterialElasticModulusString,
                Properties.Resources.MaterialElasticModulus);
            result.Add(InternalMaterialShearModulusString,
                Properties.Resources.MaterialShearModulus);
            result.Add(InternalMaterialPoissonsRatioString,
                Properties.Resources.MaterialPoissonRatio);
            result.Add(InternalMaterialThermalConductivityString,
                Properties.Resources.MaterialThermalConductivity);
            result.Add(InternalMaterialSpecificHeatString, Properties.Resources.MaterialSpecificHeat);
            result.Add(InternalMaterialExternalReferenceString,
                Properties.Resources.MaterialExternalReference);

            return result;
        }

        private static Association<MaterialPropertyType, string> GetInitialNamesAssociation()
        {
            // One entry per property type, the same nine types as the technical table.
            Association<MaterialPropertyType, string> result =
                new Association<MaterialPropertyType, string>();

            result.Add(MaterialPropertyType.Name, InternalMaterialNameString);
            result.Add(MaterialPropertyType.Density, InternalMaterialDensityString);
            result.Add(MaterialPropertyType.TensileStrength, InternalMaterialTensileStrengthString);
            result.Add(MaterialPropertyType.ElasticModulus, InternalMaterialElasticModulusString);
            result.Add(MaterialPropertyType.ShearModulus, InternalMaterialShearModulusString);
            result.Add(MaterialPropertyType.PoissonsRatio, InternalMaterialPoissonsRatioString);
            result.Add(MaterialPropertyType.ThermalConductivity,
                InternalMaterialThermalConductivityString);
            result.Add(MaterialPropertyType.SpecificHeat, InternalMaterialSpecificHeatString);
            result.Add(MaterialPropertyType.ExternalReference, InternalMaterialExternalReferenceString);

            return result;
        }

        private static Association<MaterialPropertyType, string> GetInitialPropertiesAssociation()
        {
            Association<MaterialPropertyType, string> result =
                new Association<MaterialPropertyType, string>();

            // Name is the only type whose technical name equals its internal name; the rest are
            // dotted paths.
            result.Add(MaterialPropertyType.Name, InternalMaterialNameString);
            result.Add(MaterialPropertyType.Density, "General.Density.Mass");
            result.Add(MaterialPropertyType.TensileStrength, "Nonlinear.vonMises.Ultimate");
            result.Add(MaterialPropertyType.ElasticModulus, "Linear.Isotropic.Emodulus");
            result.Add(MaterialPropertyType.ShearModulus, "Linear.Isotropic.Gmodulus");
            result.Add(MaterialPropertyType.PoissonsRatio, "Linear.Isotropic.Poisson");
            result.Add(MaterialPropertyType.ThermalConductivity, "Heat.Iso.Conduction");
            result.Add(MaterialPropertyType.SpecificHeat, "Heat.Iso.Cp");
            result.Add(MaterialPropertyType.ExternalReference, "General.ExternalReference");

            return result;
        }

        public static string GetTechnicalMaterialPropertyName(MaterialPropertyType type)
        {
            // Behaviour for a type absent from the table follows Association.GetValue.
            return propertiesDictionary.GetValue(type);
        }

        public static bool TryGetUserVisibleTitle(string internalName, out string title)
        {
            // Non-throwing form; title receives whatever the association yields when the name is
            // unknown.
            return internalNameToTranslatedName.TryGetValue(internalName, out title);
        }

        public static string GetUserVisibleTitle(string internalName)
        {
            return internalNameToTranslatedName.GetValue(internalName);
        }

        public static bool TryGetInternalNameByUserVisibleTitle(string userVisibleTitle, out string name)
        {
            // Reverse lookup from the translated text to the internal name, so it depends on the
            // current resource strings and on titles being distinct.
            return internalNameToTranslatedName.TryGetKey(userVisibleTitle, out name);
        }

        public static string GetInternalNameByUserVisibleTitle(string userVisibleTitle)
        {
            return internalNameToTranslatedName.GetKey(userVisibleTitle);
        }

        /// <summary>
        /// Chains both tables, e.g. Density gives "Density", which gives the MaterialDensity
        /// resource text.
        /// </summary>
        public static string GetUserVisibleTitle(MaterialPropertyType type)
        {
            return GetUserVisibleTitle(GetInternalName(type));
        }

        public static string GetInternalName(MaterialPropertyType type)
        {
            return namesDictionary.GetValue(type);
        }
    }
}
