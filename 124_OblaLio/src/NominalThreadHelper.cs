using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;


namespace OblaLio
{
  /// <summary>
  /// This type provides static method pertaining to nominal threads.
  /// </summary>
  public static class NominalThreadHelper
  {
    /// <summary>
    /// Version passed by the overloads that take no version; it is not below
    /// MasterFaceLookupVersion, so those overloads always look up the face type on the master face.
    /// </summary>
    const BuildVersion.MajorReleaseVersions DefaultCreatedInVersion = (BuildVersion.MajorReleaseVersions)600;
    /// <summary>
    /// Features created before this version look up the face type on the given occurrence face
    /// rather than on its master, so older models keep the results they were built with.
    /// </summary>
    const BuildVersion.MajorReleaseVersions MasterFaceLookupVersion = (BuildVersion.MajorReleaseVersions)101;

    /// <summary>
    /// Returns where param lies in interval as a proportion. A zero-length interval that contains
    /// param yields 0.5 instead of being passed to GetProportion, which would otherwise divide by
    /// the zero length.
    /// </summary>
    internal static double GetProportionWithDegeneracyCheck(Interval interval, double param)
    {
      if (!interval.IsEmpty && interval.IsZero && interval.Contains(param))
      {
        return 0.5;
      }

      return interval.GetProportion(param);
    }

    /// <summary>
    /// Returns whether the given design body is a nominal thread.
    /// </summary>
    /// <param name="eval">The body to be examined.</param>
    /// <returns>True if <paramref name="eval"/> is a nominal thread body, otherwise false.</returns>
    public static bool IsThread(IDesignBody eval)
    {
      if (eval == null)
      {
        return false;
      }

      // A null body is handled above; the type test itself is false for null as well.
      return eval is INominalThread;
    }

    /// <summary>
    /// Returns whether the closest design body containing (or being) the given evaluation is a nominal thread.
    /// </summary>
    /// <param name="eval">The evaluation to be examined.</param>
    /// <returns>True if the closest ancestor (or self) design body of <paramref name="eval"/> is a thread, otherwise false.</returns>
    public static bool IsThread(this IEvaluation eval)
    {
      if (eval == null)
      {
        return false;
      }

      // Only the nearest enclosing design body is tested, so a thread further up the hierarchy is
      // not found through a non-thread body in between.
      return eval.GetParentOrSelf<IDesignBody>() is INominalThread;
    }

    /// <summary>
    /// Walks up the evaluation hierarchy and returns the closest ancestor (or self) thread.
    /// </summary>
    /// <param name="eval">The evaluation to be queried.</param>
    /// <returns>The closest ancestor (or self) thread, when it exists, otherwise, null.</returns>
    public static INominalThread GetThread(IEvaluation eval)
    {
      if (eval == null)
      {
        return null;
      }

      return eval.GetParentOrSelf<INominalThread>();
    }

    /// <summary>
    /// Determines whether the given nominal face forms a part of the major geometry of a nominal thread.
    /// </summary>
    /// <param name="nomFace">The nominal face to be examined.</param>
    /// <param name="nomThread">When the function executes successfully, the nominal thread containing the given face, otherwise, null.</param>
    /// <returns>True if <paramref name="nomFace"/> is a part of the major geometry of a nominal thread, otherwise false.</returns>
    public static bool IsThreadMajorGeometry(INominalFace nomFace, out INominalThread nomThread)
    {
      return IsThreadMajorGeometry(nomFace, DefaultCreatedInVersion, out nomThread);
    }

    /// <summary>
    /// Determines whether the given nominal face forms a part of the major geometry of a nominal thread.
    /// </summary>
    /// <param name="nomFace">The nominal face to be examined.</param>
    /// <param name="createdInVersion">The geometry version of the feature to which this method belongs. This parameter is used to determine which face to create an outward axis from in the event that the given face is a non-neutral cutter face.</param>
    /// <param name="nomThread">When the function executes successfully, the nominal thread containing the given face, otherwise, null.</param>
    /// <returns>True if <paramref name="nomFace"/> is a part of the major geometry of a nominal thread, otherwise false.</returns>
    public static bool IsThreadMajorGeometry(INominalFace nomFace, BuildVersion.MajorReleaseVersions createdInVersion, out INominalThread nomThread)
    {
      try
      {
        if (nomFace == null)
        {
          return TryGetHelper.Failed(out nomThread);
        }

        // The face type is stored on the master thread, so the owning thread is found through the
        // master face, even when nomFace is an occurrence.
        INominalFace master = Occurrence.GetMaster(nomFace);
        INominalThread masterThread = master.Parent as INominalThread;
        if (masterThread == null)
        {
          return TryGetHelper.Failed(out nomThread);
        }
        NominalThreadFaceType threadFaceType;
        // Older features keep the lookup on the occurrence face for compatibility; newer ones use
        // the master face, which the master thread knows directly.
        INominalFace testNomFace = createdInVersion < MasterFaceLookupVersion ? nomFace : master;
        if (!masterThread.TryGetFaceType(testNomFace, out threadFaceType))
        {
          return TryGetHelper.Failed(out nomThread);
        }
        // Only neutral faces count as major geometry; cutter faces of any other type are rejected.
        if (threadFaceType != NominalThreadFaceType.Neutral)
        {
          return TryGetHelper.Failed(out nomThread);
        }
        // The result is mapped back into the same occurrence as nomFace, so callers receive a
        // thread in their own coordinate context.
        nomThread = Occurrence.GetEquivalentOccurrence(nomFace, masterThread);

        return true;
      }
      catch (EvaluationDeletedException)
      {
        // Local variables should already be null but we want to be extra careful.
      }
      catch (Exception)
      {
        // Local variables should already be null but we want to be extra careful.
      }

      return TryGetHelper.Failed(out nomThread);
    }

    /// <summary>
    /// Determines whether the given nominal edge forms a part of the major geometry of a nominal thread.
    /// </summary>
    /// <param name="nomEdge">The nominal edge to be examined.</param>
    /// <param name="nomThread">When the function executes successfully, the nominal thread containing the given edge, otherwise, null.</param>
    /// <returns>True if <paramref name="nomEdge"/> is a part of the major geometry of a nominal thread, otherwise false.</returns>
    public static bool IsThreadMajorGeometry(INominalEdge nomEdge, out INominalThread nomThread)
    {
      return IsThreadMajorGeometry(nomEdge, DefaultCreatedInVersion, out nomThread);
    }

    /// <summary>
    /// Determines whether the given nominal edge forms a part of the major geometry of a nominal thread.
    /// </summary>
    /// <param name="nomEdge">The nominal edge to be examined.</param>
    /// <param name="createdInVersion">The geometry version of the feature to which this method belongs. This parameter is used to determine which face to create an outward axis from in the event that the given edge is a non-neutral cutter edge.</param>
    /// <param name="nomThread">When the function executes successfully, the nominal thread containing the given edge, otherwise, null.</param>
    /// <returns>True if <paramref name="nomEdge"/> is a part of the major geometry of a nominal thread, otherwise false.</returns>
    public static bool IsThreadMajorGeometry(INominalEdge nomEdge, BuildVersion.MajorReleaseVersions createdInVersion, out INominalThread nomThread)
    {
      try
      {
        if (nomEdge == null)
        {
          return TryGetHelper.Failed(out nomThread);
        }

        // An edge counts as major geometry if any one of its adjacent faces does; the first match
        // supplies nomThread.
        foreach (INominalFace nomFace in nomEdge.Faces)
        {
          if (IsThreadMajorGeometry(nomFace, createdInVersion, out nomThread))
          {
            return true;
          }
        }
      }
      catch (EvaluationDeletedException)
      {
        // Local variables should already be null but we want to be extra careful.
      }
      catch (Exception)
      {
        // Local variables should already be null but we want to be extra careful.
      }

      return TryGetHelper.Failed(out nomThread);
    }

    /// <summary>
    /// Determines whether the given nominal geometric forms a part of the major geometry of a nominal thread.
    /// </summary>
    /// <param name="geometric">The nominal geometric to be examined.</param>
    /// <param name="nomThread">The nominal thread containing the given face.</param>
    /// <returns>True if <paramref name="geometric"/> is a part of the major geometry of a nominal thread, otherwise false.</returns>
    public static bool IsThreadMajorGeometry(IGeometric geometric, out INominalThread nomThread)
    {
      return IsThreadMajorGeometry(geometric, DefaultCreatedInVersion, out nomThread);
    }

    /// <summary>
    /// Determines whether the given nominal geometric forms a part of the major geometry of a nominal thread.
    /// </summary>
    /// <param name="geometric">The nominal geometric to be examined.</param>
    /// <param name="createdInVersion">The geometry version of the feature to which this method belongs. This parameter is used to determine which face to create an outward axis from in the event that the given face is a non-neutral cutter face.</param>
    /// <param name="nomThread">The nominal thread containing the given face.</param>
    /// <returns>True if <paramref name="geometric"/> is a part of the major geometry of a nominal thread, otherwise false.</returns>
    public static bool IsThreadMajorGeometry(IGeometric geometric, BuildVersion.MajorReleaseVersions createdInVersion, out INominalThread nomThread)
    {
      // Any geometric that is neither a face nor an edge, including null, yields false.
      INominalFace nomFace = geometric as INominalFace;
      if (nomFace != null)
      {
        return IsThreadMajorGeometry(nomFace, createdInVersion, out nomThread);
      }
      INominalEdge nomEdge = geometric as INominalEdge;
      if (nomEdge != null)
      {
        return IsThreadMajorGeometry(nomEdge, createdInVersion, out nomThread);
      }

      return TryGetHelper.Failed(out nomThread);
    }

    /// <summary>
    /// Determines whether the given nominal face is a primary threaded face of a nominal thread.
    /// </summary>
    /// <param name="nomFace">The nominal face to be examined.</param>
    /// <param name="nomThread">When the function executes successfully, the nominal thread whose threaded face is the given face, otherwise, null.</param>
    /// <returns>True if <paramref name="nomFace"/> is a primary threaded face of a nominal thread, otherwise false.</returns>
    public static bool IsThreadedMajorGeometry(INominalFace nomFace, out INominalThread nomThread)
    {
      try
      {
        if (nomFace == null)
        {
          return TryGetHelper.Failed(out nomThread);
        }

        // Seed faces are held on master threads, so the comparison is done between master faces.
        INominalFace master = Occurrence.GetMaster(nomFace);
        INominalBody masterBody = master.Parent;
        // Every thread of the master body is tested, and the first one listing this face as a
        // primary threaded face wins.
        foreach (INominalThread masterThread in masterBody.Parent.ThreadTable.GetBodyThreads(masterBody))
        {
          foreach (INominalFace threadedFace in WalkPrimaryThreadedFaces(masterThread))
          {
            if (master == threadedFace)
            {
              nomThread = Occurrence.GetEquivalentOccurrence(nomFace, masterThread);
              return true;
            }
          }
        }
      }
      catch (EvaluationDeletedException)
      {
        // Local variables should already be null but we want to be extra careful.
      }
      catch (Exception)
      {
        // Local variables should already be null but we want to be extra careful.
      }

      return TryGetHelper.Failed(out nomThread);
    }

    /// <summary>
    /// Determines whether the given nominal edge is the seed edge of a nominal thread detail.
    /// </summary>
    /// <param name="nomEdge">The nominal edge to be examined.</param>
    /// <param name="nomThread">When the function executes successfully, the nominal thread whose seed edge is the given edge, otherwise, null.</param>
    /// <returns>True if <paramref name="nomEdge"/> is the last seed threaded edge of a nominal thread, otherwise false.</returns>
    public static bool IsThreadedMajorGeometry(INominalEdge nomEdge, out INominalThread nomThread)
    {
      try
      {
        if (nomEdge == null)
        {
          return TryGetHelper.Failed(out nomThread);
        }

        INominalEdge master = Occurrence.GetMaster(nomEdge);
        INominalBody masterBody = master.Parent;
        foreach (INominalThread masterThread in masterBody.Parent.ThreadTable.GetBodyThreads(masterBody))
        {
          // Only the last seed threaded edge matches; other threaded edges of the thread are not
          // treated as seed geometry.
          if (master == masterThread.LastSeedThreadedEdge)
          {
            nomThread = Occurrence.GetEquivalentOccurrence(nomEdge, masterThread);
            return true;
          }
        }
      }
      catch (EvaluationDeletedException)
      {
        // Local variables should already be null but we want to be extra careful.
      }
      catch (Exception)
      {
        // Local variables should already be null but we want to be extra careful.
      }

      return TryGetHelper.Failed(out nomThread);
    }

    /// <summary>
    /// Determines whether the given nominal geometric is the seed geometric of a nominal thread detail.
    /// </summary>
    /// <param name="geometric">The nominal geometric to be examined.</param>
    /// <param name="nomThread">When the function executes successfully, the nominal thread whose seed geometric is the given geometric, otherwise, null.</param>
    /// <returns>True if <paramref name="geometric"/> is a threaded face or the seed edge of a nominal thread, otherwise false.</returns>
    public static bool IsThreadedMajorGeometry(IGeometric geometric, out INominalThread nomThread)
    {
      try
      {
        INominalFace nomFace = geometric as INominalFace;
        if (nomFace != null)
        {
          return IsThreadedMajorGeometry(nomFace, out nomThread);
        }
        INominalEdge nomEdge = geometric as INominalEdge;
        if (nomEdge != null)
        {
          return IsThreadedMajorGeometry(nomEdge, out nomThread);
        }
      }
      catch (EvaluationDeletedException)
      {
        // Local variables should already be null but we want to be extra careful.
      }
      catch (Exception)
      {
        // Local variables should already be null but we want to be extra careful.
      }

      return TryGetHelper.Failed(out nomThread);
    }

    /// <summary>
    /// Returns the thread axis of a given nominal thread.
    /// </summary>
    /// <param name="nomBody">The nominal thread whose axis is to be queried.</param>
    /// <param name="axis">When the function executes successfully, the thread axis of <paramref name="nomBody"/>, otherwise, null.</param>
    /// <returns>
    /// True if a thread axis of <paramref name="nomBody"/> can be determined, otherwise false.
    /// </returns>
    public static bool TryGetThreadAxis(INominalThread nomBody, out ILine axis)
    {
      // The first face of the body that is a surface of revolution supplies the axis; if none is
      // revolved the method fails with axis null.
      foreach (INominalFace face in ((INominalBody)nomBody).Faces)
      {
        if (FaceGeometry.TryGetAxisOfRevolution(face.ModelerFace, out axis))
        {
          return true;
        }
      }

      return TryGetHelper.Failed(out axis);
    }

    /// <summary>
    /// Returns an axis internal to the revolved faces of the last seed threaded face of the given master nominal thread, pointing outside the material.
    /// </summary>
    /// <param name="thread">A nominal thread.</param>
    /// <returns>
    /// When the function executes successfully, the outward axis of <paramref name="thread"/> in
    /// the master coordinate system, otherwise, null.
    /// </returns>
    static ILine GetOutwardAxisInMaster(INominalThreadMaster thread)
    {
      // The seed edge and face are taken from the master, so the returned axis is in master
      // coordinates and must be transformed by callers.
      INominalFace nomFace = Occurrence.GetMaster(
        ((INominalThread)thread).LastSeedThreadedFace);
      ILine threadAxis = null;
      if (!NominalThreadGeometryHelper.TryGetThreadGeometryInMaster(
        ((INominalThread)thread).LastSeedThreadedEdge.ModelerEdge, nomFace.ModelerFace,
        out Point3D inwardForward, out Direction outwardBackward))
      {
        // threadAxis is still null here, so a failed geometry query returns null.
        return threadAxis;
      }
      threadAxis = new Line(inwardForward, outwardBackward);
      return threadAxis;
    }

    /// <summary>
    /// Returns an axis internal to the revolved faces of the last seed threaded face
    /// of the given nominal thread
    /// </summary>
    /// <param name="thread">A nominal thread.</param>
    /// <returns>The outward axis of <paramref name="thread"/>.</returns>
    public static ILine GetOutwardAxis(INominalThread thread)
    {
      Matrix xform;
      // The axis is computed once on the master and then moved into this occurrence by the
      // master-to-occurrence transform.
      ILine outwardAxis = GetOutwardAxisInMaster(thread.GetMaster(out xform));
      if (outwardAxis == null)
      {
        return null;
      }
      // The copy is skipped for the identity transform, so for a master thread the same axis
      // object is returned.
      if (!xform.IsIdentity)
      {
        outwardAxis =
          outwardAxis.CreateTransformedCopy(xform) as ILine;
      }
      return outwardAxis;
    }

    /// <summary>
    /// Gets the diameter of the given nominal thread.
    /// </summary>
    /// <param name="nomThread">A nominal thread.</param>
    /// <param name="isInner">Whether to get the inner diameter (true) or the outer diameter (false).</param>
    /// <param name="diameter">The thread diameter.</param>
    /// <returns>True if successful, otherwise false.</returns>
    public static bool TryGetDiameter(INominalThread nomThread, bool isInner, out double diameter)
    {
      if (isInner)
      {
        return nomThread.TryGetInnerDiameter(out diameter);
      }
      return nomThread.TryGetOuterDiameter(out diameter);
    }

    /// <summary>
    /// Walks the collection of <see cref="INominalFace"/>s that are of type <see cref="NominalThreadFaceType.Neutral"/>
    /// </summary>
    /// <param name="nomThread">The nominal thread to be walked.</param>
    /// <remarks>Note that the order of enumeration is not guaranteed.</remarks>
    /// <seealso cref="NominalThreadHelper.WalkPrimaryThreadedFaces(INominalThread)"/>
    public static IEnumerable<INominalFace> WalkAllThreadFaces(INominalThread nomThread)
    {
      if (nomThread == null)
      {
        yield break;
      }
      
      // Faces whose type cannot be determined are skipped along with non-neutral ones.
      foreach (INominalFace nomFace in ((IEvaluation)nomThread).GetChildren<INominalFace>())
      {
        NominalThreadFaceType threadFaceType;
        if (nomThread.TryGetFaceType(nomFace, out threadFaceType)
          && (threadFaceType == NominalThreadFaceType.Neutral))
        {
          yield return nomFace;
        }
      }
    }

    /// <summary>
    /// Walks the collection of faces of a nominal thread that have the same surface type and
    /// whose intersection with the axis of revolution is the same form class as the last
    /// seed threaded face and form multiple thread turns.
    /// </summary>
    /// <param name="nomThread">A nominal thread.</param>
    /// <returns>Enumerator of faces.</returns>
    /// <remarks>Note that the order of enumeration is not guaranteed.</remarks>
    /// <seealso cref="NominalThreadHelper.WalkAllThreadFaces(INominalThread)"/>
    public static IEnumerable<INominalFace> WalkPrimaryThreadedFaces(INominalThread nomThread)
    {
      if (nomThread == null)
      {
        yield break;
      }
      // The seed face is yielded first and then excluded from the loop below, so it is never
      // yielded twice.
      INominalFace seedNomFace = nomThread.LastSeedThreadedFace;
      IFace seedFace;
      if (seedNomFace != null)
      {
        seedFace = seedNomFace.ModelerFace;
        yield return seedNomFace;
      }
      else
      {
        seedFace = null;
      }
      foreach (INominalFace threadedNomFace in nomThread.WalkThreadedFaces)
      {
        if (threadedNomFace == null || threadedNomFace == seedNomFace)
        {
          continue;
        }
        // Without a seed face, the first threaded face encountered becomes the reference form, and
        // later faces are filtered against it.
        if (seedFace == null)
        {
          seedFace = threadedNomFace.ModelerFace;
        }
        else if (!FaceHelper.CoincidentForms(seedFace, threadedNomFace.ModelerFace))
        {
          continue;
        }
        yield return threadedNomFace;
      }
    }

    /// <summary>
    /// Returns whether the given thread should use the new start point estimation algorithm
    /// </summary>
    /// <param name="nomThread">The thread to check.</param>
    public static bool UseNewStartPointEstimationAlgorithm(INominalThread nomThread)
    {
      // Only threads created in version V81 or later use the new algorithm; a null thread uses
      // neither and gets false.
      return nomThread != null && (nomThread.CreatedInVersion >= KnownGeometryVersions.V81);
    }

    /// <summary>
    /// Returns whether the sizes of the two given threads match or overlap geometrically
    /// with offset dimensions taken into account.
    /// </summary>
    static public bool IsGeoSizeMatch(INominalThread thread1, INominalThread thread2)
    {
      // Unknown sizes never match, not even each other, because their real size cannot be told.
      NominalThreadType type1 = thread1.SizeChoice.Type, type2 = thread2.SizeChoice.Type;
      if (type1 == NominalThreadType.Unknown || type2 == NominalThreadType.Unknown)
      {
        return false;
      }
      // Two standard sizes are compared by their size choice only, with no geometric check.
      if (type1 == NominalThreadType.Standard && type2 == NominalThreadType.Standard)
      {
        return thread1.SizeChoice.Equals(thread2.SizeChoice);
      }

      // The guts of the algorithm only handle cylinder or cone faces.
      if (thread1.LastSeedThreadedFace.ModelerFace.SurfaceType !=
        thread2.LastSeedThreadedFace.ModelerFace.SurfaceType)
      {
        return false;
      }

      // -1 marks a radius not yet measured. Offsets are compared as magnitudes, but the signed
      // EffectiveOffset is what gets added to inner radii below.
      double outerRadius1 = -1, outerRadius2 = -1,
        offset1 = Math.Abs(thread1.EffectiveOffset),
        offset2 = Math.Abs(thread2.EffectiveOffset);
      bool isSameSide = thread1.IsInner == thread2.IsInner,
        isSameOffset = Accuracy.EqualLengths(offset1, offset2);
      // Two threads on the same side with different offsets cannot have the same size.
      if (isSameSide && !isSameOffset)
      {
        return false;
      }

      ILine outwardAxis1 = GetOutwardAxis(thread1), outwardAxis2 = GetOutwardAxis(thread2);
      if (outwardAxis1 == null || outwardAxis2 == null)
      {
        return false;
      }

      // Only thread1's seed face is checked for a cone; the surface types already match, so
      // thread2's is a cone too.
      if (thread1.LastSeedThreadedFace.ModelerFace.SurfaceType ==
        SurfaceType.Cone)
      {
        // We have to ignore the thread direction in the analysis for cone faces since
        // the plane of intersection with the cone face does not matter for the threads to overlap.
        ICone coneWithThreadDir = thread1.LastSeedThreadedFace.ModelerFace.GetGeometry<ICone>();
        // The second cone is read from thread2's face, so cones with different half-angles are
        // rejected by the test below.
        ICone coneBackwards = thread2.LastSeedThreadedFace.ModelerFace.GetGeometry<ICone>();
        if (!Accuracy.AngleIsZero(coneWithThreadDir.HalfAngle - coneBackwards.HalfAngle))
        {
          return false;
        }
        // A cone has a different radius at each end, so the radius is measured looking along the
        // outward axis and along its reverse, giving both ends.
        if (!NominalThreadGeometryHelper.TryGetFaceRadius(thread1.LastSeedThreadedFace, outwardAxis1,
          out outerRadius1))
        {
          return false;
        }
        if (!NominalThreadGeometryHelper.TryGetFaceRadius(thread1.LastSeedThreadedFace,
          outwardAxis1.Reverse, out double innerRadius1))
        {
          return false;
        }
        if (!NominalThreadGeometryHelper.TryGetFaceRadius(thread2.LastSeedThreadedFace,
          outwardAxis2, out outerRadius2))
        {
          return false;
        }
        if (!NominalThreadGeometryHelper.TryGetFaceRadius(thread2.LastSeedThreadedFace,
          outwardAxis2.Reverse, out double innerRadius2))
        {
          return false;
        }
        // Only inner threads are shifted by their offset, so both threads' radii are compared on
        // the same basis.
        if (thread1.IsInner)
        {
          outerRadius1 += thread1.EffectiveOffset;
          innerRadius1 += thread1.EffectiveOffset;
        }
        if (thread2.IsInner)
        {
          outerRadius2 += thread2.EffectiveOffset;
          innerRadius2 += thread2.EffectiveOffset;
        }
        // Each interval spans the radii along a cone. CreatePositive allows the ends in either
        // order, so a radius growing in either direction along the axis is handled.
        Interval rangeOfOuterRadii1 = Interval.CreatePositive(outerRadius1, innerRadius1),
          rangeOfOuterRadii2 = Interval.CreatePositive(outerRadius2, innerRadius2),
          intersectionOfRangeOfOuterRadii = Interval.Intersect(rangeOfOuterRadii1, rangeOfOuterRadii2,
            Accuracy.LengthAccuracy);

        if (isSameSide)
        {
          // Just need the outer bounds of the two thread sizes to overlap
          if (intersectionOfRangeOfOuterRadii.IsEmpty)
          {
            return false;
          }
          return true;
        }

        // We want to examine whether the two opposite sides correspond to the diameter-
        // comparing logic used elsewhere in the method. Rearrange endpoint coordinates
        // and offsets so that we know which side is inner.
        double innerOffset = offset1, outerOffset = offset2;
        // After this swap, range 1 and innerOffset always belong to the inner thread, and range 2
        // and outerOffset to the outer thread.
        if (thread2.IsInner)
        {
          innerOffset = offset2;
          outerOffset = offset1;
          Variables.Swap(ref rangeOfOuterRadii1, ref rangeOfOuterRadii2);
        }

        // The pair is rejected when the outer thread's smallest radius exceeds the inner thread's
        // largest radius; the next test repeats this after the offsets are removed.
        if (Accuracy.LengthIsPositive(rangeOfOuterRadii2.Start - rangeOfOuterRadii1.End))
        {
          return false;
        }
        if (Accuracy.LengthIsPositive(rangeOfOuterRadii2.Start - outerOffset -
          rangeOfOuterRadii1.End + innerOffset))
        {
          return false;
        }
        // The pair is rejected only when the inner thread clears the outer one both with and
        // without the offsets.
        if (Accuracy.LengthIsPositive(rangeOfOuterRadii1.Start - rangeOfOuterRadii2.End) &&
          Accuracy.LengthIsPositive(rangeOfOuterRadii1.Start - innerOffset - rangeOfOuterRadii2.End +
          outerOffset))
        {
          return false;
        }

        return true;
      }

      // The last seed threaded face must be a cylinder face
      if (!NominalThreadGeometryHelper.TryGetFaceRadius(thread1.LastSeedThreadedFace,
        outwardAxis1, out outerRadius1))
      {
        return false;
      }
      if (!NominalThreadGeometryHelper.TryGetFaceRadius(thread2.LastSeedThreadedFace,
        outwardAxis2, out outerRadius2))
      {
        return false;
      }

      if (thread1.IsInner)
      {
        outerRadius1 += thread1.EffectiveOffset;
      }
      if (thread2.IsInner)
      {
        outerRadius2 += thread2.EffectiveOffset;
      }

      bool diametersAreEqual = Accuracy.EqualLengths(outerRadius1, outerRadius2);

      if (isSameSide)
      {
        // Just need the radii to be equal
        if (diametersAreEqual)
        {
          return true;
        }
        return false;
      }

      // We want to examine whether the two opposite sides correspond to the diameter-
      // comparing logic used elsewhere in the method. Rearrange endpoint coordinates
      // and offsets so that we know which side is inner.
      double innerOffset1 = offset1, outerOffset2 = offset2,
        innerRadius = outerRadius1, outerRadius = outerRadius2;
      // After this swap, innerRadius and innerOffset1 belong to the inner thread whatever the
      // argument order. For example, inner radius 5, outer radius 4.9 and both offsets 0.1 pass
      // all three tests below.
      if (thread2.IsInner)
      {
        innerOffset1 = offset2;
        outerOffset2 = offset1;
        innerRadius = outerRadius2;
        outerRadius = outerRadius1;
      }

      // The outer thread may not be larger than the inner thread, even before the offsets are
      // applied.
      if (Accuracy.LengthIsPositive(outerRadius - innerRadius))
      {
        return false;
      }
      if (Accuracy.LengthIsPositive(outerRadius - outerOffset2 + innerOffset1 - innerRadius))
      {
        return false;
      }
      // The inner thread less its offset may not be wider than the outer thread.
      if (Accuracy.LengthIsPositive(innerRadius - innerOffset1 - outerRadius))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Builds the thread volume as the body form fused with the definition's outer shell, in master
    /// coordinates. It returns false, with volumeInMaster null, when there is no definition, the
    /// fuse fails or the result is not closed.
    /// </summary>
    static public bool GetThreadVolume(INominalThread nomThread,
      out ISolidBody volumeInMaster)
    {
      volumeInMaster = null;
      if (nomThread == null)
      {
        return false;
      }
      // Work on the master, so the volume is always in master space and callers must move it to
      // the occurrence themselves.
      nomThread = Occurrence.GetMaster(nomThread);
      if (nomThread.Definition == null)
      {
        return false;
      }

      ISolidBody outerShellBody = nomThread.Definition.OuterShellBody;
      // The fuse runs on copies, so the model's own bodies stay unchanged; the result is copied
      // out before the using blocks dispose the working bodies.
      using (ISolidBody volBody = ((INominalBody)nomThread).Form.Body.Copy())
      using (ISolidBody outerShellBodyCopy = outerShellBody.Copy())
      {
        if (!volBody.Fuse(new[] { outerShellBodyCopy }, true, true, true) ||
          !volBody.IsClosedBody)
        {
          return false;
        }
        volumeInMaster = volBody.Copy();
      }

      return true;
    }

    /// <summary>
    /// Returns true if the two given threads could potentially produce an interference, after
    /// which the two threads are intersected and the intersection volume is returned.
    /// </summary>
    /// <param name="nomThread1">The nominal thread.</param>
    /// <param name="nomThread2">The second nominal thread.</param>
    /// <param name="commonThreadVolume">The common volume when the function succeeds, otherwise null</param>
    static public bool IsMatchForInterference(INominalThread nomThread1,
      INominalThread nomThread2, out ISolidBody commonThreadVolume)
    {
      commonThreadVolume = null;
      if (nomThread1 == null || nomThread2 == null)
      {
        return false;
      }
      // Threads on the same side (both inner or both outer) should not have an interference
      if (nomThread1.IsInner == nomThread2.IsInner)
      {
        return false;
      }
      // The thread axes should be coincident
      ILine nomThreadAxis1 = GetOutwardAxis(nomThread1), nomThreadAxis2 = GetOutwardAxis(nomThread2);
      if (nomThreadAxis1 == null || nomThreadAxis2 == null ||
        !Line.Coincident(nomThreadAxis1, nomThreadAxis2))
      {
        return false;
      }
      // The seed faces should have the same surface type
      IFace seedFace1 = nomThread1.LastSeedThreadedFace.ModelerFace, 
        seedFace2 = nomThread2.LastSeedThreadedFace.ModelerFace;
      // We don't need the TransformedFaces, just the masters.
      if (seedFace1 is TransformedFace)
      {
        seedFace1 = ((TransformedFace)seedFace1).Master;
      }
      if (seedFace2 is TransformedFace)
      {
        seedFace2 = ((TransformedFace)seedFace2).Master;
      }
      if (seedFace1.SurfaceType != seedFace2.SurfaceType)
      {
        return false;
      }
      // The sizes of the thread should overlap or match
      if (!IsGeoSizeMatch(nomThread1, nomThread2))
      {
        return false;
      }

      // Now do the intersection
      Matrix mat11 = TransformOcc.GetTransformFromMaster(nomThread1.LastSeedThreadedFace),
        mat21 = TransformOcc.GetTransformFromMaster(nomThread2.LastSeedThreadedFace);
      ISolidBody commonThreadVolumeA = null, commonThreadVolumeB = null;
      // The return value is ignored; a null volume is how failure is detected.
      GetThreadVolume(nomThread1, out commonThreadVolumeA);
      if (commonThreadVolumeA == null)
      {
        return false;
      }
      GetThreadVolume(nomThread2, out commonThreadVolumeB);
      if (commonThreadVolumeB == null)
      {
        // The first volume is already built, so it is disposed here before returning.
        commonThreadVolumeA.Dispose();
        return false;
      }
      commonThreadVolumeA.Transform(mat11);
      commonThreadVolumeB.Transform(mat21);

      const BooleanOperation operation = BooleanOperation.Intersect;
      BooleanOptions options = new BooleanOptions();
      options.AllowDisjoint = NominalBody.GetAllowDisjoint(operation);

      // An intersection that fails, deletes the body or leaves no faces means there is no shared
      // volume, so both bodies are disposed.
      if (!commonThreadVolumeA.Boolean(commonThreadVolumeB, operation, options) ||
        commonThreadVolumeA.IsDeleted || commonThreadVolumeA.Faces.Count == 0)
      {
        commonThreadVolumeA.Dispose();
        commonThreadVolumeB.Dispose();
        return false;
      }
      // Ownership of volume A passes to the caller; volume B is only a working body and is
      // disposed.
      commonThreadVolume = commonThreadVolumeA;

      commonThreadVolumeB.Dispose();
      return true;
    }

  }
}
