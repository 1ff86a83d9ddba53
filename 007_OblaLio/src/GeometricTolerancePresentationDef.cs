/*
 * Holds the definition of a geometric tolerance presentation: an editable, ordered list of feature
 * control frames, a composite-frame flag, an optional projected tolerance zone and an optional
 * between pair. Each list mutator and each setter, apart from setters given a value equal to the
 * current one, calls Changed. IsChanged reports that flag and clears it, so a consumer polling it
 * learns whether the structure moved since its last poll. Evaluations come from CreateEvaluation
 * and copies from Clone and MakeSameAs. GetObjectData tags persisted data as
 * GeometricTolerancePresentationDef_v1, and SetObjectData reads that form back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Serialization;
using OblaLio.Collections;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Object for projecting a geometric tolerance onto geometry. Geometric tolerances are stored
    /// in the document as text notes, the attributes in this object indicate how the note haandles
    /// unknown parameter text.
    /// </summary>
    [Serializable]
    public class GeometricTolerancePresentationDef : Definition, IGeometricTolerancePresentationDef
    {
        /// <summary>
        /// Frames in order; a frame's position here is the index used by the indexer, Insert,
        /// RemoveAt and CompartmentString callers walking the list.
        /// </summary>
        private List<FeatureControlFrame> featureControlFrames = new List<FeatureControlFrame>();
        private bool compositeFrame;
        private ProjectedToleranceZone? projectedToleranceZone;

        /// <summary>
        /// Not persisted, and it starts true, so a freshly constructed definition reports a change
        /// on its first IsChanged read.
        /// </summary>
        [NonSerialized]
        private bool changed = true;

        /// <summary>
        /// Null when no between pair is set; the setter compares pairs with Equals.
        /// </summary>
        private Pair<string, string>? between;

        public GeometricTolerancePresentationDef(IDefinition parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Copies everything through MakeSameAs, including the other definition's changed flag.
        /// </summary>
        protected GeometricTolerancePresentationDef(GeometricTolerancePresentationDef other)
            : base(other)
        {
            this.MakeSameAs(other);
        }

        /// <summary>
        /// Hides the base method to give a typed result; the cast assumes the base hands back the
        /// evaluation built by CreateEvaluation.
        /// </summary>
        public new IGeometricTolerancePresentation GetEvaluation(IEvalContext context)
        {
            return (IGeometricTolerancePresentation)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new GeometricTolerancePresentation(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new GeometricTolerancePresentationDef(this);
        }

        #region Serialization

        /// <summary>
        /// Leaves the fields at their initial values until SetObjectData fills them from the v1
        /// data.
        /// </summary>
        protected internal GeometricTolerancePresentationDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Writes the frames as an array plus the three other values under fixed keys;
        /// SetObjectData later reads the same names back from the v1 data object.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Because unknown structs cannot yet be deserialized, we cannot add a custom struct list.
            // Instead, we use an array and copy it.

            FeatureControlFrame[] featureControlFrame_Values = new FeatureControlFrame[featureControlFrames.Count];

            info.AddValue("featureControlFrame_Values", featureControlFrame_Values);

            // Walks the list in order, so array slot i holds frame i and the order survives a
            // round trip.
            int featureControlFrame_Count = 0;

            foreach (FeatureControlFrame value in featureControlFrames)
            {
                featureControlFrame_Values[featureControlFrame_Count++] = value;
            }

            info.AddValue("compositeFrame", compositeFrame);
            info.AddValue("projectedToleranceZone", projectedToleranceZone);
            info.AddValue("between", between);

            // Tags the stored data with the v1 type so that reading goes through that type and
            // then SetObjectData.
            DeserializationProxy.SetType(info, typeof(GeometricTolerancePresentationDef_v1));
        }

        internal void SetObjectData(GeometricTolerancePresentationDef_v1 data)
        {
            // Builds a new list from the stored array; the changed flag is left as it is.
            featureControlFrames = new List<FeatureControlFrame>(data.featureControlFrame_Values);

            compositeFrame = data.compositeFrame;
            projectedToleranceZone = data.projectedToleranceZone;
            between = data.between;
        }

        #endregion

        #region IList implementation

        /// <summary>
        /// Always call this before making any change to the frames or the exposed properties
        /// </summary>
        private void Changed()
        {
            changed = true;
        }

        public FeatureControlFrame this[int index]
        {
            get
            {
                return featureControlFrames[index];
            }
            set
            {
                // Only an in-range index is checked for an equal value; assigning a frame equal to
                // the current one returns without marking a change.
                if ((index > -1) && (index < featureControlFrames.Count))
                {
                    if (featureControlFrames[index].Equals(value))
                    {
                        return;
                    }
                }

                Changed();

                featureControlFrames[index] = value;
            }
        }

        public int IndexOf(FeatureControlFrame item)
        {
            return featureControlFrames.IndexOf(item);
        }

        public void Insert(int index, FeatureControlFrame item)
        {
            Changed();

            featureControlFrames.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            Changed();

            featureControlFrames.RemoveAt(index);
        }

        public int Count
        {
            get { return featureControlFrames.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(FeatureControlFrame item)
        {
            Changed();

            featureControlFrames.Add(item);
        }

        public void Clear()
        {
            Changed();

            featureControlFrames.Clear();
        }

        public bool Contains(FeatureControlFrame item)
        {
            return featureControlFrames.Contains(item);
        }

        public void CopyTo(FeatureControlFrame[] array, int arrayIndex)
        {
            featureControlFrames.CopyTo(array, arrayIndex);
        }

        public bool Remove(FeatureControlFrame item)
        {
            // Marks a change before the removal, whether or not the item is found.
            Changed();

            return featureControlFrames.Remove(item);
        }

        public IEnumerator<FeatureControlFrame> GetEnumerator()
        {
            return featureControlFrames.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return featureControlFrames.GetEnumerator();
        }

        #endregion

        public bool CompositeFrame
        {
            get
            {
                return compositeFrame;
            }
            set
            {
                // Assigning the current value is a no-op and leaves the changed flag alone.
                if (compositeFrame == value)
                {
                    return;
                }

                Changed();

                compositeFrame = value;
            }
        }

        public ProjectedToleranceZone? ProjectedToleranceZone
        {
            get
            {
                return projectedToleranceZone;
            }
            set
            {
                // Null to null is no change.
                if (!projectedToleranceZone.HasValue && !value.HasValue)
                {
                    return;
                }

                if (projectedToleranceZone.HasValue && value.HasValue)
                {
                    // Zones are compared by Height only, so replacing a zone of height "5" with
                    // another of height "5" is treated as no change.
                    if (projectedToleranceZone.Value.Height == value.Value.Height)
                    {
                        return;
                    }
                }

                Changed();

                projectedToleranceZone = value;
            }
        }

        public Pair<string, string>? Between
        {
            get { return between; }
            set
            {
                // Null to null is no change.
                if (!between.HasValue && !value.HasValue)
                {
                    return;
                }

                if (between.HasValue && value.HasValue)
                {
                    // Two set pairs that are Equal count as no change; null to set or set to null
                    // always marks a change.
                    if (between.Value.Equals(value.Value))
                    {
                        return;
                    }
                }

                Changed();

                between = value;
            }
        }

        /// <summary>
        /// Set to true whenever a change is made to one of the exposed collections or variables. Reset it
        /// by calling IsChanged to determine if the structure of the object has changed.
        /// </summary>
        public bool IsChanged
        {
            get
            {
                // Reading clears the flag: after Add, the first read returns true and a second
                // read returns false unless another change came in between.
                bool wasChanged = changed;

                if (changed)
                {
                    changed = false;
                }

                return wasChanged;
            }
        }

        #region IGeometricTolerancePresentationDef implementation

        /// <summary>
        /// Replaces this definition's state with a copy of other's: frames in the same order, the
        /// flag, a new zone and a new pair built from other's values.
        /// </summary>
        public void MakeSameAs(IGeometricTolerancePresentationDef other)
        {
            featureControlFrames.Clear();

            // Enumerates other directly to get its frames in order.
            foreach (FeatureControlFrame value in other)
            {
                featureControlFrames.Add(value);
            }

            compositeFrame = other.CompositeFrame;

            if (other.ProjectedToleranceZone.HasValue)
            {
                // A new zone carrying other's height, rather than other's zone instance.
                projectedToleranceZone = new ProjectedToleranceZone(other.ProjectedToleranceZone.Value.Height);
            }
            else
            {
                projectedToleranceZone = null;
            }

            if (other.Between.HasValue)
            {
                between = new Pair<string, string>(other.Between.Value.First, other.Between.Value.Second);
            }
            else
            {
                between = null;
            }

            // Copies other's changed flag instead of marking a change; other must be a
            // GeometricTolerancePresentationDef for this cast.
            this.changed = ((GeometricTolerancePresentationDef)other).changed;
        }

        #endregion
    }

    [Serializable]
    public struct ProjectedToleranceZone
    {
        private string height;

        public ProjectedToleranceZone(string height)
        {
            this.height = height;
        }

        public string Height
        {
            get { return height; }
            set { height = value; }
        }
    }

    [Serializable]
    public struct FeatureControlFrame
    {
        private static readonly string[] compartmentsNames;

        private ExtensibleEnum<GeometricCharacteristicSymbol>? symbol;
        private string tolerance1;
        private string tolerance2;
        private string datum1;
        private string datum2;
        private string datum3;

        /// <summary>
        /// The default value: its symbol is null, so IsEmpty is true and every compartment string
        /// is empty.
        /// </summary>
        public static readonly FeatureControlFrame Empty;

        static FeatureControlFrame()
        {
            // The order here matches the indexes CompartmentString takes: 0 is the symbol, 1 and 2
            // the tolerances, 3 to 5 the datums.
            compartmentsNames = new string[]
            {
                "Symbol",
                "Tolerance1",
                "Tolerance2",
                "Datum1",
                "Datum2",
                "Datum3"
            };
        }

        public static string[] CompartmentNames
        {
            get { return FeatureControlFrame.compartmentsNames; }
        }

        /// <summary>
        /// Null compartments and indexes outside 0 to 5 give an empty string; for a frame whose
        /// datum1 is "A", index 3 gives "A" and index 6 gives "".
        /// </summary>
        public string CompartmentString(int index)
        {
            switch (index)
            {
                // The symbol compartment is rendered through GDTSymbolUnicodeHelper rather than
                // stored as text.
                case 0: return this.symbol == null ? string.Empty : GDTSymbolUnicodeHelper.GetGDTString((GeometricCharacteristicSymbol)this.symbol.Value);
                case 1: return this.tolerance1 == null ? string.Empty : this.tolerance1;
                case 2: return this.tolerance2 == null ? string.Empty : this.tolerance2;
                case 3: return this.datum1 == null ? string.Empty : this.datum1;
                case 4: return this.datum2 == null ? string.Empty : this.datum2;
                case 5: return this.datum3 == null ? string.Empty : this.datum3;

                default: return string.Empty;
            }
        }

        /// <summary>
        /// A frame counts as empty only when no symbol is set; tolerance and datum texts are not
        /// checked.
        /// </summary>
        public bool IsEmpty
        {
            get { return this.symbol == null; }
        }

        public FeatureControlFrame(GeometricCharacteristicSymbol symbol, string tolerance1, string tolerance2, string datum1, string datum2, string datum3)
        {
            this.symbol = symbol;
            this.tolerance1 = tolerance1;
            this.tolerance2 = tolerance2;
            this.datum1 = datum1;
            this.datum2 = datum2;
            this.datum3 = datum3;
        }

        /// <summary>
        /// Reading this on an empty frame throws, since Value of a null nullable throws
        /// InvalidOperationException; check IsEmpty first.
        /// </summary>
        public GeometricCharacteristicSymbol Symbol
        {
            get { return (GeometricCharacteristicSymbol)this.symbol.Value; }
        }

        public string[] Tolerances
        {
            // A new two-element array on each read, with null tolerances replaced by empty
            // strings.
            get { return new string[] { (this.tolerance1 == null ? string.Empty : this.tolerance1), (this.tolerance2 == null ? string.Empty : this.tolerance2) }; }
        }

        public string[] Datums
        {
            // A new three-element array on each read, datum1 to datum3 in order, with nulls
            // replaced by empty strings.
            get { return new string[] { (this.datum1 == null ? string.Empty : this.datum1), (this.datum2 == null ? string.Empty : this.datum2), (this.datum3 == null ? string.Empty : this.datum3) }; }
        }
    }
}
