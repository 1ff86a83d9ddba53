/*
 * Defines a hole table annotation: it keeps monikers to the hole faces, to optional X and Y
 * reference faces, to a circular pattern and to datum features, plus a coordinate origin, labels
 * and two lists of column ids. The constructor picks the starting columns from which references
 * are present. Public setters and column edits call Backup before they change state, while the
 * internal setters replace fields directly. Serialization flattens every list into an array and
 * points the proxy at HoleTableDef_v1; SetObjectData then restores the fields, and
 * OnDeserialization reattaches the origin and labels to this definition.
 */
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Modeler;
using OblaLio.Pmi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    [Serializable]
    public class HoleTableDef : AnnotationDef, IHoleTableDef
    {
        /// <summary>
        /// Faces are held as monikers, not as the face objects, so the definition only stores
        /// references that are resolved elsewhere.
        /// </summary>
        List<IMoniker<INominalFace>> faces = new List<IMoniker<INominalFace>>();
        /// <summary>
        /// Reference faces for coordinates; the X and Y columns are added at construction only when
        /// both are set, or when a pattern or datum features give another reference.
        /// </summary>
        IMoniker<INominalFace> faceX = null;
        IMoniker<INominalFace> faceY = null;
        IMoniker<IPattern> circularPattern = null;
        /// <summary>
        /// Null means no datum features; when built by the constructor it holds exactly two
        /// entries, the first and last of the given collection.
        /// </summary>
        IList<IMoniker<IDatumFeature>> datumFeatures = null;
        /// <summary>
        /// Owned by this definition; it is built with a Backup callback so that its own edits
        /// snapshot this definition first.
        /// </summary>
        RectangularCoordinateOrigin origin;
        List<IHoleTableLabel> labels;
        /// <summary>
        /// Column ids are stored as raw ulong values and mapped back to column objects when read
        /// through Columns.
        /// </summary>
        List<ulong> columns;
        List<ulong> holeChartColumns;

        /// <summary>
        /// Faces must not be null, and datumFeatures must be null or non-empty, because First and
        /// Last throw on an empty sequence. The base gets a free frame at the world frame.
        /// </summary>
        public HoleTableDef(IDefinition parent, ICollection<INominalFace> faces, INominalFace faceX, INominalFace faceY,
            IPattern circularPattern, ICollection<IDatumFeature> datumFeatures) : 
            base(parent, new FreeFrame(Frame.World), null, null)
        {
            foreach (var face in faces)
            {
                this.faces.Add(face.Moniker);
            }
            this.faceX = faceX != null ? faceX.Moniker : null;
            this.faceY = faceY != null ? faceY.Moniker : null;
            this.circularPattern = circularPattern != null ? circularPattern.Moniker : null;
            // With datum features A, B, C this stores [A, C]; with only A it stores [A, A].
            this.datumFeatures = datumFeatures != null ? new List<IMoniker<IDatumFeature>>(new IMoniker<IDatumFeature>[] {
                datumFeatures.First().Moniker,
                datumFeatures.Last().Moniker}) 
                : null;
            origin = new RectangularCoordinateOrigin(this, new RectangularCoordinateOrigin.ParentBackup(Backup));
            labels = new List<IHoleTableLabel>();
            columns = new List<ulong>();
            columns.Add(HoleTableColumn.Hole.Id);
            // Example: faceX set, faceY null, no pattern and no datum features gives the columns
            // Hole, Description; setting faceY as well gives Hole, X, Y, Description.
            if((this.faceX != null && this.faceY != null) || this.circularPattern != null || this.datumFeatures != null)
            {
                columns.Add(HoleTableColumn.X.Id);
                columns.Add(HoleTableColumn.Y.Id);
            }
            columns.Add(HoleTableColumn.Description.Id);
            // Hole chart columns always start as Hole, Description, Qty, whatever references were
            // given.
            holeChartColumns = new List<ulong>();
            holeChartColumns.Add(HoleTableColumn.HoleChartHole.Id);
            holeChartColumns.Add(HoleTableColumn.HoleChartDescription.Id);
            holeChartColumns.Add(HoleTableColumn.HoleChartQty.Id);
        }

        /// <summary>
        /// Copy constructor: the moniker lists are new lists holding the same monikers, labels are
        /// rebuilt with this copy as parent, and nextId is taken from the source so labels created
        /// later continue its numbering.
        /// </summary>
        protected HoleTableDef(HoleTableDef other) : base(other)
        {
            nextId = 1000;
            this.faces = new List<IMoniker<INominalFace>>();
            foreach(IMoniker<INominalFace> face in other.faces)
            {
                this.faces.Add(face);
            }
            this.faceX = other.faceX;
            this.faceY = other.faceY;
            this.circularPattern = other.circularPattern;
            this.datumFeatures = other.datumFeatures != null ? new List<IMoniker<IDatumFeature>>(other.datumFeatures) : null;
            // The origin copy is bound to this definition and to its Backup, not to the source's.
            origin = new RectangularCoordinateOrigin(other.origin, this, new RectangularCoordinateOrigin.ParentBackup(Backup));
            labels = new List<IHoleTableLabel>();
            foreach (IHoleTableLabel label in other.labels)
            {
                labels.Add(new HoleTableLabel(label, this));
            }
            columns = new List<ulong>(other.columns);
            holeChartColumns = new List<ulong>(other.holeChartColumns);
            nextId = other.nextId;
        }

        /// <summary>
        /// Casts the base evaluation to IHoleTable, which relies on CreateEvaluation building a
        /// HoleTable.
        /// </summary>
        public IHoleTable GetEvaluation(IEvalContext context)
        {
            return (IHoleTable)base.GetEvaluation(context);
        }

        /// <summary>
        /// A hole table reports zero width and height, and any assignment to these is ignored.
        /// </summary>
        public override double Width { get { return 0; } set { } }
        public override double Height { get { return 0; } set { } }

        public override void UpdateAnnotationLayout()
        {
            base.UpdateAnnotationLayout();
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new HoleTable(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new HoleTableDef(this);
        }

        /// <summary>
        /// Returns false only when the base update fails, and true otherwise, so the result is the
        /// same as the base's.
        /// </summary>
        public override bool Update()
        {
            if(!base.Update())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike the public property setters, these internal setters replace fields without
        /// calling Backup and without an equality check.
        /// </summary>
        internal void SetFaces(ICollection<INominalFace> faces)
        {
            this.faces = new List<IMoniker<INominalFace>>();
            foreach (var face in faces)
            {
                this.faces.Add(face.Moniker);
            }
        }
        internal void SetFaceX(IMoniker<INominalFace> faceX)
        {
            this.faceX = faceX;
        }
        internal void SetFaceY(IMoniker<INominalFace> faceY)
        {
            this.faceY = faceY;
        }
        internal void SetCircularPattern(IMoniker<IPattern> circularPattern)
        {
            this.circularPattern = circularPattern;
        }
        internal void SetDatumFeatures(IList<IMoniker<IDatumFeature>> datumFeatures)
        {
            this.datumFeatures = datumFeatures;
        }

        /// <summary>
        /// Leaves the fields unset; SetObjectData fills them and OnDeserialization then restores
        /// the parent links.
        /// </summary>
        protected internal HoleTableDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <summary>
        /// Each collection is written as an array under a key ending in "_Values"; the datum
        /// features key is written only when the list is not null.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("nextId", nextId);
            IMoniker<INominalFace>[] facesValues = new IMoniker<INominalFace>[faces.Count];
            info.AddValue("faces_Values", facesValues);
            int i = 0;
            foreach (IMoniker<INominalFace> face in faces)
            {
                facesValues[i++] = face;
            }
            info.AddValue("faceX", faceX);
            info.AddValue("faceY", faceY);
            info.AddValue("circularPattern", circularPattern);
            if(datumFeatures != null)
            {
                var datumFeaturesValues = new IMoniker<IDatumFeature>[datumFeatures.Count];
                info.AddValue("datumFeatures_Values", datumFeaturesValues);
                i = 0;
                foreach (IMoniker<IDatumFeature> datumFeature in datumFeatures)
                {
                    datumFeaturesValues[i++] = datumFeature;
                }
            }
            info.AddValue("origin", origin);
            var labelsValues = new HoleTableLabel[labels.Count];
            info.AddValue("labels_Values", labelsValues);
            i = 0;
            foreach (var label in labels)
            {
                // A label that is not a HoleTableLabel is written as null because of the as cast.
                labelsValues[i++] = label as HoleTableLabel;
            }
            var columnsValues = new ulong[columns.Count];
            info.AddValue("columns_Values", columnsValues);
            i = 0;
            foreach (var column in columns)
            {
                columnsValues[i++] = column;
            }
            var holechartColumnsValues = new ulong[holeChartColumns.Count];
            info.AddValue("holeChartColumns_Values", holechartColumnsValues);
            i = 0;
            foreach (var column in holeChartColumns)
            {
                holechartColumnsValues[i++] = column;
            }
            // Makes deserialization go through HoleTableDef_v1, whose data is handed to
            // SetObjectData.
            DeserializationProxy.SetType(info, typeof(Serialization.HoleTableDef_v1));
        }

        /// <summary>
        /// Copies the stored arrays into new lists. An empty datum features array is restored as
        /// null, matching the constructor's meaning of no datum features. The origin and labels
        /// still lack their parent at this point.
        /// </summary>
        internal void SetObjectData(Serialization.HoleTableDef_v1 data)
        {
            nextId = data.nextId;
            faces = new List<IMoniker<INominalFace>>(data.faces_Values);
            faceX = data.faceX;
            faceY = data.faceY;
            circularPattern = data.circularPattern;
            datumFeatures = data.datumFeatures_Values.Length > 0 
                ? new List<IMoniker<IDatumFeature>>(data.datumFeatures_Values) 
                : null;
            origin = data.origin;
            labels = new List<IHoleTableLabel>(data.labels_Values);
            columns = new List<ulong>(data.columns_Values);
            holeChartColumns = new List<ulong>(data.holeChartColumns_Values);
        }

        /// <summary>
        /// The base runs first, then the origin gets its parent and backup before the label texts
        /// run their hooks, because those hooks use the parent.
        /// </summary>
        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);
            // Set appropriate BuildVersion for backward compatibility
            int version;
            // Stays null when the document has no saved version, and the text hooks then receive
            // null.
            BuildVersion.MajorReleaseVersions? unarchivedVersion = null;
            if (OblaLio.Document.TryGetSavedVersion(Document, out version))
            {
                unarchivedVersion = (BuildVersion.MajorReleaseVersions)version;
            }

            origin.SetParent(this, new RectangularCoordinateOrigin.ParentBackup(Backup));
            // Une fois les paramètres du parent et du backup initialisés on fait le traitement
            // spécifique aux textes qui utilisent le parent.
            origin.LabelX.OnDefinitionDeserialization(this, unarchivedVersion);
            origin.LabelY.OnDefinitionDeserialization(this, unarchivedVersion);
            foreach (IHoleTableLabel iLabel in labels)
            {
                HoleTableLabel label = (HoleTableLabel)iLabel;
                label.SetParent(this);
                label.Label.OnDefinitionDeserialization(this, unarchivedVersion);
            }

            // il faut forcer la régénération du symbole (utilisation des IPersist)
            origin.SetToRebuild();
        }

        /// <summary>
        /// Yields the monikers one at a time so callers cannot change the list through this
        /// property.
        /// </summary>
        public IEnumerable<IMoniker<INominalFace>> Faces
        {
            get
            {
                foreach (var face in faces)
                {
                    yield return face;
                }
            }
        }

        public IMoniker<INominalFace> FaceX
        {
            get
            {
                return faceX;
            }
            set
            {
                // The equality check skips Backup when the same value, or an equal moniker, is
                // assigned again.
                if (faceX == value || (faceX != null && faceX.Equals(value)))
                    return;
                this.Backup();
                this.faceX = value;
            }
        }
        public IMoniker<INominalFace> FaceY
        {
            get
            {
                return faceY;
            }
            set
            {
                if (faceY == value || (faceY != null && faceY.Equals(value)))
                    return;
                this.Backup();
                this.faceY = value;
            }
        }
        public IMoniker<IPattern> CircularPattern
        {
            get
            {
                return circularPattern;
            }
            set
            {
                if (circularPattern == value || (circularPattern != null && circularPattern.Equals(value)))
                    return;
                this.Backup();
                this.circularPattern = value;
            }
        }
        public IList<IMoniker<IDatumFeature>> DatumFeatures
        {
            get
            {
                return datumFeatures;
            }
            set
            {
                // Counts as unchanged only when it is the same list, or both lists have exactly
                // two pairwise equal entries. Example: replacing [A, B] with a new list [A, B]
                // does nothing, while replacing [A] with a new [A] still calls Backup and assigns.
                if (datumFeatures == value || (datumFeatures != null && value != null && datumFeatures.Count == 2 && value.Count == 2 &&
                    datumFeatures[0].Equals(value[0]) && datumFeatures[1].Equals(value[1])))
                    return;
                this.Backup();
                this.datumFeatures = value;
            }
        }
        public IRectangularCoordinateOrigin RectangularCoordinateOrigin
        {
            get
            {
                return origin;
            }
        }

        /// <summary>
        /// Returns the live list, so adding or removing labels through it does not call Backup.
        /// </summary>
        public IList<IHoleTableLabel> Labels
        {
            get 
            {
                return labels;
            }
        }
        /// <summary>
        /// Ids that TryGetHoleTableColumnById cannot resolve are skipped without error.
        /// </summary>
        public IEnumerable<IHoleTableColumn> Columns
        {
            get
            {
                foreach (ulong column in columns)
                {
                    IHoleTableColumn holeTableColumn;
                    if (HoleTableColumn.TryGetHoleTableColumnById(column, out holeTableColumn))
                    {
                        yield return holeTableColumn;
                    }
                }
            }
        }
        /// <summary>
        /// Duplicate ids are rejected; Backup runs only when the list really changes, and the
        /// return value tells whether it did.
        /// </summary>
        public bool AddColumn(IHoleTableColumn holeTableColumn)
        {
            if (columns.Contains(holeTableColumn.Id))
                return false;
            Backup();
            columns.Add(holeTableColumn.Id);
            return true;
        }
        /// <summary>
        /// Returns false without Backup when the id is absent; otherwise it removes the id after a
        /// Backup.
        /// </summary>
        public bool RemoveColumn(IHoleTableColumn holeTableColumn)
        {
            if (!columns.Contains(holeTableColumn.Id))
                return false;
            Backup();
            columns.Remove(holeTableColumn.Id);
            return true;
        }

        public IEnumerable<IHoleTableColumn> HoleChartColumns
        {
            get
            {
                foreach (ulong column in holeChartColumns)
                {
                    IHoleTableColumn holeTableColumn;
                    if (HoleTableColumn.TryGetHoleTableColumnById(column, out holeTableColumn))
                    {
                        yield return holeTableColumn;
                    }
                }
            }
        }
        /// <summary>
        /// Same rules as AddColumn, applied to the hole chart columns.
        /// </summary>
        public bool AddHoleChartColumn(IHoleTableColumn holeTableColumn)
        {
            if (holeChartColumns.Contains(holeTableColumn.Id))
                return false;
            Backup();
            holeChartColumns.Add(holeTableColumn.Id);
            return true;
        }
        public bool RemoveHoleChartColumn(IHoleTableColumn holeTableColumn)
        {
            if (!holeChartColumns.Contains(holeTableColumn.Id))
                return false;
            Backup();
            holeChartColumns.Remove(holeTableColumn.Id);
            return true;
        }


        ulong nextId = 1000; //id attributed to labels.
        /// <summary>
        /// The getter increments before returning, so every read uses up an id: starting from 1000,
        /// the first read returns 1001 and the next returns 1002.
        /// </summary>
        public ulong NextId { get { return ++nextId; } }

        /// <summary>
        /// Looks up the current evaluation by this definition's Id in the document's context; it
        /// gives null when there is no document, no context, or the evaluation is not a HoleTable.
        /// </summary>
        private HoleTable HoleTableEvaluation
        {
            get
            {
                var document = this.Document;
                if (document is null) return null;
                var context = DocManager.Instance.GetContext(document);
                if (context is null) return null;
                return context.GetEvaluation(this.Id) as HoleTable;
            }
        }

        IHoleTable IEvaluationProvider<IHoleTable>.Evaluation
        {
            get { return this.HoleTableEvaluation; }
        }

        IEvaluation IEvaluationProvider.Evaluation
        {
            get { return this.HoleTableEvaluation; }
        }

        /// <summary>
        /// Always empty; this definition exposes no texts.
        /// </summary>
        public IEnumerable<IText> Texts
        {
            get
            {
                yield break;
            }
        }

        #region Ignore interfaces

        /// <summary>
        /// Forwards the explicit interface member to LayerId in both directions.
        /// </summary>
        ObjectId IHasLayerDef.LayerId
        {
            get => this.LayerId;
            set => this.LayerId = value;
        }

        #endregion Ignore interfaces
    }
}
