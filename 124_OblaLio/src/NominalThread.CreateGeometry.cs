  /*
   * Maps a parameter box from one surface onto a face, and builds the solid geometry of a nominal
   * thread on an edge and face pair. DoCreateNewGeometry derives a frame around the thread axis
   * and sketches a thread profile. It revolves the profile a full turn around that axis and
   * booleans the result with the parent body. It then classifies and filters the resulting faces
   * and fuses the surviving pieces into one new body. It runs as a loop of update steps: a step
   * that is not finished stores a corrected depth start point, which the next pass reuses. Every
   * failure path returns false through NominalThreadGeometryHelper.Failed, which fills all the out
   * parameters.
   */
  using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
  public partial class NominalThread : NominalBody, INominalThread
  {
    /// <summary>
    /// Maps each corner of fromFaceTestBoxUV to a parameter on toFace and returns the box uniting
    /// all mapped corners, or BoxUV.Empty if no corner maps. On periodic directions it shifts
    /// mapped values by a whole period, so corners that coincide in 3D still keep their spread.
    /// </summary>
    public static BoxUV MapBoxUV(ISurface fromSurface, BoxUV fromFaceExtentsUV, BoxUV fromFaceTestBoxUV, IFace toFace)
    {
      var mappedUV = BoxUV.Empty;
      // Used to turn candidate parameters into proportions of toFace's trimmed extents, because
      // EvalProportion takes proportions rather than raw parameters.
      var toFaceExtentsUV = ((ITrimmedSurface)toFace).BoxUV;
      // Despite the names, these hold the first corner that mapped successfully and its mapped
      // parameter, not the previous one; they are assigned only once, further down.
      ParamUV? lastTestPoint = null;
      ParamUV? lastMappedPoint = null;
      // Whole-period offset found from the first mapped corner and added to every mapped corner,
      // including that first one.
      var compensationStep = new ParamUV(0, 0);
      var toFaceSurface = ((IHasSurface)toFace).Surface;
      foreach (var fromFaceTestPoint in fromFaceTestBoxUV.WalkCorners)
      {
        ISurfaceEvaluation surfaceEvaluation = null;
        // Turns each coordinate into a proportion of the from-face extents and reads it back from
        // the same interval, so a degenerate extent is handled by the helper before the surface is
        // evaluated.
        var compensatedPoint = new ParamUV(
          fromFaceExtentsUV.IntervalU[NominalThreadHelper.GetProportionWithDegeneracyCheck(fromFaceExtentsUV.IntervalU, fromFaceTestPoint.U)],
          fromFaceExtentsUV.IntervalV[NominalThreadHelper.GetProportionWithDegeneracyCheck(fromFaceExtentsUV.IntervalV, fromFaceTestPoint.V)]);
        var fromFaceTestPointEval = ((IHasSurface)fromSurface).Evaluate(compensatedPoint);


        // As a special case where the surface as periodic period spans a full period in a direction, see if we can derive the correct U or V by comparing points.
        if (lastMappedPoint.HasValue)
        {
          var possibleLastMappedPoint = lastMappedPoint.Value;
          var tempU = possibleLastMappedPoint.U - lastTestPoint.Value.U;
          var tempV = possibleLastMappedPoint.V - lastTestPoint.Value.V;
          // Applies the first corner's offset between test point and mapped point to the current
          // corner. Example: first corner U 0 mapped to U 6.28; current corner U 1 gives candidate
          // U 7.28.
          var possibleCurrentMappedPoint = new ParamUV(fromFaceTestPoint.U + tempU, fromFaceTestPoint.V + tempV);
          var toFavaluation = ((ITrimmedSurface)toFace).EvalProportion(
            NominalThreadHelper.GetProportionWithDegeneracyCheck(toFaceExtentsUV.IntervalU, possibleCurrentMappedPoint.U),
            NominalThreadHelper.GetProportionWithDegeneracyCheck(toFaceExtentsUV.IntervalV, possibleCurrentMappedPoint.V));
          // The candidate is accepted only if it lands on exactly the same 3D point as the
          // from-surface evaluation.
          if (toFavaluation.Point == fromFaceTestPointEval.Point)
          {
            surfaceEvaluation = toFavaluation;
          }
        }

        if (surfaceEvaluation == null)
        {
          // Second attempt: uses the corner's own parameters on toFace. If the 3D point still
          // differs, the point is projected onto toFace, and the projection's parameter is used.
          var toFavaluation = ((ITrimmedSurface)toFace).EvalProportion(
            NominalThreadHelper.GetProportionWithDegeneracyCheck(toFaceExtentsUV.IntervalU, fromFaceTestPoint.U),
            NominalThreadHelper.GetProportionWithDegeneracyCheck(toFaceExtentsUV.IntervalV, fromFaceTestPoint.V));
          if (toFavaluation.Point == fromFaceTestPointEval.Point)
          {
            surfaceEvaluation = toFavaluation;
          }
          else
          {
            surfaceEvaluation = ((IHasSurface)toFace).ProjectPoint(fromFaceTestPointEval.Point);
          }
        }
        if (surfaceEvaluation != null)
        {
          var testMappedPoint = surfaceEvaluation.Param;

          // On the first mapped corner, a periodic direction whose normalized values differ by
          // exactly one period sets the compensation step. Example: from proportion 1.0 and to
          // proportion 0.0 gives +span; from 0.0 and to 1.0 gives -span.
          if (!lastMappedPoint.HasValue)
          {
            // The U and V fromSurface are periodic and that direction spans a full period, determine the direction to compensate for.
            foreach (var iDir in Walk.Over(0, 1))
            {
              var fromFaceParamU = GetParameterization(fromSurface, iDir);
              if (fromFaceParamU.IsPeriodic)
              {
                var toFaceParameterizationU = GetParameterization(toFaceSurface, iDir);
                var fromFacePoint = fromFaceTestPoint[iDir];
                var toFacePoint = testMappedPoint[iDir];
                var fromFaceParamUNorm = NominalThreadHelper.GetProportionWithDegeneracyCheck(fromFaceParamU.Range, fromFacePoint);
                var toFaceParamUNorm = NominalThreadHelper.GetProportionWithDegeneracyCheck(toFaceParameterizationU.Range, toFacePoint);
                if (!Accuracy.EqualAngles(fromFaceParamUNorm, toFaceParamUNorm))
                {
                  if (Accuracy.EqualAngles(fromFaceParamUNorm, toFaceParamUNorm + 1))
                  {
                    // SetParam adds to the given component, so this adds the span to the step,
                    // which is still zero in this direction.
                    compensationStep = SetParam(compensationStep, iDir, toFaceParameterizationU.Range.Span);
                  }
                  else if (Accuracy.EqualAngles(fromFaceParamUNorm, toFaceParamUNorm - 1))
                  {
                    compensationStep = SetParam(compensationStep, iDir, -toFaceParameterizationU.Range.Span);
                  }
                }
              }
            }
          }
          else
          {
            // The U and V fromSurface are periodic and that direction spans a full period, determine the direction to compensate for.
            foreach (var iDir in Walk.Over(0, 1))
            {
              var fromFaceParamU = GetParameterization(fromSurface, iDir);
              if (fromFaceParamU.IsPeriodic)
              {
                var toFaceParameterizationU = GetParameterization(toFaceSurface, iDir);
                var fromFacePoint = fromFaceTestPoint[iDir];
                var toFacePoint = testMappedPoint[iDir];
                // Later corners that map to the same periodic value as the first mapped corner,
                // while spanning a full period from the first test corner, are pushed one span
                // further. Example: U 0 and U 2π on a closed cylinder both project to 0; the
                // second becomes 2π.
                if (Accuracy.EqualAngles(toFacePoint, lastMappedPoint.Value[iDir]))
                {
                  if (fromFaceParamU.IsFullPeriod(Interval.CreatePositive(fromFacePoint, lastTestPoint.Value[iDir])))
                  {
                    testMappedPoint = SetParam(testMappedPoint, iDir, toFaceParameterizationU.Range.Span);
                  }
                }
              }
            }
          }

          testMappedPoint = new ParamUV(testMappedPoint.U + compensationStep.U, testMappedPoint.V + compensationStep.V);

          if (!lastMappedPoint.HasValue)
          {
            lastTestPoint = fromFaceTestPoint;
            lastMappedPoint = testMappedPoint;
          }

          // Unite with the empty starting box makes the first mapped corner the initial box.
          mappedUV = BoxUV.Unite(mappedUV, new BoxUV(testMappedPoint));
        }
      }

      return mappedUV;
    }

    /// <summary>
    /// Adds param to the U component when iDir is 0 and to the V component when it is 1. Any other
    /// iDir returns the input unchanged.
    /// </summary>
    private static ParamUV SetParam(ParamUV paramUV, int iDir, double param)
    {
      return iDir == 0 ? new ParamUV(paramUV.U + param, paramUV.V) : iDir == 1 ? new ParamUV(paramUV.U, paramUV.V + param) : paramUV;
    }

    private static IParameterization GetParameterization(ISurface surf, int iDir)
    {
      // Direction index 0 selects the U parameterization and 1 selects V. Any other index yields
      // null.
      return iDir == 0 ? surf.ParameterizationU : iDir == 1 ? surf.ParameterizationV : (IParameterization)null;
    }

    /// <summary>
    /// Builds the threaded solid for this thread on threadedNomEdge and threadedNomFace. It returns
    /// true only when the fused result body is non-empty; on success every out parameter comes from
    /// the final pass of the step loop.
    /// </summary>
    private bool DoCreateNewGeometry(
      INominalEdge threadedNomEdge,
      INominalFace threadedNomFace,
      out FaceReplacementTracker tracker,
      out IDictionary<IFace, NominalThreadFaceUpdateCategory> faceDict,
      out List<ICurve> sheetRootCurves,
      out ILine outwardAxisLine,
      out Direction xDir,
      out bool isEnd,
      out double signedOffset,
      out Point3D? newStartPointForDepth,
      out ISolidBody newBody,
      out INominalThreadSizeChoiceFallbackData sizeChoiceFallbackData)
    {
      var parentBodyOfFace = ((IEvaluation)threadedNomFace).GetParent<INominalBody>();
      var parentOfParentBodyOfFace = ((IEvaluation)parentBodyOfFace).GetParent<IPart>();
      // The edge and the face must belong to the same nominal body, since that body is the boolean
      // target further down.
      if (parentBodyOfFace != threadedNomEdge.Parent)
      {
        return NominalThreadGeometryHelper.Failed(out tracker, out faceDict, out sheetRootCurves, out outwardAxisLine, out xDir, out isEnd, out signedOffset, out newStartPointForDepth, out newBody, out sizeChoiceFallbackData);
      }

      var modelerEdge = ((IDesignEdge)threadedNomEdge).ModelerEdge;
      var modelerFace = ((IDesignFace)threadedNomFace).ModelerFace;
      if (!NominalThreadGeometryHelper.TryGetThreadGeometryInMaster(
        modelerEdge,
        modelerFace,
        .5,
        out var threadStartPoint,
        out var threadNormalVector,
        out var threadAxisPoint,
        out var threadAxisLineDir,
        out isEnd,
        out var threadRadialDir,
        out var isTapped,
        out xDir))
      {
        return NominalThreadGeometryHelper.Failed(out tracker, out faceDict, out sheetRootCurves, out outwardAxisLine, out xDir, out isEnd, out signedOffset, out newStartPointForDepth, out newBody, out sizeChoiceFallbackData);
      }

      var boundingBox = threadedNomFace.GetBoundingBox(Matrix.Identity);
      // A length derived from the face's bounding box diameter, passed to the profile sketchers as
      // their extent.
      var enoughToCutOffThreadAsIfBounded = 2.2 * boundingBox.Diameter;
      // The normal of the plane that holds the axis and the radial direction. If the two are
      // parallel, xDir is used instead, and the call fails when both crosses are zero.
      var threadAxisPlaneNormal = Direction.Cross(threadAxisLineDir, threadRadialDir);
      // Parallel
      if (threadAxisPlaneNormal.IsZero)
      {
        threadAxisPlaneNormal = Direction.Cross(threadAxisLineDir, xDir);
      }
      if (threadAxisPlaneNormal.IsZero)
      {
        return NominalThreadGeometryHelper.Failed(out tracker, out faceDict, out sheetRootCurves, out outwardAxisLine, out xDir, out isEnd, out signedOffset, out newStartPointForDepth, out newBody, out sizeChoiceFallbackData);
      }

      outwardAxisLine = new Line(threadAxisPoint, threadAxisLineDir);

      // Projects the thread normal into the axis plane by removing its component along the plane
      // normal. A normal that lies entirely along the plane normal becomes zero and fails.
      var zDir = threadNormalVector.RemoveComponent(threadAxisPlaneNormal);
      if (zDir.IsZero)
      {
        return NominalThreadGeometryHelper.Failed(out tracker, out faceDict, out sheetRootCurves, out outwardAxisLine, out xDir, out isEnd, out signedOffset, out newStartPointForDepth, out newBody, out sizeChoiceFallbackData);
      }

      var yDir = zDir;
      // The switch to the axis direction happens only for a non-tapped thread whose z is not
      // already along the axis and whose radial direction has a negative dot product with the
      // axis.
      var useRightHandedY = !zDir.IsParallelTo(threadAxisLineDir) && !isTapped && Accuracy.AngleIsNegative(Vector.Dot(threadRadialDir, threadAxisLineDir));
      if (useRightHandedY)
      {
        // Our Z ended up pointing opposite direction to Axis dir, which is crappy for threads,
        // we'll just use the Axis Dir instead.
        yDir = threadAxisLineDir;
      }

      var nominalThreadSizeChoice = SizeChoice;
      if (nominalThreadSizeChoice == null)
      {
        return NominalThreadGeometryHelper.Failed(out tracker, out faceDict, out sheetRootCurves, out outwardAxisLine, out xDir, out isEnd, out signedOffset, out newStartPointForDepth, out newBody, out sizeChoiceFallbackData);
      }

      var nominalThreadDef = NominalThreadDef;
      var originalFallbackData = nominalThreadDef.SizeChoiceFallbackData;

      // The sketch plane passes through the start point's projection onto the axis and has the
      // axis plane normal, so it contains the axis.
      var modelerThreadPlane = new Plane(outwardAxisLine.ProjectPoint(threadStartPoint).Point, threadAxisPlaneNormal);
      Point3D? initialMeasurementOriginGuessForDepthOverride = null;
      var nextStep = NominalThreadUpdateStep.InitialUpdate;
      // Counts passes through the step loop. Example: if the enum had 3 members, passes with
      // safety 0 to 4 run and the sixth pass fails.
      var safety = 0;
      while (nextStep != NominalThreadUpdateStep.Done)
      {
        var followOnStepAfterUpdatingModel = NominalThreadUpdateStep.Done;
        if (safety > Enum.GetValues(typeof(NominalThreadUpdateStep)).Length + 1)
        {
          return NominalThreadGeometryHelper.Failed(out tracker, out faceDict, out sheetRootCurves, out outwardAxisLine, out xDir, out isEnd, out signedOffset, out newStartPointForDepth, out newBody, out sizeChoiceFallbackData);
        }


        // Rebuilt on every pass; the profile sketchers fill it with the curves to sweep and their
        // face update category.
        var allSweptThreadEdges = new LittleDictionary<ITrimmedCurve, NominalThreadFaceUpdateCategory>();

        // A blind thread is first swept as full length during the
        // BlindThreadUpdateAsFullToComputeStartPosition step; only the other steps build the blind
        // profile.
        var handleBlindThread = IsBlind && nextStep != NominalThreadUpdateStep.BlindThreadUpdateAsFullToComputeStartPosition;
        ITrimmedCurve circularTrajectory;
        bool isAnnulus;
        Point3D correctedThreadStartPoint;
        Point3D? correctedThreadStartPointForDepth;
        if (handleBlindThread)
        {
          Point3D? initialMeasurementOriginGuess;
          // A start point corrected by an earlier pass overrides the helper's estimate. Without
          // either one the call fails.
          if (initialMeasurementOriginGuessForDepthOverride.HasValue)
          {
            initialMeasurementOriginGuess = initialMeasurementOriginGuessForDepthOverride.Value;
          }
          else if (!NominalThreadGeometryHelper.TryGetThreadMeasurementOriginPointGuess(modelerEdge, modelerFace, outwardAxisLine, isTapped, NominalThreadHelper.UseNewStartPointEstimationAlgorithm(this), out var maybeGuess))
          {
            return NominalThreadGeometryHelper.Failed(out tracker, out faceDict, out sheetRootCurves, out outwardAxisLine, out xDir, out isEnd, out signedOffset, out newStartPointForDepth, out newBody, out sizeChoiceFallbackData);
          }
          else
          {
            initialMeasurementOriginGuess = maybeGuess;
          }

          if (!TryCreateBlindThreadProfileSketch(
            threadedNomFace,
            outwardAxisLine,
            xDir,
            modelerEdge,
            modelerFace,
            threadAxisLineDir,
            zDir,
            threadStartPoint,
            isTapped,
            enoughToCutOffThreadAsIfBounded,
            yDir,
            nominalThreadSizeChoice,
            originalFallbackData,
            modelerThreadPlane,
            initialMeasurementOriginGuess.Value,
            allSweptThreadEdges,
            out signedOffset,
            out sizeChoiceFallbackData,
            out correctedThreadStartPoint,
            out isAnnulus))
          {
            return NominalThreadGeometryHelper.Failed(out tracker, out faceDict, out sheetRootCurves, out outwardAxisLine, out xDir, out isEnd, out signedOffset, out newStartPointForDepth, out newBody, out sizeChoiceFallbackData);
          }

          correctedThreadStartPointForDepth = initialMeasurementOriginGuess;
        }
        else
        {
          if (!TryCreateThroughAllThreadProfileSketch(
            threadedNomFace,
            outwardAxisLine,
            xDir,
            modelerEdge,
            modelerFace,
            threadAxisLineDir,
            zDir,
            threadStartPoint,
            isTapped,
            enoughToCutOffThreadAsIfBounded,
            yDir,
            nominalThreadSizeChoice,
            originalFallbackData,
            modelerThreadPlane,
            allSweptThreadEdges,
            out signedOffset,
            out sizeChoiceFallbackData,
            out correctedThreadStartPoint,
            out isAnnulus))
          {
            return NominalThreadGeometryHelper.Failed(out tracker, out faceDict, out sheetRootCurves, out outwardAxisLine, out xDir, out isEnd, out signedOffset, out newStartPointForDepth, out newBody, out sizeChoiceFallbackData);
          }

          // For blind holes, the thread is first swept as if it wasn't a blind hole so the distance to the thread start can be measured.
          if (nextStep == NominalThreadUpdateStep.BlindThreadUpdateAsFullToComputeStartPosition && initialMeasurementOriginGuessForDepthOverride.HasValue)
          {
            correctedThreadStartPointForDepth = initialMeasurementOriginGuessForDepthOverride.Value;
          }
          else
          {
            correctedThreadStartPointForDepth = null;
          }
        }

        // A full 2π circle around the axis through the corrected start point, reversed before it
        // is used as the sweep path.
        circularTrajectory = ModelerPullHelper.GetCircularTrajectory(correctedThreadStartPoint, outwardAxisLine, Math.PI * 2.0, false);
        circularTrajectory = TrimmedCurve.ReverseTrimmedCurve(circularTrajectory);

        ICollection<ISolidBody> threadedCutAway = null;
        ICollection<ISolidBody> unGroupedSweptSheets = null;

        try
        {
          if (isAnnulus)
          {
            ISolidBody trimmedTempBody = null;
            var modelerModel = DefaultModeler.Modeler.CreateModel();
            using (var modelSheet = modelerModel.CreateTrimmedSheet(modelerThreadPlane, allSweptThreadEdges.Keys, Accuracy.LengthAccuracy))
            {
              if (modelSheet != null)
              {
                trimmedTempBody = modelerModel.ExtrudeSketch(
                  CollectionHelper.Create(circularTrajectory),
                  modelSheet,
                  null /*tracker for midpoint operations (and we don't do any here as the curves are masters) : */,
                  true,
                  1.0e-8);
              }
            }

            if (trimmedTempBody != null)
            {
              threadedCutAway = new[] { trimmedTempBody };
            }
          }
          else
          {
            // Otherwise each profile curve is swept into its own sheet. Normals are fixed and the
            // sheets grouped; having no sheets at all fails.
            var sweptInnerEdges = new List<IEdge>();
            unGroupedSweptSheets =
              ModelerPullHelper.SweepCurves(
                allSweptThreadEdges.Keys,
                CollectionHelper.Create(circularTrajectory),
                sweptInnerEdges,
                true);

            if (unGroupedSweptSheets.Count == 0)
            {
              return NominalThreadGeometryHelper.Failed(out tracker, out faceDict, out sheetRootCurves, out outwardAxisLine, out xDir, out isEnd, out signedOffset, out newStartPointForDepth, out newBody, out sizeChoiceFallbackData);
            }

            foreach (var trimmedTempBody in unGroupedSweptSheets)
            {
              trimmedTempBody.FixFaceNormals(null);
            }

            threadedCutAway = ModelerPullHelper.GroupSheets(unGroupedSweptSheets);
          }

          // Check if the cutaway body is valid
          if (threadedCutAway == null || threadedCutAway.Count < 1)
          {
            return NominalThreadGeometryHelper.Failed(out tracker, out faceDict, out sheetRootCurves, out outwardAxisLine, out xDir, out isEnd, out signedOffset, out newStartPointForDepth, out newBody, out sizeChoiceFallbackData);
          }

          sheetRootCurves = new List<ICurve>();
          var underlyingThreadedCutAwayNaturalBoundaryRootEdgeLines = new List<ICurve>();
          foreach (var trimmedThreadedCutAway in threadedCutAway)
          {
            // Mergeable topology is removed first, so the edge counts below see the simplified
            // bodies.
            trimmedThreadedCutAway.DeleteMergeableTopology(null);

            foreach (var currentEdge in trimmedThreadedCutAway.Edges)
            {
              // Edges used by one face are open boundary edges and feed the sheet filter. Edges
              // shared by several faces are returned as sheet root curves.
              if (currentEdge.Faces.Count == 1)
              {
                underlyingThreadedCutAwayNaturalBoundaryRootEdgeLines.Add(currentEdge.Curve);
              }
              else
              {
                sheetRootCurves.Add(currentEdge.Curve);
              }
            }
          }


          // Tracks faces of both the cut-away bodies and the target body, so faces replaced by the
          // boolean can be traced back to their sources.
          tracker = new FaceReplacementTracker();
          foreach (var trimmedCutAway in threadedCutAway)
          {
            tracker.AddItemsToTrack(trimmedCutAway.Faces);
          }

          tracker.AddItemsToTrack(((IBodyWithFacesInternal)parentBodyOfFace.Form.Body).Faces);

          var trackedScaffolding = new List<ISolidBody>();
          try
          {
            // Fills trackedScaffolding with the boolean's results; these are classified through
            // the tracker and filtered, and an empty list afterwards fails.
            BooleanWithTargetBody(parentBodyOfFace.Form.Body, threadedCutAway, tracker, trackedScaffolding);

            var faceClassificationDictionary = NominalThreadGeometryHelper.ClassifyThreadSweptFaces(threadedCutAway, allSweptThreadEdges, out var threadSurface);
            ClassifyDerivedFaces(trackedScaffolding, tracker, faceClassificationDictionary);
            FilterInvalidThreadSheets(trackedScaffolding, modelerFace, threadSurface, outwardAxisLine, underlyingThreadedCutAwayNaturalBoundaryRootEdgeLines, faceClassificationDictionary, boundingBox);

            if (trackedScaffolding.Count < 1)
            {
              return NominalThreadGeometryHelper.Failed(out tracker, out faceDict, out sheetRootCurves, out outwardAxisLine, out xDir, out isEnd, out signedOffset, out newStartPointForDepth, out newBody, out sizeChoiceFallbackData);
            }

            // Can correct the depth start point by ref. A step that is not Done stores it, so the
            // next pass's blind sketch and depth point use it.
            followOnStepAfterUpdatingModel = GetNextThreadUpdateStep(trackedScaffolding, modelerFace, isTapped, threadAxisLineDir, initialMeasurementOriginGuessForDepthOverride, faceClassificationDictionary, nextStep, ref correctedThreadStartPointForDepth);
            if (followOnStepAfterUpdatingModel != NominalThreadUpdateStep.Done)
            {
              initialMeasurementOriginGuessForDepthOverride = correctedThreadStartPointForDepth;
            }
            else
            {
              faceDict = faceClassificationDictionary;

              newBody = ModelerHelper.CreateEmptySolidBody();
              // Each scaffold body is copied into newBody; the scaffolding itself is disposed in
              // the finally below, and each copy is disposed when its using block ends.
              foreach (var temp in trackedScaffolding)
              {
                using (var tempCopy = temp.Copy(tracker))
                {
                  var tempCopies = new[] { tempCopy };
                  // Into an empty body, the first copy is combined disjointly and then split into
                  // manifold pieces and recombined. If that combine fails, the code falls through
                  // to Fuse like the later copies.
                  if (newBody.IsEmpty && newBody.CombineDisjoint(tempCopies, true, tracker))
                  {
                    var separatedPieces = newBody.SeparateManifold(new SeparateOptions());
                    newBody.CombineDisjoint(separatedPieces, true, tracker);
                  }
                  else if (!newBody.Fuse(tempCopies, true, true, true, tracker))
                  {
                    // If Fuse fails and the copy still exists, a general boolean fuse is tried
                    // that allows non-manifold results, and accepts an open body when the copy is
                    // not closed.
                    if (tempCopy != null && !tempCopy.IsDeleted)
                    {
                      const BooleanOperation operation = BooleanOperation.Fuse;
                      var options = new BooleanOptions
                      {
                        AllowNonManifold = true,
                        AcceptOpenBody = !tempCopy.IsClosedBody ? true : false,
                        AllowDisjoint = NominalBody.GetAllowDisjoint(operation),
                        DoBooleanOnlyIfIntersect = false,
                      };

                      foreach (var trimmedCutAway in tempCopies)
                      {
                        newBody.Boolean(trimmedCutAway, operation, options, tracker);
                      }
                    }
                  }
                }
              }

              newStartPointForDepth = correctedThreadStartPointForDepth;
              // Success
              if (newBody != null)
              {
                return !newBody.IsEmpty;
              }

              return false;
            }
          }
          finally
          {
            Disposable.DisposeIfPossible(trackedScaffolding);
          }
        }
        finally
        {
          // Swept sheets and cut-away bodies are disposed on every pass, including early returns;
          // in the annulus case no swept sheets exist.
          if (unGroupedSweptSheets != null)
          {
            Disposable.DisposeIfPossible(unGroupedSweptSheets);
          }

          if (threadedCutAway != null)
          {
            Disposable.DisposeIfPossible(threadedCutAway);
          }
        }

        // Moves on to the step chosen above and counts the pass against the safety bound.
        nextStep = followOnStepAfterUpdatingModel;
        ++safety;
      }

      return NominalThreadGeometryHelper.Failed(out tracker, out faceDict, out sheetRootCurves, out outwardAxisLine, out xDir, out isEnd, out signedOffset, out newStartPointForDepth, out newBody, out sizeChoiceFallbackData);
    }

    /// <summary>
    /// Lazily yields every face of every body in list order.
    /// </summary>
    private static IEnumerable<IFace> WalkFaces(IList<ISolidBody> trimmedTempBodies)
    {
      foreach (var trimmedTempBody in trimmedTempBodies)
      {
        foreach (var face in trimmedTempBody.Faces)
        {
          yield return face;
        }
      }
    }

    /// <summary>
    /// Lazily yields every edge of every body in list order.
    /// </summary>
    private static IEnumerable<IEdge> WalkEdges(IList<ISolidBody> trimmedTempBodies)
    {
      foreach (var trimmedTempBody in trimmedTempBodies)
      {
        foreach (var edge in trimmedTempBody.Edges)
        {
          yield return edge;
        }
      }
    }
  } // class
} // namespace
