/*
 * A design face produced by a generated body, whose topology and geometry queries are answered by
 * looking up the matching modeler face through the parent body's Form. Every moniker member uses
 * GetMoniker, with the requested interface as the type argument and either Context or a given
 * source context. Adjacent faces and edges come from the modeler face and are mapped back to
 * design objects by the same form. Bounded-geometry, extreme-point, projection and containment
 * queries reach the modeler face through TryGetBoundedGeometry or the static helpers.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public abstract class GeneratedFace : ImplicitEvaluation<IGeneratedFace>, IGeneratedFace
    {
        public GeneratedFace(GeneratedBody parent)
            : base(parent)
        { }

        #region overridden methods

        /// <summary>
        /// Uses the caller's source context instead of this face's own Context, which is the only
        /// difference from Moniker below.
        /// </summary>
        public IMoniker<IGeneratedFace> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeneratedFace>(sourceContext);
        }

        public IMoniker<IGeneratedFace> Moniker
        {
            get { return GetMoniker<IGeneratedFace>(Context); }
        }

        /// <summary>
        /// Hides the base Parent with a cast, which succeeds only while base.Parent implements
        /// IGeneratedBody.
        /// </summary>
        public new IGeneratedBody Parent
        {
            get { return (IGeneratedBody) base.Parent; }
        }

        #endregion

        #region interface redirections

        /// <summary>
        /// The explicit implementations below differ only in the type argument, so a moniker
        /// requested through IDesignFace, IBoundedGeometric or IGeometric is typed for that
        /// interface.
        /// </summary>
        IMoniker<IDesignFace> IDesignFace.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDesignFace>(sourceContext);
        }

        IMoniker<IDesignFace> IDesignFace.Moniker
        {
            get { return GetMoniker<IDesignFace>(Context); }
        }

        IDesignBody IDesignFace.Parent
        {
            get { return (IDesignBody) base.Parent; }
        }

        IMoniker<IDesignFace> IHasMoniker<IDesignFace>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDesignFace>(sourceContext);
        }

        IMoniker<IDesignFace> IHasMoniker<IDesignFace>.Moniker
        {
            get { return GetMoniker<IDesignFace>(Context); }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get { return GetMoniker<IBoundedGeometric>(Context); }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBoundedGeometric>(sourceContext);
        }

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

        #endregion

        #region internal API

        /// <summary>
        /// Narrows the base SetParent to GeneratedBody, matching the constructor's parameter type.
        /// </summary>
        public new void SetParent(GeneratedBody parent)
        {
            base.SetParent(parent);
        }
        #endregion

        #region superceded methods

        /// <summary>
        /// Returns the faces adjacent to this face.
        /// </summary>
        public ICollection<IGeneratedFace> AdjacentFaces
        {
            get
            {
                // Form is read once so that the same form maps this face to its modeler face and
                // maps each modeler neighbour back to a design face.
                var form = Parent.Form;
                return form.GetModelerFace(this).AdjacentFaces.ConvertAll(modFace => form.GetDesignFace(modFace));
            }
        }

        /// <summary>
        /// Returns all Design Edges of all boundaries of this face.
        /// </summary>
        public ICollection<IGeneratedEdge> Edges
        {
            get
            {
                // The edges of all the modeler face's boundaries are converted one by one into
                // design edges through the same form.
                var form = Parent.Form;
                return form.GetModelerFace(this).Edges.ConvertAll(modEdge => form.GetDesignEdge(modEdge));
            }
        }

        /// <summary>
        /// Gets the ModelerFace object that represents this face.
        /// </summary>
        public IFace ModelerFace
        {
            // Looked up on every access rather than stored, so it follows whatever the form
            // currently maps this face to.
            get { return Parent.Form.GetModelerFace(this); }
        }

        #endregion

        #region interface implementations
        /// <summary>
        /// Builds a new empty list on each read.
        /// </summary>
        ICollection<INominalFace> IDesignFace.Faces
        {
            // A generated face stands for no nominal face.
            get { return new List<INominalFace>(); }
        }

        ICollection<IDesignFace> IDesignFace.AdjacentFaces
        {
            // Wraps the AdjacentFaces result so that its items are seen as IDesignFace.
            get { return new CollectionConverter<IGeneratedFace, IDesignFace>(AdjacentFaces); }
        }

        ICollection<IDesignEdge> IDesignFace.Edges
        {
            get { return new CollectionConverter<IGeneratedEdge, IDesignEdge>(Edges); }
        }

        /// <summary>
        /// Casts the modeler face to IBounded, so it needs one that implements that interface.
        /// </summary>
        public Box GetBoundingBox(Matrix trans) { return ((IBounded)ModelerFace).GetBoundingBox(trans); }

        #endregion

        #region IEvaluation Defaults
        public IEvaluation NominalSource
        {
            // Throws the exception built by Error.AbstractMemberException for this face on every
            // read.
            get { throw Error.AbstractMemberException(this); }
        }
        #endregion

        #region IBoundedSpatialWithExtremePoints Members

        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            // Null when the form has no modeler face for this face, and the false return lets
            // callers stop before using it.
            boundedGeometry = this.ModelerFace;
            return boundedGeometry != null;
        }
        #endregion

        #region IHasExtremePoints

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // Origin is assigned first so the out parameter is set even when false is returned.
            extremePoint = Point3D.Origin;

            IBoundedSpatialWithExtremePointsAndSpan bounded;

            if (!TryGetBoundedGeometry(out bounded))
                return false;

            return BoundedSpatialHelper.TryGetExtremePoint(bounded, dir1, dir2, dir3, out extremePoint);
        }

        /// <summary>
        /// Same steps as the overload above, but passes modelerBehavior on to the helper.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior,
            out Point3D extremePoint)
        {
            extremePoint = Point3D.Origin;

            IBoundedSpatialWithExtremePointsAndSpan bounded;

            if (!TryGetBoundedGeometry(out bounded))
                return false;

            return BoundedSpatialHelper.TryGetExtremePoint(bounded, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        #region IBoundedGeometric

        /// <summary>
        /// The helper receives this face itself and works through its interface members.
        /// </summary>
        public Point3D ProjectPoint(Point3D point)
        {
            return BoundedGeometricHelper.ProjectPoint(this, point);
        }

        public bool ContainsPoint(Point3D point)
        {
            return BoundedGeometricHelper.ContainsPoint(this, point);
        }

        #endregion

        #endregion

        #region IGeometricWrapper

        public bool IsReversed
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
        /// <summary>
        /// Surface of the modeler face; false when it has none or there is no modeler face, as in
        /// TryGetBoundedGeometry.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            IFace modelerFace = ModelerFace;
            geometry = modelerFace != null ? modelerFace.Surface : null;
            return geometry != null;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            // Unlike TryGetGeometry, this calls ModelerFace directly, so it needs a modeler face
            // to exist.
            return ModelerFace.GetGeometry<TGeometry>();
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return ModelerFace.IsGeometry<TGeometry>();
        }

        #endregion
    }
}
