/*
 * Holds a document's stored physics display units for speed, force, pressure, temperature and heat
 * flux, one ExtensibleEnum field each. A new definition takes its five units from the user's
 * metric or imperial settings, or from the built-in defaults when those settings are null,
 * converting each by enum name through DocumentPhysicsUnits.ByName. Evaluations created from it
 * are DocumentPhysicsUnits objects, which read and write these same properties. Saving writes the
 * five fields under string keys and tags the data as DocumentPhysicsUnitsDef_v1, which
 * SetObjectData reads back.
 */
#pragma warning disable 1591
using System;
using ApolloAdapter;
using System.Runtime.Serialization;
using OblaLio.PhysicsUnits;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <inheritdoc />
    [Serializable]
    public class DocumentPhysicsUnitsDef : Definition, IDocumentPhysicsUnitsDef
    {
        /// <summary>
        /// The properties below cast each field to the plain PhysicsUnits enum on every read.
        /// </summary>
        private ExtensibleEnum<SpeedUnit> speedUnit;
        private ExtensibleEnum<ForceUnit> forceUnit;
        private ExtensibleEnum<PressureUnit> pressureUnit;
        private ExtensibleEnum<TemperatureUnit> temperatureUnit;
        private ExtensibleEnum<HeatFluxUnit> heatFluxUnit;

        public DocumentPhysicsUnitsDef(IPartDef parent, bool isMetric) : base(parent)
        {
            // isMetric picks which user setting and default apply; for example, isMetric false
            // with no imperial user settings uses PhysicsUnitsSettings.DefaultImperial.
            var settings = isMetric ?
                (UserSettings.Default.PhysicsUnitsSettings ?? PhysicsUnitsSettings.DefaultMetric) :
                (UserSettings.Default.PhysicsImperialUnitsSettings ?? PhysicsUnitsSettings.DefaultImperial);

            // Conversion is by member name, so Enum.Parse throws ArgumentException if a settings
            // unit has no member of the same name in the PhysicsUnits enum.
            speedUnit = DocumentPhysicsUnits.ByName<SpeedUnit>(settings.Velocity);
            forceUnit = DocumentPhysicsUnits.ByName<ForceUnit>(settings.Force);
            pressureUnit = DocumentPhysicsUnits.ByName<PressureUnit>(settings.Pressure);
            temperatureUnit = DocumentPhysicsUnits.ByName<TemperatureUnit>(settings.Temperature);
            heatFluxUnit = DocumentPhysicsUnits.ByName<HeatFluxUnit>(settings.HeatFlux);
        }

        protected DocumentPhysicsUnitsDef(DocumentPhysicsUnitsDef other) : base(other)
        {
            if (other == null)
            {
                throw new ArgumentNullException(nameof(other));
            }

            speedUnit = other.speedUnit;
            forceUnit = other.forceUnit;
            pressureUnit = other.pressureUnit;
            temperatureUnit = other.temperatureUnit;
            heatFluxUnit = other.heatFluxUnit;
        }

        /// <inheritdoc />
        public new IDocumentPhysicsUnits GetEvaluation(IEvalContext context)
        {
            return (IDocumentPhysicsUnits)base.GetEvaluation(context);
        }

        /// <inheritdoc />
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new DocumentPhysicsUnits(context, this);
        }

        /// <inheritdoc />
        public sealed override IDefinition Clone()
        {
            return new DocumentPhysicsUnitsDef(this);
        }

        /// <summary>
        /// Initializes a new instance from serialized data.
        /// </summary>
        protected internal DocumentPhysicsUnitsDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <summary>
        /// The key strings are what saved documents hold, so renaming one changes the saved format.
        /// SetType makes the stored data come back as a DocumentPhysicsUnitsDef_v1.
        /// </summary>
        public sealed override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("speedUnit", speedUnit);
            info.AddValue("forceUnit", forceUnit);
            info.AddValue("pressureUnit", pressureUnit);
            info.AddValue("temperatureUnit", temperatureUnit);
            info.AddValue("heatFluxUnit", heatFluxUnit);

            DeserializationProxy.SetType(info, typeof(DocumentPhysicsUnitsDef_v1));
        }

        /// <summary>
        /// The proxy constructor sets none of the five fields; they are filled here from the v1
        /// data.
        /// </summary>
        internal void SetObjectData(DocumentPhysicsUnitsDef_v1 data)
        {
            speedUnit = data.speedUnit;
            forceUnit = data.forceUnit;
            pressureUnit = data.pressureUnit;
            temperatureUnit = data.temperatureUnit;
            heatFluxUnit = data.heatFluxUnit;
        }

        /// <inheritdoc />
        public SpeedUnit SpeedUnit
        {
            get => (SpeedUnit)speedUnit;
            set
            {
                // An unchanged value returns before Backup, so assigning the current unit does
                // nothing; otherwise Backup is called while the old unit is still in the field.
                // The other four setters follow the same pattern.
                if (speedUnit == value)
                {
                    return;
                }

                Backup();
                speedUnit = value;
            }
        }

        /// <inheritdoc />
        public ForceUnit ForceUnit
        {
            get => (ForceUnit)forceUnit;
            set
            {
                if (forceUnit == value)
                {
                    return;
                }

                Backup();
                forceUnit = value;
            }
        }

        /// <inheritdoc />
        public PressureUnit PressureUnit
        {
            get => (PressureUnit)pressureUnit;
            set
            {
                if (pressureUnit == value)
                {
                    return;
                }

                Backup();
                pressureUnit = value;
            }
        }

        /// <inheritdoc />
        public TemperatureUnit TemperatureUnit
        {
            get => (TemperatureUnit)temperatureUnit;
            set
            {
                if (temperatureUnit == value)
                {
                    return;
                }

                Backup();
                temperatureUnit = value;
            }
        }

        /// <inheritdoc />
        public HeatFluxUnit HeatFluxUnit
        {
            get => (HeatFluxUnit)heatFluxUnit;
            set
            {
                if (heatFluxUnit == value)
                {
                    return;
                }

                Backup();
                heatFluxUnit = value;
            }
        }
    }
}
#pragma warning restore 1591
