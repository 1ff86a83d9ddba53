/*
 * Holds one drawing sheet's scale setting: a scale factor, an optional display format, a flag
 * saying whether a scale was ever chosen, and a history of earlier scales. Each setter compares
 * the new value with the stored one first and calls Backup only when the state really changes, so
 * assigning an equal value does nothing. Changing Scale hands the old scale and format to
 * ScaleHelper to record in the history before overwriting them. CreateEvaluation wraps this
 * definition in a SheetScale, and GetEvaluation casts the base result to ISheetScale.
 * Serialization writes the three settings under the SheetScaleDef_v1 type, whose data
 * SetObjectData copies back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio.Drawing
{
    [LightweightAttribute]
    [Serializable]
    public class SheetScaleDef : Definition, ISheetScaleDef, IHasModifiableViewScaleDef
    {
        public SheetScaleDef(IDrawingSheetDef parent)
            : base(parent)
        {
            scale = 1.0;
            scaleFormat = null;
            scaleNeverSet = true;
        }

        public SheetScaleDef(IDrawingSheetDef parent, double scale, bool scaleNeverSet, IScaleFormat scaleFormat)
            : this(parent)
        {
            this.scale = scale;
            this.scaleFormat = scaleFormat;
            this.scaleNeverSet = scaleNeverSet;
        }

        /// <summary>
        /// Assigns the history array by reference, so the clone and the original refer to the same
        /// array until one of them replaces it.
        /// </summary>
        protected SheetScaleDef(SheetScaleDef other)
            : base(other)
        {
            scale = other.scale;
            scaleFormat = other.scaleFormat;
            scaleNeverSet = other.scaleNeverSet;
            recentScales = other.recentScales;
        }

        public new ISheetScale GetEvaluation(IEvalContext context)
        {
            var evaluation = base.GetEvaluation(context);
            return (ISheetScale)evaluation;
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SheetScale(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new SheetScaleDef(this);
        }

        /// <summary>
        /// Fields keep their initializer values (scale 1.0, never set true, no format) until
        /// SetObjectData copies in the stored ones.
        /// </summary>
        protected internal SheetScaleDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("scale", scale);
            info.AddValue("scaleFormat", scaleFormat);
            info.AddValue("scaleNeverSet", scaleNeverSet);
            // The recent-scale history is neither added here nor serializable, so it is empty
            // after a round trip.
            DeserializationProxy.SetType(info, typeof(SheetScaleDef_v1));
        }

        internal void SetObjectData(SheetScaleDef_v1 data)
        {
            scale = data.scale;
            scaleFormat = data.scaleFormat;
            scaleNeverSet = data.scaleNeverSet;
        }

        public double Scale
        {
            get { return scale; }
            set
            {
                // Equality is tested before validity, so an invalid value that equals the current
                // scale returns silently without raising an error.
                if (ScaleHelper.EqualScales(value, scale))
                {
                    return;
                }
                if (!ScaleHelper.IsValidScale(value))
                {
                    throw CommandException.Create(ScaleHelper.GetInvalidScaleFormatErrorMessage(value));
                }
                Backup();
                // Records the outgoing scale and format, not the incoming ones, before the new
                // value is stored.
                recentScales = ScaleHelper.SaveRecentScale(recentScales, scale, scaleFormat);
                scale = value;
            }
        }

        public IScaleFormat ScaleFormat
        {
            get { return scaleFormat; }
            set
            {
                // Null is accepted only while no format has been set; once a format exists,
                // assigning null throws instead of clearing it.
                if (value == null)
                {
                    if (scaleFormat != null)
                    {
                        throw new NullReferenceException();
                    }
                    return;
                }
                // When no format is stored yet, any non-null value is taken without comparison.
                if (scaleFormat != null && scaleFormat.Equals(value))
                {
                    return;
                }
                Backup();
                scaleFormat = value;
            }
        }

        public bool ScaleNeverSet
        {
            get { return scaleNeverSet; }
            set
            {
                // The flag may go from true to false but never back; assigning true after it has
                // been cleared throws, and assigning the current value skips Backup.
                if (!scaleNeverSet && value)
                {
                    throw new NotPossibleException();
                }
                if (scaleNeverSet != value)
                {
                    Backup();
                }
                scaleNeverSet = value;
            }
        }

        public IList<Pair<double, IScaleFormat>> RecentScales
        {
            get
            {
                // A null history yields the shared empty list; otherwise callers get a read-only
                // wrapper and cannot change the stored array through it.
                if (recentScales == null)
                {
                    return EmptyList<Pair<double, IScaleFormat>>.Default;
                }
                return new ReadOnlyListWrapper<Pair<double, IScaleFormat>>(recentScales);
            }
        }

        public void PurgeRecentScales()
        {
            // With nothing to clear, Backup is skipped.
            if (recentScales == null || recentScales.Length < 1)
            {
                return;
            }
            Backup();
            recentScales = null;
        }


        private double scale = 1.0;
        private IScaleFormat scaleFormat;
        private bool scaleNeverSet = true;
        [NonSerialized, XmlIgnore]
        private Pair<double, IScaleFormat>[] recentScales;
    }
}
