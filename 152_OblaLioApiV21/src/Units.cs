using UnitType = OblaLio.Api.V13.UnitType;

namespace OblaLio.Api.V21
{
    /// <summary>
    /// The units of a document (Window.Units), as V23's are written: only the measurement units
    /// the V21 callers read.
    /// </summary>
    public class Units : DocObject
    {
        internal Units(IObjectUnits subject)
            : base(subject)
        {
        }

        private IObjectUnits Subject
        {
            get { return (IObjectUnits)Unwrap("this", this); }
        }

        /// <summary>
        /// Null in gives null out.
        /// </summary>
        internal static Units Wrap(IObjectUnits subject)
        {
            return subject == null ? null : new Units(subject);
        }

        /// <summary>
        /// The length unit; it refers to these units themselves, not to a copy.
        /// </summary>
        public MeasurementUnit Length
        {
            get { return RemoteObject.Result<MeasurementUnit>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => new MeasurementUnit(Subject.Units, UnitType.Length)); }
        }

        /// <summary>
        /// The angle unit; it refers to these units themselves, not to a copy.
        /// </summary>
        public MeasurementUnit Angle
        {
            get { return RemoteObject.Result<MeasurementUnit>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => new MeasurementUnit(Subject.Units, UnitType.Angle)); }
        }
    }
}
