namespace OblaLio
{
    /// <summary>
    /// The kinds of quantity that special results, boundary-condition values and their value infos
    /// are sorted by. A member is named as UnitsNet names its quantity (QuantityInfo.Name), so that
    /// QuantityTypeExtensions.GetQuantityType can map a UnitsNet quantity to it by name. Undefined is
    /// the default, for the unitless values and for any quantity not listed here.
    /// </summary>
    public enum QuantityType
    {
        Undefined = 0,
        Acceleration,
        Area,
        ElectricCurrent,
        ElectricCurrentDensity,
        ElectricField,
        ElectricPotential,
        Energy,
        Force,
        Frequency,
        HeatFlux,
        HeatTransferCoefficient,
        Length,
        Mass,
        MassFlow,
        Power,
        PowerDensity,
        Pressure,
        RotationalSpeed,
        Speed,
        Temperature,
        Torque,
        Volume,

        // The value infos' own names for quantities that UnitsNet names otherwise: each value info
        // listed under one of these in SpecialResultsValueInfoHelper works in the units of the
        // quantity it stands for (convection: heat transfer coefficient, current density: electric
        // current density, moment: torque, velocity: speed, angular velocity: rotational speed).
        Convection = HeatTransferCoefficient,
        CurrentDensity = ElectricCurrentDensity,
        Moment = Torque,
        Velocity = Speed,
        AngularVelocity = RotationalSpeed,
    }
}
