using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting
{
    /// <summary>
    /// The class containing the results of <see cref="MeasureMidSurfaceBeamPropertiesCommandCapsule.MeasureMidSurfaceBeamProperties"/> method.
    /// </summary>
    public class MidSurfaceBeamProperties
    {
        /// <summary>
        /// The volume of the beam
        /// </summary>
        public readonly double? Volume;

        /// <summary>
        /// The mass of the beam
        /// </summary>
        public readonly double? Mass;

        /// <summary>
        /// The center of mass of the beam
        /// </summary>
        public readonly Point? Center;

        /// <summary>
        /// Any of the three results may be null; Center is a nullable point.
        /// </summary>
        internal MidSurfaceBeamProperties(double? Volume, double? Mass, Point? Center)
        {
            this.Volume = Volume;
            this.Mass = Mass;
            this.Center = Center;
        }

    }
}
