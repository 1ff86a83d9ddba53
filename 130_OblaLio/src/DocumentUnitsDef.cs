using OblaLio.Numeric;
using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio
{
	[Serializable()]
	[Lightweight]
	public class DocumentUnitsDef : ObjectUnitsDef, IDocumentUnitsDef, ISerializable, IDeserializationCallback
	{
		private Units units;
		private Units unitsSecondary;
		private Units alternateUnits;
		private Units alternateUnitsSecondary;

		public DocumentUnitsDef(IDocumentSettingsDef parent, IUnits units, IUnits alternateUnits, IUnits unitsSecondary, IUnits alternateUnitsSecondary)
			: base(parent)
		{
			// Only the main and alternate units are null-checked here; the secondaries are copied
			// without a check.
			Argument.IsNotNull("units", units);
			Argument.IsNotNull("alternateUnits", alternateUnits);

			this.units = units.CreateLocalCopy();
			this.alternateUnits = alternateUnits.CreateLocalCopy();
			this.unitsSecondary = unitsSecondary.CreateLocalCopy();
			this.alternateUnitsSecondary = alternateUnitsSecondary.CreateLocalCopy();
		}

		protected DocumentUnitsDef(DocumentUnitsDef other)
			: base(other)
		{
			// The base copy constructor may already have set these fields. Existing instances are
			// overwritten in place, and a null in the source leaves the target field as it is.
			if (this.units == null && other.units != null)
			{
				this.units = other.units.CreateLocalCopy();
			}
			else if (this.units != null && other.units != null)
			{
				this.units.CopyFrom(other.units);
			}

			if (this.unitsSecondary == null && other.unitsSecondary != null)
			{
				this.unitsSecondary = other.unitsSecondary.CreateLocalCopy();
			}
			else if (this.unitsSecondary != null && other.unitsSecondary != null)
			{
				this.unitsSecondary.CopyFrom(other.unitsSecondary);
			}

			if (this.alternateUnits == null && other.alternateUnits != null)
			{
				this.alternateUnits = other.alternateUnits.CreateLocalCopy();
			}
			else if (this.alternateUnits != null && other.alternateUnits != null)
			{
				this.alternateUnits.CopyFrom(other.alternateUnits);
			}

			if (this.alternateUnitsSecondary == null && other.alternateUnitsSecondary != null)
			{
				this.alternateUnitsSecondary = other.alternateUnitsSecondary.CreateLocalCopy();
			}
			else if (this.alternateUnitsSecondary != null && other.alternateUnitsSecondary != null)
			{
				this.alternateUnitsSecondary.CopyFrom(other.alternateUnitsSecondary);
			}
		}

		protected internal override bool ShouldMerge(IDocument newDoc)
		{
			// This definition is never merged into a newly created document.
			return false;
		}

		public new IDocumentUnits GetEvaluation(IEvalContext context)
		{
			return (IDocumentUnits)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new DocumentUnits(context, this);
		}

		/// <summary>see ICloneable.Clone</summary>
		public sealed override IDefinition Clone()
		{
			return new DocumentUnitsDef(this);
		}

		#region ISerializable Members

		protected internal DocumentUnitsDef(IDeserializationProxy proxy) : base(proxy)
		{ }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("units", this.units);
			info.AddValue("alternateUnits", this.alternateUnits);
			info.AddValue("unitsSecondary", this.unitsSecondary);
			info.AddValue("alternateUnitsSecondary", this.alternateUnitsSecondary);
			// The stream records the DocumentUnitsDef_v1 proxy type, which comes back in through
			// SetObjectData. Renaming the four keys above would break reading of saved files.
			DeserializationProxy.SetType(info, typeof(DocumentUnitsDef_v1));
		}

		#endregion

		internal void SetObjectData(DocumentUnitsDef_v1 data)
		{
			this.units = data.units;
			this.alternateUnits = data.alternateUnits;
			this.unitsSecondary = data.unitsSecondary;
			this.alternateUnitsSecondary = data.alternateUnitsSecondary;
		}

		/// <summary>
		/// Grid upgrades run before the secondary and extended-display upgrades, so the later steps
		/// work on the corrected units. The later steps may replace the fields with fresh copies.
		/// </summary>
		public void OnDeserialization(object sender)
		{
			// For legacy purposes, we need to process some things that were done during version 40-111 storage.
			// This is tricky, because it depends on the file version, and doing things like update the settings
			// out from under the Undo/saving system introduces more problems.  Anyway, let's give it a
			// try.  The first time this doc is loaded is when base.Document will be the doc, all other times
			// it will load the cached settings (which are clean? no.)
			DocumentUnitHelper.UpgradeGridSettings(base.Document, units);
			DocumentUnitHelper.UpgradeGridSettings(base.Document, alternateUnits);

			DocumentUnitHelper.TryUpgradeUnitsWithSecondaryUnitsChanges(base.Document, ref units, ref unitsSecondary, ref alternateUnits, ref alternateUnitsSecondary);
			DocumentUnitHelper.TryUpgradeUnitsWithExtendedDisplayChanges(base.Document, ref units, ref unitsSecondary, ref alternateUnits, ref alternateUnitsSecondary);
		}

		#region IObjectUnitsDef Members

		public IUnits Units
		{
			get { return this.units; }
			set
			{
				Argument.IsNotNull("value", value);
				// An equal value returns early, so no backup is taken and no change is made.
				if (this.units.Equals(value))
				{
					// avoid changing globally
					return;
				}

				// don't backup units in a running journal, see TFS 16103 for details (editor loses its editing/acquired status,
				// since it is tracking backups)
				if (!ObjectUnitsDef.DisableBackupOfUnitsForRunningJournals)
				{
					Backup();
				}
				// The fourth argument is false. The alternate field is passed by ref, so setting
				// one kind may also replace its paired kind; setters for the alternate kinds pass
				// the main field the same way.
				OblaLio.Numeric.Units.CopyIntoUnits(ref units, value, ref alternateUnits, false);
			}
		}

		public IUnits UnitsSecondary
		{
			get { return this.unitsSecondary; }
			set
			{
				Argument.IsNotNull("value", value);
				if (this.unitsSecondary.Equals(value))
				{
					// avoid changing globally
					return;
				}


				// don't backup units in a running journal, see TFS 16103 for details (editor loses its editing/acquired status,
				// since it is tracking backups)
				if (!ObjectUnitsDef.DisableBackupOfUnitsForRunningJournals)
				{
					Backup();
				}
                OblaLio.Numeric.Units.CopyIntoUnits(ref unitsSecondary, value, ref alternateUnitsSecondary, false);
			}
		}

		public IUnits AlternateUnits
		{
			get { return this.alternateUnits; }
			set
			{
				Argument.IsNotNull("value", value);
				if (this.alternateUnits.Equals(value))
				{
					// avoid changing globally
					return;
				}

				// don't backup units in a running journal, see TFS 16103 for details (editor loses its editing/acquired status,
				// since it is tracking backups)
				if (!ObjectUnitsDef.DisableBackupOfUnitsForRunningJournals)
				{
					Backup();
				}
				OblaLio.Numeric.Units.CopyIntoUnits(ref alternateUnits, value, ref units, false);
			}
		}

		public IUnits AlternateUnitsSecondary
		{
			get { return this.alternateUnitsSecondary; }
			set
			{
				Argument.IsNotNull("value", value);
				if (this.alternateUnitsSecondary.Equals(value))
				{
					// avoid changing globally
					return;
				}

				// don't backup units in a running journal, see TFS 16103 for details (editor loses its editing/acquired status,
				// since it is tracking backups)
				if (!ObjectUnitsDef.DisableBackupOfUnitsForRunningJournals)
				{
					Backup();
				}
                OblaLio.Numeric.Units.CopyIntoUnits(ref alternateUnitsSecondary, value, ref unitsSecondary, false);
			}
		}

		#endregion
	}
}
