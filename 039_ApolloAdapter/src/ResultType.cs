namespace ApolloAdapter
{
    /// <summary>
    /// Values are explicit at 30 and 41, so inserting members earlier would shift later values.
    /// </summary>
    public enum ResultType
    {
        Deformation = 0,
        Temperature,
        Residual,
        NormalStressX,
        NormalStressY,
        NormalStressZ,
        ShearStressXY,
        ShearStressYZ,
        ShearStressXZ,
        MaximumPrincipalStress,
        MiddlePrincipalStress,
        MinimumPrincipalStress,
        StressIntensity,
        VonMisesStress,
        NODE_TGX, // Heatflux related
        NODE_TGY,
        NODE_TGZ,
        NODE_TG_SUM,
        NODE_TG_COMP,
        HeatFlux,
        Pressure,
        Velocity,
        VorticesLambda2,
        Mass,
        ElectricPotential,
        Undefined,
        LocalReactionForce,
        ReactionResultant,
        MaxDeformedShape,
        /// <summary>
        /// 30 is set explicitly, so members after it keep their values even if earlier ones change.
        /// </summary>
        ElectricField = 30,
        MagneticField,
        MaterialConductivity,
        MaterialPermitivity,
        Density,
        StrainEnergy,
        CurrentDensity,
        JouleHeat,
        ContactNormalPenetration,
        ElectricDisplacementField,
        /// <summary>
        /// Explicitly 41; members above keep their values, so do not reorder them.
        /// </summary>
        NormalElasticStrain = 41, // Undocumented post processing suite results below this line
        ShearElasticStrainXY,
        ShearElasticStrainYZ,
        ShearElasticStrainXZ,
        MaximumPrincipalElasticStrain,
        MiddlePrincipalElasticStrain,
        MinimumPrincipalElasticStrain,
        ElasticStrainIntensity,
        VonMisesElasticStrain,
        AccelerationLoad,
        DynamicPressure,
        TotalPressure,
        // Additive manufacturing (build process) results; the adapter filters them out of the available results.
        FillAmount,
        Porosity,
        SolidThickness,
        SolidLocation,
        VoidThickness,
        VoidLocation,
        LandingRadius,
        OverhangArea,
        // Joule heat given by the current density and the potential gradient; the engine gives it no unit.
        ElectricCurrentDensityGradientJouleHeat,
        // The frequency of a mode of a modal solution, which 164's modal frequency calculator reads.
        ModalFrequency,
        // The results module's own kinds, appended: the error estimation and the contact pressure results (no field
        // visualization tool for them) and a volume (the volume calculator's result).
        ErrorEstimation,
        ContactPressure,
        Volume,
        // Results the legend lists in its single sub-menu (section, fatigue, bolt and bearing,
        // thermal strain and user defined results).
        ZAxisSectionStress,
        PseudoTotalStrain,
        Bearing,
        Bolt,
        FatigueSafetyFactor,
        FatigueSensitivity,
        FatigueDamage,
        ZAxisSectionTotalStrain,
        FatigueLifeUsage,
        ThermalStrainIntensity,
        UserDefinedResults,
        // The results module's spellings of kinds above: the displacement (its vector) is the deformation; an unknown
        // result is Undefined.
        Displacement = Deformation,
        DisplacementVector = Deformation,
        Unknown = Undefined,
    }
}
