/*
 * Adapts ApolloSolutionDefinitionManaged materials to the program's material interfaces.
 * ApolloMaterial keeps one MaterialBase: it either creates an empty Material, builds one from
 * another ApolloMaterial's Material, or wraps a given object as is. Its four property-group
 * getters each build a new wrapper over the matching group of the Material, or return null when
 * that group is absent. Each group wrapper keeps the object it was given and forwards every get
 * and set to it, using UnitsNet quantity types for the dimensioned values.
 */
namespace OblaLio.SpecialResultsFoundation.Materials
{
    public class ApolloMaterial : IApolloMaterial
    {
        /// <summary>
        /// Typed as MaterialBase so the internal constructor can wrap any material object; members
        /// that need the concrete type go through Material.
        /// </summary>
        private ApolloSolutionDefinitionManaged.MaterialBase material;

        public ApolloMaterial()
        {
            material = new ApolloSolutionDefinitionManaged.Material();
        }

        /// <summary>
        /// origMaterial must be an ApolloMaterial, or the cast throws InvalidCastException; this
        /// instance then holds a distinct Material object constructed from the original's.
        /// </summary>
        public ApolloMaterial(IApolloMaterial origMaterial)
        {
            material = new ApolloSolutionDefinitionManaged.Material(((ApolloMaterial)origMaterial).Material);
        }

        /// <summary>
        /// The given object is kept, not copied, so changes made through this instance land on the
        /// caller's object.
        /// </summary>
        internal ApolloMaterial(ApolloSolutionDefinitionManaged.MaterialBase material)
        {
            this.material = material;
        }

        /// <summary>
        /// The as cast yields null when the wrapped MaterialBase is not a Material; the four
        /// property-group getters read through this.
        /// </summary>
        internal ApolloSolutionDefinitionManaged.Material Material
        {
            get {
                return this.material as ApolloSolutionDefinitionManaged.Material;
            }
        }

        public string Name
        {
            get { 
                return material.Name; 
            }
            set
            {
                // An equal name returns early, so the wrapped material's Name setter runs only for
                // an actual change.
                if (material.Name == value)
                    return;
                material.Name = value; 
            }
        }

        public ApolloMaterialState State
        {
            get { 
                // Both casts convert by underlying enum number, so ApolloMaterialState and
                // MaterialState must keep the same number for each state; an unmatched number
                // passes through as an unnamed value.
                return (ApolloMaterialState)material.State; 
            }
            set
            {
                material.State = (ApolloSolutionDefinitionManaged.MaterialState)value;
            }
        }

        public IApolloElectromagneticMaterialProperties ElectromagneticMaterialProps
        {
            get
            {
                // A fresh wrapper is built on each read, so two reads give different wrapper
                // objects over the same group; a material without electromagnetic properties gives
                // null.
                ApolloSolutionDefinitionManaged.ElectromagneticMaterialProperties electromagneticMatProps = Material.ElectromagneticMaterialProps;
                if (electromagneticMatProps == null)
                    return null;

                return new ApolloElectromagneticMaterialProperties(electromagneticMatProps);
            }
        }

        public IApolloThermalMaterialProperties ThermalMaterialProps
        {
            get
            {
                // Same pattern as the electromagnetic group: null when absent, otherwise a new
                // wrapper on each read.
                ApolloSolutionDefinitionManaged.ThermalMaterialProperties thermalMatProps = Material.ThermalMaterialProps;
                if (thermalMatProps == null)
                    return null;
                return new ApolloThermalMaterialProperties(thermalMatProps);
            }
        }

        public IApolloMechanicalMaterialProperties MechanicalMaterialProps
        {
            get
            {
                ApolloSolutionDefinitionManaged.MechanicalMaterialProperties mechanicalMatProps = Material.MechanicalMaterialProps;
                if (mechanicalMatProps == null)
                    return null;
                return new ApolloMechanicalMaterialProperties(mechanicalMatProps);
            }
        }

        public IApolloPhysicalMaterialProperties PhysicalMaterialProps
        {
            get
            {
                ApolloSolutionDefinitionManaged.PhysicalMaterialProperties physicalMatProps = Material.PhysicalMaterialProps;
                if (physicalMatProps == null)
                    return null;
                return new ApolloPhysicalMaterialProperties(physicalMatProps);
            }
        }
    }

    /// <summary>
    /// Empty base shared by the four property-group wrappers; it holds no state.
    /// </summary>
    public class MaterialProperties : IMaterialProperties
    {
        public MaterialProperties()
        {}
    }

    public class ApolloElectromagneticMaterialProperties : MaterialProperties, IApolloElectromagneticMaterialProperties
    {
        /// <summary>
        /// Both properties read and write this object on every access; nothing is cached in the
        /// wrapper.
        /// </summary>
        private ApolloSolutionDefinitionManaged.ElectromagneticMaterialProperties electromagneticMaterialProps;

        public UnitsNet.ElectricConductivity Conductivity
        {
            get 
            {
                return electromagneticMaterialProps.Conductivity;
            }
            set
            {
                electromagneticMaterialProps.Conductivity = value;
            }
        }

        /// <summary>
        /// A ratio to vacuum permittivity, so it stays a plain double with no UnitsNet type.
        /// </summary>
        public double RelativePermittivity
        {
            get
            {
                return electromagneticMaterialProps.RelativePermittivity;
            }
            set
            {
                electromagneticMaterialProps.RelativePermittivity = value;
            }
        }

        /// <summary>
        /// No null check is made here; ApolloMaterial only passes groups it has already found
        /// non-null.
        /// </summary>
        public ApolloElectromagneticMaterialProperties(ApolloSolutionDefinitionManaged.ElectromagneticMaterialProperties electromagneticMaterialProps)
        {
            this.electromagneticMaterialProps = electromagneticMaterialProps;
        }
    }

    public class ApolloThermalMaterialProperties : MaterialProperties, IApolloThermalMaterialProperties
    {
        private ApolloSolutionDefinitionManaged.ThermalMaterialProperties thermalMaterialProps;

        public UnitsNet.CoefficientOfThermalExpansion CoefficientOfThermalExpansion
        {
            get
            {
                return thermalMaterialProps.CoefficientOfThermalExpansion;
            }
            set
            {
                thermalMaterialProps.CoefficientOfThermalExpansion = value;
            }
        }

        /// <summary>
        /// UnitsNet SpecificEntropy has the dimensions of energy per mass per temperature, the same
        /// as specific heat capacity.
        /// </summary>
        public UnitsNet.SpecificEntropy SpecificHeat
        {
            get
            {
                return thermalMaterialProps.SpecificHeat;
            }
            set
            {
                thermalMaterialProps.SpecificHeat = value;
            }
        }

        public UnitsNet.ThermalConductivity ThermalConductivity
        {
            get
            {
                return thermalMaterialProps.ThermalConductivity;
            }
            set
            {
                thermalMaterialProps.ThermalConductivity = value;
            }
        }

        public ApolloThermalMaterialProperties(ApolloSolutionDefinitionManaged.ThermalMaterialProperties thermalMaterialProps)
        {
            this.thermalMaterialProps = thermalMaterialProps;
        }
    }

    public class ApolloMechanicalMaterialProperties : MaterialProperties, IApolloMechanicalMaterialProperties
    {
        private ApolloSolutionDefinitionManaged.MechanicalMaterialProperties mechanicalMaterialProps;

        /// <summary>
        /// Poisson's ratio is dimensionless, so it stays a plain double.
        /// </summary>
        public double PoissonsRatio
        {
            get
            {
                return mechanicalMaterialProps.PoissonsRatio;
            }
            set
            {
                mechanicalMaterialProps.PoissonsRatio = value;
            }
        }

        /// <summary>
        /// An elastic modulus is a stress, force per area, hence the UnitsNet Pressure type.
        /// </summary>
        public UnitsNet.Pressure YoungsModulus
        {
            get
            {
                return mechanicalMaterialProps.YoungsModulus;
            }
            set
            {
                mechanicalMaterialProps.YoungsModulus = value;
            }
        }

        public ApolloMechanicalMaterialProperties(ApolloSolutionDefinitionManaged.MechanicalMaterialProperties mechanicalMaterialProps)
        {
            this.mechanicalMaterialProps = mechanicalMaterialProps;
        }
    }

    public class ApolloPhysicalMaterialProperties : MaterialProperties, IApolloPhysicalMaterialProperties
    {
        private ApolloSolutionDefinitionManaged.PhysicalMaterialProperties physicalMaterialProps;

        public UnitsNet.DynamicViscosity Viscosity
        {
            get
            {
                return physicalMaterialProps.Viscosity;
            }
            set
            {
                physicalMaterialProps.Viscosity = value;
            }
        }

        public UnitsNet.Density Density
        {
            get
            {
                return physicalMaterialProps.Density;
            }
            set
            {
                physicalMaterialProps.Density = value;
            }
        }

        public ApolloPhysicalMaterialProperties(ApolloSolutionDefinitionManaged.PhysicalMaterialProperties physicalMaterialProps)
        {
            this.physicalMaterialProps = physicalMaterialProps;
        }
    }
}
