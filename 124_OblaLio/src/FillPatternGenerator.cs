/*
 * Lays out copies of a planar seed outline across a face in rectangular, offset or skewed grids,
 * producing one translation matrix for each copy that fits. The static factories first check the
 * seed faces through TryGetImprintAndBoundaryEdges. They then derive the substrate face, its
 * imprint edges and its boundary and inner curves, map every curve and the pattern direction into
 * one space, and pass them to the private constructor. The instance keeps these read-only and
 * computes its member transforms lazily on the first read of Transforms. It caches them in
 * memberTransforms, which SynchroniseGeneratorByPattern can later trim. Candidate positions are
 * tested against a temporary planar body built from the boundary and inner curves, which is
 * disposed once the transforms are collected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary> the generator for all the fill pattern types: rectangle, offset, and skewed </summary>
    public class FillPatternGenerator : PatternGenerator2D
    {
        /// <summary> the outcome of the generator for all the fill pattern types: rectangle, offset, and skewed </summary>
        public enum Result
        {
            /// <summary>
            /// Success means the seed faces yielded imprint and boundary curves.
            /// FailedPrerequisites covers a null context or fill info, no seed faces, no common
            /// body or no usable direction. FailedBadSeed means imprint or boundary curves could
            /// not be derived from the faces, which GetSafeSeedFaces treats as a cue to try the
            /// next pattern member.
            /// </summary>
            Success, FailedPrerequisites, FailedBadSeed
        }

        /// <summary>
        /// Holds the spacings, the optional row and column offsets, the margin and the direction
        /// reference. GenerateTransforms reads all layout numbers from here, and Equals compares
        /// only its X and Y spacings.
        /// </summary>
        private readonly FillPatternInfo fillPatternInfo;

        /// <summary>
        /// Set from fillPatternInfo.FillType by TryCreate, so it matches the info's type. It
        /// selects between grid sizing from the seed extent, the half-step shift of odd rows, and
        /// the offset-vector layout of the skewed type.
        /// </summary>
        private readonly FillPatternType fillType;

        /// <summary>
        /// Row direction, already mapped into the same space as the curve fields. It must lie in
        /// the seed's plane, or GenerateTransforms yields no members.
        /// </summary>
        private readonly Direction dir;
        /// <summary>
        /// Outer outline of the fill region. Candidates must overlap its bounding box, lie on the
        /// face it bounds and keep at least the margin from it.
        /// </summary>
        private readonly ICollection<ITrimmedCurve> boundaryTrimmedCurves;
        /// <summary>
        /// Curves inside the outline. Candidates must keep the margin from them and may not
        /// contain, or be contained by, the bounding box of any of their loops.
        /// </summary>
        private readonly ICollection<ITrimmedCurve> innerTrimmedCurves;
        /// <summary>
        /// The seed outline, taken from the imprint edges of the substrate face; every member
        /// transform is a translation of these curves.
        /// </summary>
        private readonly ICollection<ITrimmedCurve> seedTrimmedCurves;

        /// <summary>
        /// Lazy cache filled on the first read of Transforms; null means not yet generated. Only
        /// SynchroniseGeneratorByPattern changes it afterwards.
        /// </summary>
        private IList<Matrix> memberTransforms;

        /// <summary> the implicit generator constructor </summary>
        private FillPatternGenerator(FillPatternInfo fillPatternInfo, Direction dir, FillPatternType fillType,
            ICollection<ITrimmedCurve> boundaryTrimmedCurves, ICollection<ITrimmedCurve> innerTrimmedCurves,
            ICollection<ITrimmedCurve> seedTrimmedCurves)
        {
            this.fillType = fillType;
            this.boundaryTrimmedCurves = boundaryTrimmedCurves;
            this.innerTrimmedCurves = innerTrimmedCurves;
            // Receives the imprint curves, which act as the seed that every transform copies.
            this.seedTrimmedCurves = seedTrimmedCurves;

            this.fillPatternInfo = fillPatternInfo;
            this.dir = dir;
        }

        /// <summary> the explicit generator constructor </summary>
        public static FillPatternGenerator TryCreateFromSelection(IEvalContext context,
            ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection,
            FillPatternType fillType, double xSpacing, double ySpacing, double? rowXOffset, double? rowYOffset,
            double? columnXOffset, double? columnYOffset, double margin,
            out INominalFace substrateNomFace, out ICollection<INominalEdge> imprintNomEdges)
        {
            substrateNomFace = null;
            imprintNomEdges = EmptyCollection<INominalEdge>.Default;
            // Combines the secondary selection with the numeric settings. If no info can be built,
            // the factory returns before looking at faces, leaving substrateNomFace null and
            // imprintNomEdges empty.
            FillPatternInfo fillInfo = FillPatternInfo.TryCreate(secondarySelection, fillType, xSpacing, ySpacing,
                rowXOffset, rowYOffset, columnXOffset, columnYOffset, margin);
            if (fillInfo == null)
            {
                return null;
            }

            // Only nominal faces from the primary selection count as seed; other items are
            // ignored, and an empty result means no generator.
            List<INominalFace> selectedNomFaces = new List<INominalFace>(Walk.Filter<INominalFace>(selection));
            if (selectedNomFaces.Count == 0)
            {
                return null;
            }

            // A fresh selection has no existing pattern, so no hint is passed and no margin split
            // edges will be collected.
            return TryCreate(context, selectedNomFaces, null, fillInfo, Matrix.Identity, out substrateNomFace,
                out imprintNomEdges);
        }

        /// <summary> the implicit generator constructor </summary>
        public static FillPatternGenerator TryCreate(IEvalContext context, ICollection<INominalFace> seedNomFaces,
            IPatternBase patternHint, FillPatternInfo fillPatternInfo, Matrix masterTransform,
            out INominalFace substrateNomFace, out ICollection<INominalEdge> imprintNomEdges)
        {
            Direction dir;
            ICollection<INominalEdge> boundaryNomEdges;
            // Both failure kinds end in null. The out parameters keep whatever the helper
            // assigned, so after a bad seed a caller may still see a substrate face and imprint
            // edges.
            switch (TryGetImprintAndBoundaryEdges(context, seedNomFaces, fillPatternInfo, out substrateNomFace,
                out imprintNomEdges, out boundaryNomEdges, out dir))
            {
                case Result.Success:
                    break;
                case Result.FailedPrerequisites:
                    return null;
                default:
                    return null;
            }

            // The master transform of the substrate face's parent is inverted, and every curve and
            // the direction below are mapped through that inverse.
            Matrix transToMaster = TransformOcc.GetTransformFromMaster(substrateNomFace.Parent);
            Matrix masterToTrans = transToMaster.Inverse;

            // When the hint is an existing pattern, the edges shared by the substrate face and
            // each member's faces are gathered and passed to the boundary extraction with the
            // imprint edges.
            LazyList<INominalEdge> marginSplitEdges = new LazyList<INominalEdge>();
            IPattern pattern;
            if ((pattern = patternHint as IPattern) != null)
            {
                foreach (IPatternMember member in pattern.Members)
                {
                    marginSplitEdges.AddRange(ConnectivityHelper.GetCommonEdges(CollectionHelper.Collection(substrateNomFace), member.Faces));
                }
            }

            ICollection<ITrimmedCurve> boundaryTrimmedCurves;
            ICollection<ITrimmedCurve> innerTrimmedCurves;
            // Unlike the three-argument call in TryGetImprintAndBoundaryEdges, this overload also
            // takes the split edges and returns inner curves separately from the outer boundary;
            // failure yields null.
            if (!PatternGeneratorHelper.TryGetBoundaryTrimmedCurves(substrateNomFace, imprintNomEdges, marginSplitEdges.List,
                out boundaryTrimmedCurves, out innerTrimmedCurves))
            {
                return null;
            }

            // All three curve sets and the direction go through the same masterToTrans matrix, so
            // the later containment, distance and projection tests compare them in one space.
            ICollection<ITrimmedCurve> boundaryTrimmedCurvesTrans =
                CollectionHelper.ConvertAll(boundaryTrimmedCurves,
                    trimmedCurve => OblaLio.Geometry.TrimmedCurve.Create(trimmedCurve, masterToTrans));
            ICollection<ITrimmedCurve> innerTrimmedCurvesTrans =
                CollectionHelper.ConvertAll(innerTrimmedCurves,
                    trimmedCurve => OblaLio.Geometry.TrimmedCurve.Create(trimmedCurve, masterToTrans));
            ICollection<ITrimmedCurve> imprintTrimmedCurvesTrans =
                CollectionHelper.ConvertAll(imprintNomEdges,
                    nomEdge => OblaLio.Geometry.TrimmedCurve.Create(
                        (ITrimmedCurve) ((IDesignEdge) nomEdge).ModelerEdge, masterToTrans));

            Direction dirTrans = masterToTrans * dir;

            FillPatternGenerator generator = new FillPatternGenerator(fillPatternInfo, dirTrans,
                fillPatternInfo.FillType, boundaryTrimmedCurvesTrans, innerTrimmedCurvesTrans, imprintTrimmedCurvesTrans);
            return generator;
        }

        public IEvaluation GetDirectionEval(IEvalContext context)
        {
            // Delegates to the fill info, which resolves its stored direction reference in the
            // given context.
            return fillPatternInfo.GetDirectionEval(context);
        }

        public static Result TryGetImprintAndBoundaryEdges(IEvalContext context, ICollection<INominalFace> seedNomFaces,
            FillPatternInfo fillPatternInfo,
            out INominalFace substrateNomFace, out ICollection<INominalEdge> imprintNomEdges,
            out ICollection<INominalEdge> boundaryNomEdges, out Direction dir)
        {
            substrateNomFace = null;
            imprintNomEdges = EmptyCollection<INominalEdge>.Default;
            boundaryNomEdges = EmptyCollection<INominalEdge>.Default;
            dir = Direction.Zero;

            // Cheap input checks run first; on any early return the out values stay at their null,
            // empty or zero defaults.
            if (context == null || fillPatternInfo == null || seedNomFaces.Count == 0)
            {
                return Result.FailedPrerequisites;
            }

            INominalBody commonNomBody;
            // All seed faces must share one body; faces spread over several bodies fail as a
            // prerequisite.
            if (!NominalHelper.TryGetCommonNominalBody(seedNomFaces, out commonNomBody))
            {
                return Result.FailedPrerequisites;
            }

            IEvaluation dirEval = fillPatternInfo.GetDirectionEval(context);
            if (dirEval == null)
            {
                return Result.FailedPrerequisites;
            }

            // For a body that is not an occurrence, the direction evaluation is replaced by its
            // master before the direction is read.
            if (!(commonNomBody is IOccurrence))
            {
                dirEval = dirEval.GetMaster();
            }

            if (!fillPatternInfo.TryGetDirection(dirEval, out dir))
            {
                return Result.FailedPrerequisites;
            }

            // Finds the substrate face and the seed's imprint edges along the direction. From here
            // on, failures are reported as a bad seed rather than bad input.
            if (!PatternGeneratorHelper.TryGetImprintCurves(seedNomFaces, dirEval, true, out substrateNomFace,
                out imprintNomEdges))
            {
                return Result.FailedBadSeed;
            }

            ICollection<ITrimmedCurve> boundaryTrimmedCurves;
            // Only whether the boundary extraction succeeds matters here: the curves it produces
            // are not returned, and boundaryNomEdges stays empty.
            if (!PatternGeneratorHelper.TryGetBoundaryTrimmedCurves(substrateNomFace, imprintNomEdges,
                out boundaryTrimmedCurves))
            {
                return Result.FailedBadSeed;
            }

            return Result.Success;
        }

        /// <summary>
        /// Builds a planar surface body from the outline, extends all its edges by the margin and
        /// returns the resulting edges as curves; isOuter flips the sign of the extension. Returns
        /// false when the outline is not planar or no surface can be built.
        /// </summary>
        public static bool TryGetMarginTrimmedCurves(ICollection<ITrimmedCurve> boundaryTrimmedCurves, double margin,
            bool isOuter, out ICollection<ITrimmedCurve> marginTrimmedCurves)
        {
            marginTrimmedCurves = EmptyCollection<ITrimmedCurve>.Default;

            // surface from outline and extend its edges to create margin trimmed edge
            using (new Transaction())
            {
                IPlane surfacePlane;
                if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(boundaryTrimmedCurves, out surfacePlane))
                {
                    return false;
                }

                // The layout surface is sized from the outline's own bounding box.
                Box containmentBox = Box.Create(boundaryTrimmedCurves, Matrix.Identity);
                IMultiValueDictionary<ITrimmedCurve, IEdge> curvesToEdges;
                ISolidBody body = SubdivideSketchHelper.CreateModelerLayoutSurface(surfacePlane, containmentBox,
                    boundaryTrimmedCurves, out curvesToEdges);
                if (body == null)
                {
                    return false;
                }

                // Example: a margin of 2 gives an extension distance of -2 with isOuter and +2
                // without it.
                double distance = isOuter ? -margin : margin;
                body.Extend(body.Edges, distance, null, null);

                marginTrimmedCurves = new List<ITrimmedCurve>();
                // The edges are read after the extension, so the result is the offset outline, and
                // it is copied into new curves before the body is disposed.
                foreach (IEdge edge in body.Edges)
                {
                    marginTrimmedCurves.Add(OblaLio.Geometry.TrimmedCurve.Create(edge, Matrix.Identity));
                }

                body.Dispose();
            }

            return true;
        }

        /// <summary> create new generator instance using modified parameters in place of parameters from the oldGenerator </summary>
        public static FillPatternGenerator CreateModifiedCopy(IEvalContext context,
            ICollection<INominalFace> seedNomFaces, IPatternBase patternHint, FillPatternGenerator oldGenerator,
            FillPatternType? fillType, double? xSpacing, double? ySpacing, double? rowXOffset, double? rowYOffset,
            double? columnXOffset, double? columnYOffset, double? margin)
        {
            FillPatternInfo oldFillInfo = oldGenerator.fillPatternInfo;
            IMoniker<IEvaluation> directionMoniker = oldFillInfo.DirectionMoniker;
            // Each null argument falls back to the old generator's value, and the direction
            // reference is always reused. For example, passing only xSpacing 5 keeps the old type,
            // Y spacing, offsets and margin.
            FillPatternInfo newFillInfo = new FillPatternInfo(directionMoniker,
                fillType.GetValueOrDefault(oldFillInfo.FillType),
                xSpacing.GetValueOrDefault(oldFillInfo.XSpacing),
                ySpacing.GetValueOrDefault(oldFillInfo.YSpacing),
                rowXOffset != null ? rowXOffset : oldFillInfo.RowXOffset,
                rowYOffset != null ? rowYOffset : oldFillInfo.RowYOffset,
                columnXOffset != null ? columnXOffset : oldFillInfo.ColumnXOffset,
                columnYOffset != null ? columnYOffset : oldFillInfo.ColumnYOffset,
                margin.GetValueOrDefault(oldFillInfo.Margin));

            INominalFace substrateNomFace;
            ICollection<INominalEdge> imprintNomEdges;
            // The rebuilt info goes through the full TryCreate path, so the seed faces are checked
            // again and the result can be null.
            FillPatternGenerator generator = TryCreate(context, seedNomFaces, patternHint, newFillInfo, Matrix.Identity,
                out substrateNomFace, out imprintNomEdges);
            return generator;
        }

        /// <summary>
        /// Returns seed faces that pass TryGetImprintAndBoundaryEdges with the pattern's stored
        /// fill settings, or an empty collection when none qualify or the pattern has no fill
        /// generator.
        /// </summary>
        public static ICollection<INominalFace> GetSafeSeedFaces(IPatternBase patternBase)
        {
            IPattern pattern = patternBase as IPattern;
            if (pattern != null)
            {
                DerivedFillPatternGenerator generator =
                    pattern.PatternBase.DerivedPatternGenerator as DerivedFillPatternGenerator;
                if (generator == null)
                {
                    return EmptyCollection<INominalFace>.Default;
                }

                // Complete pattern members are tried before the listed members, and the first
                // member whose alive faces succeed is returned.
                foreach (IPatternMember member in
                    Walk.Over(Pattern.WalkCompletePatternMembers(pattern), pattern.Members))
                {
                    ICollection<INominalFace> nomFaces = member.Faces.GetAliveNomFaces();
                    INominalFace substrateNomFace;
                    ICollection<INominalEdge> imprintNomEdges, boundaryNomEdges;
                    Direction dir;
                    switch (TryGetImprintAndBoundaryEdges(pattern.Context, nomFaces, generator.FillPatternInfo,
                        out substrateNomFace,
                        out imprintNomEdges,
                        out boundaryNomEdges, out dir))
                    {
                        case Result.Success:
                            return nomFaces;
                        // A prerequisite failure ends the search with no faces, while a bad seed
                        // only moves on to the next member.
                        case Result.FailedPrerequisites:
                            return EmptyCollection<INominalFace>.Default;
                        case Result.FailedBadSeed:
                            break;
                        default:
                            return EmptyCollection<INominalFace>.Default;
                    }
                }

                return EmptyCollection<INominalFace>.Default;
            }

            // For an evaluation-based pattern, the nominal faces of its first member are returned
            // without any check.
            IEvaluationPattern patternIsh = patternBase as IEvaluationPattern;
            if (patternIsh != null)
            {
                // optimisation: this is enough (we will not use any info from the generator)
                return patternIsh.Members[0].Evaluations.OfType<INominalFace>().ToArray();
            }

            return EmptyCollection<INominalFace>.Default;
        }

        public void SynchroniseGeneratorByPattern(IPatternBase pattern)
        {
            // Acts only when the generator has more transforms than the pattern. Reading
            // Transforms here fills memberTransforms if needed, and the RemoveAt below relies on
            // that.
            if (Transforms.Count > pattern.Transforms.Count)
            {
                IList<Matrix> generatorTransforms = Transforms;
                // Walks backwards so that RemoveAt does not shift the indices still to be visited.
                for (int generatorMemberIndex = generatorTransforms.Count - 1;
                    generatorMemberIndex >= 0;
                    generatorMemberIndex--)
                {
                    bool isPartOfPattern = true;
                    Matrix generatorTransform = generatorTransforms[generatorMemberIndex];
                    foreach (Matrix transform in pattern.Transforms)
                    {
                        if (transform == generatorTransform)
                        {
                            isPartOfPattern = false;
                            break;
                        }
                    }

                    // The flag starts true and turns false on a match, so true means no pattern
                    // transform equals this one, and the transform is removed. Example: generator
                    // transforms A, B, C against pattern transforms A, C remove B.
                    if (isPartOfPattern)
                    {
                        memberTransforms.RemoveAt(generatorMemberIndex);
                    }
                }
            }
        }

        public double XSpacing
        {
            get { return fillPatternInfo.XSpacing; }
        }

        public double YSpacing
        {
            get { return fillPatternInfo.YSpacing; }
        }

        public double Margin
        {
            get { return fillPatternInfo.Margin; }
        }

        /// <summary>
        /// Read from the field set at construction rather than from fillPatternInfo; TryCreate
        /// makes the two agree.
        /// </summary>
        public FillPatternType FillType
        {
            get { return fillType; }
        }

        public double? RowXOffset
        {
            get { return fillPatternInfo.RowXOffset; }
        }

        public double? RowYOffset
        {
            get { return fillPatternInfo.RowYOffset; }
        }

        public double? ColumnXOffset
        {
            get { return fillPatternInfo.ColumnXOffset; }
        }

        public double? ColumnYOffset
        {
            get { return fillPatternInfo.ColumnYOffset; }
        }

        public override IDerivedPatternGenerator GetDerivedPatternGenerator()
        {
            // The derived generator carries only the fill info, which GetSafeSeedFaces later reads
            // back to check seeds again.
            return new DerivedFillPatternGenerator(fillPatternInfo);
        }

        public override PatternGenerator2D Transform(Matrix transform, int movingIndexInPattern,
            ICollection<int> anchors)
        {
            // Returns null whatever the transform, moving index or anchors.
            return null;
        }

        public override bool Equals(object obj)
        {
            FillPatternGenerator generator = obj as FillPatternGenerator;
            if (generator == null)
            {
                return false;
            }

            // Compares type, boundary curves, direction and the two spacings within length
            // tolerance. Offsets, margin, inner curves and seed curves are not compared, so
            // generators that differ only there count as equal.
            return fillType == generator.fillType
                   && CollectionHelper.Equals(boundaryTrimmedCurves, generator.boundaryTrimmedCurves)
                   && dir.IsSameAs(generator.dir)
                   && fillPatternInfo.XSpacing.EqualLengths(generator.fillPatternInfo.XSpacing)
                   && fillPatternInfo.YSpacing.EqualLengths(generator.fillPatternInfo.YSpacing);
        }

        public override int GetHashCode()
        {
            // Hashes only the type and the direction, both of which Equals also compares.
            return
                fillType.GetHashCode()
                ^ dir.GetHashCode();
        }

        public override IList<Matrix> Transforms
        {
            get
            {
                // Generated once; later reads return the cache, including an empty result when
                // generation failed. Callers get a read-only view, so only this class changes the
                // list.
                if (memberTransforms == null)
                {
                    memberTransforms = GenerateTransforms();
                }

                return memberTransforms.AsReadOnly();
            }
        }

        private IList<Matrix> GenerateTransforms()
        {
            // The centre of the seed's bounding box anchors the temporary plane used for the
            // layout surface.
            Box seedContainmentBox = Box.Create(seedTrimmedCurves, Matrix.Identity);
            IPlane seedPlane;
            if (!OblaLio.Geometry.TrimmedCurve.IsPlanarSet(seedTrimmedCurves, out seedPlane))
            {
                return EmptyList<Matrix>.Default;
            }

            // The row direction must be perpendicular to the seed plane's normal, that is, it must
            // lie in the seed plane.
            if (!dir.IsPerpendicularTo(seedPlane.DirZ))
            {
                return EmptyList<Matrix>.Default;
            }

            return GenerateMemberTransformsByImprinting(boundaryTrimmedCurves, innerTrimmedCurves, seedTrimmedCurves,
                seedContainmentBox.Center, seedPlane.DirZ, fillPatternInfo.XSpacing, fillPatternInfo.YSpacing,
                fillPatternInfo.RowXOffset, fillPatternInfo.RowYOffset,
                fillPatternInfo.ColumnXOffset, fillPatternInfo.ColumnYOffset, fillPatternInfo.Margin, dir, FillType);
        }

        public override int CountX
        {
            // Grid counts are not defined for fill patterns, so reading them throws
            // NotSupportedException.
            get { throw new NotSupportedException(); }
        }

        public override int CountY
        {
            get { throw new NotSupportedException(); }
        }

        public override int GetNewSeedIndex(PatternGenerator2D oldGenerator2D, int oldSeedIndex)
        {
            // Seed indices carry over unchanged from an older generator.
            return oldSeedIndex;
        }

        protected override bool TryGetIndexFromMemberIndexInPattern(int memberIndexInPattern,
            out int memberIndexInGenerator)
        {
            // No pattern member index maps to a generator index; the out value is always -1.
            memberIndexInGenerator = -1;
            return false;
        }

        private static IList<Matrix> GenerateMemberTransformsByImprinting(
            ICollection<ITrimmedCurve> boundaryTrimmedCurves,
            ICollection<ITrimmedCurve> innerTrimmedCurves,
            ICollection<ITrimmedCurve> seedTrimmedCurves,
            Point3D seedPoint, Direction normalDir, double xSpacing, double ySpacing,
            double? rowXOffset, double? rowYOffset, double? columnXOffset, double? columnYOffset, double margin,
            Direction patternDir, FillPatternType fillType)
        {
            // The skewed type steps along the offset vectors, so all four offsets must be present;
            // otherwise the result is an empty list, without even the seed.
            if (fillType == FillPatternType.Skewed)
            {
                if (!rowXOffset.HasValue || !rowYOffset.HasValue || !columnXOffset.HasValue ||
                    !columnYOffset.HasValue)
                {
                    return EmptyList<Matrix>.Default;
                }
            }

            List<Matrix> transforms = new List<Matrix>();

            using (new ModelerTransaction())
            {
                // The inner curves are joined into composite curves using the squared length
                // accuracy, and each one's bounding box is kept for the containment test in the
                // loop.
                ICollection<CompositeCurve> innerCompositeCurves =
                    CompositeCurveHelper.Create(innerTrimmedCurves, Accuracy.LengthAccuracySquared);
                List<Box> innerBoxes = new List<Box>();
                foreach (CompositeCurve compositeCurve in innerCompositeCurves)
                {
                    innerBoxes.Add(Box.Create(compositeCurve.TrimmedCurves, Matrix.Identity));
                }

                // The plane passes through the seed centre with the seed's normal. The layout
                // surface over the boundary and inner curves is built on it, and curvesToEdges
                // links each input curve to the edges it produced.
                Plane tempPlane = new Plane(seedPoint, normalDir);
                Box containmentBox = Box.Create(boundaryTrimmedCurves, Matrix.Identity);
                ICollection<ITrimmedCurve> trimmedCurves =
                    CompoundCollection<ITrimmedCurve>.Create(boundaryTrimmedCurves, innerTrimmedCurves);
                IMultiValueDictionary<ITrimmedCurve, IEdge> curvesToEdges;
                ISolidBody body = SubdivideSketchHelper.CreateModelerLayoutSurface(tempPlane, containmentBox,
                    trimmedCurves, out curvesToEdges);
                if (body == null)
                {
                    return EmptyList<Matrix>.Default;
                }

                using (body)
                {
                    IFace blankFace = GetOutermostFace(body, boundaryTrimmedCurves, curvesToEdges);
                    if (blankFace == null)
                    {
                        return EmptyList<Matrix>.Default;
                    }

                    // The face carrying the outline edges is copied into its own body, whose
                    // single face serves as the test face for imprinting candidates.
                    ISolidBody outerBody = body.CopyFaces(CollectionHelper.Collection(blankFace), null);
                    using (outerBody)
                    {
                        // Debug display only: when the breakpoint is enabled, the test face's
                        // edges are drawn in red.
                        using (VisualBreakpoint vb = new VisualBreakpoint(VisualBreakpoint.PatternShowFillTransforms))
                        {
                            if (vb.IsEnabled)
                            {
                                foreach (IEdge edge in outerBody.Edges)
                                {
                                    vb.Add(edge, Color.Red);
                                }
                            }
                        }

                        // Column direction: the cross product of the row direction and the plane
                        // normal, so it lies in the plane perpendicular to the rows.
                        Direction normalMarginDir = Vector.Cross(patternDir, tempPlane.DirZ).Direction;

                        Vector offsetX = Vector.Zero;
                        Vector offsetY = Vector.Zero;
                        if (fillType == FillPatternType.Skewed)
                        {
                            // The row step is rowX along the row direction plus rowY across it,
                            // and the column step is built the same way. For example, row offsets
                            // 10, 0 and column offsets 5, 8 give steps (10, 0) and (5, 8) in that
                            // frame. Both directions are then replaced by the step directions.
                            offsetX = patternDir * rowXOffset.Value + normalMarginDir * rowYOffset.Value;
                            offsetY = patternDir * columnXOffset.Value + normalMarginDir * columnYOffset.Value;
                            patternDir = offsetX.Direction;
                            normalMarginDir = offsetY.Direction;
                            // Two zero steps leave nothing to lay out. A single zero step still
                            // works, because the loops below then run along one line only.
                            if (patternDir.IsZero && normalMarginDir.IsZero)
                            {
                                return EmptyList<Matrix>.Default;
                            }
                        }

                        int startX;
                        int endX;
                        if (fillType != FillPatternType.Skewed)
                        {
                            // Non-skewed index ranges come from how many steps fit between the
                            // seed and the boundary along each axis. Skewed ones use a fixed
                            // window of -100 to 100, up to 201 by 201 candidates, which the tests
                            // below filter.
                            GetMinMaxMultiplesAlongDirection(boundaryTrimmedCurves, seedTrimmedCurves, patternDir,
                                xSpacing,
                                out startX, out endX);
                        }
                        else
                        {
                            startX = -100;
                            endX = 100;
                        }

                        int startY;
                        int endY;
                        if (fillType != FillPatternType.Skewed)
                        {
                            GetMinMaxMultiplesAlongDirection(boundaryTrimmedCurves, seedTrimmedCurves, normalMarginDir,
                                ySpacing, out startY, out endY);
                        }
                        else
                        {
                            startY = -100;
                            endY = 100;
                        }

                        double seedSizeX = 0;
                        double seedSizeY = 0;
                        // Stays 0 for the skewed type. Only the offset-circle branch reads it, and
                        // that branch never runs for skewed fills.
                        double spacingX = 0;

                        Vector offsetXSpacing;
                        Vector offsetYSpacing;
                        if (fillType != FillPatternType.Skewed)
                        {
                            // The step is the seed's extent along the axis plus the gap; for
                            // example, a seed 10 wide with xSpacing 2 steps 12 along the row.
                            seedSizeX = GetSizeAlongDirection(seedTrimmedCurves, patternDir);
                            seedSizeY = GetSizeAlongDirection(seedTrimmedCurves, normalMarginDir);
                            spacingX = seedSizeX + xSpacing;
                            offsetXSpacing = patternDir * spacingX;
                            double spacingY = seedSizeY + ySpacing;
                            offsetYSpacing = normalMarginDir.UnitVector * spacingY;
                        }
                        else
                        {
                            offsetXSpacing = offsetX;
                            offsetYSpacing = offsetY;
                        }

                        // An offset fill of a single circle with equal gaps packs rows
                        // hexagonally, keeping centres one full step apart across rows. Example:
                        // diameter 10 and gap 2 give spacingX 12, half 6 and a row step of
                        // sqrt(144 - 36) ≈ 10.39 instead of 12.
                        if (fillType == FillPatternType.Offset && IsCircle(seedTrimmedCurves) &&
                            xSpacing.EqualLengths(ySpacing))
                        {
                            double halfSpacingX = spacingX / 2;
                            double spacingY = Math.Sqrt((seedSizeX + xSpacing) * (seedSizeX + xSpacing)
                                                        - halfSpacingX * halfSpacingX);
                            ILine normalDirLine;
                            double minNormalDirBoundary;
                            double maxNormalDirBoundary;
                            GetMinAndMaxAlongDirection(boundaryTrimmedCurves, normalMarginDir, out normalDirLine,
                                out minNormalDirBoundary, out maxNormalDirBoundary);
                            ILine normalMarginDirLine;
                            double minNormalMarginDirSeed;
                            double maxNormalMarginDirSeed;
                            GetMinAndMaxAlongDirection(seedTrimmedCurves, normalMarginDir, out normalMarginDirLine,
                                out minNormalMarginDirSeed, out maxNormalMarginDirSeed);
                            // The row range is recomputed for the shorter row step and padded by
                            // one on each side to cover truncation toward zero.
                            startY = (int) ((minNormalDirBoundary - minNormalMarginDirSeed) / spacingY) - 1;
                            endY = (int) ((maxNormalDirBoundary - maxNormalMarginDirSeed) / spacingY) + 1;

                            offsetYSpacing = normalMarginDir.UnitVector * spacingY;
                        }

                        IFace outerFace;
                        // The copied test face must be exactly one face; otherwise nothing is
                        // generated.
                        if (!((IBodyWithFacesInternal) outerBody).Faces.TryGetSingleMember(out outerFace))
                        {
                            return EmptyList<Matrix>.Default;
                        }

                        // The seed itself becomes member 0 without any check, and the loop skips
                        // its grid position.
                        transforms.Add(Matrix.Identity);

                        using (VisualBreakpoint vb = new VisualBreakpoint(VisualBreakpoint.PatternShowFillTransforms))
                        {
                            for (int x = startX; x <= endX; x++)
                            {
                                for (int y = startY; y <= endY; y++)
                                {
                                    // Skips the seed position: index 0 on both axes, where a zero
                                    // step along an axis makes every index on that axis the same
                                    // position.
                                    if ((x == 0 || offsetXSpacing == Vector.Zero) && (y == 0 || offsetYSpacing == Vector.Zero))
                                    {
                                        continue;
                                    }

                                    Matrix offsetX_spacing = Matrix.CreateTranslation(offsetXSpacing * x);
                                    Matrix offsetY_spacing = Matrix.CreateTranslation(offsetYSpacing * y);
                                    // Rows with an odd index, negative ones included since -1 % 2
                                    // is -1, shift half a step along the row. For example, step
                                    // 12, x = 2 and y = 1 give 30 along the row.
                                    if (fillType == FillPatternType.Offset && y % 2 != 0)
                                    {
                                        offsetX_spacing *= Matrix.CreateTranslation(0.5 * offsetXSpacing);
                                    }

                                    // The two translations combine into a single translation of
                                    // the seed curves.
                                    Matrix patternTransform = offsetX_spacing * offsetY_spacing;

                                    ICollection<ITrimmedCurve> transformedTrimmedCurves =
                                        TransformCurves(seedTrimmedCurves, patternTransform);
                                    Box transformedBox = Box.Create(transformedTrimmedCurves, Matrix.Identity);

                                    // 0. Is outside the selected area
                                    if (Box.Intersect(containmentBox, transformedBox).IsEmpty)
                                    {
                                        // With a zero column step every y repeats the same
                                        // position, so the first verdict for this x ends the inner
                                        // loop. The same rule follows each test below.
                                        if (offsetYSpacing == Vector.Zero)
                                        {
                                            break;
                                        }

                                        continue;
                                    }

                                    // 1. Is not on outer face
                                    if (!AreCurvesOnFace(transformedTrimmedCurves, outerFace))
                                    {
                                        // The candidate's curves could not each be imprinted whole
                                        // on the test face, for example because they cross the
                                        // outline; such candidates are drawn light gray.
                                        vb.Add(transformedTrimmedCurves, Color.LightGray);
                                        if (offsetYSpacing == Vector.Zero)
                                        {
                                            break;
                                        }

                                        continue;
                                    }

                                    // 2. Is within a margin from the boundary shape
                                    if (!AreCurvesInsideMinimumDistance(transformedTrimmedCurves, boundaryTrimmedCurves, margin))
                                    {
                                        // Too close to the outline: some seed curve lies nearer
                                        // than the margin to some boundary curve.
                                        vb.Add(transformedTrimmedCurves, Color.Red);
                                        if (offsetYSpacing == Vector.Zero)
                                        {
                                            break;
                                        }

                                        continue;
                                    }

                                    // 3. Is within a margin from an inner curve
                                    if (!AreCurvesInsideMinimumDistance(transformedTrimmedCurves, innerTrimmedCurves, margin))
                                    {
                                        // The same distance test against the inner curves; with no
                                        // inner curves it always passes.
                                        vb.Add(transformedTrimmedCurves, Color.Red);
                                        if (offsetYSpacing == Vector.Zero)
                                        {
                                            break;
                                        }

                                        continue;
                                    }

                                    bool isWithinInnerCompositeCurve = false;
                                    foreach (Box innerBox in innerBoxes)
                                    {
                                        // Rejects a candidate whose box contains, or lies inside,
                                        // an inner loop's box. This catches seeds that would
                                        // enclose or sit inside an inner loop without coming near
                                        // its curves.
                                        if (innerBox.Contains(transformedBox) || transformedBox.Contains(innerBox))
                                        {
                                            isWithinInnerCompositeCurve = true;
                                            break;
                                        }
                                    }

                                    if (isWithinInnerCompositeCurve)
                                    {
                                        vb.Add(transformedTrimmedCurves, Color.Red);
                                        if (offsetYSpacing == Vector.Zero)
                                        {
                                            break;
                                        }

                                        continue;
                                    }

                                    // Accepted candidates are drawn green and recorded in loop
                                    // order after the seed.
                                    vb.Add(transformedTrimmedCurves, Color.Green);
                                    transforms.Add(patternTransform);

                                    if (offsetYSpacing == Vector.Zero)
                                    {
                                        break;
                                    }
                                }

                                // With a zero row step every x repeats positions already visited,
                                // so only the first x runs.
                                if (offsetXSpacing == Vector.Zero)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return transforms;
        }

        /// <summary>
        /// Picks the first layout face that holds all edges made from the boundary curves, and
        /// otherwise the first face holding any of them. Returns null when the boundary produced no
        /// edges or no face touches them.
        /// </summary>
        private static IFace GetOutermostFace(ISolidBody body, ICollection<ITrimmedCurve> boundaryTrimmedCurves,
            IMultiValueDictionary<ITrimmedCurve, IEdge> curvesToEdges)
        {
            List<IEdge> outerEdges = new List<IEdge>();
            foreach (ITrimmedCurve curve in boundaryTrimmedCurves)
            {
                ICollection<IEdge> edges = curvesToEdges.GetValues(curve);
                outerEdges.AddRange(edges);
            }

            if (outerEdges.Count == 0)
            {
                return null;
            }

            foreach (IFace face in body.Faces)
            {
                if (face.Edges.ContainsAll(outerEdges))
                {
                    return face;
                }
            }

            foreach (IFace face in body.Faces)
            {
                if (face.Edges.ContainsAny(outerEdges))
                {
                    return face;
                }
            }

            return null;
        }

        private static bool IsCircle(ICollection<ITrimmedCurve> trimmedCurves)
        {
            // True only for exactly one curve whose geometry is a circle; a circle split into arcs
            // does not count.
            return trimmedCurves.Count == 1 && trimmedCurves.GetFirstMember().IsGeometry<ICircle>();
        }

        private static void GetMinMaxMultiplesAlongDirection(ICollection<ITrimmedCurve> boundaryTrimmedCurves,
            ICollection<ITrimmedCurve> seedTrimmedCurves, Direction dir, double spacing, out int min, out int max)
        {
            ILine boundaryDirLine;
            double minBoundaryDir;
            double maxBoundaryDir;
            GetMinAndMaxAlongDirection(boundaryTrimmedCurves, dir, out boundaryDirLine, out minBoundaryDir,
                out maxBoundaryDir);
            ILine seedDirLine;
            double minSeedDir;
            double maxSeedDir;
            GetMinAndMaxAlongDirection(seedTrimmedCurves, dir, out seedDirLine, out minSeedDir, out maxSeedDir);

            double sizeOnLineLength = Math.Abs(maxSeedDir - minSeedDir);
            // Example: boundary from 0 to 100, seed from 40 to 50 and spacing 2 give a step of 12.
            // Min is (int)(-40 / 12) - 1 = -4 and max is (int)(50 / 12) + 1 = 5, so the padding
            // covers truncation toward zero.
            min = (int) ((minBoundaryDir - minSeedDir) / (sizeOnLineLength + spacing)) - 1;
            max = (int) ((maxBoundaryDir - maxSeedDir) / (sizeOnLineLength + spacing)) + 1;
        }

        private static void GetMinAndMaxAlongDirection(ICollection<ITrimmedCurve> trimmedCurves, Direction dir,
            out ILine line, out double min, out double max)
        {
            double? lineMin = null;
            double? lineMax = null;
            line = new Line(Point3D.Origin, dir);
            foreach (ITrimmedCurve trimmedCurve in trimmedCurves)
            {
                // Each curve contributes its extreme points toward dir and -dir, projected onto a
                // line through the origin along dir; min and max are the smallest and largest
                // parameters seen.
                foreach (Direction testDirection in Walk.Over(dir, -dir))
                {
                    Point3D extremePoint;
                    if (BoundedSpatialHelper.TryGetExtremePoint(trimmedCurve, testDirection, Direction.Zero,
                        Direction.Zero, out extremePoint))
                    {
                        double curvePointParam = line.ProjectPoint(extremePoint).Param;
                        lineMin = lineMin.HasValue ? Math.Min(lineMin.Value, curvePointParam) : curvePointParam;
                        lineMax = lineMax.HasValue ? Math.Max(lineMax.Value, curvePointParam) : curvePointParam;
                    }
                }
            }

            // If no extreme point was found, for example for an empty collection, reading Value
            // throws InvalidOperationException.
            min = lineMin.Value;
            max = lineMax.Value;
        }

        private static ICollection<ITrimmedCurve> TransformCurves(ICollection<ITrimmedCurve> trimmedCurves,
            Matrix transform)
        {
            return
                CollectionHelper.ConvertAll(trimmedCurves,
                    trimmedCurve => OblaLio.Geometry.TrimmedCurve.Create(trimmedCurve, transform));
        }

        private static double GetSizeAlongDirection(ICollection<ITrimmedCurve> trimmedCurves, Direction dir)
        {
            double? lineMin = null;
            double? lineMax = null;
            ILine line = new Line(Point3D.Origin, dir);
            foreach (ITrimmedCurve trimmedCurve in trimmedCurves)
            {
                foreach (Direction testDirection in Walk.Over(dir, -dir))
                {
                    Point3D extremePoint;
                    if (BoundedSpatialHelper.TryGetExtremePoint(trimmedCurve, testDirection, Direction.Zero,
                        Direction.Zero, out extremePoint))
                    {
                        double curvePointParam = line.ProjectPoint(extremePoint).Param;
                        lineMin = lineMin.HasValue ? Math.Min(lineMin.Value, curvePointParam) : curvePointParam;
                        lineMax = lineMax.HasValue ? Math.Max(lineMax.Value, curvePointParam) : curvePointParam;
                    }
                }
            }

            // Uses the same projection as GetMinAndMaxAlongDirection but returns only the span;
            // extremes at 40 and 50 give 10.
            return lineMax.Value - lineMin.Value;
        }

        private static bool AreCurvesInsideMinimumDistance(ICollection<ITrimmedCurve> trimmedCurves,
            ICollection<ITrimmedCurve> boundaryTrimmedCurves, double minDistance)
        {
            // An empty curve set passes, so the inner-curve test is skipped when there are no
            // inner curves.
            if (!boundaryTrimmedCurves.Any())
            {
                return true;
            }

            foreach (ITrimmedCurve curve in trimmedCurves)
            {
                foreach (IBoundedSpatialWithExtremePointsAndSpan boundaryTrimmedCurve in boundaryTrimmedCurves)
                {
                    Point3D curvePoint;
                    Point3D boundaryCurvePoint;
                    double distance;
                    // Every seed curve is paired with every boundary curve, and a failed
                    // closest-distance query rejects the candidate just as a short distance does.
                    if (!DefaultModeler.Modeler.TryGetClosestSpan(curve, boundaryTrimmedCurve, out curvePoint,
                        out boundaryCurvePoint, out distance))
                    {
                        return false;
                    }

                    // A distance equal to the margin gives zero and passes; a candidate is
                    // rejected only when the difference counts as a negative length.
                    if ((distance - minDistance).LengthIsNegative())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private static bool AreCurvesOnFace(ICollection<ITrimmedCurve> trimmedCurves, IFace face)
        {
            foreach (ITrimmedCurve curve in trimmedCurves)
            {
                // Each curve is imprinted on the shared test face inside its own modeler
                // transaction.
                using (new ModelerTransaction())
                {
                    CreateTracker createTracker = new CreateTracker(TrackerOptions.Edges);
                    if (!face.ImprintCurve(curve, createTracker))
                    {
                        return false;
                    }

                    // One created edge as long as the curve means the face took the whole curve
                    // without splitting or trimming it. A curve crossing the outline, for example,
                    // yields several edges or a shorter one.
                    if (createTracker.CreatedEdges.Count != 1)
                    {
                        return false;
                    }

                    if (!createTracker.CreatedEdges.GetFirstMember().Length.EqualLengths(curve.Length))
                    {
                        return false;
                    }
                }
            }

            return true;
        }
    }
}
