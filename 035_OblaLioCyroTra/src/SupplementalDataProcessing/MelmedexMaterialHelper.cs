/*
 * Builds a CIMaterial from a material's name, density and up to seven named properties, then
 * returns the definition the CIMaterial produces. A second method reports whether a material
 * carries the two properties it checks. In both methods each property is looked up by a string key
 * and counts only when it exists and has a double value. Extraction skips any property that is
 * missing or has no value, while the check fails on it.
 */
using System;
using Melmedex.Common.Interop.CIMaterialProcessing;
using CyroTra.SupplementalDataProcessing;
using OblaLio.ElroNia.ComponentReferences;

using SCGeometry = OblaLio.Geometry;

namespace OblaLio.CyroTra.SupplementalDataProcessing
{
    public static class MelmedexMaterialHelper
    {
        /// <summary>
        /// Name, unit system and density are always set. Each of the seven properties is set only
        /// when found with a value, so missing ones are left unset on the CIMaterial rather than
        /// causing an error.
        /// </summary>
        public static String ExtractXMLDescription(IMaterial material)
        {
            CIMaterial ciMaterial = new CIMaterial();
            ciMaterial.Name = material.Name;
            ciMaterial.UserUnitSystem = CIUnitSystem.CI_UNIT_SYSTEM_BAD_AS_IS;
            ciMaterial.SetMassDensity(material.Density, "");

            // The single mp variable is reused for each lookup and overwritten every time.
            MaterialProperties mps = material.MaterialProperties;
            MaterialProperty mp = null;

            // youngs modulus
            mp = mps.GetProperty("Linear.Isotropic.Emodulus");
            if (mp != null)
                if (mp.DoubleValue.HasValue)
                    ciMaterial.SetYoungsModulus(mp.DoubleValue.Value, "");

            // thermal conductivity
            mp = mps.GetProperty("Heat.Iso.Conduction");
            if (mp != null)
                if (mp.DoubleValue.HasValue)
                    ciMaterial.SetThermalConductivity(mp.DoubleValue.Value, "");

            // poissions ratio
            mp = mps.GetProperty("Linear.Isotropic.Poisson");
            if (mp != null)
                if (mp.DoubleValue.HasValue)
                    ciMaterial.SetPoissonsRatio(mp.DoubleValue.Value, "");

            // thermal expansion
            mp = mps.GetProperty("Expansion.Iso");
            if (mp != null)
                if (mp.DoubleValue.HasValue)
                    ciMaterial.SetThermalExpansion(mp.DoubleValue.Value, "");

            // tensile yield strength
            mp = mps.GetProperty("Nonlinear.vonMises.Yield");
            if (mp != null)
                if (mp.DoubleValue.HasValue)
                    ciMaterial.SetTensileYieldStrength(mp.DoubleValue.Value, "");

            // tensile ultimate strength
            mp = mps.GetProperty("Nonlinear.vonMises.Ultimate");
            if (mp != null)
                if (mp.DoubleValue.HasValue)
                    ciMaterial.SetTensileUltimateStrength(mp.DoubleValue.Value, "");

            // specific heat
            mp = mps.GetProperty("Heat.Iso.Cp");
            if (mp != null)
                if (mp.DoubleValue.HasValue)
                    ciMaterial.SetSpecificHeat(mp.DoubleValue.Value, "");

            // The returned string is whatever GetMaterialDefinition yields for the values set
            // above.
            return ciMaterial.GetMaterialDefinition();
        }

        /// <summary>
        /// Returns true only when both the Emodulus and the conduction properties exist with double
        /// values, checking them in that order and stopping at the first failure. Density and the
        /// other five properties are not checked, so a material that passes may still lack them
        /// during extraction.
        /// </summary>
        public static bool IsMaterialValidForTransfer(IMaterial material)
        {
            MaterialProperties mps = material.MaterialProperties;
            MaterialProperty mp;

            // youngs modulus
            mp = mps.GetProperty("Linear.Isotropic.Emodulus");
            // The short-circuit OR tests for null before DoubleValue is read, so a missing
            // property returns false instead of throwing.
            if (mp == null || !mp.DoubleValue.HasValue)
            {
                return false;
            }

            // thermal conductivity
            mp = mps.GetProperty("Heat.Iso.Conduction");
            if (mp == null || !mp.DoubleValue.HasValue)
            {
                return false;
            }

            return true;
        }
    }
}
