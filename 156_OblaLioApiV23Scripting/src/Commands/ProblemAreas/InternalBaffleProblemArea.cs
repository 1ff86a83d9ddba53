/*
 * Holds the data for two coincident-topology issues: a baffle spanning a set of bodies, and a
 * coincident face with its trimmed curves, bounding box, area and perimeter. Both start unfixed,
 * unselected and included, and report their imprint tolerance through Tol. Both keep their body
 * collection in step with later commands: MergeProblemArea adds the bodies of another issue, and
 * UpdateProblemArea replaces each body with the entity it became.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Commands;

namespace OblaLio.Api.V23.Scripting.Commands.ProblemAreas
{
  public class InternalBaffleInfo : ICoincidentProblemArea
  {
    internal InternalBaffleInfo(ICollection<OblaLio.INominalBody> origBodies, List<IFaceRendering> facets, double imprintTolerance)
    {
      // Stores origBodies itself, not a new collection, so MergeProblemArea and UpdateProblemArea
      // change the collection the caller passed in.
      this.imprintTolerance = imprintTolerance;
      this.facets = facets;
      bodies = origBodies;
      IsFixed = false;
      Selected = false;
      IsExcluded = false;
      ConnectivityPreviewByColor = false;
    }
    public bool IsExcluded { get; set; }
    public bool Selected { get; set; }
    public ICollection<OblaLio.IEvaluation> Evals
    {
      // Converted again on every read from the current bodies, so the result reflects the latest
      // merge or update.
      get { return CollectionHelper.ConvertAll<OblaLio.INominalBody, OblaLio.IEvaluation>(bodies); }
    }
    public double Tol
    {
      get { return imprintTolerance; }
    }
    public bool IsInformational
    {
      get { return false; }
    }
    private readonly double imprintTolerance;
    public bool IsFixed { get; set; }
    public bool ConnectivityPreviewByColor { get; set; }
    private readonly List<IFaceRendering> facets;
    public ICollection<OblaLio.INominalBody> Bodies
    {
      get { return bodies; }
    }
    public ICollection<OblaLio.IBeam> Beams
    {
      // Returns a new empty list on each read, so anything added to the result is lost.
      get { return new List<OblaLio.IBeam>(); }
    }
    private readonly ICollection<OblaLio.INominalBody> bodies;
    public void MergeProblemArea(ICollection<OblaLio.INominalBody> otherBodies, ICollection<OblaLio.IBeam> otherBeams)
    {
      // Appends otherBodies through AddUnique into the same stored collection.
      CollectionHelper.AddUnique(bodies, otherBodies);
    }

    /// <summary>
    /// Maps each body to its post-command entity using the id-to-evaluations table, then refills
    /// the same collection. The hash set collapses bodies that map to the same entity into one
    /// entry. The cast throws InvalidCastException if a mapped entity is not a body.
    /// </summary>
    public void UpdateProblemArea(Dictionary<int, List<OblaLio.IEvaluation>> idToEvalsInfo)
    {
      var bodiesPostCommand = new HashSet<OblaLio.INominalBody>();
      foreach (OblaLio.INominalBody body in bodies)
        bodiesPostCommand.Add((OblaLio.INominalBody)ShareTopologyHelper.GetModifiedEntity(body, idToEvalsInfo));
      // Clears and refills in place because the field is readonly, which also keeps the reference
      // held by the caller current.
      bodies.Clear();
      CollectionHelper.AddUnique(bodies, bodiesPostCommand);
    }
  }

  public class CoincidentFaceInfo : ICoincidentFaceProblemArea
  {
    /// <summary>
    /// Stores origFaces and bodies as given, just as InternalBaffleInfo does. Evals converts the
    /// faces, while merging and updating act only on the bodies.
    /// </summary>
    internal CoincidentFaceInfo(ICollection<OblaLio.INominalFace> origFaces, ICollection<OblaLio.INominalBody> bodies, Box faceBox,
      ICollection<ITrimmedCurve> trimCurves, IFaceRendering rendering, double area, double perimeter, double imprintTolerance)
    {
      this.imprintTolerance = imprintTolerance;
      this.faceRendering = rendering;
      faces = origFaces;
      this.trimCurves = trimCurves;
      this.bodies = bodies;
      this.faceBox = faceBox;
      this.area = area;
      this.perimeter = perimeter;
      IsFixed = false;
      Selected = false;
      IsExcluded = false;
      ConnectivityPreviewByColor = false;
    }
    public bool IsExcluded { get; set; }
    public bool Selected { get; set; }
    public ICollection<OblaLio.IEvaluation> Evals
    {
      get { return CollectionHelper.ConvertAll<OblaLio.INominalFace, OblaLio.IEvaluation>(faces); }
    }
    public double Tol
    {
      get { return imprintTolerance; }
    }
    public bool IsInformational
    {
      get { return false; }
    }
    public ICollection<ITrimmedCurve> TrimmedCurves
    {
      get { return trimCurves; }
    }
    public Box FaceBox
    {
      get { return faceBox; }
    }
    private readonly double imprintTolerance;
    public bool IsFixed { get; set; }
    public bool ConnectivityPreviewByColor { get; set; }
    private readonly double area;
    public double Area
    {
      get { return area; }
    }
    private readonly double perimeter;
    public double Perimeter
    {
      get { return perimeter; }
    }
    private readonly IFaceRendering faceRendering;
    public ICollection<OblaLio.INominalBody> Bodies
    {
      get { return bodies; }
    }
    public ICollection<OblaLio.IBeam> Beams
    {
      get { return new List<OblaLio.IBeam>(); }
    }
    private readonly ICollection<OblaLio.INominalBody> bodies;
    private readonly ICollection<OblaLio.INominalFace> faces;
    private readonly ICollection<ITrimmedCurve> trimCurves;
    private readonly Box faceBox;
    public void MergeProblemArea(ICollection<OblaLio.INominalBody> otherBodies, ICollection<OblaLio.IBeam> otherBeams)
    {
      CollectionHelper.AddUnique(bodies, otherBodies);
    }

    /// <summary>
    /// Refreshes the bodies in the same way as InternalBaffleInfo.UpdateProblemArea. The faces,
    /// trimmed curves and box are left as they were.
    /// </summary>
    public void UpdateProblemArea(Dictionary<int, List<OblaLio.IEvaluation>> idToEvalsInfo)
    {
      var bodiesPostCommand = new HashSet<OblaLio.INominalBody>();
      foreach (OblaLio.INominalBody body in bodies)
        bodiesPostCommand.Add((OblaLio.INominalBody)ShareTopologyHelper.GetModifiedEntity(body, idToEvalsInfo));
      bodies.Clear();
      CollectionHelper.AddUnique(bodies, bodiesPostCommand);
    }
  }
}
