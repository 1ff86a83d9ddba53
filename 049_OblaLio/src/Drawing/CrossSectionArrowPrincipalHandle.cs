/*
 * Exposes the principal handle of a cross-section arrow as a selectable, highlightable evaluation
 * whose geometry is read from its parent arrow's data on every access. Each geometric property
 * calls TryGetData, which checks the parent and its CrossSectionArrowData and hands back planes,
 * extents and contours. When that check fails, the property falls back to an origin, empty or null
 * value. Hit testing builds on those properties: it uses lineweight-aware snapping on the top
 * segment when the profile plane faces the camera, and otherwise tests the full contour and the
 * section plane against the cursor ray. Equality, hashing, monikers, hit ordering and update state
 * are all keyed to the parent arrow.
 */
using System;
using System.Drawing;
using OblaLio.UserInterface;


#region
using OblaLio.Geometry;
#endregion

namespace OblaLio.Drawing
{
    public class CrossSectionArrowPrincipalHandle : ImplicitEvaluation<ICrossSectionArrowPrincipalHandle>, ICrossSectionArrowPrincipalHandle, ISelectionHitComparable, IHighlightable
    {
        #region Fields and Constructors


        /// <summary>
        /// The parent arrow is handed to the base evaluation and later read back through Parent,
        /// whose cast assumes it is an ICrossSectionArrow.
        /// </summary>
        public CrossSectionArrowPrincipalHandle(ICrossSectionArrow parent)
            : base(parent)
        {
        }
        #endregion

        #region Properties


        public new ICrossSectionArrow Parent
        {
            get { return (ICrossSectionArrow)base.Parent; }
            // The parent is fixed at construction; assigning it throws ErrorNotSupported.
            set { throw ErrorNotSupported; }
        }

        /// <summary>
        /// Attempts to get all of the needed data to perform geometric
        /// operations for this evaluation. If this method returns false, the
        /// evaluation doesn't have enough valid data to continue.
        /// </summary>
        /// <param name="plane">The section plane in 3D space.</param>
        /// <param name="boxUV">The extents of the section plane.</param>
        /// <param name="topSegment">The line segment that represents
        /// the top of the arrow in 3D space. The first point of the
        /// line will be at the start location of the arrow.</param>
        /// <param name="fullContour">The complete contour of the arrow in
        /// 3D space.</param>
        /// <param name="type">The composite segment type of the arrow.</param>
        /// <param name="profilePlane">The profile plane of the section.</param>
        /// <returns>True if all of the necessary data was retrieved. False
        /// if the evaluation doesn't have enough valid data to continue.</returns>
        private bool TryGetData(out IPlane plane, out BoxUV boxUV,
            out Point3D[] topSegment, out Point3D[] fullContour, out CompositeSegmentType type, out IPlane profilePlane)
        {
            // Every out parameter gets its empty value first, so the early false returns below
            // leave callers with well-defined defaults.
            plane = null;

            boxUV = BoxUV.Empty;
            topSegment = null;
            fullContour = null;
            profilePlane = null;

            type = default(CompositeSegmentType);

            // An invalid parent is rejected before its Data is touched.
            if (!Parent.IsValid)
            {
                return false;
            }

            CrossSectionArrowData data = Parent.Data;

            if (data == null)
            {
                return false;
            }
            // Values are assigned before they are checked, so a false result can still carry
            // partial data; every caller in this class discards all of it on false.
            profilePlane = data.ProfilePlane;
            plane = data.SectionPlane;
            boxUV = data.PlaneExtent;
            topSegment = data.PrincipalTopContour;
            fullContour = data.PrincipalFullContour;

            // The top segment must hold exactly two points because StartLocation and EndLocation
            // read indexes 0 and 1. The profile plane is not part of this check, so it can be null
            // even when the result is true.
            return plane != null && !boxUV.IsEmpty
                && topSegment != null && topSegment.Length == 2
                && fullContour != null;
        } // TryGetData

        #region ICrossSectionArrowPrincipalHandle Members


        public Point3D StartLocation
        {
            get
            {
                IPlane plane;
                BoxUV boxUV;
                Point3D[] topSegment;
                Point3D[] fullContour;
                CompositeSegmentType type;
                IPlane profilePlane;

                // Every property repeats the full TryGetData call, so each read fetches the
                // parent's data again rather than caching it.
                if (!TryGetData(out plane, out boxUV, out topSegment, out fullContour, out type, out profilePlane))
                {
                    return Point3D.Origin;
                }

                return topSegment[0];
            }
        }

        public CompositeSegmentType Type
        {
            get
            {
                IPlane plane;
                BoxUV boxUV;
                Point3D[] topSegment;
                Point3D[] fullContour;
                CompositeSegmentType type;
                IPlane profilePlane;

                if (!TryGetData(out plane, out boxUV, out topSegment, out fullContour, out type, out profilePlane))
                {
                    return default(CompositeSegmentType);
                }

                return type;
            }
        }

        public Point3D EndLocation
        {
            get
            {
                IPlane plane;
                BoxUV boxUV;
                Point3D[] topSegment;
                Point3D[] fullContour;
                CompositeSegmentType type;
                IPlane profilePlane;

                if (!TryGetData(out plane, out boxUV, out topSegment, out fullContour, out type, out profilePlane))
                {
                    return Point3D.Origin;
                }

                // Index 1 is in range only because TryGetData required a length of exactly 2.
                return topSegment[1];
            }
        }

        public Point3D[] TopContour
        {
            get
            {
                IPlane plane;
                BoxUV boxUV;
                Point3D[] topSegment;
                Point3D[] fullContour;
                CompositeSegmentType type;
                IPlane profilePlane;

                if (!TryGetData(out plane, out boxUV, out topSegment, out fullContour, out type, out profilePlane))
                {
                    return null;
                }

                return topSegment;
            }
        }

        public Point3D[] Contour
        {
            get
            {
                IPlane plane;
                BoxUV boxUV;
                Point3D[] topSegment;
                Point3D[] fullContour;
                CompositeSegmentType type;
                IPlane profilePlane;

                if (!TryGetData(out plane, out boxUV, out topSegment, out fullContour, out type, out profilePlane))
                {
                    return null;
                }

                return fullContour;
            }
        }

        public BoxUV Extents
        {
            get
            {
                IPlane plane;
                BoxUV boxUV;
                Point3D[] topSegment;
                Point3D[] fullContour;
                CompositeSegmentType type;
                IPlane profilePlane;

                if (!TryGetData(out plane, out boxUV, out topSegment, out fullContour, out type, out profilePlane))
                {
                    // An arrow without usable data reports empty extents rather than null.
                    return BoxUV.Empty;
                }

                return boxUV;
            }
        }

        public IPlane Plane
        {
            get
            {
                IPlane plane;
                BoxUV boxUV;
                Point3D[] topSegment;
                Point3D[] fullContour;
                CompositeSegmentType type;
                IPlane profilePlane;

                if (!TryGetData(out plane, out boxUV, out topSegment, out fullContour, out type, out profilePlane))
                {
                    return null;
                }

                return plane;
            }
        }

        public IPlane ProfilePlane
        {
            get
            {
                IPlane plane;
                BoxUV boxUV;
                Point3D[] topSegment;
                Point3D[] fullContour;
                CompositeSegmentType type;
                IPlane profilePlane;

                if (!TryGetData(out plane, out boxUV, out topSegment, out fullContour, out type, out profilePlane))
                {
                    return null;
                }

                return profilePlane;
            }
        }
        #endregion

        #endregion

        #region Overrides
        public override Boolean Equals(Object obj)
        {
            // Two handles are equal when they share the same parent instance. Because == on an
            // interface type compares references, GetHashCode stays consistent by hashing that
            // same parent.
            CrossSectionArrowPrincipalHandle h = obj as CrossSectionArrowPrincipalHandle;

            if (h == null)
            {
                return false;
            }

            return h.Parent == Parent;
        } // Equals

        public override Int32 GetHashCode()
        {
            return Parent.GetHashCode();
        } // GetHashCode

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker wraps the parent's target moniker for the given source context, so the
            // handle is identified through its arrow.
            CrossSectionArrowPrincipalHandleMoniker<TEvaluation> moniker = new CrossSectionArrowPrincipalHandleMoniker<TEvaluation>(
                Parent.GetTargetMoniker(sourceContext));

            return moniker;
        }
        #endregion

        #region ISelectionHitComparable Members


        public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // Passes the raw hit list, which is null when nothing was hit or the arrow is
            // unusable.
            return SelectionHitList.GetFirstHit(GetHitListOrNull(renderer, cursorRay));
        } // GetFirstHit


        public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
        {
            // Updating an earlier hit is not done for this handle; an empty hit is returned
            // whatever is passed in.
            return SelectionHit.Empty;
        } // UpdateHit


        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
        {
            // Callers that need a list get a fresh empty one when no hit was found.
            return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
        } // GetHitList


        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            // The cursor ray must be a concrete CursorRay, since its view is read through a cast;
            // any other ICursorRay implementation throws here.
            GraphicsScene renderScene = ((CursorRay)cursorRay).View;

            // Get the details relevant for selection, since
            // this path is being used for hit testing
            Double selectionLineweight = ((IUserDetailSettings)DetailSettingsHelper.GetSettings(Parent)).DefaultThickLineWeight;

            // Lineweight hit testing is done against the XY plane, not against the section plane.
            IPlane checkplane = Geometry.Plane.PlaneXY;

            SelectionHitList result = null;

            if (!Parent.IsValid)
            {
                // Returns null rather than an empty list when the arrow is invalid.
                return result;
            }

            IPlane screen = ProfilePlane;
            if (screen == null)
            {
                return null;
            }

            // The test is true when the profile plane's normal is parallel to the screen
            // direction, which is the case the lineweight branch handles.
            Boolean viewingPerpendicular = screen.DirZ.IsParallelTo(renderScene.ScreenDirZ);

            // If lineweight is enabled and our top segment is perpendicular to the
            // camera, we want to use lineweights for snapping.
            if (renderScene.IsLineWeightEnabled && viewingPerpendicular)
            {
                // The top contour is wrapped as a one-polyline array for the lineweight test.
                SelectionHit hit = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(
                    this, new[] { TopContour }, cursorRay, checkplane, selectionLineweight);

                if (hit != null)
                {
                    SelectionHitList.AddHit(ref result, hit);
                }
            }
            else
            {
                // Try the whole polyline.
                Point3D polylinePoint;

                if (CursorRay.IsSelectPolyline(cursorRay, Contour, out polylinePoint))
                {
                    // The hit's parameter is the projection of the hit point onto the cursor ray,
                    // giving its distance along the ray for ordering hits.
                    Double param = cursorRay.Ray.ProjectPoint(polylinePoint).Param;
                    SelectionHitList.AddHit(ref result, new SelectionHit(this, polylinePoint, param));
                }

                // Also try the section plane.
                ICurveEvaluation intersection = Geometry.Plane.IntersectPlaneAndLine(Plane, cursorRay.Ray, Extents);

                if (intersection != null)
                {
                    Double param = cursorRay.Ray.ProjectPoint(intersection.Point).Param;
                    SelectionHitList.AddHit(ref result, new SelectionHit(this, intersection.Point, param));
                }
            }

            return result;
        } // GetHitListOrNull


        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            // Hits on other kinds of evaluation compare as equal.
            var otherEvaluation = other.TargetEvaluation as ICrossSectionArrowPrincipalHandle;

            if (otherEvaluation == null)
            {
                return 0;
            }

            int result = 0;

            // Among principal handles, the hit nearer along the ray sorts first in an ascending
            // sort. For example, 2.0 against 5.0 gives -1, so this hit comes first.
            result = myDistanceAlong.CompareTo(other.DistanceAlong);

            if (result != 0)
            {
                return result;
            }

            // Ties along the ray fall back to the parent ids, so hits at the same distance still
            // get a repeatable order.
            return Parent.Id.CompareTo(otherEvaluation.Parent.Id);
        } // CompareTo



        #endregion

        #region IHighlightable Members


        public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle)
        {
            (graphicsScene as DrawingScene).DrawCrossSectionArrowPrincipalHandle(this, selectionStyle, Color.Blue);
        } // Highlight


        public Boolean RenderingIsClipped
        {
            // Highlights of this handle are never reported as clipped.
            get { return false; }
        } // RenderingIsClipped
        #endregion





        /// <summary>
        /// This hides rather than overrides the base method, so it runs only when called through
        /// this class's type. The parent's update state is added unless the parent is missing or
        /// deleted, so the recorded state follows the arrow the handle reads from.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            if (Parent != null && !Parent.IsDeleted)
            {
                state.AddState(Parent.UpdateState);
            }
        }


        /// <summary>
        /// Sealed and returning null: no occurrence is created for an instance of this handle, and
        /// derived classes cannot change that.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Dont Create an occurrence
            return null;
        }

    } // CrossSectionArrowPrincipalHandle
} // OblaLio.Drawing
