
namespace OblaLio.Api.V23.Unsupported.Live
{
    /// <summary>
    /// Undefined is 34, so a default ResultType is Deformation, not Undefined; the results added
    /// after it (CurrentDensity to TotalPressure) follow in the engine's order from 35.
    /// </summary>
    public enum ResultType
    {
        Deformation = 0,
        Density = 1,
        ElectricField = 2,
        ElectricVoltage = 3,
        HeatFlux = 4,
        LocalReactionForce = 5,
        MagneticField = 6,
        Mass = 7,
        MaterialConductivity = 8,
        MaterialPermitivity = 9,
        MaxDeformedShape = 10,
        MaximumPrincipalStress = 11,
        MiddlePrincipalStress = 12,
        MinimumPrincipalStress = 13,
        Node_TG_Comp = 14,
        Node_TG_Sum = 15,
        Node_TGX = 16,
        Node_TGY = 17,
        Node_TGZ = 18,
        NormalStressX = 19,
        NormalStressY = 20,
        NormalStressZ = 21,
        Pressure = 22,
        ReactionResultant = 23,
        Residual = 24,
        ShearStressXY = 25,
        ShearStressXZ = 26,
        ShearStressYZ = 27,
        StrainEnergy = 28,
        StressIntensity = 29,
        Temperature = 30,
        Velocity = 31,
        VonMisesStress = 32,
        VorticesLambda2 = 33,
        Undefined = 34,
        CurrentDensity = 35,
        JouleHeat = 36,
        ContactNormalPenetration = 37,
        ElectricDisplacementField = 38,
        NormalElasticStrain = 39,
        ShearElasticStrainXY = 40,
        ShearElasticStrainYZ = 41,
        ShearElasticStrainXZ = 42,
        MaximumPrincipalElasticStrain = 43,
        MiddlePrincipalElasticStrain = 44,
        MinimumPrincipalElasticStrain = 45,
        ElasticStrainIntensity = 46,
        VonMisesElasticStrain = 47,
        AccelerationLoad = 48,
        DynamicPressure = 49,
        TotalPressure = 50
    }
}
