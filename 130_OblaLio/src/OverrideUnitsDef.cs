/*
 * Holds up to four optional unit overrides (main, main secondary, alternate, alternate secondary)
 * for a definition, with a null field meaning that slot is not overridden. The constructors and
 * Clone take values through CreateLocalCopy or CopyFrom, so the fields are never assigned the
 * caller's references directly. Each property setter skips a change to an equal value. Otherwise
 * it calls Backup before mutating, unless DisableBackupOfUnitsForRunningJournals is set, and then
 * writes through Numeric.Units.CopyIntoUnits together with its paired field. Binary serialization
 * writes the four fields and routes reading through OverrideUnitsDef_v1, then OnDeserialization
 * runs the DocumentUnitHelper upgrade steps over the restored fields.
 */
using System;

namespace OblaLio
{
    [Serializable]
    public class OverrideUnitsDef : ObjectUnitsDef, IOverrideUnitsDef, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback
    {

        /// <summary>
        /// Main units override, paired with alternateUnits in the setters; null when the main units
        /// are not overridden.
        /// </summary>
        private Numeric.Units units;
        /// <summary>
        /// Secondary main units override, paired with alternateUnitsSecondary in the setters.
        /// </summary>
        private Numeric.Units unitsSecondary;
        private Numeric.Units alternateUnits;
        private Numeric.Units alternateUnitsSecondary;

        public OverrideUnitsDef(IDefinition parent)
          : base(parent)
        {
        }

        /// <summary>
        /// The arguments come in the order units, alternateUnits, unitsSecondary,
        /// alternateUnitsSecondary, which differs from the field order, so callers must pass them
        /// by position with care. A null argument leaves its field null, and each non-null one is
        /// stored through CreateLocalCopy.
        /// </summary>
        public OverrideUnitsDef(IDocumentSettingsDef parent, Numeric.IUnits units, Numeric.IUnits alternateUnits, Numeric.IUnits unitsSecondary, Numeric.IUnits alternateUnitsSecondary)
          : base(parent)
        {
            if (units != null)
            {
                this.units = units.CreateLocalCopy();
            }

            if (unitsSecondary != null)
            {
                this.unitsSecondary = unitsSecondary.CreateLocalCopy();
            }

            if (alternateUnits != null)
            {
                this.alternateUnits = alternateUnits.CreateLocalCopy();
            }

            if (alternateUnitsSecondary != null)
            {
                this.alternateUnitsSecondary = alternateUnitsSecondary.CreateLocalCopy();
            }
        }

        /// <summary>
        /// Runs after base(other), and for each of the four fields it applies the same rule. A null
        /// source sets this field to null. If this field is still null it takes other's value
        /// through CreateLocalCopy, and otherwise it copies into the existing object with CopyFrom.
        /// </summary>
        protected OverrideUnitsDef(OverrideUnitsDef other)
          : base(other)
        {
            if (other.units == null)
            {
                units = null;
            }
            else
            {
                if (units == null && other.units != null)
                {
                    units = other.units.CreateLocalCopy();
                }
                else
                {
                    if (units != null && other.units != null)
                    {
                        units.CopyFrom(other.units);
                    }
                }
            }

            if (other.unitsSecondary == null)
            {
                unitsSecondary = null;
            }
            else
            {
                if (unitsSecondary == null && other.unitsSecondary != null)
                {
                    unitsSecondary = other.unitsSecondary.CreateLocalCopy();
                }
                else
                {
                    if (unitsSecondary != null && other.unitsSecondary != null)
                    {
                        unitsSecondary.CopyFrom(other.unitsSecondary);
                    }
                }
            }

            if (other.alternateUnits == null)
            {
                alternateUnits = null;
            }
            else
            {
                if (alternateUnits == null && other.alternateUnits != null)
                {
                    alternateUnits = other.alternateUnits.CreateLocalCopy();
                }
                else
                {
                    if (alternateUnits != null && other.alternateUnits != null)
                    {
                        alternateUnits.CopyFrom(other.alternateUnits);
                    }
                }
            }

            // Same rule as the three blocks above, written with early returns because it is the
            // last step.
            if (other.alternateUnitsSecondary == null)
            {
                alternateUnitsSecondary = null;
                return;
            }

            if (alternateUnitsSecondary == null && other.alternateUnitsSecondary != null)
            {
                alternateUnitsSecondary = other.alternateUnitsSecondary.CreateLocalCopy();
                return;
            }

            if (alternateUnitsSecondary == null || other.alternateUnitsSecondary == null)
            {
                return;
            }

            alternateUnitsSecondary.CopyFrom(other.alternateUnitsSecondary);
        }

        /// <summary>
        /// Typed form of the base lookup; the cast relies on CreateEvaluation producing an
        /// OverrideUnits for this definition.
        /// </summary>
        public IOverrideUnits GetEvaluation(IEvalContext context)
        {
            return (IOverrideUnits)base.GetEvaluation(context);
        }

        public override sealed IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new OverrideUnits(context, this);
        }

        /// <summary>
        /// Goes through the copy constructor, so the clone gets its own unit objects from
        /// CreateLocalCopy rather than sharing this instance's fields.
        /// </summary>
        public override sealed IDefinition Clone()
        {
            return new OverrideUnitsDef(this);
        }

        #region Serialization
        /// <summary>
        /// Leaves all four fields null; SetObjectData fills them from the OverrideUnitsDef_v1 data
        /// afterwards.
        /// </summary>
        protected internal OverrideUnitsDef(Serialization.IDeserializationProxy proxy)
          : base(proxy)
        {
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("units", units);
            info.AddValue("alternateUnits", alternateUnits);
            info.AddValue("unitsSecondary", unitsSecondary);
            info.AddValue("alternateUnitsSecondary", alternateUnitsSecondary);
            // Marks OverrideUnitsDef_v1 as the type to read this record back as, which is the type
            // SetObjectData takes. The four keys written above must match what that type reads.
            Serialization.DeserializationProxy.SetType(info, typeof(Serialization.OverrideUnitsDef_v1));
        }

        /// <summary>
        /// Assigns the deserialized objects directly, without CreateLocalCopy.
        /// </summary>
        internal void SetObjectData(Serialization.OverrideUnitsDef_v1 data)
        {
            units = data.units;
            alternateUnits = data.alternateUnits;
            unitsSecondary = data.unitsSecondary;
            alternateUnitsSecondary = data.alternateUnitsSecondary;
        }

        /// <summary>
        /// Runs once the object graph has been deserialized, so the fields set by SetObjectData are
        /// available here. Grid settings are upgraded only on the main and alternate units. The two
        /// Try steps take all four fields by ref and may replace any of them, and they run in this
        /// order, secondary-units changes before extended-display changes.
        /// </summary>
        public void OnDeserialization(object sender)
        {
            DocumentUnitHelper.UpgradeGridSettings(Document, units);
            DocumentUnitHelper.UpgradeGridSettings(Document, alternateUnits);
            DocumentUnitHelper.TryUpgradeUnitsWithSecondaryUnitsChanges(Document, ref units, ref unitsSecondary, ref alternateUnits, ref alternateUnitsSecondary);
            DocumentUnitHelper.TryUpgradeUnitsWithExtendedDisplayChanges(Document, ref units, ref unitsSecondary, ref alternateUnits, ref alternateUnitsSecondary);
        }
        #endregion

        public Numeric.IUnits OverrideMainUnits
        {
            get
            {
                return units;
            }
            // Assigning null when units is set clears it after an optional Backup. An equal value
            // returns without Backup. Any other value is backed up and then handed to
            // CopyIntoUnits along with alternateUnits. The last argument is true only when units
            // was null beforehand, so a first assignment (null to X) passes true and a replacement
            // (Y to X) passes false. Assigning null while units is already null skips the first
            // branch and reaches CopyIntoUnits with a null value.
            set
            {
                if (value == null && units != null)
                {
                    if (!DisableBackupOfUnitsForRunningJournals)
                    {
                        Backup();
                    }

                    units = null;
                    return;
                }
                if (units != null && units.Equals(value))
                {
                    return;
                }
                if (!DisableBackupOfUnitsForRunningJournals)
                {
                    Backup();
                }

                var flag = units != null;
                Numeric.Units.CopyIntoUnits(ref units, value, ref alternateUnits, !flag);
            }
        }

        public Numeric.IUnits OverrideMainUnitsSecondary
        {
            get
            {
                return unitsSecondary;
            }
            // Same rules as OverrideMainUnits, but paired with alternateUnitsSecondary.
            set
            {
                if (value == null && unitsSecondary != null)
                {
                    if (!DisableBackupOfUnitsForRunningJournals)
                    {
                        Backup();
                    }

                    unitsSecondary = null;
                    return;
                }
                if (unitsSecondary != null && unitsSecondary.Equals(value))
                {
                    return;
                }
                if (!DisableBackupOfUnitsForRunningJournals)
                {
                    Backup();
                }

                var flag = unitsSecondary != null;
                Numeric.Units.CopyIntoUnits(ref unitsSecondary, value, ref alternateUnitsSecondary, !flag);
            }
        }

        public Numeric.IUnits OverrideAlternateUnits
        {
            get
            {
                return alternateUnits;
            }
            // Mirror of OverrideMainUnits: alternateUnits is written while units is passed as its
            // pair, so the two fields are handed to CopyIntoUnits together from either side.
            set
            {
                if (value == null && alternateUnits != null)
                {
                    if (!DisableBackupOfUnitsForRunningJournals)
                    {
                        Backup();
                    }

                    alternateUnits = null;
                    return;
                }
                if (alternateUnits != null && alternateUnits.Equals(value))
                {
                    return;
                }

                if (!DisableBackupOfUnitsForRunningJournals)
                {
                    Backup();
                }

                var flag = alternateUnits != null;
                Numeric.Units.CopyIntoUnits(ref alternateUnits, value, ref units, !flag);
            }
        }

        public Numeric.IUnits OverrideAlternateUnitsSecondary
        {
            get
            {
                return alternateUnitsSecondary;
            }
            // Same rules as the other setters, with unitsSecondary passed as the pair, mirroring
            // OverrideMainUnitsSecondary.
            set
            {
                if (value == null && alternateUnitsSecondary != null)
                {
                    if (!DisableBackupOfUnitsForRunningJournals)
                    {
                        Backup();
                    }

                    alternateUnitsSecondary = null;
                    return;
                }
                if (alternateUnitsSecondary != null && alternateUnitsSecondary.Equals(value))
                {
                    return;
                }
                if (!DisableBackupOfUnitsForRunningJournals)
                {
                    Backup();
                }

                var flag = alternateUnitsSecondary != null;
                Numeric.Units.CopyIntoUnits(ref alternateUnitsSecondary, value, ref unitsSecondary, !flag);
            }
        }
    }
}
