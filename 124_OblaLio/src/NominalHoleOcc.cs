/*
 * Presents a master hole as it appears through a transformed instance. Geometric values (point,
 * axis, origin, direction, alternate frame) are the master's values mapped by TransformFromMaster,
 * while hole specification values such as diameters, depths, angles and names come straight from
 * the master. Faces, reference face and parent body are found by mapping Original's members to
 * their occurrences. The UV, CosmeticThread and AlternateReferenceFrame setters write to the
 * master; the Parent and ReferenceFace setters throw.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public class NominalHoleOcc : TransformOcc, INominalHoleOcc
    {
        public NominalHoleOcc(ITransformInstance instance, INominalHole original) : base(instance, original) { }

        public new INominalHole Original => (INominalHole)base.Original;

        public new INominalHole Master => (INominalHole)base.Master;

        public IMoniker<INominalHole> GetTargetMoniker(IEvalContext sourceContext) => this.GetMoniker<INominalHole>(sourceContext);

        public IMoniker<INominalHole> Moniker => this.GetMoniker<INominalHole>(this.Context);

        public new INominalHoleDef Definition => (INominalHoleDef)base.Definition;

        public new IPart Parent
        {
            get => (IPart)base.Parent;
            set => throw ErrorNotSupported;
        }

        /// <summary>
        /// New instances wrap this occurrence as their original, so occurrences can nest; the cast
        /// throws InvalidCastException if the instance is not an ITransformInstance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) => new NominalHoleOcc((ITransformInstance)instance, this);

        public IFrame AlternateReferenceFrame
        {
            get => Master.AlternateReferenceFrame.CreateTransformedCopy(this.TransformFromMaster);
            // The incoming frame is in this occurrence's space, so the inverse transform maps it
            // back into master space before storing; the getter reapplies the forward transform,
            // so a set followed by a get returns the same frame up to rounding.
            set => Master.AlternateReferenceFrame = value.CreateTransformedCopy(this.TransformFromMaster.Inverse);
        }

        public INominalFace ReferenceFace
        {
            get => this.GetOccurrence(Original.ReferenceFace);
            set => throw ErrorNotSupported;
        }

        public Point3D Point => this.TransformFromMaster * this.Master.Point;

        public ParamUV UV
        {
            // UV is a surface parameter, so it is passed through untransformed.
            get => Master.UV;
            set => Master.UV = value;
        }

        public ICollection<INominalFace> Faces => this.GetOccurrences(this.Original.Faces);

        public string SeriesName => Master.SeriesName;

        public string FastenerName => Master.FastenerName;

        public HoleFit? HoleFit => Master.HoleFit;

        public double HoleDiameter => Master.HoleDiameter;

        public string DrillSize => Master.DrillSize;

        public double? HoleDepth => Master.HoleDepth;

        public double? CounterboreDepth => Master.CounterboreDepth;

        public double? CounterboreDiameter => Master.CounterboreDiameter;

        public double? CountersinkAngle => Master.CountersinkAngle;

        public double? CountersinkDiameter => Master.CountersinkDiameter;

        public double? DrillPointAngle => Master.DrillPointAngle;

        public HoleDepthMeasurementType? DepthMeasurement => Master.DepthMeasurement;

        public double? TapDepth => Master.TapDepth;

        public bool CosmeticThread
        {
            get => Master.CosmeticThread;
            set => Master.CosmeticThread = value;
        }

        public INominalBody ParentBody => this.GetOccurrence(((IHasIndirectParentBody)Original).ParentBody);

        public bool IsParentBody(INominalBody body)
        {
            // Only faces reported alive are checked, and each must be an immediate child of the
            // body; with no alive faces, All returns true.
            return NominalHelper.GetAliveNomFaces(Faces).All(((IEvaluation)body).IsImmediateParentOf);
        }

        public ILine Axis => ((IHasAxis)Master).Axis.CreateTransformedCopy(TransformFromMaster);

        public Point3D Origin => TransformFromMaster * ((IHasOrigin)Master).Origin;

        public Direction Direction => TransformFromMaster * ((IHasDirection)Master).Direction;

        /// <summary>
        /// Bodies are copied in the master part, so the master hole is copied, onto the masters of
        /// the bodies.
        /// </summary>
        public IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            // The body arguments are occurrences, so both are mapped to their masters before the
            // master hole performs the copy.
            return ((IHasIndirectParentBody)Master).CopyForCopiedBody(toPart, Occurrence.GetMaster(originalBody), Occurrence.GetMaster(copyBody), copyTracker);
        }
    }
}
