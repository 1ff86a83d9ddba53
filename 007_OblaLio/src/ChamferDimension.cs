/*
 * Measures a chamfer from a single referenced derived geometry and reports it as a linear
 * dimension. Value and IsValid both read geometry data that is built on first use, cached in
 * dimGeometry and cleared by Update. That data comes from DimensionCreationHelper, which receives
 * ItemOne as a projected trimmed curve and a plane from TryGetPlane. Overloads add calculation
 * flags, view transforms or a reference remap. The static Is45Chamfer tests whether a reference
 * bounds a 45-degree chamfer. For surface references it first tries a conical face, then falls
 * back to planar faces next to a face chosen from the reference, and returns two directions whose
 * order follows flip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// A dimension evaluation for calculating geometric size.
    /// </summary>
    public class ChamferDimension : Dimension, IChamferDimension
    {
        /// <summary>
        /// Cache filled by the Geometry property; null means it was never built or Update cleared
        /// it, so the next read rebuilds it through CreateGeometryData.
        /// </summary>
        IDimensionGeometryData dimGeometry;

        /// <summary>
        /// An empty prefix puts no symbol in front of the formatted chamfer value.
        /// </summary>
        public override string DimensionPrefixFormat { get { return string.Empty; } }
                           
        /// <summary>
        /// The format is Linear even when the geometry is built as Angular through
        /// DimensionCalculationFlags.
        /// </summary>
        public override DimensionStringFormat ValueFormat
        {
            get
            {
                return DimensionStringFormat.Linear;
            }
        }

        public override bool IsValid
        {
            get
            {
                // Reading IsValid can trigger the geometry build; a null result and an invalid
                // result both count as invalid.
                var geometry = CalculateGeometry();
                return geometry != null && geometry.IsValid;
            }
        }

        public override double Value
        {
            get
            {
                var data = CalculateGeometry();
                if (data == null || !data.IsValid)
                {
                    // A missing or invalid geometry yields 0 instead of an exception, so only
                    // IsValid tells a zero length apart from a failed calculation.
                    return 0;
                }
                
                return data.Value;
            }
        }

        #region API                                              

        public static IChamferDimension Create(IFramedEvaluation parent, IDerivedGeometry itemA)
        {
            // A null parent or itemA is rejected before any definition is built.
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("itemA", itemA);

            // The new definition refers to the parent's definition, and the evaluation comes from
            // that definition in the parent's context.
            var dimensionDef = new ChamferDimensionDef(parent.Definition, itemA);

            return dimensionDef.GetEvaluation(parent.Context);
        }

        /// <exclude/>
        protected internal ChamferDimension(IEvalContext context, IChamferDimensionDef def)
          : base(context, def)
        { }

        public IMoniker<IChamferDimension> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is relative to the given source context; the Moniker property uses this
            // evaluation's own Context instead.
            return GetMoniker<IChamferDimension>(sourceContext);
        }

        public IMoniker<IChamferDimension> Moniker
        {
            get { return GetMoniker<IChamferDimension>(Context); }
        }

        public new IChamferDimensionDef Definition
        {
            // Hides the base property with a typed cast, which depends on the constructor having
            // received an IChamferDimensionDef.
            get { return (IChamferDimensionDef)base.Definition; }
        }

        public new IFramedEvaluation Parent
        {
            get { return (IFramedEvaluation)base.Parent; }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Reset dimension values causing a recalculation
        /// </summary>
        public new void Update()
        {
            // The base update runs first, then the cache is dropped so the next Geometry read
            // rebuilds from the current references.
            base.Update();
            this.dimGeometry = null;
        }

        /// <summary>
        /// Adds the update state of every determinant of ItemOne to the dimension's own state, so
        /// changes to the referenced geometry mark the dimension as changed; with no ItemOne only
        /// the base state is recorded.
        /// </summary>
        void RecordExternalDeterminantUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            IDerivedGeometry itemOne = ItemOne;
            if (itemOne != null)
            {
                foreach (IEvaluation determinant in itemOne.Determinants(this.Context))
                {
                    state.AddState(determinant.UpdateState);
                }
            }
        }

        /// <exclude/>
        public void RecordUpdateState(IUpdateState state)
        {
            RecordExternalDeterminantUpdateState(state);
        }
        #endregion


       
        //intended to be called first before execution of Is45Chamfer(bool,IEvalContext,IDerivedGeometry,ITrimmedCurve,IPlane,out Chamfer45Geometry) routine below
        static bool Get45ChamferFromSurfaceGeometry(bool flip, IEvalContext context, IDerivedGeometry item, ITrimmedCurve curve, IPlane modelPlane, out Chamfer45Geometry chamferGeometry)
        {
            // Succeeds only for a cone whose half angle is 45 degrees by absolute value. That cone
            // needs an adjacent plane whose normal is parallel to the cone axis and a cylinder
            // whose axis is parallel to it, both lying perpendicular to the model plane normal.
            chamferGeometry = Chamfer45Geometry.Empty;
            INominalFace designConeFace = null;
            // Only the first determinant is examined; if it is not a nominal face the method
            // fails.
            foreach (IEvaluation eval in item.Determinants(context))
            {
                designConeFace = eval as INominalFace;
                break;
            }
            if (designConeFace == null)
            {
                return false;
            }

            IFace modelConeFace = designConeFace.ModelerFace;
            if (modelConeFace == null)
            {
                return false;
            }

            ICone cone = modelConeFace.GetSurface<ICone>();
            if (cone == null)
            {
                return false;
            }

            if (!Accuracy.EqualAngles(Math.Abs(cone.HalfAngle), MathUtil.QuarterPi))
            {
                return false;
            }

            var adjacentDesignFaces = designConeFace.AdjacentFaces;
            // Fewer than two adjacent faces cannot provide both the plane and the cylinder.
            if (adjacentDesignFaces == null || adjacentDesignFaces.Count < 2)
            {
                return false;
            }

            IPlane planarFace = null;
            ICylinder cylindricalFace = null;
            foreach (var adjacentDesignFace in adjacentDesignFaces)
            {
                IFace adjacentModelFace = adjacentDesignFace.ModelerFace;
                if (adjacentModelFace == null)
                {
                    continue;
                }

                // The early exit is checked at the start of each later face, once both surfaces
                // have been found.
                if (planarFace != null && cylindricalFace != null)
                {
                    break;
                }

                IPlane curPlane = adjacentModelFace.GetSurface<IPlane>();
                if (curPlane != null)
                {
                    if (curPlane.DirZ.IsPerpendicularTo(modelPlane.DirZ))
                    {
                        if (cone.Axis.Direction.IsParallelTo(curPlane.DirZ))
                        {
                            planarFace = curPlane;
                            // A qualifying plane skips the cylinder test for this face; a plane
                            // that fails the normal tests still falls through to it.
                            continue;
                        }
                    }
                }

                ICylinder curCylinder = adjacentModelFace.GetSurface<ICylinder>();
                if (curCylinder != null)
                {
                    if (curCylinder.Axis.Direction.IsPerpendicularTo(modelPlane.DirZ))
                    {
                        if (cone.Axis.Direction.IsParallelTo(curCylinder.Axis.Direction))
                        {
                            cylindricalFace = curCylinder;
                        }
                    }
                }     
            }

            if (planarFace == null || cylindricalFace == null)
            {
                return false;
            }

            Direction chamferDir = cone.Axis.Direction;
            // The cross product of the cone axis and the model normal is a direction in the model
            // plane, perpendicular to the chamfer axis.
            Direction normal = Direction.Cross(chamferDir, modelPlane.DirZ);

            // The normal is turned to agree with the curve's end-to-start direction. For example,
            // with start minus end along (1,0,0) and normal (-1,0,0) the dot product is -1, so the
            // normal becomes (1,0,0).
            if (Vector.Dot((curve.StartPoint - curve.EndPoint).Direction, normal) < 0)
            {
                normal = -normal;
            }

            // flip only swaps the order in which the two directions are passed to
            // Chamfer45Geometry.
            if (flip)
            {
                chamferGeometry = new Chamfer45Geometry(chamferDir, normal);
            }
            else
            {
                chamferGeometry = new Chamfer45Geometry(normal, chamferDir);
            }

            return true;
        } 

        public static bool Is45Chamfer(bool flip, IEvalContext context, IDerivedGeometry item, ITrimmedCurve curve, IPlane modelPlane, out Chamfer45Geometry chamferGeometry)
        {
            // Every failure path leaves chamferGeometry as Empty.
            chamferGeometry = Chamfer45Geometry.Empty;
            
            if(item == null)
            {
                return false;
            }  
            
            INominalFace designFace = null;
            // Surface references try the cone test first; if it fails, the plane and segment tests
            // below still run.
            if (item is ISurfaceDerivedGeometry)
            {
                if(Get45ChamferFromSurfaceGeometry(flip, context, item, curve, modelPlane, out chamferGeometry))
                {
                    return true;
                }
            }

            if (item is PlaneOfGeometric)
            {
                //for a Face or Beam with one face selected to dimension, we use the face containing the profile
                foreach (IEvaluation eval in item.Determinants(context))
                {
                   designFace = eval as INominalFace;                   
                   break;
                }
            }

            if (item is CurveOfSegment)
            {
                //for a Beam or Polygon with one edge selected to dimension, we use the face associated with an edge that contains the endpoints of the selection edge
                INominalEdge nominalEdge = null;
                foreach (IEvaluation eval in item.Determinants(context))
                {
                    nominalEdge = eval as INominalEdge;
                    break;
                }
                if (nominalEdge != null && nominalEdge.Faces != null)
                {
                    // A candidate face must be planar and perpendicular to the model plane. Its
                    // projection onto the model plane must be a line as long as the selected
                    // curve, and the first face that matches wins.
                    foreach (INominalFace face in nominalEdge.Faces)
                    {
                        IPlane plane = PlaneFactory.GetPlaneFromObject(face);
                        if (plane != null)
                        {
                            if (plane.DirZ.IsPerpendicularTo(modelPlane.DirZ))
                            {
                                ITrimmedCurve projectedCurve = DerivedGeometryHelper.ProjectTrimmedCurve(face, modelPlane, false);
                                //stop checking if we find a curve with a matching length
                                if ((projectedCurve != null && projectedCurve.GetCurve<ILine>() != null && Accuracy.EqualLengths(projectedCurve.Length, curve.Length)) == true)
                                {
                                    designFace = face;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if (designFace == null)
            {
                return false;
            }

            IPlane facePlane = PlaneFactory.GetPlaneFromObject(designFace);
            if (facePlane == null)
            {
                return false;
            }  
          
            // The two chamfer sides are looked for among the faces adjacent to the chosen face.
            var adjacentDesignFaces = designFace.AdjacentFaces;
            if (adjacentDesignFaces == null || adjacentDesignFaces.Count < 2)
            {
                return false;
            }

            List<IPlane> planes = new List<IPlane>();
            foreach (var adjacentDesignFace in adjacentDesignFaces)
            {
                IPlane adjacentPlane = PlaneFactory.GetPlaneFromObject(adjacentDesignFace);
                if (adjacentPlane != null)
                {
                    // Only neighbours perpendicular to the model plane are measured, because the
                    // angle is viewed along the model normal.
                    if (adjacentPlane.DirZ.IsPerpendicularTo(modelPlane.DirZ))
                    {                        
                        double angle;
                        Vector.TryGetAngleClockwiseViewedInDir(adjacentPlane.DirZ, facePlane.DirZ, modelPlane.DirZ, out angle);
                        angle = AngleHelper.ClampMin(angle, 0);

                        // 45, 135, 225 or 315 degrees
                        if (Accuracy.EqualAngles(angle, MathUtil.QuarterPi) ||
                            Accuracy.EqualAngles(angle, 3 * MathUtil.QuarterPi) ||
                            Accuracy.EqualAngles(angle, 5 * MathUtil.QuarterPi) ||
                            Accuracy.EqualAngles(angle, 7 * MathUtil.QuarterPi))
                        {
                            // we found a plane that has a 45 chamfer dimension
                            // Ensure that this is the first plane we've encountered
                            if (planes.Count == 0)
                            {
                                // The first neighbour at 45, 135, 225 or 315 degrees is kept. A
                                // second one is kept only if it is perpendicular to the first, and
                                // the search then stops. For example, neighbours at 45 and 135
                                // degrees to the face normal are perpendicular to each other, so
                                // both are kept.
                                planes.Add(adjacentPlane);
                            }
                            else if (adjacentPlane.DirZ.IsPerpendicularTo(planes[0].DirZ))
                            {
                                // only get one more plane
                                planes.Add(adjacentPlane);
                                break;
                            }
                        }
                    }
                }
            }

            // if we did not find two perpendicular planes then return.
            if (planes.Count != 2)
            {
                // Fewer than two planes means no pair of perpendicular sides, so the reference is
                // not a 45-degree chamfer.
                return false;
            }
            // Without flip the order is first plane then second plane; with flip the order is
            // reversed.
            chamferGeometry = new Chamfer45Geometry(planes[flip ? 1 : 0].DirZ, planes[flip ? 0 : 1].DirZ);
            return true;
        }

        /// <summary>
        /// The first reference.
        /// </summary>
        public IDerivedGeometry ItemOne
        {
            // The reference lives on the definition, so reads and writes go straight to it.
            get { return this.Definition.ItemOne; }
            set { this.Definition.ItemOne = value; }
        }     

        public bool IsPlanar
        {
            // Always true: the dimension is always treated as planar.
            get { return true; }
        }

        private IDimensionGeometryData Geometry
        {
            get
            {
                // CheckUpdate runs on every read before the cache is tested, so any refresh it
                // performs happens before cached data is reused.
                CheckUpdate();
                if (this.dimGeometry == null)
                    this.dimGeometry = CreateGeometryData();
                return this.dimGeometry;
            }
        }

        public IDimensionGeometryData CalculateGeometry()
        {
            return this.Geometry;
        }

        IDimensionGeometryData CreateGeometryData()
        {
            IPlane plane;
            if (!TryGetPlane(out plane))
            {
                // Without a plane the shared invalid instance is returned, and it is cached like
                // any other result.
                return InvalidDimensionData.Instance;
            }

            Chamfer45Geometry chamfer45Geometry;
            // The default build is linear and unflipped with identity transforms; the 45-degree
            // geometry output is discarded.
            return CreateLinearGeometryData(ChamferDimensionType.Linear, false, OblaLio.Geometry.Matrix.Identity, OblaLio.Geometry.Matrix.Identity, plane, out chamfer45Geometry);
        }

        /// <exclude/>
        public IDimensionGeometryData CalculateGeometry(RemapEvaluation RemapReferences)
        {
            return CreateLinearGeometryData(RemapReferences);
        }

        /// <exclude/>
        public IDimensionGeometryData CalculateGeometry(DimensionCalculationFlags flags, OblaLio.Geometry.Matrix m1, OblaLio.Geometry.Matrix m2, IAnnotationView view0, IAnnotationView view1, Boolean trimFirstReference, Boolean trimSecondReference, OblaLio.Geometry.IPlane plane)
        {
            // Each side gets its view's transform, and both may be adjusted in place before the
            // geometry is built.
            OblaLio.Geometry.Matrix transform0 = AnnotationViewHelper.GetTransform(view0);
            OblaLio.Geometry.Matrix transform1 = AnnotationViewHelper.GetTransform(view1);

            TryApplyViewAnnotationFrameTransforms(ref transform0, ref transform1);

            return CreateLinearGeometryData(flags, transform0, transform1, plane);
        }

        private IDimensionGeometryData CreateLinearGeometryData(DimensionCalculationFlags flags, OblaLio.Geometry.Matrix side0Transform, OblaLio.Geometry.Matrix side1Transform, OblaLio.Geometry.IPlane plane)
        {
            // A missing ChamferLinear bit selects Angular. For example, flags holding only
            // ChamferFlip give a flipped angular calculation.
            ChamferDimensionType dimType = (flags & DimensionCalculationFlags.ChamferLinear) == DimensionCalculationFlags.ChamferLinear ? ChamferDimensionType.Linear : ChamferDimensionType.Angular;
            bool flipChamfer = (flags & DimensionCalculationFlags.ChamferFlip) == DimensionCalculationFlags.ChamferFlip;
            Chamfer45Geometry chamfer45Geometry;
            return CreateLinearGeometryData(dimType, flipChamfer, side0Transform, side1Transform, plane, out chamfer45Geometry);
        }

        private IDimensionGeometryData CreateLinearGeometryData(ChamferDimensionType dimType, bool flipChamfer, Matrix side0Transform, Matrix side1Transform, IPlane plane, out Chamfer45Geometry chamferGeom)
        {
            // ItemOne is cast with as, so a reference that is not a projected trimmed curve
            // reaches the helper as null.
            return DimensionCreationHelper.CreateLinearChamferDimensionGeometry(dimType, flipChamfer, ItemOne as IDerivedProjectedTrimmedCurve, side0Transform, side1Transform, plane, Context, ForcePaperSpace, out chamferGeom);
        }

        private IDimensionGeometryData CreateLinearGeometryData(RemapEvaluation RemapReferences)
        {
            IDerivedProjectedTrimmedCurve remappedCurve;
            // The remap works on a copy of ItemOne, made within the same context for source and
            // target; if the copy fails, the result is invalid.
            if (!DerivedGeometryHelper.TryCreateRemappedCopy(ItemOne as IDerivedProjectedTrimmedCurve, Context, Context, RemapReferences, out remappedCurve))
            {
                return InvalidDimensionData.Instance;
            }

            IPlane remappedPlane;
            // The plane comes from the same TryGetPlane used by the unmapped build.
            if (!TryGetPlane(out remappedPlane))
            {
                return InvalidDimensionData.Instance;
            }

            Chamfer45Geometry chamfer45Geometry;
            return DimensionCreationHelper.CreateLinearChamferDimensionGeometry(ChamferDimensionType.Linear, false, remappedCurve, Matrix.Identity, Matrix.Identity, remappedPlane, Context, ForcePaperSpace, out chamfer45Geometry);

        }

        /// <inheritdoc />
        public override bool IsDependentOn(IEvaluation eval)
        {
            // The parent is the only evaluation this dimension reports as depending on, compared
            // by reference.
            if (eval == this.Parent)
                return true;

            return false;
        }

        public override IList<IDerivedGeometry> Items
        {
            get
            {
                // Each read returns a new one-element array, which holds null when no reference is
                // set.
                return new[] {this.ItemOne};
            }
        }
    }
}
