/*
 * Derives a plane through a point, taking the plane's normal from that point's tangent or surface
 * normal relative to a drawing view's orientation. It holds the point geometry together with a
 * moniker of the view's orientation element, and DrawingDerivedGeometryHelper resolves both
 * together on each evaluation. TryGetDerivedGeometryPlaneAndViewOrientation applies two rules in
 * order: first a projected tangent, then the cross product of the normal's in-plane part with the
 * orientation's Z. TryCreate checks in advance that one of those rules can succeed for a given
 * arrow view. Freezing and remapping carry both components along, and freezing swaps the
 * orientation for a fixed frame when the predicate selects it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Collections;
using Direction = OblaLio.Geometry.Direction;

namespace OblaLio.Drawing
{
    [Serializable]
    public class ThroughRefArrowDerivedGeometry : DerivedGeometryBase, IDrawingViewOrientationDerivedPlanarGeometry
    {
        /// <summary>
        /// Point the plane passes through; whether it implements IHasTangent or IHasNormal decides
        /// how the plane normal is found.
        /// </summary>
        private IDerivedPointGeometry originWithTangent;
        /// <summary>
        /// Orientation element of the arrow view. The inverse of its Transform places an XY plane
        /// in the orientation, and that plane's DirZ is the axis against which the tangent is
        /// projected and from which the normal's component is removed.
        /// </summary>
        private IMoniker<IOrientationElement> arrowViewOrientationMoniker;
        public IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry)MemberwiseClone();
        }
        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }
        /// <summary>
        /// Freezes the origin first. When the predicate selects the orientation, the current plane
        /// is fixed as a StaticOrientationPlaneGeometry, built from a transform to the plane's
        /// origin and X/Y axes. Otherwise a new instance keeps the orientation's moniker together
        /// with the frozen origin. Any null step returns null.
        /// </summary>
        public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            var frozenOriginWithTangent = ((ICopyFreezeable<IDerivedGeometry>)originWithTangent).GetFrozenCopy(context, freezePredicate) as IDerivedPointGeometry;
            if (frozenOriginWithTangent == null)
                return null;

            IOrientationElement arrowViewOrientation;
            // Resolves from the unfrozen components, so the predicate is tested against the live
            // orientation element.
            Geometry.IPointCurve pointGeometry = DrawingDerivedGeometryHelper.ResolvePointGeometryFromComponents(context, arrowViewOrientationMoniker,
                                                                                                        originWithTangent, out arrowViewOrientation);
            if (pointGeometry == null || arrowViewOrientation == null)
                return null;

            if (freezePredicate(arrowViewOrientation))
            {
                OblaLio.Geometry.IPlane currentPlane = GetDerivedGeometry(context, false);
                if (currentPlane == null) return null;

                return new StaticOrientationPlaneGeometry(Geometry.Matrix.CreateTransformToFrame(currentPlane.Origin, currentPlane.DirX, currentPlane.DirY), frozenOriginWithTangent);
            }

            return new ThroughRefArrowDerivedGeometry(arrowViewOrientation.Moniker, frozenOriginWithTangent);
        }

        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return GetFrozenCopy(context, freezePredicate);
        }

        /// <summary>
        /// Returns the independent origin the helper finds for these components, or null when the
        /// helper reports failure.
        /// </summary>
        public IDerivedPointGeometry GetIndependentOrigin(IEvalContext context)
        {
            IDerivedPointGeometry independentOrigin;
            return DrawingDerivedGeometryHelper.TryGetIndependentOrigin(context, arrowViewOrientationMoniker, originWithTangent, out independentOrigin)
                       ? independentOrigin
                       : null;
        }

        /// <summary>
        /// Returns a new instance only when a plane rule can succeed for this view, otherwise null.
        /// The sheet plane is moved into the view's orientation and a projected tangent is tried
        /// first. Failing that, the origin's first determinant must be a design face with a planar
        /// modeler face. Its normal must be perpendicular to the orientation's Z and must leave a
        /// non-zero cross product with it.
        /// </summary>
        public static ThroughRefArrowDerivedGeometry TryCreate(IDrawingView arrowView, IDerivedPointGeometry modelSpaceOrigin)
        {
            Argument.IsNotNull("null arrowView", arrowView);
            Argument.IsNotNull("null origin", modelSpaceOrigin);

            IDrawingSheet sheet = arrowView.Parent;
            if (sheet == null) return null;

            Geometry.IPlane paperSpacePlane = sheet.Plane;
            if (paperSpacePlane == null) return null;

            IEvaluation arrowViewSource = arrowView.Source;
            if (arrowViewSource == null) return null;

            // The inverse orientation transform places the sheet plane in the view's orientation;
            // its DirZ is the reference axis for every test below.
            Geometry.IPlane posOnOrientation = paperSpacePlane.CreateTransformedCopy(arrowView.Orientation.Transform.Inverse);

            var tang = modelSpaceOrigin as IHasTangent;
            if (tang != null)
            {
                Direction result;
                // Passes true for paper space; only success matters here, and the projected
                // direction is not kept.
                if (tang.TryGetProjectedTangent(arrowViewSource.Context, true, posOnOrientation, out result))
                {
                    return new ThroughRefArrowDerivedGeometry(arrowView, modelSpaceOrigin);
                }
            }

            var norm = modelSpaceOrigin as IHasNormal;
            if (norm != null)
            {
                ICollection<IEvaluation> determinants = modelSpaceOrigin.Determinants(arrowViewSource.Context);
                if (determinants == null || determinants.Count == 0)
                    return null;

                // Only the first determinant is examined, and it must be a design face.
                IEvaluation eval = CollectionHelper.GetFirstMember(determinants);
                if (eval == null)
                    return null;

                var designFace = eval as IDesignFace;
                if (designFace == null)
                    return null;

                var modelFace = designFace.ModelerFace;
                if (modelFace == null)
                    return null;

                if (!OblaLio.Modeler.FaceGeometry.IsPlanar(modelFace))
                    return null;

                Direction normalDir;
                if (!norm.TryGetNormal(arrowViewSource.Context, out normalDir))
                    return null;

                // Rejects any face whose normal is not perpendicular to the orientation's Z.
                if (!normalDir.IsPerpendicularTo(posOnOrientation.DirZ))
                    return null;

                // Applies the same test as the normal rule in
                // TryGetDerivedGeometryPlaneAndViewOrientation.
                Direction inPlaneComponent = normalDir.RemoveComponent(posOnOrientation.DirZ);
                if (!inPlaneComponent.IsZero && !inPlaneComponent.IsParallelTo(posOnOrientation.DirZ))
                {
                    if (!Direction.Cross(inPlaneComponent, posOnOrientation.DirZ).IsZero)
                    {
                        return new ThroughRefArrowDerivedGeometry(arrowView, modelSpaceOrigin);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Stores the moniker of the view's orientation element rather than of the view, so the
        /// plane follows that element.
        /// </summary>
        public ThroughRefArrowDerivedGeometry(IDrawingView arrowView, IDerivedPointGeometry origin)
        {
            Argument.IsNotNull("null arrowView", arrowView);
            Argument.IsNotNull("null origin", origin);

            originWithTangent = origin;
            arrowViewOrientationMoniker = arrowView.Orientation.Moniker;
        }

        /// <summary>
        /// Used by freezing and remapping, which already hold an orientation moniker.
        /// </summary>
        internal ThroughRefArrowDerivedGeometry(IMoniker<IOrientationElement> orientationMoniker, IDerivedPointGeometry origin)
        {
            Argument.IsNotNull("orientationMoniker", orientationMoniker);
            Argument.IsNotNull("null origin", origin);

            originWithTangent = origin;
            arrowViewOrientationMoniker = orientationMoniker;
        }

        protected ThroughRefArrowDerivedGeometry()
        {
        }

        /// <summary>
        /// Keeps only the plane from TryGetDerivedGeometryPlaneAndViewOrientation, or null on
        /// failure.
        /// </summary>
        public OblaLio.Geometry.IPlane GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            Geometry.IPlane plane;
            Geometry.Matrix transformMatrix;

            return TryGetDerivedGeometryPlaneAndViewOrientation(context, forcePaperSpace, out plane, out transformMatrix) ? plane : null;
        }

        /// <summary>
        /// Resolves the components, reports the orientation transform, and builds the plane through
        /// the resolved point's Origin. The XY plane is carried by the inverse orientation
        /// transform into posOnOrientation. A tangent projected against that plane is tried first;
        /// then the normal, with its DirZ part removed, is crossed with DirZ. For DirZ (0,0,1) and
        /// an in-plane part (1,0,0), Cross gives (0,-1,0) as the plane normal. orientationTransform
        /// stays Identity only when the components fail to resolve.
        /// </summary>
        public bool TryGetDerivedGeometryPlaneAndViewOrientation(IEvalContext context, bool forcePaperSpace, out Geometry.IPlane plane, out Geometry.Matrix orientationTransform)
        {
            plane = null;
            orientationTransform = Geometry.Matrix.Identity;

            IOrientationElement arrowViewOrientation;
            Geometry.IPointCurve pointGeometry = DrawingDerivedGeometryHelper.ResolvePointGeometryFromComponents(context, arrowViewOrientationMoniker,
                                                                                              originWithTangent, out arrowViewOrientation);
            if (pointGeometry == null || arrowViewOrientation == null)
            {
                Trace.WriteLine("null result(s) in " + Debug.GetMethodName());
                return false;
            }

            orientationTransform = arrowViewOrientation.Transform;

            // The orientation's Source supplies the context in which the tangent and the normal
            // are evaluated.
            var part = arrowViewOrientation.Source;
            if (part == null)
                return false;

            Geometry.IPlane paperSpacePlane = Geometry.Plane.PlaneXY;
            if (paperSpacePlane == null)
            {
                Trace.WriteLine("null paperSpacePlane in " + Debug.GetMethodName());
                return false;
            }

            Geometry.IPlane posOnOrientation = paperSpacePlane.CreateTransformedCopy(arrowViewOrientation.Transform.Inverse);

            // See if I have a direction to use for the plane normal
            Geometry.Direction dir = Geometry.Direction.Zero;
            // Tangent rule: the tangent projected against posOnOrientation, honouring
            // forcePaperSpace, becomes the plane normal directly.
            var tang = originWithTangent as IHasTangent;
            if (tang != null)
            {
                if (tang.TryGetProjectedTangent(part.Context, forcePaperSpace, posOnOrientation, out dir))
                {
                    plane = new Geometry.Plane(pointGeometry.Origin, dir);
                    return true;
                }
            }

            // See if I have a normal (and therefore a plane)
            var norm = originWithTangent as IHasNormal;
            Geometry.Direction normalDir;
            if (norm != null && norm.TryGetNormal(part.Context, out normalDir))
            {
                Geometry.Direction inPlaneComponent = normalDir.RemoveComponent(posOnOrientation.DirZ);
                // The in-plane part must be non-zero and not along DirZ, otherwise the cross
                // product below has no usable direction.
                if (!inPlaneComponent.IsZero && !inPlaneComponent.IsParallelTo(posOnOrientation.DirZ))
                {
                    Geometry.Direction resultDir = Geometry.Direction.Cross(inPlaneComponent, posOnOrientation.DirZ);
                    if (!resultDir.IsZero)
                    {
                        plane = new Geometry.Plane(pointGeometry.Origin, resultDir);
                        return true;
                    }
                }
            }

            // Neither rule produced a direction, so plane stays null.
            return false;
        }

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Delegates to the helper for the combined determinants of the orientation moniker and the
        /// origin.
        /// </summary>
        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return DrawingDerivedGeometryHelper.GetDeterminantsOfComponents(context, arrowViewOrientationMoniker, originWithTangent);
        }

        public bool IsValid(IDocument doc)
        {
            return DrawingDerivedGeometryHelper.ComponentsAreValid(doc, arrowViewOrientationMoniker, originWithTangent);
        }

        /// <summary>
        /// Counts the referenced orientation element, any drawing view whose Orientation the
        /// moniker resolves to, and anything the origin depends on.
        /// </summary>
        public bool IsDependentOn(IEvaluation eval)
        {
            var orientation = eval as IOrientationElement;
            // Only the orientation element this plane references counts as a dependency.
            if (orientation != null && arrowViewOrientationMoniker.ResolvesTo(orientation))
            {
                return true;
            }

            var drawView = eval as IDrawingView;
            if (drawView != null && arrowViewOrientationMoniker.ResolvesTo(drawView.Orientation))
            {
                return true;
            }

            return originWithTangent.IsDependentOn(eval);
        }

        Geometry.IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
        {
            return GetDerivedGeometry(context, forcePaperSpace);
        }

        /// <summary>
        /// Equal only when both the orientation monikers and the origins are equal.
        /// </summary>
        protected override bool EqualData(IDerivedGeometry other)
        {
            var pO = other as ThroughRefArrowDerivedGeometry;
            if (pO == null)
                return false;

            return arrowViewOrientationMoniker.Equals(pO.arrowViewOrientationMoniker) &&
                originWithTangent.Equals(pO.originWithTangent);
        }

        public bool TryCreateRemappedCopy( IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy )
        {
            IDerivedGeometry copyOut;
            bool retVal = TryCreateRemappedCopy( myOldContext, myNewContext, remapDelegate, out copyOut );
            copy = copyOut;
            return retVal;
        }

        /// <summary>
        /// The helper resolves and remaps both components together; the copy's orientation moniker
        /// is then taken from the remapped orientation in the new context.
        /// </summary>
        public bool TryCreateRemappedCopy( IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy )
        {
            copy = null;

            // this derived geometry has two components that can potentially need remapping (the origin point and the orientation).
            IDerivedPointGeometry myComponent1 = this.originWithTangent;
            IMoniker<IOrientationElement> myComponent2 = this.arrowViewOrientationMoniker;

            // see if either need remapping.
            IOrientationElement outOrientation;
            IDerivedPointGeometry outPoint;
            if ( !DrawingDerivedGeometryHelper.TryCreateRemappedOfComponents( myOldContext, myNewContext, remapDelegate, myComponent2, myComponent1, out outOrientation, out outPoint ) )
                return false;

            // create the new derived geometry
            copy = new ThroughRefArrowDerivedGeometry( outOrientation.GetTargetMoniker( myNewContext ), outPoint );
            return true;
        }

        public bool TryCreateRemappedCopy( RemapMoniker remapDelegate, out IDerivedObject copy )
        {
            IDerivedGeometry copyOut;
            bool retVal = TryCreateRemappedCopy( remapDelegate, out copyOut );
            copy = copyOut;
            return retVal;
        }

        /// <summary>
        /// Remaps the orientation moniker and then the origin through the same delegate; a null or
        /// wrongly typed result from either step fails and leaves copy null.
        /// </summary>
        public bool TryCreateRemappedCopy( RemapMoniker remapDelegate, out IDerivedGeometry copy )
        {
            copy = null;

            // this derived geometry has two components that can potentially need remapping (the orientation and the origin point).
            IMoniker newOrientationMoniker = remapDelegate( this.arrowViewOrientationMoniker );
            if ( newOrientationMoniker == null )
                return false;

            var orientationMon = newOrientationMoniker as IMoniker<IOrientationElement>;
            if ( orientationMon == null )
                return false;

            IDerivedGeometry originOut;
            if ( !this.originWithTangent.TryCreateRemappedCopy( remapDelegate, out originOut ) )
                return false;

            var origin = originOut as IDerivedPointGeometry;
            if ( origin == null )
                return false;

            copy = new ThroughRefArrowDerivedGeometry( orientationMon, origin );
            return true;
        }
    }
}
