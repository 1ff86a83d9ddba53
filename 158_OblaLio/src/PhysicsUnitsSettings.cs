using UnitsNet.Units;

namespace OblaLio
{
    /// <summary>
    /// The units physics results are shown in, one set for metric and one for imperial
    /// documents. The user settings hold none until the user picks some; the defaults stand in.
    /// </summary>
    public class PhysicsUnitsSettings : SettingsBase
    {
        public static readonly PhysicsUnitsSettings DefaultMetric = new PhysicsUnitsSettings
        {
            Velocity = SpeedUnit.MeterPerSecond,
            Force = ForceUnit.Newton,
            Pressure = PressureUnit.Pascal,
            Temperature = TemperatureUnit.DegreeCelsius,
            HeatFlux = HeatFluxUnit.WattPerSquareMeter,
        };

        public static readonly PhysicsUnitsSettings DefaultImperial = new PhysicsUnitsSettings
        {
            Velocity = SpeedUnit.FootPerSecond,
            Force = ForceUnit.PoundForce,
            Pressure = PressureUnit.PoundForcePerSquareInch,
            Temperature = TemperatureUnit.DegreeFahrenheit,
            HeatFlux = HeatFluxUnit.BtuPerHourSquareFoot,
        };

        public SpeedUnit Velocity { get; set; }
        public ForceUnit Force { get; set; }
        public PressureUnit Pressure { get; set; }
        public TemperatureUnit Temperature { get; set; }
        public HeatFluxUnit HeatFlux { get; set; }
    }
}
