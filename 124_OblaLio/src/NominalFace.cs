/*
 * Implements a face of a nominal body as an evaluated object that exposes the matching modeler
 * face's geometry, topology and color overrides. Geometry queries go through ModelerFace, which
 * looks the face up by its definition id in the parent body's raw form template. AdjacentFaces,
 * Edges and IsReversed instead ask the parent body's Form for the modeler face and map modeler
 * topology back to design faces and edges. Color overrides are read in a fixed order, from a
 * per-body face table, then a face color, then a surface color. Writes go either to the owning
 * part or to an attribute table. CreateOccurrence wraps the face in a NominalFaceOcc, and the
 * explicit moniker members return GetMoniker typed to the interface being asked for.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace OblaLio
{
    [IntrinsicDefinition]
    public class NominalFace : Evaluation, INominalFace, IHasParentColorOverride
    {
        #region IHasParentColorOverride Support        

        IHasColor IHasParentColorOverride.Parent
        {
            get { return Parent; }
        }

        bool IHasParentColorOverride.CanOverrideColor
        {
            // A single face's color can be overridden only when the parent body has more than one
            // face; a one-face body returns false.
            get { return Parent.Faces.Count > 1; }
        }

        /// <summary>
        /// Returns the first color found, in this order: an entry for this face's modeler face in
        /// the visual override's per-body table, then a face color for this face, then a surface
        /// color. It returns null when none of the three matches.
        /// </summary>
        Color? IHasParentColorOverride.GetOverrideColor(IHasVisualOverride hasVisualOverride)
        {
            IColor visual;

            // find the single face override
            IDictionary<OblaLio.Modeler.IFace, IColor> table;
            // A null hasVisualOverride skips the per-body table and goes straight on to the face
            // color lookup.
            if (hasVisualOverride != null && hasVisualOverride.TryGetBodyFaceColorOverrideTable(Parent, out table))
            {
                // The table is keyed by modeler face, not by this design face, so the key comes
                // from ModelerFace.
                if (table.TryGetValue(ModelerFace, out visual))
                {
                    return visual.Color;
                }
            }

            // find the multiple face override
            if (FaceColor.TryGetFaceColor((INominalFace)this, out visual))
            {
                return visual.Color;
            }

            // fallback on surface override for non occurred face
            if (SurfaceColor.TryGetSurfaceColor((IEvaluation)this, out visual))
            {
                return visual.Color;
            }

            return null;
        }

        /// <summary>
        /// Sets or clears this face's color override, and bodyColor is not read here. An empty
        /// faceColor (Color.Empty) means clear. Without a visual override the change goes to the
        /// owning part (Parent.Parent). With one, a set color goes into its attribute table. A
        /// clear removes the table's color attribute if there is one, and otherwise falls back to
        /// the part.
        /// </summary>
        void IHasParentColorOverride.UpdateOverrideColor(Color faceColor, Color bodyColor, IHasVisualOverride hasVisualOverride)
        {
            if (hasVisualOverride == null)
            {
                IPart part = Parent.Parent;

                if (faceColor.IsEmpty)
                {
                    // Clearing on the part removes both the color material and the face color
                    // override.
                    part.RemoveColorMaterial(this);
                    part.RemoveFaceColorOverride(this);
                }
                else
                {
                    part.AddFaceColorOverride(this, faceColor);
                }
            }
            else
            {
                if (faceColor.IsEmpty)
                {
                    IAttributeTable table = hasVisualOverride.AttributeTable;
                    if (table != null)
                    {
                        // When the table holds a color attribute for this face, removing it is the
                        // whole clear, and the part's face override is left alone.
                        ColorAttribute color = table.GetAttribute<ColorAttribute>(this);
                        if (color != null)
                        {
                            table.Remove(this, color);
                            return;
                        }
                        else
                        {
                            // The table has no attribute here, so the part's face override is
                            // cleared. Unlike the no-table path below, the color material is not
                            // removed.
                            Parent.Parent.RemoveFaceColorOverride(this);
                        }
                    }
                    else
                    {
                        // With no attribute table at all, the clear acts on the part exactly as in
                        // the no-visual-override case.
                        IPart part = Parent.Parent;
                        part.RemoveColorMaterial(this);
                        part.RemoveFaceColorOverride(this);
                    }
                }
                else
                {
                    // A set needs a table to write into, so one is demanded rather than only read.
                    IAttributeTable table = hasVisualOverride.DemandAttributeTable();
                    ColorAttribute color = table.GetAttribute<ColorAttribute>(this);
                    // Writing is skipped when the same color is already stored; for example,
                    // setting red over an existing red attribute changes nothing.
                    if (color == null || color.Color != faceColor)
                    {
                        table.SetAttribute(this, new ColorAttribute(faceColor));
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds a new face definition under the parent body's definition and returns its
        /// evaluation in the parent's context. A null parent fails the argument check before any
        /// definition is made.
        /// </summary>
        public static INominalFace Create(INominalBody parent)
        {
            Argument.IsNotNull("parent", parent);
            return NominalFaceDef.Create(parent.Definition).GetEvaluation(parent.Context);
        }

        protected internal NominalFace(IEvalContext context, INominalFaceDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// Each moniker member in this class returns GetMoniker typed to the requested interface,
        /// using either the given source context or this face's own Context.
        /// </summary>
        public IMoniker<INominalFace> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<INominalFace>(sourceContext);
        }

        public IMoniker<INominalFace> Moniker
        {
            get { return GetMoniker<INominalFace>(Context); }
        }

        public new INominalFaceDef Definition
        {
            get { return (INominalFaceDef)base.Definition; }
        }

        public new INominalBody Parent
        {
            get { return (INominalBody)base.Parent; }
            set { base.Parent = value; }
        }

        IMoniker<IDesignFace> IHasMoniker<IDesignFace>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDesignFace>(sourceContext);
        }

        IMoniker<IDesignFace> IHasMoniker<IDesignFace>.Moniker
        {
            get { return GetMoniker<IDesignFace>(Context); }
        }

        IMoniker<IDesignFace> IDesignFace.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDesignFace>(sourceContext);
        }

        IMoniker<IDesignFace> IDesignFace.Moniker
        {
            get { return GetMoniker<IDesignFace>(Context); }
        }

        /// <summary>
        /// The explicit cast throws unless the nominal body also implements IDesignBody.
        /// </summary>
        IDesignBody IDesignFace.Parent
        {
            get { return (IDesignBody)Parent; }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        #region ISpatial Members
        /// <summary>
        /// Succeeds only when ModelerFace resolves; the modeler face itself is handed out as the
        /// bounded geometry.
        /// </summary>
        public bool TryGetBoundedGeometry(out OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan boundedSpatial)
        {
            boundedSpatial = ModelerFace;
            return (boundedSpatial != null);
        }

        public bool TryGetExtremePoint(OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, out OblaLio.Geometry.Point3D extremePoint)
        {
            OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan boundedGeom;
            // With no modeler face, the out point is set through TryGetHelper.Failed and its
            // result is returned.
            if (!TryGetBoundedGeometry(out boundedGeom)) return TryGetHelper.Failed(out extremePoint);

            return OblaLio.Modeler.BoundedSpatialHelper.TryGetExtremePoint(boundedGeom, dir1, dir2, dir3, out extremePoint);
        }

        public bool TryGetExtremePoint(OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3,
            OblaLio.Geometry.ModelerBehavior modelerBehavior, out OblaLio.Geometry.Point3D extremePoint)
        {
            OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan boundedGeom;
            if (!TryGetBoundedGeometry(out boundedGeom)) return TryGetHelper.Failed(out extremePoint);

            return OblaLio.Modeler.BoundedSpatialHelper.TryGetExtremePoint(boundedGeom, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        /// <summary>
        /// Unlike ContainsPoint, which returns false, this throws NotPossibleException when there
        /// is no modeler face.
        /// </summary>
        public OblaLio.Geometry.Point3D ProjectPoint(OblaLio.Geometry.Point3D point)
        {
            OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan boundedSpatial;
            if (!TryGetBoundedGeometry(out boundedSpatial))
            {
                throw new NotPossibleException();
            }
            return ((OblaLio.Geometry.ISpatial)boundedSpatial).ProjectPoint(point);
        }

        public bool ContainsPoint(OblaLio.Geometry.Point3D point)
        {
            OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan boundedSpatial;
            if (!TryGetBoundedGeometry(out boundedSpatial))
            {
                return false;
            }
            return ((OblaLio.Geometry.ISpatial)boundedSpatial).ContainsPoint(point);
        }
        #endregion

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        /// <summary>
        /// Sealed, so subclasses keep this occurrence type. The instance must be an
        /// ITransformInstance, or the cast throws.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new NominalFaceOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Adds the modeler face's text to the base format only when the face is not deleted and
        /// its body, form and modeler face all exist. Any exception raised along the way is caught,
        /// and its message is added instead of the face text.
        /// </summary>
        protected override StringFormat StringFormat
        {
            get
            {
                StringFormat format = base.StringFormat;
                try
                {
                    if (!IsDeleted)
                    {
                        INominalBody body = Parent;
                        if (body != null)
                        {
                            INominalForm form = body.Form;
                            if (form != null)
                            {
                                OblaLio.Modeler.IFace face = form.GetModelerFace(this);
                                if (face != null)
                                {
                                    format.AddStatement(face.ToString());
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    format.AddStatement(e.Message);
                }
                return format;
            }
        }

        public ICollection<INominalFace> AdjacentFaces
        {
            get
            {
                // Parent, its Form and the modeler face are used without null checks here. Each
                // adjacent modeler face is converted through form.GetDesignFace.
                INominalForm form = Parent.Form;
                return Collections.CollectionHelper.ConvertAll<OblaLio.Modeler.IFace, INominalFace>(form.GetModelerFace(this).AdjacentFaces, new Converter<OblaLio.Modeler.IFace, INominalFace>(form.GetDesignFace));
            }
        }

        public ICollection<INominalEdge> Edges
        {
            get
            {
                INominalForm form = Parent.Form;
                List<INominalEdge> result = new List<INominalEdge>();
                // Modeler edges with no design edge (GetDesignEdge returns null) are left out, so
                // the result can hold fewer entries than the modeler face has edges.
                foreach (OblaLio.Modeler.IEdge edge in form.GetModelerFace(this).Edges)
                {
                    INominalEdge nominalEdge = form.GetDesignEdge(edge);
                    if (nominalEdge != null)
                    {
                        result.Add(nominalEdge);
                    }
                }
                return result;
            }
        }

        public bool IsReversed
        {
            get
            {
                // Returns false when the form has no modeler face for this face or that topology
                // is deleted. The modeler face's own IsReversed is read only after both checks
                // pass.
                OblaLio.Modeler.IFace face = Parent.Form.GetModelerFace(this);
                return face != null && !((OblaLio.Modeler.ITopology)face).IsDeleted && face.IsReversed;
            }
        }

        /// <summary>
        /// Taken from the definition rather than computed from the modeler face.
        /// </summary>
        public double Area
        {
            get { return Definition.Area; }
        }

        /// <summary>
        /// Each step is null-conditional, so a missing definition, parent or raw form template
        /// yields null instead of throwing. This lookup path differs from
        /// Parent.Form.GetModelerFace, which the topology members use.
        /// </summary>
        public OblaLio.Modeler.IFace ModelerFace
        {
            get { return Definition?.Parent?.RawFormTemplate?.GetModelerFace(Definition.Id); }
        }

        /// <summary>
        /// A new one-element list on each call, so adding to it does not change the face.
        /// </summary>
        public ICollection<INominalFace> Faces
        {
            get { return new List<INominalFace> { this }; }
        }

        /// <summary>
        /// These build adapters over the typed collections, which are themselves rebuilt on each
        /// call.
        /// </summary>
        ICollection<IDesignFace> IDesignFace.AdjacentFaces
        {
            get { return new Collections.CollectionConverter<INominalFace, IDesignFace>(AdjacentFaces); }
        }

        ICollection<IDesignEdge> IDesignFace.Edges
        {
            get { return new Collections.CollectionConverter<INominalEdge, IDesignEdge>(Edges); }
        }

        /// <summary>
        /// Returns false when the modeler face has no surface.
        /// </summary>
        public bool TryGetGeometry(out OblaLio.Geometry.IGeometry geometry)
        {
            geometry = ModelerFace.Surface;
            return geometry != null;
        }

        public TGeometry GetGeometry<TGeometry>()
            where TGeometry : class, OblaLio.Geometry.IGeometry
        {
            return ModelerFace.GetGeometry<TGeometry>();
        }

        public bool IsGeometry<TGeometry>()
            where TGeometry : class, OblaLio.Geometry.IGeometry
        {
            return ModelerFace.IsGeometry<TGeometry>();
        }

        public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix trans)
        {
            return ModelerFace.GetBoundingBox(trans);
        }

        /// <summary>
        /// IFacePoint is assignable to TChild when TChild is, for example, IFacePoint or object. In
        /// that case the body's face point is appended after the base children. Otherwise, or when
        /// there is no face point, only the base children are returned.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            if (typeof(TChild).IsAssignableFrom(typeof(IFacePoint)))
            {
                IFacePoint facePoint = GetFacePoint();
                if (facePoint != null)
                {
                    return Collections.CompoundList<TChild>.Create(base.GetChildren<TChild>(), new TChild[] { (TChild)facePoint });
                }
            }
            return base.GetChildren<TChild>();
        }

        /// <summary>
        /// The cast to NominalBody throws if Parent is some other INominalBody implementation.
        /// </summary>
        public IFacePoint GetFacePoint()
        {
            // Use DemandFacePoint to guarantee the same FacePoint will be returned
            return ((NominalBody)Parent).DemandFacePoint(this);
        }
    }
}
