using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Occurrence of a sketch constraint tip inside an assembly, so tips can be offered for
    /// geometry reached through an instance.
    /// </summary>
    public class SketchConstraintTipOcc : Occurrence, ISketchConstraintTipOcc
    {
        public SketchConstraintTipOcc(ITransformInstance instance, ISketchConstraintTip eval)
            : base(instance, eval)
        {
        }

        /// <summary>
        /// The new occurrence wraps this occurrence rather than the master, so occurrences can
        /// nest. The instance must be an ITransformInstance or the cast throws
        /// InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SketchConstraintTipOcc((ITransformInstance)instance, this);
        }

        public new ISketchConstraintTip Original
        {
            get { return (ISketchConstraintTip)base.Original; }
        }

        public new ISketchConstraintTip Master
        {
            get { return (ISketchConstraintTip)base.Master; }
        }

        /// <summary>
        /// Read from the master, so every occurrence of one tip reports the same value.
        /// </summary>
        public bool Many
        {
            get { return Master.Many; }
        }

        /// <summary>
        /// The master's constraint belongs to the master's context. It is mapped to the equivalent
        /// occurrence under this occurrence so callers get a proxy in the assembly's context.
        /// </summary>
        public ISketchConstraintProxy Constraint
        {
            get { return GetEquivalentOccurrence<ISketchConstraintProxy>(this, Master.Constraint); }
        }
    }


    /// <summary>
    /// Body display that builds its mesh through D3DHelper.BuildFaceting. During a mouse drag it
    /// holds a rigid move as a pending transform instead of faceting again.
    /// </summary>
    public class StrideBodyDisplay : BodyDisplay
    {
        internal StrideBodyDisplay(IDesignBody desBody, IPart part)
            : base(desBody, part)
        {
        }

        internal StrideBodyDisplay()
        {
        }

        /// <summary>
        /// Every branch returns or breaks, so the loop body runs at most once.
        /// </summary>
        public override void Validate()
        {
            while (!IsUpToDate())
            {
                IDesignBody curBody = Body;
                // A pending transform is only used when faceting already exists and a change state
                // was recorded. Otherwise the display is reset.
                if (isFacetingReady && changeState != null && TryGetTransformChange(curBody, changeState, out Matrix trans))
                {
                    //if the change is identity, just bail
                    //The body is already up to date
                    if (trans.IsIdentity)
                    {
                        IDefinition updateDef = GetDefinition(body);

                        // The transform is identity but the definition's state moved on. The new
                        // states are adopted so later checks see the body as current without
                        // faceting again.
                        if (updateState != updateDef.UpdateState)
                        {
                            pendingTransform = Matrix.Identity;
                            isTransformPending = false;
                            updateState = updateDef.UpdateState;
                            changeState = updateDef.ChangeState;
                        }
                        return;
                    }

                    //by default, this works at mouse transform time only
                    else if (GraphicsSceneContext.IsMouseDrag)
                    {
                        //store off what the pending transform is, to avoid faceting
                        pendingTransform = trans;
                        // A new runtime state always compares newer than the last one, so
                        // consumers of display data refresh for the moved body while the old mesh
                        // is kept.
                        isTransformPending = true;

                        //create a new runtime update state
                        runtimeUpdateState = BodyDisplayUpdateState.CreateRuntimeUpdateState();
                        return;
                    }
                    else
                    {
                        //anything that isn't a mouse drag should be resolved.:
                        Reset();
                        // Reset leaves the display out of date; leaving the loop hands the rebuild
                        // to the caller rather than repeating the check.
                        break;
                    }
                }
                else
                {
                    Reset();
                    break;
                }
            }
        }

        /// <summary>
        /// All mesh data and edge counts are cleared first. If the solid body is null or deleted,
        /// the display is left empty and isFacetingReady stays false.
        /// </summary>
        public override void BuildBodyFaceting(bool fullTessellation, int quality, double edgeLength, ProgressTrackerTaskProxy progressProxy)
        {
            meshBox = Box.Empty;

            DisposeBoxMesh();
            DisposeBodyMesh();
           
            regularEdgesCount = 0;
            laminarEdgesCount = 0;
            tangentEdgesCount = 0;
            softEdgesCount = 0;
            otherEdgesCount = 0;
            flatBendEdgesCount = 0;

            meshVertexCount = 0;
            meshFacetCount = 0;
            perEdgeInfo = null;
            isFacetingReady = false;

            // A new mesh already reflects the body's current placement, so any pending drag
            // transform is dropped.
            pendingTransform = Matrix.Identity;
            isTransformPending = false;

            ISolidBody solidBody = SolidBody;

            if (solidBody != null && !solidBody.IsDeleted)
            {
                INominalBodyDef baseBody = ((INominalBody)body).Definition;

                D3DHelper.StrideFacetingInfo formInfo = new D3DHelper.StrideFacetingInfo();

                formInfo.body = (Modeler.IStrideBody)solidBody;
                formInfo.bodyForm = Form;
                formInfo.formTemplate = baseBody.RawFormTemplate;

                D3DHelper.BuildFaceting(ref formInfo, ref meshBox);
                
                perFaceInfo = formInfo.perfaceInfo;
                meshVertexCount = formInfo.vertxCnt;
                meshFacetCount = formInfo.facetCnt;
                // The faceting hands its edge table in the OblaLio form of the edge info; the display keeps
                // the same fields in its own form.
                perEdgeInfo = formInfo.perEdgeInfo == null ? null : formInfo.perEdgeInfo.ToDictionary(p => p.Key,
                    p => new EdgeInfo(p.Value.faceInfo, p.Value.type, p.Value.faceEdgeTableIndex) { renderingRun = p.Value.renderingRun });
                // Only the regular edge count comes from the faceting result; the other edge
                // counts stay 0.
                regularEdgesCount = formInfo.regularEdgesCnt;

                isFacetingReady = true;
                isUVReady = true;
                // The states the mesh was built from are recorded so Validate can tell later
                // whether the body has changed since.
                updateState = baseBody.UpdateState;
                changeState = baseBody.ChangeState;

                AssertMeshBoxValid();
                DisposeBodyMesh();
            }
            
        }

         public override Box GetMeshBox(Matrix trans, bool vertexLevel)
        {
            // An empty mesh box means no faceting happened, so the box comes from the solid body's
            // geometry instead.
            if (!meshBox.IsEmpty)
                return trans * meshBox;
            else
                return SolidBody.GetBoundingBox(trans);
        }

        /// <summary>
        /// Returns null, not an empty list, when nothing is hit, including when the ray misses the
        /// bounding box.
        /// </summary>
        public override SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            SelectionHitList hitList = null;

            //test the ray with the boudning box before calling faceting manager
            if (cursorRay.QuickReject(BoundingBox))
                return hitList;

            IList<ISelectedGeometry> selectedGeometries = ((IBodyWithFacesInternal)Form.Body).SelectGeometry(cursorRay.Ray, null, cursorRay.HitRadius, false);

            // Only one body hit is added per call: the first edge or face that belongs to this
            // solid body adds it. Every edge or face with a design counterpart still adds its own
            // hit.
            bool first = true;

            foreach (ISelectedGeometry sel in selectedGeometries)
            {
                // The hit parameter is the position of the picked point projected onto the ray, so
                // hits can be ordered by depth.
                ICurveEvaluation curveEval = cursorRay.Ray.ProjectPoint(sel.Point);

                //first check if its an edge, add both an edge hit and a body hit
                if (sel.Target is IEdge)
                {
                    IEdge edgeTarget = (IEdge)sel.Target;
                    IDesignEdge designEdge = Body.Form.GetDesignEdge(edgeTarget);

                    // Edges with no design edge add no edge hit but can still add the body hit.
                    if(designEdge != null)
                        SelectionHitList.AddHit(ref hitList, new SelectionHit(designEdge, sel.Point, curveEval.Param));

                    if (SolidBody.Equals(edgeTarget.Body) && first)
                    {
                        SelectionHitList.AddHit(ref hitList, new SelectionHit(Body, sel.Point, curveEval.Param));
                        first = false;
                    }
                    
                }

                //now check if its a face hit, add both body hit and face hit
                if (sel.Target is IFace)
                {
                    IFace faceTarget = (IFace)sel.Target;
                    IDesignFace designFace = Body.Form.GetDesignFace(faceTarget);

                    if(designFace != null)
                        SelectionHitList.AddHit(ref hitList, new SelectionHit(designFace, sel.Point, curveEval.Param));

                    if (SolidBody.Equals(faceTarget.Body) && first)
                    {
                        SelectionHitList.AddHit(ref hitList, new SelectionHit(Body, sel.Point, curveEval.Param));
                        first = false;
                    }

                }

            }


            return hitList;
        }

         /// <summary>
         /// Updates the hit position.
         /// </summary>
         public override SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
         {
             // Only hits on a live design body are refreshed; edge and face hits and deleted
             // bodies give an empty hit.
             if (!(hit.TargetEvaluation is IDesignBody) || ((IDesignBody)hit.TargetEvaluation).IsDeleted)
                return SelectionHit.Empty;

            IList<ISelectedGeometry> selectedGeometries = ((IBodyWithFacesInternal)Form.Body).SelectGeometry(cursorRay.Ray, null, cursorRay.HitRadius, false);

            if (selectedGeometries.Count > 0)
            {
                ISelectedGeometry topHit = null;
                double topHitT = double.MaxValue;


                //Go through, find the one that's closest along the ray
                foreach (ISelectedGeometry select in selectedGeometries)
                {
                    if (select != null)
                    {
                        double t = cursorRay.Ray.ProjectPoint(select.Point).Param;
                        // A hit replaces the current best only when it is nearer by more than the
                        // length tolerance, so near ties keep the earlier entry.
                        if (topHit == null || Accuracy.LengthIsNegative(t - topHitT))
                        {
                            topHit = select;
                            topHitT = t;
                        }
                    }
                }
                
                // Reached only when every entry in the list was null.
                if (topHit == null)
                {
                    return SelectionHit.Empty;
                }

                return new SelectionHit(hit, topHit.Point, cursorRay.Ray.ProjectPoint(topHit.Point).Param);
            }

            return SelectionHit.Empty;

        }

    }

    /// <summary>
    /// Represents a token used to track a particular body display mesh update request.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The token is used to determine whether display data requested needs to be
    /// updated or not.  If the token is different, then the data is updated.
    /// Tokens created by <see cref="CreateRuntimeUpdateState"/> contain a unique
    /// number, ensuring that each new token is always different from the
    /// previous token.
    /// </para>
    /// </remarks>
    public struct BodyDisplayUpdateState : IEquatable<BodyDisplayUpdateState>, IComparable<BodyDisplayUpdateState>
    {
        /// <summary>
        /// Gets an empty update state object.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The empty update state is always older than update states created using <see cref="CreateRuntimeUpdateState"/>.
        /// </para>
        /// </remarks>
        public static readonly BodyDisplayUpdateState Empty = new BodyDisplayUpdateState();

        /// <summary>
        /// Creates a new runtime update state.
        /// </summary>
        /// <returns>A new runtime update state.</returns>
        /// <remarks>
        /// <para>
        /// Each new runtime update state is guaranteed to be newer than the
        /// previously created runtime update state.  The empty update state is always older.
        /// </para>
        /// </remarks>
        public static BodyDisplayUpdateState CreateRuntimeUpdateState()
        {
            // Interlocked.Increment makes ids unique across threads. It returns the incremented
            // value, so the first runtime id is 2. Past int.MaxValue the counter wraps to negative
            // values, and those would then order below Empty.
            return new BodyDisplayUpdateState(System.Threading.Interlocked.Increment(ref nextRuntimeId));
        }

        private BodyDisplayUpdateState(int id)
        {
            this.id = id;
        }

        private static int nextRuntimeId = 1;
        private readonly int id;

        /// <summary>
        /// Gets the value of the update state.
        /// </summary>
        /// <value>The update state value.</value>
        /// <remarks>
        /// <para>
        /// The higher the value is, the more recent the update is.
        /// The values for runtime update states are positive and the
        /// value for the empty update state is 0.
        /// </para>
        /// </remarks>
        public int Value
        {
            get { return id; }
        }

        /// <summary>
        /// Gets a value indicating whether this state is the empty state.
        /// </summary>
        /// <value>True if this is the empty state.</value>
        public bool IsEmpty
        {
            get { return id == 0; }
        }

        public static bool operator ==(BodyDisplayUpdateState first, BodyDisplayUpdateState second)
        {
            return first.id == second.id;
        }

        public static bool operator !=(BodyDisplayUpdateState first, BodyDisplayUpdateState second)
        {
            return !(first.id == second.id);
        }

        /// <summary>
        /// Compares two update states for magnitude.
        /// </summary>
        /// <param name="first">The left hand side.</param>
        /// <param name="second">The right hand side.</param>
        /// <returns>True if the left hand side is greater than the right hand side.</returns>
        /// <remarks>
        /// <para>
        /// The empty update state is stale, so it is always less than any other update state.
        /// </para>
        /// </remarks>
        public static bool operator >(BodyDisplayUpdateState first, BodyDisplayUpdateState second)
        {
            return first.CompareTo(second) > 0;
        }

        /// <summary>
        /// Compares two update states for magnitude.
        /// </summary>
        /// <param name="first">The left hand side.</param>
        /// <param name="second">The right hand side.</param>
        /// <returns>True if the left hand side is greater than or equal to the right hand side.</returns>
        /// <remarks>
        /// <para>
        /// The empty update state is stale, so it is always less than any other update or equal to another empty state.
        /// </para>
        /// </remarks>
        public static bool operator >=(BodyDisplayUpdateState first, BodyDisplayUpdateState second)
        {
            return first.CompareTo(second) >= 0;
        }

        /// <summary>
        /// Compares two update states for magnitude.
        /// </summary>
        /// <param name="first">The left hand side.</param>
        /// <param name="second">The right hand side.</param>
        /// <returns>True if the left hand side is lesser than the right hand side.</returns>
        /// <remarks>
        /// <para>
        /// The empty update state is stale, so it is always less than any other update state.
        /// </para>
        /// </remarks>
        public static bool operator <(BodyDisplayUpdateState first, BodyDisplayUpdateState second)
        {
            return first.CompareTo(second) < 0;
        }

        /// <summary>
        /// Compares two update states for magnitude.
        /// </summary>
        /// <param name="first">The left hand side.</param>
        /// <param name="second">The right hand side.</param>
        /// <returns>True if the left hand side is lesser than or equal to the right hand side.</returns>
        /// <remarks>
        /// <para>
        /// The empty update state is stale, so it is always less than any other update or equal to another empty state.
        /// </para>
        /// </remarks>
        public static bool operator <=(BodyDisplayUpdateState first, BodyDisplayUpdateState second)
        {
            return first.CompareTo(second) <= 0;
        }

        /// <summary>
        /// Returns the most recent update state.
        /// </summary>
        /// <param name="first">The update state to compare.</param>
        /// <param name="second">The update state to compare.</param>
        /// <returns>The most recent update state.</returns>
        public static BodyDisplayUpdateState Max(BodyDisplayUpdateState first, BodyDisplayUpdateState second)
        {
            // Builds the result from the larger id, so Max of a state and Empty is that state.
            return new BodyDisplayUpdateState(Math.Max(first.id, second.id));
        }

        public bool Equals(BodyDisplayUpdateState other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is BodyDisplayUpdateState && this == (BodyDisplayUpdateState)obj;
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }

        public override string ToString()
        {
            return id.ToString();
        }

        public string ToString(IFormatProvider formatProvider)
        {
            return string.Format(formatProvider, "{0}", id);
        }

        public int CompareTo(BodyDisplayUpdateState other)
        {
            return id.CompareTo(other.id);
        }
    }
}
