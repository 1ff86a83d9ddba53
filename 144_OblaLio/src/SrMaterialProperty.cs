/*
 * Wraps a material property id and maps each id it knows to a localized display name from the
 * resources. Because ToString returns that name, the object can be shown directly in lists.
 */
using OblaLio.Core.Design;

namespace OblaLio
{
    public class SrMaterialProperty
    {
        public string Id { get; private set; }

        /// <summary>
        /// Each known id returns its resource string. Any other id, null included, gives an empty
        /// string, so an unknown property shows blank rather than failing.
        /// </summary>
        public string Name
        {
            get { 
                switch (Id)
                {
                    case "Density": return OblaLio.Properties.Resources.SrMaterialPropertyDensity;
                    case "Viscosity": return OblaLio.Properties.Resources.SrMaterialPropertyViscosity;
                    case "YoungsModulus": return OblaLio.Properties.Resources.SrMaterialPropertyYoungsModulus;
                    case "PoissonsRatio": return OblaLio.Properties.Resources.SrMaterialPropertyPoissonsRatio;
                    case "ThermalConductivity": return OblaLio.Properties.Resources.SrMaterialPropertyThermalConductivity;
                    case "SpecificHeat": return OblaLio.Properties.Resources.SrMaterialPropertySpecificHeat;
                    case "CoefficientOfThermalExpansion": return OblaLio.Properties.Resources.SrMaterialPropertyCoefficientOfThermalExpansion;
                    case "ElectricConductivity": return OblaLio.Properties.Resources.SrMaterialPropertyElectricConductivity;
                    case "RelativePermittivity": return OblaLio.Properties.Resources.SrMaterialPropertyRelativePermittivity;
                    default: return string.Empty;
                }
            }
        }

        public SrMaterialProperty(string id)
        {
            this.Id = id;
        }

        /// <summary>
        /// Controls that display items through ToString show the localized name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
