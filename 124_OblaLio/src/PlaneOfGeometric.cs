using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Plane read directly from one referenced object through its moniker, and also usable as a
    /// face, a projected curve and a source of extreme points.
    /// </summary>
    [Serializable]
    public class PlaneOfGeometric : DerivedGeometryBase,
        IDerivedPlanarGeometry, IDerivedFaceGeometry, IDerivedProjectedTrimmedCurve, IHasProjectedExtremes
    {
        private readonly IMoniker<IGeometric> planeMoniker;

        /// <summary>
        /// The clone shares the same moniker, so it resolves to the same plane without any
        /// orientation change.
        /// </summary>
        public IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        /// <summary>
        /// If the predicate selects the resolved object, the plane is captured as fixed geometry in
        /// a FreePlane; otherwise the copy keeps following the same moniker. The predicate is
        /// called without a null check.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context,
            Predicate<IEvaluation> freezePredicate)
        {
            var geom = planeMoniker.Resolve(context);
            if (geom == null)
                return null;

            if (freezePredicate(geom))
            {
                var frozenPlane = GetDerivedGeometry(context, false);
                if (frozenPlane == null)
                    return null;

                return new FreePlane(frozenPlane);
            }
            return new PlaneOfGeometric(planeMoniker);
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context,
            Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        #region factory methods

        /// <summary>
        /// Accepts the object only when PlaneFactory can read a plane from it now and it has a
        /// moniker; the plane itself is not stored, only the moniker.
        /// </summary>
        public static PlaneOfGeometric TryCreate(IGeometric geometric)
        {
            if (geometric == null)
                return null;

            var basePlane = PlaneFactory.GetPlaneFromObject(geometric);
            if (basePlane == null)
                return null;

            var mk = geometric.Moniker;
            if (mk == null)
                return null;

            return new PlaneOfGeometric(mk);
        }

        protected PlaneOfGeometric( IMoniker<IGeometric> planeMoniker )

        {
            this.planeMoniker = planeMoniker;
        }

        protected PlaneOfGeometric( PlaneOfGeometric other ) : base( other )
        {
            if ( other != null )
            {
                planeMoniker = other.planeMoniker;
            }
        }

        protected PlaneOfGeometric( PlaneOfGeometric other, IMoniker<IGeometric> planeMoniker )
            : this( other )
        {
            if ( planeMoniker != null )
                this.planeMoniker = planeMoniker;
        }

        protected PlaneOfGeometric()
        {
        }

        object IDerivedObject.DerivedObject( IEvalContext context, bool forcePaperSpace )
        {
            return GetDerivedGeometry( context, forcePaperSpace );
        }

        #endregion

        #region IHasDeterminants implementation

        public ICollection<IEvaluation> Determinants( IEvalContext context )
        {
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, planeMoniker);
        }

        #endregion

        #region ICheckIsValid implementation

        /// <summary>
        /// Resolvability is checked with a null context.
        /// </summary>
        public bool IsValid(IDocument doc)
        {
            if (planeMoniker == null)
                return false;

            return planeMoniker.IsResolvable(doc, null);
        }

        #endregion

        #region IEvaluation implementation

        /// <summary>
        /// Only an IGeometric can be a dependency; anything else, including null, gives false.
        /// </summary>
        public bool IsDependentOn(IEvaluation eval)
        {
            var geom = eval as IGeometric;
            if (geom == null) return false;

            if (planeMoniker == null)
                return false;

            return planeMoniker.ResolvesTo(geom);
        }

        #endregion

        #region IDerivedGeometry implementation

        IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        protected override bool EqualData(IDerivedGeometry other)
        {
            var planeGeomType = other as PlaneOfGeometric;
            if (planeGeomType == null) return false;

            // object.Equals treats two null monikers as equal.
            return object.Equals(planeMoniker, planeGeomType.planeMoniker);
        }

        #endregion

        #region IDerivedPlanarGeometry implementation

        /// <summary>
        /// Resolves the moniker each call, so the plane follows edits to the referenced object;
        /// null if it no longer resolves or is not planar.
        /// </summary>
        public IPlane GetDerivedGeometry( IEvalContext context, bool forcePaperSpace = false )
        {
            if ( planeMoniker == null ) return null;

            var baseGeom = planeMoniker.Resolve( context );
            return baseGeom == null ? null : PlaneFactory.GetPlaneFromObject( baseGeom );
        }

        /// <summary>
        /// A null context gives null here even though the moniker could otherwise resolve; only
        /// design faces yield a modeler face.
        /// </summary>
        private OblaLio.Modeler.IFace GetModelerFace( IEvalContext context )
        {
            if ( context == null || planeMoniker == null ) return null;

            var face = DerivedGeometryHelper.ResolveMonikerAs<IDesignFace>( planeMoniker, context );
            return face == null ? null : face.ModelerFace;
        }

        #endregion

        #region IDerivedFaceGeometry implementation

        OblaLio.Modeler.IFace IDerivedFaceGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetModelerFace(context);
        }

        #endregion

        #region IDerivedProjectedTrimmedCurve implementation

        /// <summary>
        /// Project' the geometry onto a plane and returns the resulting TrimmedCurve.  The projection uses
        /// the rules documented in the interface level summary information.
        /// </summary>
        /// <param name="context">Context under which the tree is being evaluated</param>
        /// <param name="plane">Plane to project the underlying geometry onto</param>
        /// <param name="implicitSplineProjections">Indicates if the spline surfaces should be added as extra projected trim lines when the underlying geometry is an implicit spline</param>
        /// <param name="forcePaperSpace">Indicates whether the paperspace context should be forced when evaluating the reference (ie. the local coordinate space of the owning component will be ignored).</param>
        /// <returns>The projected geometry or null if the projection failed</returns>
        public IBoundedSpatial GetBoundedGeometry( IEvalContext context, IPlane plane, bool implicitSplineProjections,
            bool forcePaperSpace )
        {
            return GetProjectedGeometry( context, plane, implicitSplineProjections, forcePaperSpace );
        }

        public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
        {
            // Faces are projected as a face; any other object that yields a plane is projected as
            // the line where that plane crosses the target plane.
            return GetProjectedGeometry(context, plane, forcePaperSpace, ()=>
                                                                             {
                                                                                 var face = DerivedGeometryHelper.ResolveMonikerAs<IDesignFace>(planeMoniker, context);
                                                                                 if (face == null)
                                                                                 {
                                                                                     // Is the moniker resolvable to a plane, if so then project that plane instead
                                                                                     var baseGeom = planeMoniker.Resolve(context);
                                                                                     if (baseGeom != null)
                                                                                     {
                                                                                         var dwebPlane = PlaneFactory.GetPlaneFromObject(baseGeom);
                                                                                         var planeLine = dwebPlane != null ? dwebPlane.Intersect(plane) : null;
                                                                                         if (planeLine != null)
                                                                                             return TrimmedCurve.Create(planeLine, new Interval(0, 0));
                                                                                     }
                                                                                     return null;
                                                                                 }

                                                                                 return DerivedGeometryHelper.ProjectTrimmedCurve(face, plane, implicitSplineProjections);

                                                                             });
        }


        #endregion

        #region IDerivedProjectedTrimmedCurve implementation

        /// <summary>
        /// Heights come from four corner points of the face projected as a line; fails when there
        /// is no modeler face, surface or projection.
        /// </summary>
        public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace,
                                                    out Interval heightRange, out double defaultHeight)
        {
            heightRange = Interval.Empty;
            defaultHeight = 0;

            var face = GetModelerFace(context);
            if (face == null)
                return false;

            var surface = face.Surface;
            if (surface == null)
                return false;

            Point3D p1, p2, p3, p4;
            if (DerivedGeometryHelper.ProjectSurfaceAsLine(face, plane, surface, out p1, out p2, out p3, out p4) == null)
                return false;

            // Midpoint of p1 and p2, e.g. p1 = (0,0,0) and p2 = (4,2,0) give (2,1,0).
            var planarPoint = p1 + .5 * (p2 - p1);
            return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(plane, out heightRange, out defaultHeight, planarPoint, p1, p2, p3, p4);
        }

        #endregion

        #region Implementation of IHasExtremes

        /// <summary>
        /// Will attempt to determine the global extreme point for the underlying geometric reference, in the order of the directions passed in.
        /// </summary>
        /// <param name="context">A context that will specify the context for resolving the input references and any local coordinate space.</param>
        /// <param name="forcePaperSpace">Indicates whether the paperspace context should be forced when evaluating the underlying references.</param>
        /// <param name="dir1">Preferred direction to evaluate for the edge closest to infinity.</param>
        /// <param name="dir2">Second direction to evaluate for the edge closest to infinity if no edge exists along dir1</param>
        /// <param name="dir3">Third direction to evaluate for the edge closest to infinity if no edge exists along dir1 or dir2</param>
        /// <param name="extremePoint">OUT parameter to receive the resutl of the search.</param>
        /// <returns><b>true</b> if an extreme point was found; otherwise <b>false</b>.</returns>
        public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1,
                                                Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            return DerivedGeometryHelper.TryGetExtremePoint(context, planeMoniker, dir1, dir2, dir3,out extremePoint);
        }
        #endregion

        #region ICopyRemappable<IDerivedObject> Members

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
            RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry derivedGeom;
            bool result = TryCreateRemappedCopy (myOldContext, myNewContext, remapDelegate, out derivedGeom);
            copy = derivedGeom;
            return result;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext,
            RemapEvaluation remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            if (planeMoniker == null)
                return false;

            // The moniker is resolved in the old context, remapped as an object, and the result's
            // moniker is then taken in the new context.
            var sourceGeom = planeMoniker.Resolve(myOldContext);
            if (sourceGeom == null)
                return false;

            var newGeom = remapDelegate(sourceGeom) as IGeometric;
            if (newGeom == null)
                return false;

            copy = new PlaneOfGeometric(this, newGeom.GetTargetMoniker(myNewContext));
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            IDerivedGeometry outCopy;

            bool result = TryCreateRemappedCopy (remapDelegate, out outCopy);
            copy = outCopy;

            return result;
        }

        /// <summary>
        /// Unlike the context overload, a null moniker is handed to the delegate rather than
        /// rejected first.
        /// </summary>
        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
        {
            copy = null;

            var newMoniker = remapDelegate( planeMoniker ) as IMoniker<IGeometric>;
            if ( newMoniker == null ) return false;

            copy = new PlaneOfGeometric( this, newMoniker );
            return true;
        }

        #endregion
    }
}
