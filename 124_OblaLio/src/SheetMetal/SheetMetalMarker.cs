/*
 * Places a marker at a UV parameter on a nominal face of a part, with layer handling, a local
 * coordinate frame and the ability to re-create itself on a copied body. Create evaluates the face
 * at the given UV, takes the directions of the U and V iso-curves when they are straight lines,
 * stores them in an unnamed definition and evaluates that definition in the parent's context.
 * Frame recomputes those directions from the current face on each read. CopyForCopiedBody maps the
 * marker's face onto the copied body and calls Create again with the projected point.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// Summary description for SheetMetalMarker.
    /// </summary>
    public class SheetMetalMarker : SheetMetalMarkerBase, ISheetMetalMarker, IHasLayer, IHasIndirectParentBody
    {
        #region IHasLayer Members

        /// <summary>
        /// Refreshed through LayerHelper.GetUpdatedLayer on every Layer read; the setter replaces
        /// it with whatever LayerHelper.AssignLayer returns.
        /// </summary>
        private ILayer cachedLayer;

        /// <inheritdoc />
        public bool IsLayerReadOnly
        {
            get { return false; }
        }

        /// <inheritdoc />
        public ILayer Layer
        {
            get
            {
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            // Reading Layer in the check below also refreshes cachedLayer before the comparison.
            set
            {
                // its ok to assign the same layer if this is an unnamed object.
                if (!((IHasLayerDef) Definition).LayerId.IsEmpty && Layer == value)
                    return;

                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        /// <summary>
        /// These explicit members report fixed values, and their setters discard whatever is
        /// assigned.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get { return false; }
            set { /* no-op */ }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get { return null; }
            set { /* no-op */ }
        }

        LineWeight IHasLayer.LineWeight
        {
            get { return LineWeight.None; }
            set { /* no-op */ }
        }

        #endregion IHasLayer Members

        #region Create methods

        /// <summary>
        /// Returns null when the face is not alive or cannot be evaluated at UV, and otherwise the
        /// evaluated marker.
        /// </summary>
        public static ISheetMetalMarker Create(IPart parent, INominalFace nomFace, ParamUV UV)
        {
            // Sanity checks
            Argument.IsNotNull(nameof(parent), parent);

            if (!NominalHelper.IsAlive(nomFace))
                return null;

            // Get the geometric information
            var pointDef = nomFace.ModelerFace.Evaluate(UV);

            if (pointDef == null)
                return null;

            // The U iso-curve is taken at the evaluated point's V parameter and the V iso-curve at
            // its U parameter, so both pass through the point.
            var uCurve = nomFace.ModelerFace.GetUParamCurve(pointDef.Param.V);
            var vCurve = nomFace.ModelerFace.GetVParamCurve(pointDef.Param.U);

            // GetCurve<ILine> gives null for a non-linear iso-curve, and the definition then
            // stores Direction.Zero for that direction.
            var lineU = uCurve.GetCurve<ILine>();
            var lineV = vCurve.GetCurve<ILine>();

            // An unnamed SheetMetalMarker is created 
            var sheetMetalMarkerDef = new SheetMetalMarkerDef(parent.Definition, nomFace.Moniker, UV, pointDef.Point, lineU?.Direction ?? Direction.Zero, lineV?.Direction ?? Direction.Zero);

            // Evaluate it (make it alive)
            return sheetMetalMarkerDef.GetEvaluation(parent.Context);
        }
        #endregion
        protected internal SheetMetalMarker(IEvalContext context, ISheetMetalMarkerDef def) : base(context, def) { }

        /// <summary>
        /// (inheritdoc)
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, or the cast throws.
            return new SheetMetalMarkerOcc((ITransformInstance)instance, this);
        }

        public override IFrame Frame
        {
            get
            {
                // Face is read once so that the null check and the later calls use the same face.
                var face = Face;

                // With no face there is no surface to orient by, so the frame falls back to the Z
                // direction at Point.
                if (face == null)
                    return new Frame(Point, Direction.DirZ);

                // Use iso-curves, not original 2D domain lines
                var uCurve = face.ModelerFace.GetUParamCurve(UV.V);
                var vCurve = face.ModelerFace.GetVParamCurve(UV.U);

                var lineU = uCurve.GetCurve<ILine>();
                var lineV = vCurve.GetCurve<ILine>();
               
                // Fallback for splines / cones / spheres
                if (lineU == null)
                    lineU = new Line(Point, uCurve.ProjectPoint(Point).Derivative.Direction);

                // For a curved iso-curve, the direction is the derivative at the projection of
                // Point onto that curve.
                if (lineV == null)
                    lineV = new Line(Point, vCurve.ProjectPoint(Point).Derivative.Direction);

                // The frame's two axes are the U and V directions at Point.
                return lineU == null || lineV == null 
                         ? new Frame(Point, Direction.DirZ)
                         : new Frame(Point, lineU.Direction, lineV.Direction);
            }
        }

        #region IIdentifiable

        #region IIdentifiable

        /// <summary>
        /// (inheritdoc)
        /// </summary>
        /// <returns></returns>
        /// <param name="sourceContext"></param>
        public IMoniker<ISheetMetalMarker> GetTargetMoniker(IEvalContext sourceContext)
        {
            // Resolves the moniker in the caller's context, whereas Moniker resolves it in this
            // marker's own Context.
            return GetMoniker<ISheetMetalMarker>(sourceContext);
        }

        /// <inheritdoc />
        public IMoniker<ISheetMetalMarker> Moniker
        {
            get { return GetMoniker<ISheetMetalMarker>(Context); }
        }

        /// <inheritdoc />
        public new ISheetMetalMarkerDef Definition
        {
            get { return (ISheetMetalMarkerDef)base.Definition; }
        }
        #endregion

        #region Design

        /// <inheritdoc />
        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// (inheritdoc)
        /// </summary>
        /// <param name="state"></param>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        #endregion

        #region Evaluation
        /// <inheritdoc />
        public new void Update()
        {
            base.Update();
        }

        #endregion
        #endregion IIdentifiable

        #region IHasIndirectParentBody

        /// <inheritdoc />
        public INominalBody ParentBody
        {
            // No face means no parent body.
            get { return Face == null ? null : Face.Parent; }
        }

        /// <inheritdoc />
        public bool IsParentBody(INominalBody body)
        {
            // this method is kind of dumb - we can only have one parent body.
            return body.IsImmediateParentOf(Face);
        }

        /// <inheritdoc />
        public IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            // Markers are only carried into folded sheet-metal parts; every other part type gets
            // null.
            if (toPart.Type != PartType.SheetMetalFolded)
                return null;

            // All markers from a single body exist in one detail of one SMA as the copy already happened. 
            ICollection<INominalFace> faces;
            // Asks the copy tracker which faces of copyBody came from this marker's one face.
            if (NominalHelper.IsAlive(Face) && NominalBody.TryGetNewFaces(originalBody, copyBody,
                                                    copyTracker, Walk.Over(Face), out faces))
            {
                var newFace = faces.SingleMemberOrDefault();
                // The marker's point is projected onto the new surface, and the resulting
                // parameter becomes the UV for Create, so the new marker sits at the nearest point
                // on the copied face.
                var pointDef = newFace.ModelerFace.ProjectPointToSurface(Point);
                return Create(toPart, newFace, pointDef.Param);

            }
            // Reached when the face is dead or no new face was found.
            return null;
        }

        #endregion
    }
}
