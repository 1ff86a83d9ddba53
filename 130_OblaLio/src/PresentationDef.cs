/*
 * Definition-side root of the presentation section. It owns the decoration table, the layer and
 * appearance hue counters, and a change history. Each structural change to its children (add,
 * remove, reorder, adopt, id change) is recorded in the history as a caption back-reference change
 * state, except while the undo manager is rolling. Color generation steps a hue by 150 degrees
 * modulo 360, with a one-time override for the first layer from user settings. Serialization
 * writes the layer hue and the decoration table as parallel key and value arrays through
 * PresentationDef_v1.
 */
using System;
using System.Collections.Generic;
using OblaLio.Serialization;
using System.Linq;
using System.Runtime.Serialization;
using System.Drawing;
using OblaLio.Collections;
using Converter = System.Converter<OblaLio.ObjectId, OblaLio.ObjectId>;

namespace OblaLio
{
	[Serializable]
	[Lightweight]
	public class PresentationDef : Definition, IPresentationDef, ISectionRoot, IDefinition, ICloneable, IHasAttributeTableDef, ISerializable
	{
		private ChangeHistory changeHistory;

		private readonly Dictionary<string, Decoration> decorationTable = new Dictionary<string, Decoration>();

		/// <summary>
		/// True until the first GenerateLayerColor call. It is also cleared on deserialization, so
		/// only a new presentation uses the user's first-layer color.
		/// </summary>
		private bool firstLayer = true;

		private int nextLayerHue = Presentation.FirstLayerHue;

		/// <summary>
		/// Appearance hue counter, starting at 300 and not serialized, so a deserialized definition
		/// starts again from 300.
		/// </summary>
		private int nextAppearHue = 300;

		public PresentationDef(IDocument doc, DocSection section)
			: base(doc, section)
		{
		}

		/// <summary>
		/// The decoration table is rebuilt as a new dictionary with the same entries, so adding or
		/// removing keys in the clone does not affect the source.
		/// </summary>
		protected PresentationDef(PresentationDef other)
			: base(other)
		{
			firstLayer = other.firstLayer;
			nextLayerHue = other.nextLayerHue;
			nextAppearHue = other.nextAppearHue;
			decorationTable = new Dictionary<string, Decoration>(other.decorationTable);
			changeHistory = other.changeHistory;
		}

		IPresentation IPresentationDef.GetEvaluation(IEvalContext context)
		{
			return (IPresentation)((IDefinition)this).GetEvaluation(context);
		}

		/// <summary>
		/// Calls Backup before mutating the counter. The hue advances by 150 modulo 360, so from
		/// 120 the returned hues run 120, 270, 60, 210. For the first layer with a non-empty user
		/// FirstLayerColor, that user color is returned instead. The hue then advances only if the
		/// user color has the same ARGB as the computed one, so a different user color leaves hue
		/// 120 for the next layer.
		/// </summary>
		Color IPresentationDef.GenerateLayerColor()
		{
			Backup();
			Color oblaLioColor = Presentation.GetOblaLioColor(nextLayerHue);
			if (!firstLayer || UserSettings.Default.FirstLayerColor.IsEmpty)
			{
				nextLayerHue = (nextLayerHue + 150) % 360;
			}
			else
			{
				int argb = oblaLioColor.ToArgb();
				oblaLioColor = UserSettings.Default.FirstLayerColor;
				if (oblaLioColor.ToArgb() == argb)
				{
					nextLayerHue = (nextLayerHue + 150) % 360;
				}
			}
			firstLayer = false;
			return oblaLioColor;
		}

		/// <summary>
		/// Steps the same way from 300, giving 300, 90, 240, 30 on successive calls.
		/// </summary>
		Color IPresentationDef.GenerateAppearanceColor()
		{
			Backup();
			Color oblaLioColor = Presentation.GetOblaLioColor(nextAppearHue);
			nextAppearHue = (nextAppearHue + 150) % 360;
			return oblaLioColor;
		}

		IDictionary<string, Decoration> IPresentationDef.DecorationTable => decorationTable;

		void ISectionRoot.OnDelete(IDefinition def)
		{
		}

		public override sealed IDefinition Clone()
		{
			return new PresentationDef(this);
		}

		public override sealed IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new Presentation(context, this);
		}

		/// <summary>
		/// Null change states are ignored and not passed to the history.
		/// </summary>
		protected override void RecordChange(ChangeState change)
		{
			if (change != null)
			{
				changeHistory.RecordChange(change);
			}
		}

		/// <summary>
		/// Skipped while the undo manager is rolling, so that replaying changes does not record new
		/// entries.
		/// </summary>
		private void RecordGeneralChildChangeIfNotRolling()
		{
			if (!UndoManagerBase.Instance.IsRolling)
			{
				RecordChange(WrapperDefBackReferenceTable<IPresentationDef, ICaptionDef>.GetChangeStateOnGeneralChildChange());
			}
		}

		public override ChangeState ChangeState
		{
			get
			{
				return changeHistory.CurrentState;
			}
			set
			{
				changeHistory.CurrentState = value;
			}
		}

		public IEnumerable<ChangeState> WalkChanges(ChangeState sinceState)
		{
			return changeHistory.WalkChanges(sinceState);
		}

		protected internal override void AdjustObjectIds(Converter convertOldIdToNewId)
		{
			base.AdjustObjectIds(convertOldIdToNewId);
			RecordGeneralChildChangeIfNotRolling();
		}

		/// <summary>
		/// Additions and removals record a change state built from the specific child. The other
		/// structural hooks record only the general child-change state.
		/// </summary>
		protected override void ChildAdded(IDefinition child)
		{
			base.ChildAdded(child);
			if (!UndoManagerBase.Instance.IsRolling)
			{
				RecordChange(WrapperDefBackReferenceTable<IPresentationDef, ICaptionDef>.GetChangeStateOnChildAdded(child));
			}
		}

		protected override void ChildIdChanged(ObjectId oldId, ObjectId newId)
		{
			base.ChildIdChanged(oldId, newId);
			RecordGeneralChildChangeIfNotRolling();
		}

		protected override void ChildRemoved(IDefinition child, int originalIndex)
		{
			base.ChildRemoved(child, originalIndex);
			if (!UndoManagerBase.Instance.IsRolling)
			{
				RecordChange(WrapperDefBackReferenceTable<IPresentationDef, ICaptionDef>.GetChangeStateOnChildRemoved(child));
			}
		}

		protected override void ChildrenAdopted(IDefinition other, IEnumerable<ObjectId> adoptedChildren)
		{
			base.ChildrenAdopted(other, adoptedChildren);
			RecordGeneralChildChangeIfNotRolling();
		}

		protected override void ChildrenReordered(IList<ObjectId> oldOrder)
		{
			base.ChildrenReordered(oldOrder);
			RecordGeneralChildChangeIfNotRolling();
		}

		protected override void IdChanged(ObjectId oldId, ObjectId newId)
		{
			base.IdChanged(oldId, newId);
			RecordGeneralChildChangeIfNotRolling();
		}

		protected internal PresentationDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		/// <summary>
		/// Only nextLayerHue and the decoration table are written, not firstLayer or nextAppearHue.
		/// Keys and values are written as separate arrays that SetObjectData pairs by index.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("nextLayerHue", nextLayerHue);
			info.AddValue("decorationTableKeys", decorationTable.Keys.ToArray());
			info.AddValue("decorationTableValues", decorationTable.Values.ToArray());
			OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.PresentationDef_v1));
		}

		/// <summary>
		/// Pairs each key with the value at the same index, so the values array must be at least as
		/// long as the keys array. Dictionary.Add throws on a duplicate key. With no keys array the
		/// table stays empty.
		/// </summary>
		internal void SetObjectData(PresentationDef_v1 data)
		{
			firstLayer = false;
			nextLayerHue = data.nextLayerHue;
			if (data.decorationTableKeys != null)
			{
				for (int i = 0; i < data.decorationTableKeys.Length; i++)
				{
					decorationTable.Add(data.decorationTableKeys[i], data.decorationTableValues[i]);
				}
			}
		}
	}
}
