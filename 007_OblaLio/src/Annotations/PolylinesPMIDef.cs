using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using OblaLio.Geometry;

using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Object that represents a list of Polylines (lists of list of points) to save and display as PMI.
    /// </summary>
    [Serializable]
    public class PolylinesPMIDef : AnnotationDef, IPolylinesPMIDef
    {
        private string name = string.Empty;
        private List<List<Point3D>> polylines = new List<List<Point3D>>();
        private Dictionary<string, byte[]> savedAttributes = new Dictionary<string, byte[]>();        

        /// <summary>
        /// Constructor instantiating a Definition of PMIPolylines.
        /// </summary>
        /// <param name="parent">The document to which the PolylinesPMIDef belongs.</param>
        /// <param name="name">Name of the Definition Polylines.</param>
        /// <param name="polylines">List of polylines, each given as a list of points.</param>
        public PolylinesPMIDef(OblaLio.IDefinition parent, string name, List<List<Point3D>> polylines)
            : base(parent, new FreeFrame(Frame.World))
        {
            // A null name is stored as an empty string, so Name never returns null.
            this.name = string.IsNullOrEmpty(name) ? string.Empty : name;
            foreach(var polyline in polylines)
            {
                // Each polyline is copied, so later changes to the caller's lists do not reach
                // this annotation.
                this.polylines.Add(new List<Point3D>(polyline));
            }
        }

        /// <summary>
        /// Copy Constructor (not available to clients).
        /// </summary>
        /// <param name="other">The PolylinesPMIDef to copy from.</param>
        protected PolylinesPMIDef(PolylinesPMIDef other) : base(other)
        {
            this.name = other.name;
            foreach (var polyline in other.polylines)
            {
                // The copy gets its own point lists and shares none with the source.
                this.polylines.Add(new List<Point3D>(polyline));
            }
            foreach (var attribute in other.savedAttributes)
            {
                this.savedAttributes[attribute.Key] = (byte[])attribute.Value.Clone();
            }
        }

        /// <summary>
        /// The Polylines object for the PolylinesPMIDef.
        /// </summary>
        /// <param name="context">Provides the document and timestamp for evaluation.</param>
        /// <returns>The IPolylinesPMI object that contains the document and timestamps and is the actual representation of the Polylines PMI.</returns>
        public new IPolylinesPMI GetEvaluation(IEvalContext context)
        {
            // The base result is cast through object to IPolylinesPMI; this holds for evaluations
            // made by CreateEvaluation below.
            return (IPolylinesPMI)(object)base.GetEvaluation(context);
        }

        public override double Width
        {
            // The annotation has no text box, so its size is fixed at zero and setters are
            // ignored.
            get { return 0.0; }
            set {}
        }

        public override double Height
        {
            get { return 0.0; }
            set {}
        }

        public override void UpdateAnnotationLayout()
        {
            base.UpdateAnnotationLayout();
        }

        #region IDefinition implementation
        /// <summary>
        /// This method creates a PolylinesPMIEvaluation object, which is the program
        /// representation of the PolylinesPMIDef.
        /// </summary>
        /// <param name="context">An IEvalContext, which gives access to the history and future steps of
        ///  a parametric model, etc.</param>
        /// <returns>An IEvaluation, representing this annotation in the given context.</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new PolylinesPMI(context, this);
        }

        /// <summary>
        /// This method creates a copy of this PolylinesPMIDef and is used by the UI and API
        /// to create new Definition objects using an existing one.
        /// </summary>
        /// <returns>A new IDefinition, which is a copy of this PolylinesPMIDef.</returns>
        public sealed override IDefinition Clone() 
        {
            return new PolylinesPMIDef(this);
        }
        #endregion

        /// <summary>
        /// This method describes how the annotation should update when changes to the model occur.
        /// </summary>
        /// <returns>True if this annotation should stay active, false if it should be
        /// deleted because the annotation is no longer valid given the model changes.</returns>
        public override bool Update()
        {
            if (!base.Update())
            {
                return false;
            }

            return true;
        }

        #region Serialization
        /// <summary>
        /// This method is part of the Serialization API for the PolylinesPMIDef.
        /// </summary>
        /// <param name="proxy">The DeserializationProxy that will provide the
        /// appropriate constructor to deserialize this object.</param>
        protected internal PolylinesPMIDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// This method is part of the Serialization API for the PolylinesPMIDef and
        /// saves the PolylinesPMIDef-specific object data to the SerializationInfo. 
        /// This method is called by the Serialization API.
        /// </summary>
        /// <param name="info">The SerializationInfo is used to add the data to be
        /// saved to the file.</param>
        /// <param name="context">This makes it clear why the object is being 
        /// serialized, but is normally ignored in OblaLio.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // serialize object data
            info.AddValue("name", this.name);

            // save polylines
            int nAllPoints = 0;
            // Polylines are flattened: one point count per polyline plus a single array of
            // coordinates.
            int[] nPolylinePoints = new int[this.polylines.Count];

            // iterate over all polylines to check each size and count all points
            int itPL = 0;
            foreach(var polyline in this.polylines)
            {
                nPolylinePoints[itPL++] = polyline.Count;
                // Three doubles per point; e.g. polylines of 2 and 3 points give counts [2, 3] and
                // 15 values.
                nAllPoints += 3 * polyline.Count;
            }

            // save all values of points in one array
            double[] pValues = new double[nAllPoints];
            // The index is reused as the write position in pValues, so it must restart at zero.
            itPL = 0;
            // iterate over all polylines
            foreach (var polyline in this.polylines)
            {
                // iterate over all points in polyline
                foreach (var point in polyline)
                {
                    // save each point (first X, then Y and finally Z)
                    pValues[itPL++] = point.X;
                    pValues[itPL++] = point.Y;
                    pValues[itPL++] = point.Z;
                }
            }

            // save all data to SerializationInfo structure
            info.AddValue("nPoints", nPolylinePoints);
            info.AddValue("polylinesValues", pValues);

            // save attributes
            // save keys first
            string[] keys = this.savedAttributes.Keys.ToArray();
            int[] lenOfKey = new int[keys.Length];

            int totalKeyLen = 0;
            // iterate over keys
            for (int itKeys = 0; itKeys < keys.Length; ++itKeys)
            {
                // Length counts UTF-16 chars, and each char is written as its own int below; e.g.
                // keys "ab" and "c" give lengths [2, 1] and 3 ints in total.
                lenOfKey[itKeys] = keys[itKeys].Length;
                totalKeyLen += keys[itKeys].Length;
            }
            int[] keysChars = new int[totalKeyLen];
            itPL = 0;
            // save keys-chars
            for (int itKeys = 0; itKeys < keys.Length; ++itKeys)
            {
                for (int itChars = 0; itChars < keys[itKeys].Length; ++itChars)
                {
                    // One int per char, with no encoding step, so the array is exactly totalKeyLen
                    // long.
                    keysChars[itPL++] = Convert.ToInt32(keys[itKeys][itChars]);
                }
            }

            // save all data to SerializationInfo structure
            info.AddValue("savedAttributesKeysLengths", lenOfKey);
            info.AddValue("savedAttributesKeys", keysChars);

            int totalLenOfAttributes = 0;
            // Values are stored as one flat byte array with a separate length per entry; e.g.
            // values of 4 and 0 bytes give lengths [4, 0] and a 4-byte array.
            int[] lenOfValues = new int[this.savedAttributes.Count];
            itPL = 0;
            // chech lengths of all attributes values
            foreach (var value in this.savedAttributes.Values)
            {
                lenOfValues[itPL++] = value.Length;
                totalLenOfAttributes += value.Length;
            }
            byte[] attributes = new byte[totalLenOfAttributes];
            itPL = 0;
            // save all attributes values
            foreach (var value in this.savedAttributes.Values)
            {
                foreach (var aValue in value)
                {
                    attributes[itPL++] = aValue;
                }
            }

            // save all data to SerializationInfo structure
            info.AddValue("savedAttributesLengths", lenOfValues);
            info.AddValue("savedAttributesValues", attributes);

            // Deserialization goes through PolylinesPMIDef_v1, which receives these field names;
            // renaming a key here breaks reading of saved files.
            DeserializationProxy.SetType(info, typeof(PolylinesPMIDef_v1));
        }

        /// <summary>
        /// This method is part of the Serialization API for the PolylinesPMIDef and
        /// is called by the Serialization API during deserizalition.
        /// </summary>
        /// <param name="data">The struct contains POD data (only) that is read or written to track.</param>
        internal void SetObjectData(PolylinesPMIDef_v1 data)
        {
            this.name = data.name;

            // read polylines data
            int itValue = 0, itPl;
            foreach (var polyline in data.nPoints)
            {
                // Rejects a negative count or one needing more than the remaining values; e.g. 7
                // values left allow at most 7 / 3 = 2 points, so the three indexed reads below
                // stay in range.
                if (polyline < 0 || polyline > (data.polylinesValues.Length - itValue) / 3)
                {
                    throw new SerializationException("Polyline point count exceeds the stored point values.");
                }
                List<Point3D> pl = new List<Point3D>();
                for (int itP = 0; itP < polyline; ++itP)
                {
                    // The three reads run left to right, so X, Y and Z come back in the order
                    // GetObjectData wrote them.
                    pl.Add(new Point3D(data.polylinesValues[itValue++], data.polylinesValues[itValue++], data.polylinesValues[itValue++]));
                }
                this.polylines.Add(pl);
            }

            // read attributes data
            itValue = 0;
            itPl = 0;
            
            // Key lengths and value lengths share one index below, so there must be at least one
            // key length per stored value.
            if (data.savedAttributesKeysLengths.Length < data.savedAttributesLengths.Length)
            {
                throw new SerializationException("Attribute key lengths do not match the attribute count.");
            }

            // iterate over keys lengths
            for (int itAttrLen = 0; itAttrLen < data.savedAttributesLengths.Length; ++itAttrLen)
            {
                int keyLength = data.savedAttributesKeysLengths[itAttrLen];
                // The key is read from a running offset into the flat character array; a negative
                // length or one running past the end is rejected before any read.
                if (keyLength < 0 || keyLength > data.savedAttributesKeys.Length - itPl)
                {
                    throw new SerializationException("Attribute key length exceeds the stored key characters.");
                }

                string key = string.Empty;
                for (int itKeyLen = 0; itKeyLen < keyLength; ++itKeyLen)
                {
                    // Each int becomes a string through ConvertFromUtf32, which throws for
                    // surrogate code points, so a key written from a lone surrogate char cannot be
                    // read back.
                    key += char.ConvertFromUtf32(data.savedAttributesKeys[itPl++]);
                }

                int attrLength = data.savedAttributesLengths[itAttrLen];
                // Same bounds rule as for keys: the value length must fit in what is left of the
                // flat byte array.
                if (attrLength < 0 || attrLength > data.savedAttributesValues.Length - itValue)
                {
                    throw new SerializationException("Attribute value length exceeds the stored attribute values.");
                }

                byte[] attrValue = new byte[attrLength];
                for (int itAttrVal = 0; itAttrVal < attrLength; ++itAttrVal)
                {
                    attrValue[itAttrVal] = data.savedAttributesValues[itValue++];
                }
                // Assigning by indexer lets a repeated key overwrite the earlier value instead of
                // throwing.
                this.savedAttributes[key] = attrValue;
            }
        }
        /// <summary>
        /// This method is part of the Serialization API and is called when the object is
        /// completely deserialized and can be used to modify values or restore connections
        /// to other non-serialized objects. This method is for any other needed actions
        /// </summary>
        /// <param name="sender">This doesn't give any useful information since it's not
        /// generally used.</param>
        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);

            int version;
            if (OblaLio.Document.TryGetSavedVersion(Document, out version))
            {
            }
        }
        #endregion

        #region Properties and Fields

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Get / Set the polylines.
        /// </summary>
        public List<List<Point3D>> Polylines
        {
            get
            { 
                // Returns a deep copy; edits to the result change nothing until assigned back
                // through the setter.
                List<List<Point3D>> pls = new List<List<Point3D>>();
                foreach (var polyline in this.polylines)
                {
                    pls.Add(new List<Point3D>(polyline));
                }
                return pls; 
            }

            set
            {
                // Backup runs before the list is replaced, so the prior state can be restored.
                this.Backup();
                List<List<Point3D>> pls = new List<List<Point3D>>();
                foreach (var polyline in value)
                {
                    pls.Add(new List<Point3D>(polyline));
                }
                // The new value replaces the old list whole and keeps no reference to the caller's
                // lists.
                polylines = pls;
            }
        }

        /// <summary>
        /// Gets the saved attributes.
        /// </summary>
        public Dictionary<string, byte[]> SavedAttributes
        {
            // Returns the live dictionary, so callers' changes to it are saved with the document.
            get { return this.savedAttributes; }
        }
        #endregion

        #region IEvaluationProvider implementation

        /// <summary>
        /// Gets the evaluation of this definition. Will return 
        /// <see langword="null" /> if the document or the evalation context is not available.
        /// </summary>
        private PolylinesPMI PolylinesPMIEvaluation
        {
            get
            {
                IDocument document = this.Document;
                if (document == null)
                    return null;

                // Either a missing document or a missing context yields null rather than an
                // exception.
                IEvalContext context = DocManager.Instance.GetContext(document);
                if (context == null)
                    return null;

                // The as cast gives null if the evaluation for this Id is not a PolylinesPMI.
                return context.GetEvaluation(this.Id) as PolylinesPMI;
            }
        }

        /// <summary>
        /// Polylines PMI evaluation. Will return <see langword="null" />
        /// if the document is not available, or the annotation cannot be 
        /// evaluated in the 'current' timestamp.
        /// </summary>
        IPolylinesPMI IEvaluationProvider<IPolylinesPMI>.Evaluation
        {
            get { return PolylinesPMIEvaluation; }
        }

        /// <summary>
        /// Polylines PMI evaluation. Will return <see langword="null" />
        /// if the document is not available, or the annotation cannot be 
        /// evaluated in the 'current' timestamp.
        /// </summary>
        IEvaluation IEvaluationProvider.Evaluation
        {
            get { return PolylinesPMIEvaluation; }
        }
        #endregion

        #region IHasLayerDef 
        /// <summary>
        /// Get/Set the Layer id.
        /// </summary>
        ObjectId IHasLayerDef.LayerId
        {
            get { return base.LayerId; }
            set { base.LayerId = value; }
        }
        #endregion
    }
}
