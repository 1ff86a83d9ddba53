namespace OblaLio.Numeric
{
    /// <summary>
    /// The units values are shown and entered in. Values are held in the system units (metres,
    /// radians, kilograms); the factors give the shown units per system unit.
    /// </summary>
    public interface IUnits
    {
        UnitsType UnitsType { get; }
        /// <summary>The name of the units system (Metric, English).</summary>
        string Name { get; }
        bool IsMetric { get; }
        LengthProperties LengthProperties { get; }
        AngularUnits AngularUnits { get; set; }
        MassType MassType { get; }
        /// <summary>Shown length units per metre.</summary>
        double LengthFactor { get; }
        /// <summary>Shown angle units per radian.</summary>
        double AngleFactor { get; set; }
        /// <summary>Shown mass units per kilogram.</summary>
        double MassFactor { get; }
        string MassSymbol { get; }
        bool IsLengthScaleSmall { get; }
        bool IsLengthScaleLarge { get; }
        /// <summary>Whether the length range is other than the standard one: small or large.</summary>
        bool IsLengthScaleExtreme { get; }
        /// <summary>The largest denominator a length shown as its nearest fraction may have; 0 for none.</summary>
        int NearestFractionLargestDenominator { get; }
        /// <summary>Whether a length shown as its nearest fraction shows the nearest fractions below and above it.</summary>
        bool ShowNearestFromBothSides { get; }
        bool UseTightTolerance { get; }
        /// <summary>The mass unit of densities when they are not derived; null: the mass unit of these units.</summary>
        MassType? DensityTypeMass { get; }
        /// <summary>The length unit of densities when they are not derived; null: the length unit of these units.</summary>
        LengthType? DensityTypeLength { get; }
        /// <summary>Whether densities are shown in the mass unit per cubed length unit of these units.</summary>
        bool DerivedDensity { get; }
        /// <summary>Shown density units per kilogram per cubic metre.</summary>
        double DensityFactor { get; }
        /// <summary>The symbol of the density units, such as kg/m³.</summary>
        string DensitySymbol { get; }
        /// <summary>How dimensions show their values.</summary>
        ExtendedDimensionDisplay ExtendedDisplay { get; }
        /// <summary>Whether dimensions show their values in the alternate units too.</summary>
        bool DualDimensionDisplay { get; }
        /// <summary>The unit text heights are shown and entered in.</summary>
        TextHeightUnits TextHeightUnits { get; set; }
        /// <summary>Whether these units follow the unit system of the Workbench project rather than their own.</summary>
        bool UseWorkbenchProjectUnit { get; }
        /// <summary>Metres (the modeler's length unit) per one of the given length units.</summary>
        double LengthConversionFactorToModeler(LengthType type);
        Units CreateLocalCopy();
        bool SameUnitSystemAs(IUnits other);
    }
}
