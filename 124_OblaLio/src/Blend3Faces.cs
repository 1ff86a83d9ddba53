using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
  /// <summary>
  /// Blends the side faces of a chain of three faces across the middle face.
  /// </summary>
  public class Blend3Faces : IBlend3Faces
  {
    private FullBlendFaces facesToBlend;
    private ITracker tracker;

    #region Constructors

    public Blend3Faces(ITracker tracker)
    {
      this.facesToBlend = new FullBlendFaces();
      this.tracker = tracker;
    }

    public Blend3Faces(FullBlendFaces facesToBlend, ITracker tracker)
    {
      this.facesToBlend = facesToBlend;
      this.tracker = tracker;
    }
    #endregion // Constructors

    #region Methods  
      // Determine if the 3 faces selected are suitable for a blend3f and if so
      // return the blend3f object setup, otherwise return null.
      public static Blend3Faces CreateBlend3FacesInstance(ICollection<INominalFace> selectedFaces, ITracker tracker)
      {
        if (selectedFaces == null)
          return null;
        // Exactly three faces are needed, one middle face and two side faces.
        if (selectedFaces.Count != 3)
          return null;

        Blend3Faces blend3F = null;

        // check adjacency info for faces chain: 0/1/2/0
        // Check all 3 to determine the best order from the multiple list of candidate solutions (if any):
        // YES, this could well be more than one possibility..
        List<Blend3Faces> possible3Fobjs = null;

        INominalFace[] face3Array = selectedFaces.ToArray();
        // Each face is tried as the middle, with its neighbours in the cyclic order as the sides;
        // for faces A, B, C the middle B takes A as left and C as right.
        for (int i = 0; i < face3Array.Length; i++)
        {
          int leftIndex;
          int rightIndex;

          INominalFace faceAtMiddle = face3Array[i];

          // adj to left
          leftIndex = (i > 0) ? i - 1 : face3Array.Length - 1;
          INominalFace faceAtLeft = face3Array[leftIndex];
          // adj to right
          rightIndex = (i < face3Array.Length - 1) ? i + 1 : 0;
          INominalFace faceAtRight = face3Array[rightIndex];

          // Any null face rejects the whole selection, even if another ordering would have been
          // valid.
          if (faceAtMiddle == null || faceAtLeft == null || faceAtRight == null)
            return null;

          if (faceAtMiddle.AdjacentFaces.Contains(faceAtLeft) &&
              faceAtMiddle.AdjacentFaces.Contains(faceAtRight)
              )
          {
            // A new candidate is made for each valid middle face, so blend3F ends holding the last
            // match found.
            blend3F = new Blend3Faces(tracker);
            blend3F.FacesToBlend.AtMiddle = faceAtMiddle.ModelerFace;
            blend3F.FacesToBlend.AtLeft = faceAtLeft.ModelerFace;
            blend3F.FacesToBlend.AtRight = faceAtRight.ModelerFace;

            if (possible3Fobjs == null)
              possible3Fobjs = new List<Blend3Faces>();
            possible3Fobjs.Add(blend3F);
          }
        }

        // With a single match that match is returned; with none, blend3F is still null.
        if (possible3Fobjs != null && possible3Fobjs.Count > 1)
        {
          if (SortBlend3FacesObjects(possible3Fobjs, out blend3F))
          {
            return blend3F;
          }
          else
          {
            // If no unique candidate scores 2, the first match in the selection order is used.
            if (possible3Fobjs.Count != 0)
              return possible3Fobjs[0];
          }
        }
        return blend3F;
      }

      // Chooses the candidate whose middle face meets both side faces at the edges crossed
      // by the plane through the mid points of the candidates' middle faces.
      private static bool SortBlend3FacesObjects(IList<Blend3Faces> allBlend3Fobjs, out Blend3Faces chosen3Fobj)
      {
        bool sortOK = false;
        chosen3Fobj = null;

        // Three candidates are needed, because the plane is built from three middle face mid
        // points.
        if (allBlend3Fobjs.Count < 3)
          return false;

        List<Point3D> ptList = new List<Point3D>();
        // Get the mid point of each middle face.
        for (int maxfaces = 0; maxfaces < allBlend3Fobjs.Count; maxfaces++)
        {
          // The point at the middle of the face's parameter range is used, which may not be its
          // geometric centre.
          Point3D pt = allBlend3Fobjs[maxfaces].FacesToBlend.AtMiddle.EvalProportion(0.50, 0.50).Point;
          ptList.Add(pt);
        }

        double len01, len02;
        Direction d1, d2;
        new Vector(ptList[0], ptList[1]).Decompose(out d1, out len01);
        new Vector(ptList[0], ptList[2]).Decompose(out d2, out len02);
        // d2 is made perpendicular to d1 within the plane of the three points; collinear points
        // leave it undefined.
        d2 = Direction.Cross(Direction.Cross(d1, d2), d1);

        IPlane plane = new Plane(ptList[0], d1, d2);

        // For each middle face, count the edges crossed by the plane that are shared with the left or right face.
        Dictionary<int, int> containsEdgePointCount = new Dictionary<int, int>();
        for (int maxfaces = 0; maxfaces < allBlend3Fobjs.Count; maxfaces++)
        {
          IFace face = allBlend3Fobjs[maxfaces].FacesToBlend.AtMiddle;
          // Only the first intersection curve is used, so a face cut in several places is judged
          // on one piece.
          ISurfaceSurfaceIntersection allInt = face.IntersectSurface(plane);
          if (allInt != null)
          {
            // only curve though ..
            ICollection<SurfaceIntersectionCurve> sic = allInt.IntersectionCurves;
            if (sic != null && sic.Count > 0)
            {
              SurfaceIntersectionCurve surfAndCurve = sic.GetFirstMember<SurfaceIntersectionCurve>();
              ITrimmedCurve intersection = surfAndCurve.Curve;
              int containsEdgeCount = 0;
              foreach (IEdge edge in face.Edges)
              {
                ICollection<ICurveCurveIntPoint> intPts = TrimHelper.IntersectCurves(edge, intersection);
                if (intPts != null && intPts.Count > 0)
                {
                  ICurveCurveIntPoint zone = intPts.GetFirstMember<ICurveCurveIntPoint>();
                  // Only the first crossing point on each edge is used.
                  if (edge.ContainsPoint(zone.Point))
                  {
                    List<IEdge> edgesAtLeft = new List<IEdge>(allBlend3Fobjs[maxfaces].FacesToBlend.AtLeft.Edges);
                    IList<IEdge> edgesAtRight = new List<IEdge>(allBlend3Fobjs[maxfaces].FacesToBlend.AtRight.Edges);
                    if (edgesAtLeft.Contains(edge) || edgesAtRight.Contains(edge))                      
                      containsEdgeCount++;
                  }
                }
              }
              // Faces the plane does not cross get no score and so can never be chosen.
              containsEdgePointCount.Add(maxfaces, containsEdgeCount);
            }
          }                  
        }

        // anything not scoring 2, get rid of it..      
        List<int> bannedFaces = new List<int>();
        for (int maxOrig = 0; maxOrig < allBlend3Fobjs.Count; maxOrig++)
        {
          int hit = 0;
          if (containsEdgePointCount.TryGetValue(maxOrig, out hit))
          {
            // A score of 2 means the plane passes from the left face across the middle face to the
            // right face.
            if (hit != 2)
              bannedFaces.Add(maxOrig);
          }
        }
        for (int maxban = 0; maxban < bannedFaces.Count; maxban++)
        {
          containsEdgePointCount.Remove(bannedFaces[maxban]);
        }      

        // Final test now - remaining set should have one score of 2.
        int chosenFaceCompareIndex;
        // This succeeds only if exactly one candidate is left with a score of 2; ties count as
        // failure.
        if (containsEdgePointCount.Keys.TryGetSingleMember<int>(out chosenFaceCompareIndex))
        {
          sortOK = true;
          chosen3Fobj = allBlend3Fobjs[chosenFaceCompareIndex];

        }
        return sortOK;

      }

    #endregion // Methods

      #region IBlend3Faces
      public FullBlendFaces FacesToBlend
      {
        get 
        {
          return facesToBlend;
        }
        set
        {
          facesToBlend = value;
        }
      }

      public ITracker Tracker
      {
          get
          {
            return tracker;
          }
          set
          {
            tracker = value;
          }
      }

      /// <summary>
      /// Blend the left and right faces around the middle face in a cylindrical face.
      /// </summary>
      /// <param name="modifiedBody"></param>
      public bool BlendFull(out ISolidBody modifiedBody)
      {
        modifiedBody = null;
        if (facesToBlend == null)
          return false;
        // The middle face is not checked here; the modeler receives it as it stands.
        if (facesToBlend.AtLeft == null || facesToBlend.AtRight == null) 
          return false;
        IModeler modeler = DefaultModeler.Modeler;        

        // try by default the faces as just chosen, but if it fails, try the other way round in case - prevents
        // random failures.
        bool success = modeler.PerformBlend3Faces(this, out modifiedBody);
        if (!success)
        {
          // Swap the faces around and try again ..        
          IFace tempFace = facesToBlend.AtLeft;
          facesToBlend.AtLeft = facesToBlend.AtRight;
          facesToBlend.AtRight = tempFace;
          success = modeler.PerformBlend3Faces(this, out modifiedBody);
        }
        return success;
      }
    #endregion // IBlend3Faces
  }
}
