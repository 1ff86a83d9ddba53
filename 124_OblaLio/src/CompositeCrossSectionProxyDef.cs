/*
 * Stores the cached results of evaluating a composite cross section reached through a moniker to
 * the original section. The cache holds the last plane, name, arrow orientation, original
 * segments, valid segment point pairs and valid intersections. Each cached value has a property
 * whose setter queues an undo action holding the old value before replacing it, except on a first
 * assignment, a null value or an unchanged value. Evaluation goes through the base class and
 * yields a CompositeCrossSectionProxy, which is cast to whichever interface the caller asks
 * through. The moniker and every cached value pass together through the copy constructor,
 * GetObjectData and SetObjectData, so a new cached field needs adding to all three.
 */
using System;
using OblaLio.Geometry;
using System.Runtime.Serialization;

using OblaLio.Collections;
using System.Xml.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Segments, Name, PrincipalPlanarGeometry, SectionPlaneDerivation and the other
    /// geometry-defining interface members return null or false and discard assignments. The
    /// section's data is reached through OriginalCompositeCrossSection and the cached LastEvaluated
    /// values.
    /// </summary>
    [Serializable]
    public class CompositeCrossSectionProxyDef : CrossSectionDef, ICompositeCrossSectionProxyDef, ICompositeCrossSectionDef, IHasCompositeSectionLastEvaluatedData, ISerializable
    {
        #region Undos
        /// <summary>
        /// Undo action for the arrow orientation, and the pattern for the five classes below it.
        /// The constructor captures whatever the field holds at that moment, and Apply writes it
        /// back. GetRedoAction builds a fresh action from the field's value at the time it is
        /// called, so calling it before Apply gives an action that restores the value Apply is
        /// about to replace.
        /// </summary>
        private class UndoLastEvaluatedArrowOrientation : Definition.BackupDefinition<CompositeCrossSectionProxyDef>
        {
            private Matrix lastOrientation;

            public UndoLastEvaluatedArrowOrientation(IDocument doc, CompositeCrossSectionProxyDef def)
                : base(doc, def)
            {
                this.lastOrientation = def.lastEvaluatedArrowOrientation;
            }

            public override IUndoAction GetRedoAction()
            {
                return new UndoLastEvaluatedArrowOrientation(Document, Definition);
            }

            public override void Apply()
            {
                Definition.lastEvaluatedArrowOrientation = this.lastOrientation;
            }
        }

        /// <summary>
        /// Holds the array reference, not a copy, so editing that array's elements after the
        /// snapshot also changes what Apply restores.
        /// </summary>
        private class UndoLastOriginalSegments : Definition.BackupDefinition<CompositeCrossSectionProxyDef>
        {
            private ISectionSegment[] points;

            public UndoLastOriginalSegments(IDocument doc, CompositeCrossSectionProxyDef def)
                : base(doc, def)
            {
                this.points = def.lastOriginalSegments;
            }

            public override IUndoAction GetRedoAction()
            {
                return new UndoLastOriginalSegments(Document, Definition);
            }

            public override void Apply()
            {
                Definition.lastOriginalSegments = this.points;
            }
        }

        private class UndoLastEvaluatedIntersections : Definition.BackupDefinition<CompositeCrossSectionProxyDef>
        {
            private double?[] intersections;

            public UndoLastEvaluatedIntersections(IDocument doc, CompositeCrossSectionProxyDef def)
                : base(doc, def)
            {
                this.intersections = def.lastEvaluatedValidIntersections;
            }

            public override IUndoAction GetRedoAction()
            {
                return new UndoLastEvaluatedIntersections(Document, Definition);
            }

            public override void Apply()
            {
                Definition.lastEvaluatedValidIntersections = this.intersections;
            }
        }

        /// <summary>
        /// Restores lastEvaluatedValidSegmentPairs, the field exposed as
        /// LastEvaluatedValidSegmentPoints.
        /// </summary>
        private class UndoLastEvaluatedValidPoints : Definition.BackupDefinition<CompositeCrossSectionProxyDef>
        {
            private Pair<Point3D, Point3D>?[] points;

            public UndoLastEvaluatedValidPoints(IDocument doc, CompositeCrossSectionProxyDef def)
                : base(doc, def)
            {
                this.points = def.lastEvaluatedValidSegmentPairs;
            }

            public override IUndoAction GetRedoAction()
            {
                return new UndoLastEvaluatedValidPoints(Document, Definition);
            }

            public override void Apply()
            {
                Definition.lastEvaluatedValidSegmentPairs = this.points;
            }
        }

        private class UndoLastEvaluatedName : Definition.BackupDefinition<CompositeCrossSectionProxyDef>
        {
            private string lastEvaluatedName;

            public UndoLastEvaluatedName(IDocument doc, CompositeCrossSectionProxyDef def)
                : base(doc, def)
            {
                this.lastEvaluatedName = def.lastEvaluatedName;
            }

            public override IUndoAction GetRedoAction()
            {
                return new UndoLastEvaluatedName(Document, Definition);
            }

            public override void Apply()
            {
                Definition.lastEvaluatedName = this.lastEvaluatedName;
            }
        }

        private class UndoLastEvaluatedPlane : Definition.BackupDefinition<CompositeCrossSectionProxyDef>
        {
            private IPlane lastEvaluatedPlane;

            public UndoLastEvaluatedPlane(IDocument doc, CompositeCrossSectionProxyDef def)
                : base(doc, def)
            {
                this.lastEvaluatedPlane = def.lastEvaluatedPlane;
            }

            public override IUndoAction GetRedoAction()
            {
                return new UndoLastEvaluatedPlane(Document, Definition);
            }

            public override void Apply()
            {
                Definition.lastEvaluatedPlane = this.lastEvaluatedPlane;
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Every cached value starts null, so the first assignment through each LastEvaluated
        /// property is stored without an undo entry.
        /// </summary>
        public CompositeCrossSectionProxyDef(IDefinition parent, IMoniker<ICompositeCrossSection> originalCompositeCrossSectionMoniker)
            : base(parent)
        {
            this.originalCompositeCrossSectionMoniker = originalCompositeCrossSectionMoniker;
        }

        /// <summary>
        /// Used by Clone. The cached arrays are shared by reference with the source, so the clone
        /// and the source see the same array objects until a setter replaces one.
        /// </summary>
        protected CompositeCrossSectionProxyDef(CompositeCrossSectionProxyDef other)
            : base(other)
        {
            this.originalCompositeCrossSectionMoniker = other.originalCompositeCrossSectionMoniker;
            this.lastEvaluatedPlane = other.lastEvaluatedPlane;
            this.lastEvaluatedName = other.lastEvaluatedName;
            this.lastEvaluatedArrowOrientation = other.lastEvaluatedArrowOrientation;
            this.lastEvaluatedValidSegmentPairs = other.lastEvaluatedValidSegmentPairs;
            this.lastEvaluatedValidIntersections = other.lastEvaluatedValidIntersections;
            this.lastOriginalSegments = other.lastOriginalSegments;
        }
        #endregion

        #region Evaluation methods
        /// <summary>
        /// Narrows the base result to ICompositeCrossSectionProxy, and the explicit implementations
        /// below do the same for the two other interfaces, so each caller gets the type it asked
        /// through. The casts rely on the evaluation being the CompositeCrossSectionProxy built by
        /// CreateEvaluation; any other type throws InvalidCastException.
        /// </summary>
        public new ICompositeCrossSectionProxy GetEvaluation(IEvalContext context)
        {
            return (ICompositeCrossSectionProxy)base.GetEvaluation(context);
        }

        ICompositeCrossSection ICompositeCrossSectionDef.GetEvaluation(IEvalContext context)
        {
            return (ICompositeCrossSection)base.GetEvaluation(context);
        }

        IBasePlanarCrossSection IBasePlanarCrossSectionDef.GetEvaluation(IEvalContext context)
        {
            return (IBasePlanarCrossSection)base.GetEvaluation(context);
        }
        
        /// <summary>
        /// Sealed, so subclasses cannot change the evaluation type that the GetEvaluation casts
        /// depend on.
        /// </summary>
        public override sealed IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CompositeCrossSectionProxy(context, this);
        }
        #endregion

        #region Definition Methods + Props
        public override sealed IDefinition Clone()
        {
            return new CompositeCrossSectionProxyDef(this);
        }

        /// <summary>
        /// Adds no checks of its own; the result is exactly that of base.Update().
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Serialization
        protected internal CompositeCrossSectionProxyDef(IDeserializationProxy proxy) : base(proxy) { }

        /// <summary>
        /// Writes the base data first, then each field under a fixed key. SetType names
        /// CompositeCrossSectionProxyDef_v1 as the type to rebuild from, and that type's data
        /// returns through SetObjectData, so the keys, the _v1 fields and SetObjectData must change
        /// together.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("originalCompositeCrossSectionMoniker", this.originalCompositeCrossSectionMoniker);
            info.AddValue("lastEvaluatedPlane", lastEvaluatedPlane);
            info.AddValue("lastEvaluatedName", lastEvaluatedName);
            info.AddValue("lastEvaluatedArrowOrientation", lastEvaluatedArrowOrientation);
            info.AddValue("lastEvaluatedValidSegmentPairs", lastEvaluatedValidSegmentPairs);
            info.AddValue("lastEvaluatedValidIntersections", lastEvaluatedValidIntersections);
            info.AddValue("lastOriginalSegments", lastOriginalSegments);

            DeserializationProxy.SetType(info, typeof(CompositeCrossSectionProxyDef_v1));
        }

        /// <summary>
        /// Assigns the fields directly instead of through the properties, so loading a saved
        /// definition queues no undo entries.
        /// </summary>
        internal void SetObjectData(CompositeCrossSectionProxyDef_v1 data)
        {
            this.originalCompositeCrossSectionMoniker = data.originalCompositeCrossSectionMoniker;
            this.lastEvaluatedPlane = data.lastEvaluatedPlane;
            this.lastEvaluatedName = data.lastEvaluatedName;
            this.lastEvaluatedArrowOrientation = data.lastEvaluatedArrowOrientation;
            this.lastOriginalSegments = data.lastOriginalSegments;
            this.lastEvaluatedValidIntersections = data.lastEvaluatedValidIntersections;
            this.lastEvaluatedValidSegmentPairs = data.lastEvaluatedValidSegmentPairs;
        }

        #endregion

        #region Properties
        public IMoniker<ICompositeCrossSection> OriginalCompositeCrossSection
        {
            get
            {
                return originalCompositeCrossSectionMoniker;
            }
        }


        /// <summary>
        /// These rules hold for every cached property below. While the field is null, the value is
        /// stored with no undo entry. A null value is ignored, so once a value is set it cannot be
        /// cleared here. An equal value does nothing. Otherwise an undo action holding the old
        /// value is queued before the assignment. Example: setting M1 on a fresh definition stores
        /// it silently; setting M2 afterwards queues an undo holding M1. Here, equality means only
        /// the == operator.
        /// </summary>
        public Matrix LastEvaluatedArrowViewOrientation
        {
            get
            {
                return lastEvaluatedArrowOrientation;
            }
            set
            {
                if (lastEvaluatedArrowOrientation == null)
                {
                    lastEvaluatedArrowOrientation = value;
                    return;
                }
                if (value == null)
                {
                    return;
                }
                if (lastEvaluatedArrowOrientation == value)
                {
                    return;
                }
                // The undo action must be built before the assignment because its constructor
                // reads the field's current value.
                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedArrowOrientation(this.Document, this));
                lastEvaluatedArrowOrientation = value;

            }
        }

        public ISectionSegment[] LastOriginalSegments
        {
            get
            {
                return lastOriginalSegments;
            }
            set
            {
                if (lastOriginalSegments == null)
                {
                    lastOriginalSegments = value;
                    return;
                }
                if (value == null)
                {
                    return;
                }
                // ArrayHelper.Equals treats an array with equal contents as unchanged, so
                // recomputing identical segments does not grow the undo history.
                if (lastOriginalSegments == value || ArrayHelper.Equals(lastOriginalSegments, value))
                {
                    return;
                }
                UndoManagerBase.Instance.AddUndoAction(new UndoLastOriginalSegments(this.Document, this));
                lastOriginalSegments = value;
            }
        }

        public double?[] LastEvaluatedValidIntersections
        {
            get
            {
                return lastEvaluatedValidIntersections;
            }
            set
            {
                if (lastEvaluatedValidIntersections == null)
                {
                    lastEvaluatedValidIntersections = value;
                    return;
                }
                if (value == null)
                {
                    return;
                }
                if (lastEvaluatedValidIntersections == value || ArrayHelper.Equals(lastEvaluatedValidIntersections, value))
                {
                    return;
                }
                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedIntersections(this.Document, this));
                lastEvaluatedValidIntersections = value;
            }
        }

        public Pair<Point3D, Point3D>?[] LastEvaluatedValidSegmentPoints
        {
            get
            {
                return lastEvaluatedValidSegmentPairs;
            }
            set
            {
                if (lastEvaluatedValidSegmentPairs == null)
                {
                    lastEvaluatedValidSegmentPairs = value;
                    return;
                }
                if (value == null)
                {
                    return;
                }
                if (lastEvaluatedValidSegmentPairs == value || ArrayHelper.Equals(lastEvaluatedValidSegmentPairs, value))
                {
                    return;
                }
                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedValidPoints(this.Document, this));
                lastEvaluatedValidSegmentPairs = value;
            }
        }

        public IPlane LastEvaluatedPlane
        {
            get
            {
                return lastEvaluatedPlane;
            }
            set
            {
                if (lastEvaluatedPlane == null)
                {
                    lastEvaluatedPlane = value;
                    return;
                }
                if (value == null)
                {
                    return;
                }
                // Compares geometrically through CompareTo, so a distinct plane object that
                // coincides with the stored one counts as unchanged.
                if (lastEvaluatedPlane == value || lastEvaluatedPlane.CompareTo(value) == GeometryComparison.Equal)
                {
                    return;
                }
                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedPlane(this.Document, this));
                lastEvaluatedPlane = value;
            }
        }

        /// <summary>
        /// Meets the section interfaces with a fixed null and discards assignments.
        /// PrincipalPlanarGeometry, SectionPlaneDerivation and Name behave the same way,
        /// OrientationMoniker is null, and IsAligned and HasSlantedSections are false.
        /// </summary>
        public ISectionSegment[] Segments
        {
            get { return null; }
            set { }
        }

        public IDerivedPlanarGeometry PrincipalPlanarGeometry
        {
            get
            {
                return null;
            }
            set { }
        }

        public IMoniker<ITransformInstance> OrientationMoniker
        {
            get
            {
                return null;
            }
        }

        public bool IsAligned
        {
            get
            {
                return false;
            }
        }

        public bool HasSlantedSections
        {
            get
            {
                return false;
            }
        }

        public string LastEvaluatedName
        {
            get
            {
                return lastEvaluatedName;
            }
            set
            {
                if (lastEvaluatedName == null)
                {
                    lastEvaluatedName = value;
                    return;
                }
                if (value == null)
                {
                    return;
                }
                // String equality compares contents, so an identical name from a new evaluation
                // queues no undo.
                if (value == lastEvaluatedName)
                {
                    return;
                }
                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedName(this.Document, this));
                lastEvaluatedName = value;

            }
        }

        public IDerivedPlanarGeometry SectionPlaneDerivation
        {
            get
            {
                return null;
            }
            set
            {

            }
        }

        public string Name
        {
            get
            {
                return null;
            }
            set
            {
                
            }
        }

        #endregion

        /// <summary>
        /// Reference to the section this proxy stands for. Only the constructors and SetObjectData
        /// set it; its property has no setter.
        /// </summary>
        private IMoniker<ICompositeCrossSection> originalCompositeCrossSectionMoniker;
        
        IPlane lastEvaluatedPlane;
        string lastEvaluatedName;
        Matrix lastEvaluatedArrowOrientation;
        ISectionSegment[] lastOriginalSegments;
        public double?[] lastEvaluatedValidIntersections;
        Pair<Point3D, Point3D>?[] lastEvaluatedValidSegmentPairs;

    }
}
