/*
 * Holds a pen stroke's geometry as its own array of at least two 3D points plus a construction
 * flag, and builds a PenStroke evaluation from it for a given context. Each change goes through
 * Backup first, and the BackedUp override then reports the change to a per-type global update
 * tracker. The same tracker also hears about the stroke being added to a document, losing its
 * unmanaged data, moving between documents and changing ids. The tracker is a lazily created
 * singleton, so the static state getters return empty values until it has been constructed.
 * Serialization writes the points and the flag, tags the data with a versioned type, and reads
 * them back through SetObjectData.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Sketch
{
    /// <summary>
    /// A definition for a pen stroke.
    /// </summary>
    /// <remarks>
    /// <para>
    /// To edit the curve, see <see cref="IPenStroke"/>.
    /// </para>
    /// <para>
    /// To use an expression of this definition inside a document, see <see cref="PenStroke"/>.
    /// </para>
    /// </remarks>
    [Serializable] public class PenStrokeDef
        : SketchCurveAppearanceBaseDef, IPenStrokeDef, IHasLayerDef, System.Runtime.Serialization.ISerializable
    {
        /// <param name="parent">Parent <see cref="ISketchCurveContainerDef"/> for this definition.</param>
        /// <param name="points">Collection of path points on the stroke. Must have at least two points.</param>
        /// <param name="color">Color - default is null, which means the pen stroke will get its color from the layer.</param>
        /// <param name="defaultVisibility">
        /// Default visibility - may be null.
        /// </param>
        public PenStrokeDef(ISketchCurveContainerDef parent, IList<Point3D> points, bool? defaultVisibility, Color? color)
            : base(parent, color, defaultVisibility) {
            // A list with fewer than two points is rejected before anything is stored.
            if (points.Count < 2)
                throw new ArgumentException();
            // Copying into a new array keeps later edits to the caller's list from reaching this
            // stroke.
            this.points = new Point3D[points.Count];
            points.CopyTo(this.points, 0);
        }

        protected PenStrokeDef(PenStrokeDef other)
            : base(other) {
            // The clone gets a separate array, so transforming one stroke never rewrites the
            // other's array.
            points = new Point3D[other.points.Length];
            other.points.CopyTo(points, 0);
            isConstruction = other.isConstruction;
        }

        #region GlobalUpdateStateTracker

        /// <summary>
        /// The flag is set in the tracker's constructor and never cleared. The static getters read
        /// it first so they can answer without creating the singleton.
        /// </summary>
        [NonSerialized]
        static volatile bool anyInSessionEver;

        private sealed class GlobalUpdateStateTracker
            : DefinitionGlobalUpdateStateTracker<IPenStrokeDef>
        {
            GlobalUpdateStateTracker() { anyInSessionEver = true; }
            public static GlobalUpdateStateTracker Instance
            {
                get { return Singleton<GlobalUpdateStateTracker>.Instance; }
            }
        }
        public static DefinitionGlobalUpdateState GlobalUpdateState
        {
            get {
                // Until a tracker exists, the getter returns Empty instead of forcing one into
                // being.
                if (!anyInSessionEver)
                    return DefinitionGlobalUpdateState.Empty;
                return GlobalUpdateStateTracker.Instance.UpdateState;
            }
        }
        public static bool AnyInSessionEver
        {
            get { return anyInSessionEver; }
        }
        public static DefinitionGlobalUpdateStateKey GlobalUpdateStateKey
        {
            get {
                if (!anyInSessionEver)
                    return DefinitionGlobalUpdateStateKey.Empty;
                return GlobalUpdateStateTracker.Instance.Key;
            }
        }
        protected internal override void Added(IDocument doc)
        {
            base.Added(doc);
            GlobalUpdateStateTracker.Instance.OnAdded(doc);
        }
        protected internal override void DeleteUnmanagedData()
        {
            // Document is read before the base call, so the tracker is told which document the
            // stroke belonged to even if the base call changes Document.
            var oldDoc = Document;
            base.DeleteUnmanagedData();
            GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(oldDoc);
        }
        protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
        {
            base.DocumentChanged(oldDoc, newDoc);
            GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
        }
        protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
        {
            base.AdjustObjectIds(convertOldIdToNewId);
            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
        }
        protected override void IdChanged(ObjectId oldId, ObjectId newId)
        {
            base.IdChanged(oldId, newId);
            GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
        }
        protected override void BackedUp()
        {
            base.BackedUp();
            // Every setter calls Backup, so this hook is where each edit is reported as a
            // modification of the owning document.
            GlobalUpdateStateTracker.Instance.OnModified(Document);
        }

        #endregion

        #region IPenStrokeDef

        public IList<Point3D> Points
        {
            // Callers get a read-only view, so the points change only through TransformGeneral or
            // deserialization.
            get { return ListHelper.AsReadOnly(points); }
        }

        public bool IsConstruction
        {
            get { return isConstruction; }
            set {
                // Backup runs before the field is written, so the old value is saved and the
                // tracker is notified.
                Backup();
                isConstruction = value;
            }
        }

        public void TransformGeneral(IGeometryMapping mapping)
        {
            // One Backup covers the whole edit. Each point is then replaced in place, so a mapping
            // that shifts by (1,0,0) moves every entry.
            Backup();
            for (int i = 0; i < points.Length; ++i)
            {
                points[i] = mapping.Map(points[i]);
            }
        }

        Point3D[] points;
        bool isConstruction;

        #endregion

        #region IDefinition

        public sealed override IDefinition Clone()
        {
            return new PenStrokeDef(this);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new PenStroke(context, this);
        }

        public IPenStroke GetEvaluation(IEvalContext context)
        {
            // The cast relies on the base returning the evaluation built by CreateEvaluation,
            // which is a PenStroke.
            return (IPenStroke) base.GetEvaluation(context);
        }

        #endregion

        #region ISerializable

        /// <summary>
        /// Fields stay unset here and are filled later by SetObjectData.
        /// </summary>
        protected internal PenStrokeDef(IDeserializationProxy proxy)
            : base(proxy) { }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("points", points);
            info.AddValue("isConstruction", isConstruction);
            // Naming PenStrokeDef_v1 as the stored type routes deserialization through that data
            // class.
            DeserializationProxy.SetType(info, typeof(PenStrokeDef_v1));
        }

        internal void SetObjectData(PenStrokeDef_v1 data)
        {
            // The deserialized array is taken as is, without copying.
            points = data.points;
            isConstruction = data.isConstruction;
        }

        #endregion

        #region IHasLayerDef
        /// <summary>
        /// The explicit interface member forwards both reads and writes to the inherited LayerId.
        /// </summary>
        ObjectId IHasLayerDef.LayerId
        {
            get { return LayerId; }
            set { LayerId = value; }
        }
		#endregion
	}
}
