namespace OblaLio.Api.V18.Unsupported.Live
{
    /// <summary>
    /// The result quantity; Undefined is last (34), as in V19.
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
        Undefined = 34
    }
}
