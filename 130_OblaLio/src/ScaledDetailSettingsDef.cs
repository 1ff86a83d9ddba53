/*
 * Definition that stores a scale (default 1), an optional scale format and an in-memory list of
 * recent scales. Each setter that changes a value calls Backup before mutating it. The scale
 * setter also pushes the previous scale and format into the recent list. Serialization writes only
 * scale and scaleFormat, tagged with the ScaledDetailSettingsDef_v1 type, and SetObjectData
 * restores them. The recent list is never serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	[Serializable]
	public class ScaledDetailSettingsDef : ObjectDetailSettingsDef, IScaledDetailSettingsDef, ISerializable
	{
		public ScaledDetailSettingsDef(IDefinition parent)
			: base(parent)
		{
		}

		protected ScaledDetailSettingsDef(ScaledDetailSettingsDef other)
			: base(other)
		{
			scale = other.scale;
			scaleFormat = other.scaleFormat;
			// The array reference is assigned, so a clone and its source hold the same
			// recentScales array until either replaces it.
			recentScales = other.recentScales;
		}

		public new IScaledDetailSettings GetEvaluation(IEvalContext context)
		{
			return (IScaledDetailSettings)base.GetEvaluation(context);
		}

		public override sealed IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new ScaledDetailSettings(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new ScaledDetailSettingsDef(this);
		}

		#region Serialization
		/// <summary>
		/// Field initializers run before this constructor, so scale is 1 until SetObjectData
		/// applies the loaded values.
		/// </summary>
		protected internal ScaledDetailSettingsDef(IDeserializationProxy proxy)
			: base(proxy)
		{ }

		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("scale", scale);
			info.AddValue("scaleFormat", scaleFormat);
			// The data is written under ScaledDetailSettingsDef_v1, whose scale and scaleFormat
			// fields SetObjectData reads back.
			DeserializationProxy.SetType(info, typeof(ScaledDetailSettingsDef_v1));
		}

		internal void SetObjectData(ScaledDetailSettingsDef_v1 data)
		{
			scale = data.scale;
			scaleFormat = data.scaleFormat;
		}
		#endregion

		double scale = 1;
		IScaleFormat scaleFormat;
		/// <summary>
		/// Excluded from binary and XML serialization, so a loaded definition starts with no recent
		/// scales.
		/// </summary>
		[NonSerialized]
		[System.Xml.Serialization.XmlIgnore]
		Pair<double, IScaleFormat>[] recentScales;

		#region IHasModifiableViewScaleDef Implementation

		/// <inheritdoc/>
		public double Scale
		{
			get { return scale; }
			set
			{
				// A value equal under EqualScales changes nothing: there is no backup and no
				// recent-scale entry.
				if (ScaleHelper.EqualScales(value, scale))
					return;

				// An invalid scale throws before any state is touched.
				if (!ScaleHelper.IsValidScale(value))
				{
					throw new FormatException(ScaleHelper.GetInvalidScaleFormatErrorMessage(value));
				}

				Backup();
				// The outgoing scale and format are saved, not the new ones.
				recentScales = ScaleHelper.SaveRecentScale(recentScales, scale, scaleFormat);
				scale = value;
			}
		}

		/// <inheritdoc/>
		public IScaleFormat ScaleFormat
		{
			get { return scaleFormat; }
			set
			{
				// Null is accepted silently only while no format is set. Clearing an existing
				// format throws NullReferenceException.
				if (value == null)
				{
					if (scaleFormat != null)
						throw new NullReferenceException();
					return;
				}
				if (scaleFormat != null && scaleFormat.Equals(value))
					return;
				Backup();
				scaleFormat = value;
			}
		}

		/// <summary>
		/// Returns a list of scale and associated scale format pairs that represents the scales recently used in this document.
		/// </summary>
		public IList<Pair<double, IScaleFormat>> RecentScales
		{
			// A null array yields the shared empty list; otherwise callers get a read-only wrapper
			// over the array.
			get { return recentScales == null ? 
				 EmptyList<Pair<double, IScaleFormat>>.Default : 
				 new ReadOnlyListWrapper<Pair<double, IScaleFormat>>(recentScales); }
		}

		/// <summary>
		/// Clears the list of recently used scales.
		/// </summary>
		public void PurgeRecentScales()
		{
			// An already empty list causes no backup.
			if (recentScales == null || recentScales.Length < 1)
				return;

			Backup();
			recentScales = null;
		}
		#endregion
	}
}
