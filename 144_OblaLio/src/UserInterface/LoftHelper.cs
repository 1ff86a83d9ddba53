/*
 * Static helpers that turn a selection into loft input and tidy it before a loft is built. Face
 * selections are split into sections and standalone loop curves. Guide curves and picked points
 * become a LoftSetForCurves. Profiles and guides picked the wrong way round are exchanged, and
 * section order is reversed for one ACIS case. The blend-point types and TakeOffId only carry
 * data. The helpers hold no state between calls and work only on their arguments and their out or
 * ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
  public class LoftHelper
  {
    /// <summary>
    /// What a change of the loft is for: a preview while dragging, an adjustment of the shape, its
    /// commit, or a loft that cuts.
    /// </summary>
    public enum ChangeType
    {
      Preview,
      Adjust,
      Commit,
      Cut,
      // What a script or a recorded loft asks for: a loft added to the model, a blend, a new body,
      // a change made from the context (the script generators record these), a loft created from a
      // script, and a new body or a merge as the options' merge type says.
      Add,
      Blend,
      Body,
      Context,
      Create,
      NewSketchyBodyOrMerge
    }

    public enum BlendPointType
    {
      Hard,
      Soft
    }

    /// <summary>
    /// A point on a loft section with a hard or soft blend kind; UserModified starts false and
    /// changes only when a caller sets it.
    /// </summary>
    public class BlendPoint
    {
      private Point3D point;
      private bool userModified;
      private BlendPointType type;
      public BlendPointType Type
      {
        get { return type; }
        set { type = value; }
      }
      public bool UserModified
      {
        get { return userModified; }
        set { userModified = value; }
      }
      public BlendPoint(Point3D pt, BlendPointType type)
      {
        point = pt;
        UserModified = false;
        this.type = type;
      }

      public Point3D Point
      {
        get { return point; }
        set { point = value; }
      }
    }

    public static void SortBlendPointsFrom(LoftSection section, BlendPoint startPoint)
    {

    }

    /// <summary>
    /// The count is the PointsCount of a LoftSet built over the given sections.
    /// </summary>
    public static int GetMaxBlendPoints(IList<IUILoftSection> sections, ICollection<INominalEdge> splitEdges)
    {
      bool edgesMatch;
      var loftSet = new LoftSet(sections, out edgesMatch);
      return loftSet.PointsCount;
    }



    public static void InsertBlendPoints(IList<LoftSection> existingSections)
    {


    }

    public static bool GetFirstBlendPointThread(IList<LoftSection> loftSections)
    {
      return true;
    }

    public static ICollection<IList<LoftSection>> GetAllBlendPointThreads(IList<LoftSection> loftSections)
    {
      return EmptyCollection<IList<LoftSection>>.Default;;
    }


    /// <summary>
    /// Returns true only when the faces give a consistent set: either sections from single-loop
    /// faces alone, or one outer and one inner curve for every section. Faces with other loop
    /// counts are skipped, guideObjects is never assigned beyond null, and after the face loop
    /// loftSections is an empty list rather than null. Example: two ring faces, each with one
    /// circle per loop, give two sections, two standalone and two inner curves, and return true. A
    /// disc plus a ring give two sections but only one curve of each kind, and return false.
    /// </summary>
    public static bool PrepareFacesLoftSetMembers(ICollection<INominalFace> selNomFaces, out IList<IUILoftSection> loftSections, 
      out IList<ITrimmedCurve> standaloneCurves, out IList<ITrimmedCurve> internStandaloneCurves, out IList<IEvaluation> guideObjects)
    {
      loftSections = null;
      standaloneCurves = null;
      internStandaloneCurves = null;
      guideObjects = null;

      // With three or more faces all on one body the loft is judged not sensible, and every out
      // value stays null.
      if ((selNomFaces != null)
        && (selNomFaces.Count != 0)
        && !IsSensibleLoftPossible(selNomFaces))
      {
        return false;
      }
      
      bool isValid;
      bool noLoftForMultipleEdges = false;
      foreach (var nomFace in selNomFaces)
      {
        var face = (IFace)((IDesignFace)nomFace).ModelerFace;
        if (face.Loops.Count == 1 || face.Loops.Count == 2)
        {
          ILoop byLoop;
          ILoop lastLoop;
          var singleLoop = face.Loops.GetFirstMember();
          if (singleLoop.Edges.Count != singleLoop.Fins.Count) // faces with two connections to itself!
            continue;

          if (face.Loops.Count == 1)
          {
            
            if (loftSections == null)
              loftSections = new List<IUILoftSection>();
            IUILoftSection section = new LoftSection(nomFace, out isValid);
            if (isValid)
              loftSections.Add(section);
            continue;
          }
          else
          {
            // Of the two loops, the outer one supplies the standalone curve and the section, and
            // the inner one supplies the internal curve.
            if (singleLoop.IsOuter)
            {
              byLoop = singleLoop;
              lastLoop = face.Loops.GetLastMember();
            }
            else
            {
              byLoop = face.Loops.GetLastMember();
              lastLoop = singleLoop;
            }
          }
          var byLoopEdges = byLoop.Edges;
          var lastLoopEdges = lastLoop.Edges;
          // Each loop must be a single edge; otherwise curves are still collected, but the method
          // returns false at the end.
          if ((byLoopEdges == null) || (byLoopEdges.Count != 1)
              || (lastLoopEdges == null) || (lastLoopEdges.Count != 1))
          {
            noLoftForMultipleEdges = true;
          }
          var tByLoop = (byLoopEdges != null) && (byLoopEdges.Count > 0) ? byLoopEdges.GetFirstMember() : null;
          var tLastLoop = (lastLoopEdges != null) && (lastLoopEdges.Count > 0) ? lastLoopEdges.GetFirstMember() : null;

          if (tLastLoop != null)
          {
            if (internStandaloneCurves == null)
              internStandaloneCurves = new List<ITrimmedCurve>();
            internStandaloneCurves.Add(tLastLoop);
          }

          if (tByLoop != null)
          {
            if (standaloneCurves == null)
              standaloneCurves = new List<ITrimmedCurve>();
            standaloneCurves.Add(tByLoop);

            if (loftSections == null)
              loftSections = new List<IUILoftSection>();
            IUILoftSection section = new LoftSection(nomFace, out isValid);
            if (isValid)
              loftSections.Add(section);
          }
        }
      }


      if (loftSections == null)
        loftSections = EmptyList<IUILoftSection>.Default;
      if (noLoftForMultipleEdges)
        return false;
      // The first success case needs no two-loop face at all. The second needs one curve pair per
      // section, which fails when a two-loop face yields an invalid section after its curves were
      // added.
      if (standaloneCurves == null && internStandaloneCurves == null && loftSections.Count > 0)
        return true;
      else if (standaloneCurves != null && internStandaloneCurves != null 
        && standaloneCurves.Count == internStandaloneCurves.Count && standaloneCurves.Count == loftSections.Count)
        return true;
      return false;

    }

    /// <summary>
    /// Guide edges, sketch curves and sketch curve occurrences become guide curves under their
    /// common transform; faces are kept separately and unknown objects are skipped. When two guides
    /// have different transforms, the scan stops there, so later guides are not collected, and the
    /// identity is used. With no curve or face, the loft set is built from the picked points alone.
    /// The result is the validity flag reported by the LoftSetForCurves constructor.
    /// </summary>
    public static bool BuildLoftSetForCurves(ICollection<IEvaluation> secondarySelection, 
      IDictionary<IEvaluation, Pair<Point3D, ITrimmedCurve>> selectedPhysicalPoints, out LoftSet loftSet)
    {
      bool curvesValid = false;
      var selectedGuideCurves = new List<ITrimmedCurve>();
      var selectedGuideEdges = new List<INominalEdge>();
      var selectedGuideFaces = new List<INominalFace>();
      Matrix commonMatrix = null;
      Matrix curTfrom = null;
      foreach (var eGuide in secondarySelection)
      {
        var eGuideEdge = eGuide as INominalEdge;
        if (eGuideEdge != null)
        {
          var edge = ((IDesignEdge)eGuideEdge).ModelerEdge;
          var edgeTmatred = edge as TransformedEdge;
          // A transformed edge carries its own matrix; a plain edge counts as untransformed.
          curTfrom = edgeTmatred != null ? edgeTmatred.Transform : Matrix.Identity;

          selectedGuideCurves.Add(edge);
          selectedGuideEdges.Add(eGuideEdge);
        }
        else
        {
          var guideSketch = eGuide as ISketchCurveOcc;
          if (guideSketch != null)
          {
            curTfrom = guideSketch.TransformFromMaster;
            selectedGuideCurves.Add(guideSketch.TrimmedCurve);
          }
          else
          {
            var guideSketchMaster = eGuide as ISketchCurve;
            if (guideSketchMaster != null)
            {
              curTfrom = Matrix.Identity;
              selectedGuideCurves.Add(guideSketchMaster.TrimmedCurve);
            }
            else
            {
              var guideFace = eGuide as INominalFace;
              if (guideFace != null)
                selectedGuideFaces.Add(guideFace);
              else
                continue;
            }
          }
        }
        if (commonMatrix == null)
          commonMatrix = curTfrom;
        else if (!commonMatrix.Equals(curTfrom))  // do not know in which cooridante system you want to construct to add the new geometry
        {
          commonMatrix = null;
          break;
        }
      }
      if (commonMatrix == null)
        commonMatrix = Matrix.Identity;

      if ((selectedGuideCurves.Count >= 1) || (selectedGuideFaces.Count >= 1))
        loftSet = new LoftSetForCurves(selectedGuideCurves, commonMatrix, selectedGuideEdges, selectedGuideFaces, 
          selectedPhysicalPoints, out curvesValid);
      else
        loftSet = new LoftSetForCurves(selectedPhysicalPoints, out curvesValid);
      return curvesValid;
    }
    
    /// <summary>
    /// Detects profiles and guides picked the other way round; in that case it exchanges the two
    /// lists in place and returns true. The guides must be sketch curves or edges without a
    /// composite curve, and must join end to end into fewer chains than there are curves. Each
    /// profile must be its own chain with both ends within tolerance of guide chain ends. Example:
    /// three connected guide edges form one chain (1 &lt; 3), and a profile running from one end of
    /// that chain to the other passes.
    /// </summary>
    public static bool AreInputObjectsSwapped(ref IList<IEvaluation> profileEvals, ref ICollection<IEvaluation> origGuideEvals)
    {
      ITrimmedCurve curve;
      IList<IEvaluation> guideEvalsFromSets = new List<IEvaluation>();
      IList<ITrimmedCurve> guideCurves = new List<ITrimmedCurve>();
      // The tolerance grows to the largest vertex precision of any guide or profile edge seen.
      double tol = Accuracy.LengthAccuracy;
      bool hasCompositeCurve = false;

      foreach (var eval in origGuideEvals)
      {
        ISketchCurve skCurve;
        INominalEdge nomEdge;
        if ((skCurve = eval as ISketchCurve) != null)
        {
          curve = Occurrence.GetMaster(skCurve).TrimmedCurve;
          guideEvalsFromSets.Add(skCurve);
        }
        else
          if ((nomEdge = eval as INominalEdge) != null)
          {
            curve = ((IDesignEdge)Occurrence.GetMaster(nomEdge)).ModelerEdge;
            guideEvalsFromSets.Add(nomEdge);
            tol = Math.Max(tol, EdgeHelper.PrecisionWithVertices(((IDesignEdge)nomEdge).ModelerEdge));
          }
          else
            continue;

        guideCurves.Add(curve);
        if (curve.GetGeometry<ICompositeCurve>() != null)
        {
          hasCompositeCurve = true;
          break;
        }
      }
      if (hasCompositeCurve)
        return false;

      IList<IList<ITrimmedCurve>> guideCurvesByChains;
      IList<Pair<Point3D, Point3D>> endPointsGuide;
      if (EdgeHelper.TryAssortByChains(guideCurves, out guideCurvesByChains, out endPointsGuide))
      {
        // When every guide curve forms its own chain, nothing joins end to end and the input is
        // taken as already in order.
        if (guideCurvesByChains.Count == guideCurves.Count)
          return false;
      }
      else
        return false;


      IList<IEvaluation> profileEvalsFromSets = new List<IEvaluation>();
      IList<ITrimmedCurve> profileCurves = new List<ITrimmedCurve>();
      foreach (var eval in profileEvals)
      {
        ISketchCurve skCurve;
        INominalEdge nomEdge;
        if ((skCurve = eval as ISketchCurve) != null)
        {
          curve = Occurrence.GetMaster(skCurve).TrimmedCurve;
          profileEvalsFromSets.Add(skCurve);
        }
        else
          if ((nomEdge = eval as INominalEdge) != null)
          {
            curve = ((IDesignEdge)Occurrence.GetMaster(nomEdge)).ModelerEdge;
            profileEvalsFromSets.Add(nomEdge);
            tol = Math.Max(tol, EdgeHelper.PrecisionWithVertices(((IDesignEdge)nomEdge).ModelerEdge));
          }
          else
            continue;

        profileCurves.Add(curve);
      }

      
      IList<IList<ITrimmedCurve>> profilesByChains;
      IList<Pair<Point3D, Point3D>> endPointsProfile;
      if (EdgeHelper.TryAssortByChains(profileCurves, out profilesByChains, out endPointsProfile) )
      {
        if (profilesByChains.Count != profileCurves.Count)
          return false;

        bool startInVicinity = false,
          endInVicinity = false;
        // Each profile's start and end must both lie near some guide chain end point. The flags
        // are reset per profile, so every profile is checked.
        for (int i = 0; i < endPointsProfile.Count; i++)
        {
          startInVicinity = false;
          endInVicinity = false;
          for (int j = 0; j < endPointsGuide.Count; j++)
          {
            if ((endPointsProfile[i].First.IsInVicinity(endPointsGuide[j].First, tol))
              || (endPointsProfile[i].First.IsInVicinity(endPointsGuide[j].Second, tol)))
              startInVicinity = true;
            if ((endPointsProfile[i].Second.IsInVicinity(endPointsGuide[j].First, tol))
              || (endPointsProfile[i].Second.IsInVicinity(endPointsGuide[j].Second, tol)))
              endInVicinity = true;

            if (startInVicinity && endInVicinity)
              break;
          }

          // If both end points of a profile are not matched, no swap is made.
          if (!startInVicinity || !endInVicinity)
            return false;
        }
        
        // swap
        profileEvals.Clear();
        // Only sketch curves and edges are carried across, so any other kind of object in either
        // list is dropped by the swap.
        foreach(var eval in guideEvalsFromSets)
          profileEvals.Add(eval);


        origGuideEvals.Clear();
        foreach(var eval in profileEvalsFromSets)
          origGuideEvals.Add(eval);
        
        return true;
      }
      return false;
    }

    /// <summary>
    /// Returns true when any face lacks a body or the faces lie on different bodies; when all share
    /// one body, only one or two faces count as sensible.
    /// </summary>
    private static bool IsSensibleLoftPossible(ICollection<INominalFace> selNomFaces)
    {
      bool compatibleBodies = true;
      INominalBody commBody = null;
      foreach (var nominalFace in selNomFaces)
      {
        INominalBody body = nominalFace.GetParentOrSelf<INominalBody>();
        if (body == null)
        {
          compatibleBodies = false;
          break;
        }
        if (commBody == null)
          commBody = body;
        else if (!body.Equals(commBody))
        {
          compatibleBodies = false;
          break;
        }
      }

      if (!compatibleBodies)
        return true;
      int faceNr = selNomFaces.Count;
      if (faceNr >= 1 && faceNr <= 2)
        return true;
      return false;

    }

    /// <summary>
    /// Reverses the section order only when all of these hold: the modeler is ACIS, both end
    /// sections have faces, the first face has fewer edges than the last, and it has an elliptical
    /// edge. Returns whether the order changed.
    /// </summary>
    public static bool ArrangeLoftSectionsOrderToFixAcisLack(ref IList<IUILoftSection> loftSections)
    {
      if (!DefaultModeler.IsAcis)
        return false;
      if (loftSections.Count < 2)
        return false;
      IUILoftSection first = loftSections[0];
      IUILoftSection last = loftSections[loftSections.Count - 1];
      if (first.NominalFace == null ||
        last.NominalFace == null)
        return false;
      if (first.NominalFace.Edges.Count >= last.NominalFace.Edges.Count)
        return false;
      bool shouldInversOrder = false;
      foreach (var edge in first.NominalFace.Edges)
      {
        if (edge.GetGeometry<IEllipse>() != null)
        {
          shouldInversOrder = true;
          break;
        }
      }
      if (!shouldInversOrder)
        return false;
      // Each pass moves the front section to slot z and lowers z, which reverses the list:
      // [A,B,C,D] becomes [B,C,D,A], then [C,D,B,A], then [D,C,B,A], where the old last section is
      // in front and the loop stops.
      int z = loftSections.Count - 1;
      while (first != last)
      {
        loftSections.RemoveAt(0);
        loftSections.Insert(z, first);
        first = loftSections[0];
        z--;
      }
      return true;
    }
  }

  /// <summary>
  /// Bundles a curve group index, a curve and a take-off location; the constructor sets all three
  /// public fields together.
  /// </summary>
  internal struct TakeOffId
  {
    public int curveGroupIndex;
    public ITrimmedCurve curve;
    public LoftEdgeTakeOffVectors.TakeOffLocation takeOffLocation;
    public TakeOffId(int curveGroupIndex, ITrimmedCurve curve, LoftEdgeTakeOffVectors.TakeOffLocation takeOffLocation)
    {
      this.curveGroupIndex = curveGroupIndex;
      this.curve = curve;
      this.takeOffLocation = takeOffLocation;
    }
  }
}
