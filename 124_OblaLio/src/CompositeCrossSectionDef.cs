/*
 * Holds the definition of a composite cross section: its name, principal planar geometry,
 * orientation moniker and array of section segments. It also caches the results of the last
 * evaluation: the plane, per-segment point pairs, intersections and arrow orientation. Evaluation
 * is handed to CompositeCrossSection through CreateEvaluation. The cache setters queue undo
 * actions built from nested BackupDefinition classes, each of which snapshots a single field.
 * Saving writes the current fields and tags them with CompositeCrossSectionDef_v1; SetObjectData
 * loads that record, including legacy arrays, which OnDeserialization turns into point pairs and
 * then clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class CompositeCrossSectionDef : CrossSectionDef, ICompositeCrossSectionDef, IHasVisibilityDef, IHasName, IHasCompositeSectionLastEvaluatedData, ISerializable, IDeserializationCallback
    {
        /// <summary>
        /// Copy constructor used by Clone. The two cached arrays go through ArrayHelper.Copy, with
        /// null staying null. Segments, the plane, geometry, moniker and arrow matrix are assigned
        /// as references, so the clone shares the same segments array. The legacy arrays are not
        /// carried over.
        /// </summary>
        protected CompositeCrossSectionDef(CompositeCrossSectionDef other)
            : base(other)
        {
            lastEvaluatedPlane = other.lastEvaluatedPlane;
            name = other.name;
            principalPlanarGeometry = other.principalPlanarGeometry;
            orientationMoniker = other.orientationMoniker;
            segments = other.segments;

            if (other.lastEvaluatedValidSegmentPairs != null)
            {
                lastEvaluatedValidSegmentPairs = ArrayHelper.Copy(other.lastEvaluatedValidSegmentPairs);
            }
            else
            {
                lastEvaluatedValidSegmentPairs = null;
            }

            if (other.lastEvaluatedValidIntersections != null)
            {
                lastEvaluatedValidIntersections = ArrayHelper.Copy(other.lastEvaluatedValidIntersections);
            }
            else
            {
                lastEvaluatedValidIntersections = null;
            }

            lastEvaluatedArrowOrientation = other.lastEvaluatedArrowOrientation;
        }

        public ICompositeCrossSection GetEvaluation(IEvalContext context)
        {
            // The cast succeeds only when base.GetEvaluation returns an ICompositeCrossSection;
            // any other result throws InvalidCastException.
            return (ICompositeCrossSection)base.GetEvaluation(context);
        }

        IBasePlanarCrossSection IBasePlanarCrossSectionDef.GetEvaluation(IEvalContext context)
        {
            return (IBasePlanarCrossSection)base.GetEvaluation(context);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CompositeCrossSection(context, this);
        }

        /// <summary>
        /// Stores the arguments as given, with no null checks. The cached last-evaluated fields
        /// start null, so the first value given to each cache setter is stored without an undo
        /// action.
        /// </summary>
        public CompositeCrossSectionDef(IDefinition parent, IDerivedPlanarGeometry principalPlanarGeometry, IMoniker<ITransformInstance> orientationMoniker, ISectionSegment[] segments, string name)
            : base(parent)
        {
            this.name = name;
            this.principalPlanarGeometry = principalPlanarGeometry;
            this.orientationMoniker = orientationMoniker;
            this.segments = segments;
        }

        public override IDefinition Clone()
        {
            return new CompositeCrossSectionDef(this);
        }

        protected override bool DeleteWhenUnused
        {
            get
            {
                // A section for which GetParent finds an IPartDef is never deleted for being
                // unused; otherwise the base rule decides.
                if (GetParent<IPartDef>() != null)
                {
                    return false;
                }
                return base.DeleteWhenUnused;
            }
        }

        public override bool Update()
        {
            // The result always equals the result of base.Update().
            if (!base.Update())
            {
                return false;
            }
            return true;
        }

        public virtual bool? MasterOverrideVisibility
        {
            // Always reports no override, and the setter ignores assignments.
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// No fields are set here; SetObjectData fills them from a CompositeCrossSectionDef_v1
        /// record.
        /// </summary>
        protected internal CompositeCrossSectionDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The key strings are what the saved data contains, so changing one changes the stored
            // format.
            base.GetObjectData(info, context);
            info.AddValue("lastEvaluatedPlane", lastEvaluatedPlane);
            info.AddValue("name", name);
            info.AddValue("principalPlanarGeometry", principalPlanarGeometry);
            info.AddValue("orientationMoniker", orientationMoniker);
            info.AddValue("segments", segments);
            info.AddValue("lastEvaluatedValidSegmentPairs", lastEvaluatedValidSegmentPairs);
            info.AddValue("lastEvaluatedValidIntersections", lastEvaluatedValidIntersections);
            info.AddValue("lastEvaluatedArrowOrientation", lastEvaluatedArrowOrientation);
            // Marks info with the CompositeCrossSectionDef_v1 type, the same type that
            // SetObjectData takes.
            DeserializationProxy.SetType(info, typeof(CompositeCrossSectionDef_v1));
        }

        /// <summary>
        /// Copies a loaded record into the fields, including the legacy arrays that GetObjectData
        /// never writes. The record's lastEvaluatedValidSegmentPoints goes into
        /// oldLastEvaluatedSegmentPoints so that OnDeserialization can convert it.
        /// </summary>
        internal void SetObjectData(CompositeCrossSectionDef_v1 data)
        {
            this.lastEvaluatedPlane = data.lastEvaluatedPlane;
            this.name = data.name;
            this.orientationMoniker = data.orientationMoniker;
            this.principalPlanarGeometry = data.principalPlanarGeometry;
            this.segments = data.segments;
            this.lastEvaluatedValidSegmentPairs = data.lastEvaluatedValidSegmentPairs;
            this.lastEvaluatedArrowOrientation = data.lastEvaluatedArrowOrientation;
            this.lastEvaluatedAssociativity = data.lastEvaluatedAssociativity;
            this.lastEvaluatedIndexes = data.lastEvaluatedIndexes;
            this.lastEvaluatedProfile = data.lastEvaluatedProfile;
            this.lastEvaluatedDefiniteSteps = data.lastEvaluatedDefiniteSteps;
            this.oldLastEvaluatedSegmentPoints = data.lastEvaluatedValidSegmentPoints;
            this.lastEvaluatedValidIntersections = data.lastEvaluatedValidIntersections;
        }

        /// <summary>
        /// Upgrades the cached segment points by CreatedInVersion. Up to 192 it rebuilds pairs from
        /// profile midpoints, and from 193 to 220 it doubles each old point into a pair. Later data
        /// is left as loaded, and in every case the legacy arrays are nulled at the end.
        /// </summary>
        public virtual void OnDeserialization(object sender)
        {
            if ((int)CreatedInVersion <= 192)
            {
                // A missing legacy array or a length mismatch leaves
                // lastEvaluatedValidSegmentPairs as loaded.
                if (segments != null && lastEvaluatedIndexes != null && lastEvaluatedProfile != null && lastEvaluatedDefiniteSteps != null)
                {
                    if (lastEvaluatedDefiniteSteps.Length == lastEvaluatedProfile.Length && lastEvaluatedProfile.Length == lastEvaluatedIndexes.Length)
                    {
                        List<int> validIndexes = new List<int>();
                        bool canKeepEvaluation = true;
                        // Sized by the number of segments and indexed by the stored segment index,
                        // not by step position.
                        Pair<Point3D, Point3D>?[] lastEvaluatedNoAssociativityPoints = new Pair<Point3D, Point3D>?[segments.Length];
                        for (int i = 0; i < lastEvaluatedDefiniteSteps.Length; i++)
                        {
                            // Only non-definite steps contribute; definite steps are skipped
                            // entirely.
                            if (!lastEvaluatedDefiniteSteps[i])
                            {
                                int index = lastEvaluatedIndexes[i];
                                // A repeated segment index makes the whole rebuild unusable.
                                if (validIndexes.Contains(index))
                                {
                                    canKeepEvaluation = false;
                                    break;
                                }
                                ITrimmedCurve profile = lastEvaluatedProfile[i];
                                if (profile == null)
                                {
                                    canKeepEvaluation = false;
                                    break;
                                }
                                validIndexes.Add(index);
                                // Both ends of the pair are the same profile midpoint.
                                lastEvaluatedNoAssociativityPoints[index] = new Pair<Point3D, Point3D>(profile.MidPoint, profile.MidPoint);
                            }
                        }
                        // Example: with 3 segments, definite steps [false, true, false, false] and
                        // indexes [0, 5, 2, 1], the valid indexes are 0, 2 and 1. Their count of 3
                        // matches, so the pairs are kept. With only two non-definite steps the
                        // count would be 2 and the cache would stay unchanged.
                        if (canKeepEvaluation && validIndexes.Count == segments.Length)
                            lastEvaluatedValidSegmentPairs = lastEvaluatedNoAssociativityPoints;
                    }
                }
            }
            else if ((int)CreatedInVersion <= 220)
            {
                // Conversion runs only when there is exactly one old point per segment.
                if (oldLastEvaluatedSegmentPoints != null
                    && segments != null
                    && oldLastEvaluatedSegmentPoints.Length == segments.Length)
                {
                    Pair<Point3D, Point3D>?[] newPairs = new Pair<Point3D, Point3D>?[oldLastEvaluatedSegmentPoints.Length];
                    for (int i = 0; i < oldLastEvaluatedSegmentPoints.Length; ++i)
                    {
                        Point3D? point = oldLastEvaluatedSegmentPoints[i];
                        if (point != null)
                        {
                            // A point p becomes the pair (p, p).
                            newPairs[i] = new Pair<Point3D, Point3D>(point.Value, point.Value);
                        }
                        else
                        {
                            // Ok we don't yet have a segment on this one.
                            newPairs[i] = null;
                        }
                    }
                    lastEvaluatedValidSegmentPairs = newPairs;
                }
            }

            // This runs for every CreatedInVersion, so these legacy arrays never outlive this
            // method.
            lastEvaluatedProfile = null;
            lastEvaluatedAssociativity = null;
            lastEvaluatedIndexes = null;
            lastEvaluatedDefiniteSteps = null;
            oldLastEvaluatedSegmentPoints = null;
        }

        /// <summary>
        /// Returns true as soon as any segment's StepType is Arc, and false for an empty array. A
        /// null array throws, which the IsAligned property guards against.
        /// </summary>
        public static bool GetIsAligned(ISectionSegment[] segments)
        {
            foreach (ISectionSegment segment in segments)
            {
                if (segment.StepType == SectionStepType.Arc)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when any element is a StaticSegment instance, and false for an empty array.
        /// A null array is guarded by HasSlantedSections.
        /// </summary>
        public static bool GetHasSlantedSections(ISectionSegment[] segments)
        {
            foreach (var section in segments)
            {
                if (section is StaticSegment)
                    return true;
            }

            return false;
        }

        public bool IsAligned
        {
            get
            {
                ISectionSegment[] curves = Segments;
                if (curves == null)
                    return false;
                return GetIsAligned(curves);
            }
        }

        public bool HasSlantedSections
        {
            get
            {
                ISectionSegment[] segments = Segments;
                if (segments == null)
                    return false;
                return GetHasSlantedSections(segments);
            }
        }

        /// <summary>
        /// Undo record for the intersection cache: the constructor snapshots the current array
        /// reference, and Apply writes it back to the definition.
        /// </summary>
        private class UndoLastEvaluatedIntersections : Definition.BackupDefinition<CompositeCrossSectionDef>
        {
            public UndoLastEvaluatedIntersections(IDocument doc, CompositeCrossSectionDef def)
                : base(doc, def)
            {
                this.intersections = def.lastEvaluatedValidIntersections;
            }

            /// <summary>
            /// Redo captures the definition's value at the moment it is requested, and its own
            /// Apply restores that value.
            /// </summary>
            public override IUndoAction GetRedoAction()
            {
                return new UndoLastEvaluatedIntersections(Document, Definition);
            }

            public override void Apply()
            {
                Definition.lastEvaluatedValidIntersections = intersections;
            }

            double?[] intersections;
        }

        /// <summary>
        /// Same snapshot-and-restore pattern, applied to the per-segment point pairs.
        /// </summary>
        private class UndoLastEvaluatedValidPoints : Definition.BackupDefinition<CompositeCrossSectionDef>
        {
            public UndoLastEvaluatedValidPoints(IDocument doc, CompositeCrossSectionDef def)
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
                Definition.lastEvaluatedValidSegmentPairs = points;
            }

            Pair<Point3D, Point3D>?[] points;
        }

        /// <summary>
        /// Same snapshot-and-restore pattern, applied to the last evaluated plane.
        /// </summary>
        private class UndoLastEvaluatedPlane : Definition.BackupDefinition<CompositeCrossSectionDef>
        {
            public UndoLastEvaluatedPlane(IDocument doc, CompositeCrossSectionDef def)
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
                Definition.lastEvaluatedPlane = lastEvaluatedPlane;
            }

            private IPlane lastEvaluatedPlane;
        }

        /// <summary>
        /// Same snapshot-and-restore pattern, applied to the arrow orientation matrix.
        /// </summary>
        private class UndoLastEvaluatedArrowOrientation : Definition.BackupDefinition<CompositeCrossSectionDef>
        {
            public UndoLastEvaluatedArrowOrientation(IDocument doc, CompositeCrossSectionDef def)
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
                Definition.lastEvaluatedArrowOrientation = lastOrientation;
            }

            private Matrix lastOrientation;
        }

        public IDerivedPlanarGeometry PrincipalPlanarGeometry
        {
            get
            {
                return principalPlanarGeometry;
            }
            set
            {
                // Backup runs before the assignment on every set, even when the value is
                // unchanged.
                Backup();
                principalPlanarGeometry = value;
            }
        }

        /// <summary>
        /// Has no setter, so it changes only through construction, copying or SetObjectData.
        /// </summary>
        public IMoniker<ITransformInstance> OrientationMoniker
        {
            get
            {
                return orientationMoniker;
            }
        }

        public ISectionSegment[] Segments
        {
            get
            {
                return segments;
            }
            set
            {
                Backup();
                segments = value;
            }
        }

        public virtual string Name
        {
            get
            {
                // A null name reads as the empty string.
                if (name == null)
                {
                    return String.Empty;
                }
                return name;
            }
            set
            {
                // Equal strings skip Backup, so reassigning the same name records nothing. Null
                // and empty still count as different here.
                if (value == name)
                {
                    return;
                }
                Backup();
                name = value;
            }
        }

        public double?[] LastEvaluatedValidIntersections
        {
            get
            {
                return lastEvaluatedValidIntersections;
            }
            // These cache-setter rules are shared by the next three properties. The first value on
            // an empty cache is stored without undo, and null never clears an existing cache. A
            // value equal to the current one, by reference or element-wise via ArrayHelper.Equals,
            // is ignored; otherwise an undo action is queued before the assignment.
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
                if (lastEvaluatedValidIntersections == value || ArrayHelper.Equals(this.lastEvaluatedValidIntersections, value))
                {
                    return;
                }
                // The undo action must be created before the assignment, because its constructor
                // snapshots the old array.
                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedIntersections(Document, this), UndoActionType.Forward);
                lastEvaluatedValidIntersections = value;
            }
        }

        public Pair<Point3D, Point3D>?[] LastEvaluatedValidSegmentPoints
        {
            get
            {
                return lastEvaluatedValidSegmentPairs;
            }
            // Same rules as LastEvaluatedValidIntersections, applied to the per-segment point
            // pairs.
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
                if (lastEvaluatedValidSegmentPairs == value || ArrayHelper.Equals(this.lastEvaluatedValidSegmentPairs, value))
                {
                    return;
                }
                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedValidPoints(Document, this), UndoActionType.Forward);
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
                // Equality here is geometric: planes that CompareTo reports as SamePlane are
                // treated as unchanged.
                if (lastEvaluatedPlane == value || ((IGeometry)lastEvaluatedPlane).CompareTo(value) == GeometryComparison.SamePlane)
                {
                    return;
                }
                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedPlane(Document, this), UndoActionType.Forward);
                lastEvaluatedPlane = value;
            }
        }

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
                // Matrices are compared only with ==, with no geometric tolerance.
                if (lastEvaluatedArrowOrientation == value)
                {
                    return;
                }
                UndoManagerBase.Instance.AddUndoAction(new UndoLastEvaluatedArrowOrientation(Document, this), UndoActionType.Forward);
                lastEvaluatedArrowOrientation = value;
            }
        }

        /// <summary>
        /// These legacy fields are filled only by SetObjectData and are consumed and cleared by
        /// OnDeserialization.
        /// </summary>
        private ITrimmedCurve[] lastEvaluatedProfile;
        private bool[] lastEvaluatedAssociativity;
        private int[] lastEvaluatedIndexes;
        private bool[] lastEvaluatedDefiniteSteps;
        private Point3D?[] oldLastEvaluatedSegmentPoints;
        private IPlane lastEvaluatedPlane;
        private string name;
        private IDerivedPlanarGeometry principalPlanarGeometry;
        private IMoniker<ITransformInstance> orientationMoniker;
        private ISectionSegment[] segments;
        public double?[] lastEvaluatedValidIntersections;
        /// <summary>
        /// Holds one entry per segment; a null entry means no pair is known yet for that segment.
        /// </summary>
        private Pair<Point3D, Point3D>?[] lastEvaluatedValidSegmentPairs;
        private Matrix lastEvaluatedArrowOrientation;
    }
}
