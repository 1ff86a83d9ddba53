namespace SyreNor.TransferObjects
{
    using Melmedex.Common.Interop.CIMaterialProcessing;
    using OblaLio.Api.V23;

    /// <summary>
    /// One material definition sent once to the root assembly, named as the bodies' material
    /// attributes name it, its content the workbench's material XML.
    /// </summary>
    internal class TransferMaterialDefinition
    {
        private readonly DocumentMaterial _material;

        public TransferMaterialDefinition(TransferMaterial transferMaterial)
        {
            _material = transferMaterial.Material;
            MaterialDefinitionName = transferMaterial.MaterialName;
        }

        public string MaterialDefinitionName { get; private set; }

        /// <summary>
        /// The material XML of the properties the document material has; a property it does not
        /// have is left unset. Values go as they are (no unit system, empty unit strings).
        /// </summary>
        public string CreateMaterialDefinitionXml()
        {
            CIMaterial ciMaterial = new CIMaterial();
            ciMaterial.Name = MaterialDefinitionName;
            ciMaterial.UserUnitSystem = CIUnitSystem.CI_UNIT_SYSTEM_BAD_AS_IS;

            MaterialPropertyDictionary properties = _material.Properties;
            MaterialProperty property;
            if (properties.TryGetValue(MaterialPropertyId.Density, out property))
                ciMaterial.SetMassDensity(property.Value, "");
            if (properties.TryGetValue(MaterialPropertyId.ElasticModulus, out property))
                ciMaterial.SetYoungsModulus(property.Value, "");
            if (properties.TryGetValue(MaterialPropertyId.ThermalConductivity, out property))
                ciMaterial.SetThermalConductivity(property.Value, "");
            if (properties.TryGetValue(MaterialPropertyId.PoissonsRatio, out property))
                ciMaterial.SetPoissonsRatio(property.Value, "");
            if (properties.TryGetValue("Expansion.Iso", out property))
                ciMaterial.SetThermalExpansion(property.Value, "");
            if (properties.TryGetValue("Nonlinear.vonMises.Yield", out property))
                ciMaterial.SetTensileYieldStrength(property.Value, "");
            if (properties.TryGetValue(MaterialPropertyId.TensileStrength, out property))
                ciMaterial.SetTensileUltimateStrength(property.Value, "");
            if (properties.TryGetValue(MaterialPropertyId.SpecificHeat, out property))
                ciMaterial.SetSpecificHeat(property.Value, "");

            return ciMaterial.GetMaterialDefinition();
        }
    }
}
