/*
 * Builds the draft handle used with a parting plane. A command helper finds the reference curve
 * for each draft face, the angle face, a snap point and the two circle directions, and the handle
 * circle is built at that snap point. The search runs once in the constructor, and CreateHandle
 * returns the handle only when the base reports it initialized. The map from draft face to curve
 * is exposed through FacesToDraft and drawn as preview lines.
 */
namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Modeler;

    internal partial class PullDraftHandle : PullDraftHandleBase
    {
        #region MEMBERS

        private IPlane partingPlane;

        /// <summary>
        /// Reference curve found for each draft face, filled through the helper's out argument.
        /// </summary>
        private Dictionary<INominalFace, ITrimmedCurve> draftFaceToRefAxis;

        #endregion // MEMBERS

        #region PROPERTIES

        public DraftSide DraftSide { get; private set; }

        /// <summary>
        /// The first draft face is the angle reference until the position search picks one; the
        /// handle is initialized once that search finds its reference circle.
        /// </summary>
        private PullDraftHandle(IInteractionWindow window, IPlane partingPlane, bool shadowDraft, ICollection<INominalFace> draftFaces, ICollection<INominalFace> refFaces, DraftSide draftSide)
            : base(window, draftFaces.Count > 0 ? OblaLio.Collections.CollectionHelper.GetFirstMember(draftFaces) : null)
        {
            DraftSide = draftSide;
            HandleRefCircle = ComputeHandlePosition(partingPlane, shadowDraft, draftFaces, refFaces, draftSide);
        }

        private PullDraftHandleReference ComputeHandlePosition(IPlane partingPlane, bool shadow, ICollection<INominalFace> draftFaces, ICollection<INominalFace> refFaces, DraftSide draftSide)
        {
            this.partingPlane = partingPlane;
            var refDir = Direction.Zero;
            var circleDir = Direction.Zero;
            INominalFace nomFace = null;
            Point3D snapPoint = Point3D.Origin;

            // On failure, the helper's snap point still moves the handle unless it is the origin,
            // which is read as no point; null is returned either way.
            if (!CommandHelper.GeReferenceCurves(draftFaces, refFaces, partingPlane, draftSide,
                out nomFace, out draftFaceToRefAxis, out snapPoint, out refDir, out circleDir))
            {
                if (!snapPoint.Equals(Point3D.Origin))
                {
                    Location = snapPoint;
                }
                return null;
            }

            // A successful search with no reference curves gives no handle.
            if (draftFaceToRefAxis.Count > 0)
            {
                Location = snapPoint;
                var reference = new PullDraftHandleReference(Location, refDir, circleDir, PullToolHelper.CalcRadius(this.CurrentContext.ActiveGraphics, this.CurrentContext.ActiveGraphics.GetPixelSize(Point3D.Origin)));
                // The angle face is replaced only when the helper's face differs from both the
                // current one and its master, so an occurrence is kept when its master comes back.
                if (nomFace != this.angleRefNomFace && nomFace != Occurrence.GetMaster<INominalFace>(this.angleRefNomFace))
                {
                    this.angleRefNomFace = nomFace;
                }

                double angle;
                // InitialDraftAngle is set only when TryGetInitialDraftAngle succeeds; otherwise
                // it keeps its previous value.
                if (TryGetInitialDraftAngle(this.NomFace, refDir, reference.Circle, out angle))
                {
                    this.InitialDraftAngle = angle;
                }

                return reference;
            }
            return null;
        }

        /// <summary>
        /// True when the face midpoint lies on the side of the plane opposite its normal: the
        /// vector from the midpoint's projection on the plane to the midpoint points against the
        /// plane direction.
        /// </summary>
        private bool IsBelowFace(INominalFace nomFace, IPlane partingPlane)
        {
            var modelerFace = ((IDesignFace)nomFace).ModelerFace;
            Point3D midPoint = FaceGeometry.MidPoint((ITrimmedSurface)modelerFace);
            Point3D pointOnSketchPlane = ((IHasSurface)partingPlane).ProjectPoint(midPoint).Point;
            return Vector.Dot(midPoint - pointOnSketchPlane, ((IHasDirection)partingPlane).Direction) < 0;
        }

        public static PullDraftHandle CreateHandle(IInteractionWindow window, IPlane partingPlane, bool shadowDraft, ICollection<INominalFace> draftFaces, ICollection<INominalFace> refFaces, DraftSide draftSide)
        {
            // A missing parting plane returns null before any search is made.
            if (partingPlane == null)
            {
                return null;
            }
            _ = SwissClock.SecondsTick;
            var handle = new PullDraftHandle(window, partingPlane, shadowDraft, draftFaces, refFaces, draftSide);
            return handle.IsInitialized ? handle : null;
        }

        public IPlane PartingPlane
        {
            get
            {
                return this.partingPlane;
            }
        }

        public IDictionary<INominalFace, ITrimmedCurve> FacesToDraft
        {
            get
            {
                return this.draftFaceToRefAxis;
            }
        }

        protected override void DrawDraftReferences(IGraphics graphics)
        {
            // Draws each draft face's reference curve as a preview line.
            foreach (var trimmedCurve in this.draftFaceToRefAxis.Values)
            {
                var curveItems = trimmedCurve.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality);
                graphics.DrawLine(curveItems, LineAppearance.ProjectedCurvePreview);
            }
        }

        protected override bool SuppressHandleSelection(bool isPrimaryView)
        {
            return base.SuppressHandleSelection(isPrimaryView) || (LegacyBehavior.IsCurrent(1.185) && isPrimaryView);
        }

        #endregion // PROPERTIES
    }
}
