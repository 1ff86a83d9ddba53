#region Using directives

using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using OblaLio.Sketch;

#endregion

namespace OblaLio.Drawing
{
  public partial class ViewRegion
  {
    #region Broken  Cuts implementation.

		/// <summary>
		/// This class encapsulates the information provided by the broken out view caching mechanism
		/// to the client, namely the region.
		/// </summary>
		public struct CachedBrokenViewCutInfo
		{
			public IFrame AlignmentFrame { get; set; }
			public IFrame UnangledAlignmentFrame { get; set; }
			public Point3D AttachPt { get; set; }
			public Point3D GeometryAttachPt { get; set; }
			public Matrix CurveTransform { get; set; }
			public bool Flipped { get; set; }
      public BrokenViewCutStyle Style { get; set; }
			public ITrimmedCurve Curve { get; set; }
			public int Address { get; set; }
		}

    /// <summary>
    /// Struct encapsulating the information needed when determining what geometry is clipped 
    /// by the broken cut in a detail view and therefore does not appear in the sheet or service
    /// window.
    /// </summary>
    public struct CachedBrokenViewClippingData
    {
      /// <summary>
      /// Empty has every array null, so IsEmpty is true for it.
      /// </summary>
      public static readonly CachedBrokenViewClippingData Empty = new CachedBrokenViewClippingData(null, null, null, null, null, null, null, null);

      ITrimmedCurve[][] curves;
      ITrimmedCurve[] selectionCurves;
      Point3D[][] selectionPolylines;
      
      int[] cutIndices;
      bool disposed;
      Direction[] curveDirections;

      Point3D[] attachPoints;
      IFrame[] unangledFrames;
      ITrimmedCurve[][] clipCurves;

      [System.Diagnostics.Conditional("DEBUG")]
      private void CheckDisposed()
      {
        if (disposed)
          System.Diagnostics.Debug.Assert(false);
      }

      /// <summary>
      /// Boolean confirming that the struct has initialized values rather than being empty.
      /// </summary>
      public bool IsEmpty
      {
        // Attach points and frames are not checked, so a non-empty value is assumed to carry them
        // at the same length.
        get { return curves == null || selectionCurves == null || clipCurves == null || cutIndices == null || curveDirections == null; }
      }
      
      /// <summary>
      /// Constructor for initializing the struct in the caching code.
      /// </summary>
      /// <param name="curves">As many ICurves as there are broken cuts on the region.</param>
      /// <param name="selectionCurves">Quick selections of the ICurve stored.</param>
      /// <param name="selectionPolylines">Polylines formed from the quick select curves.</param>
      /// <param name="cutIndices">A collection of indices that relate back to the ordinal 
      /// index that the evaluation framework is creating children on.</param>
      /// <param name="curveDirections">One direction for each quick select curve.</param>
      /// <param name="attachPoints">The model space attachment point of each cut.</param>
      /// <param name="unangledFrames">The model space alignment frame of each cut before its angle is applied.</param>
      /// <param name="clipCurves">The model space clipping profile of each cut.</param>
      public CachedBrokenViewClippingData(ITrimmedCurve[][] curves, ITrimmedCurve[] selectionCurves, Point3D[][] selectionPolylines, int[] cutIndices, Direction[] curveDirections, 
                                          Point3D[] attachPoints, IFrame[] unangledFrames, ITrimmedCurve[][] clipCurves)
      {
        this.curves = curves;
        this.selectionCurves = selectionCurves;
        this.selectionPolylines = selectionPolylines;
        this.cutIndices = cutIndices;
        this.curveDirections = curveDirections;
        this.attachPoints = attachPoints;
        this.unangledFrames = unangledFrames;
        this.disposed = false;
        this.clipCurves = clipCurves;
      }

      public IFrame[] UnangledFrames
      {
        get { return unangledFrames; }
      }

      public Point3D[] AttachPoints
      {
        get { return attachPoints; }
      }

      /// <summary>
      /// Jagged array of arrays of polylines.  Each array of Point3D[]s corresponds
      /// with the broken cut region selection curve with the same index.
      /// </summary>
      public Point3D[][] SelectionPolylines
      {
        get { return selectionPolylines; }
      }

      /// <summary>
      /// The selection curves in model space appropriate to the associated
      /// selection polylines.
      /// </summary>
      public ITrimmedCurve[] SelectionCurves
      {
        get { return selectionCurves; }
      }

      /// <summary>
      /// Jagged array of ITrimmedCurves.  Each array of ITrimmedCurves coresponds to a clipping profile
      /// in model space.
      /// </summary>
      public ITrimmedCurve[][] ClipCurves
      {
        get { return clipCurves; }
      }

      /// <summary>
      /// Jagged array of ITrimmedCurves.  Each array of ITrimmedCurves coresponds to a drawable profile
      /// in model space.
      /// </summary>
      public ITrimmedCurve[][] Curves
      {
        get { return curves; }
      }

      /// <summary>
      /// Property returning the collection of indices for which there are cached indices
      /// for which there are created and active child evaluations.  Useful in querying
      /// region.BrokenViewCutHandles[region.CutIndices[i]] and similar.
      /// </summary>
      public int[] CutIndices
      {
        get { return cutIndices; }
      }

      /// <summary>
      /// Array of directions, one for each quick select curve.
      /// </summary>
      public Direction[] CurveDirections
      {
        get { return curveDirections; }
      }

      /// <summary>
      /// Only marks the struct as disposed; it holds no bodies to release. Because it is a struct,
      /// the mark is set on the copy it is called on.
      /// </summary>
      public void DisposeBodies()
      {
        disposed = true;
      }
    }

    /// <summary>
    /// Computes the position and orientation information of every broken view cut of this region,
    /// and records the evaluated attachment points on the definition.
    /// </summary>
    private CachedBrokenViewCutInfo[] CalculateBrokenViewCutInfo()
    {
      IEvalContext context = RegionAttachmentPointContext;
      IBrokenViewCut[] brokenCuts = Definition.BrokenViewCuts;
      if (brokenCuts == null || brokenCuts.Length == 0 || context == null)
        return null;

      Matrix localToModel = Matrix.Identity;
      IDrawingView parent = GetParent<IDrawingView>();
      if (parent != null)
      {
        localToModel = parent.TransformToSheet;
      }
      else
      {
        return null;
      }

      // Stored points are reused only while their count still matches the cuts, so they stay
      // aligned by index.
      bool useExisting = Definition.LastEvaluatedPoints != null && Definition.LastEvaluatedPoints.Length == brokenCuts.Length;
      
      // Cuts that fail, or are null, leave a null entry; the array is then written back with one
      // slot per cut.
      Point3D?[] lastPoints = new Point3D?[brokenCuts.Length];
      var cutInfo = new List<CachedBrokenViewCutInfo>();

      for (int i = 0; i < brokenCuts.Length; ++i)
      {
        IBrokenViewCut cut = brokenCuts[i];
        if (cut == null)
          continue;

        Point3D? lastPoint = useExisting ? Definition.LastEvaluatedPoints[i] : null;
        IFrame alignmentFrame;
        Point3D attachPt;
        Point3D geometryAttachPt;
        Matrix curveTransform;
        IFrame unangledAlignmentFrame;
        // Get the following details about the selection curve and graphic:
        //    and the reference frame of the detail view
        //    the transform on the curve, based on the attachment point
        //    The attachment point for the break -- the place on the surface that is clicked
        //    the location of the curve before it's moved for alignment
        if (cut.TryGetClippingDirection(lastPoint, parent, out alignmentFrame, out attachPt, out geometryAttachPt, out curveTransform, out unangledAlignmentFrame))
        {
          lastPoints[i] = geometryAttachPt;
          cutInfo.Add(new CachedBrokenViewCutInfo
          {
            AlignmentFrame = alignmentFrame,
            AttachPt = attachPt,
            GeometryAttachPt = geometryAttachPt,
            CurveTransform = curveTransform,
            UnangledAlignmentFrame = unangledAlignmentFrame,
            Flipped = cut.Flipped,
            Style = cut.Style,
            Curve = cut.Spline,
            Address = i
          });
        }
      }

      Definition.LastEvaluatedPoints = lastPoints;
      return cutInfo.ToArray();
    }

    private CachedBrokenViewClippingData CalculateBrokenViewClippingData()
    {
      IEvalContext context = RegionAttachmentPointContext;
      CachedBrokenViewCutInfo[] cutInfo = BrokenViewCutInfo;
      if (cutInfo == null || context == null)
        return CachedBrokenViewClippingData.Empty;

      ITrimmedCurve trajectory = ClippingTrajectory;
      if (trajectory == null)
        return CachedBrokenViewClippingData.Empty;

      // A zero-length trajectory cannot build half spaces, so the data is reported as empty.
      if (Accuracy.LengthIsZero(trajectory.Length))
        return CachedBrokenViewClippingData.Empty;

      Matrix localToModel = Matrix.Identity;
      IDrawingView parent = GetParent<IDrawingView>();
      if (parent != null)
        localToModel = parent.TransformToSheet;
      else
        return CachedBrokenViewClippingData.Empty;


			var cuts = new List<ITrimmedCurve[]>();
			var clipCuts = new List<ITrimmedCurve[]>();
			var selectionCurves = new List<ITrimmedCurve>();
			var selectionPolylines = new List<Point3D[]>();
			var trajectoryIndex = new List<int>();
			var curveDirections = new List<Direction>();
			var attachPoints = new List<Point3D>();
			var unangledFrames = new List<IFrame>();
			for (int i = 0; i < cutInfo.Length; ++i)
			{
				CachedBrokenViewCutInfo c = cutInfo[i];
				ICollection<ITrimmedCurve> result;
				ITrimmedCurve selectionCurve;
				Point3D[] selectionPolyline;
				Direction overallDirection;
        ICollection<ITrimmedCurve> clipCurve;
        if (BrokenViewHelper.TryGetCutClippingHalfSpace(c.CurveTransform, c.AttachPt, c.Flipped, parent, c.AlignmentFrame, c.Curve, c.Style,
                                                        trajectory, out result, out selectionCurve, out selectionPolyline, out overallDirection, out clipCurve))
				{
          clipCuts.Add(clipCurve.ToArray());
					attachPoints.Add(parent.TransformToModel*c.AttachPt);
					unangledFrames.Add(c.UnangledAlignmentFrame.CreateTransformedCopy(parent.TransformToModel));
          cuts.Add(result.ToArray());
					curveDirections.Add(overallDirection);
					selectionCurves.Add(selectionCurve);
					selectionPolylines.Add(selectionPolyline);
					// CutIndices maps each compact index back to its cut address. For example, if
					// cut 1 of cuts 0..2 fails, the indices are {0, 2}.
					trajectoryIndex.Add(c.Address);
				}
			}

			if (trajectoryIndex.Count == 0)
        return CachedBrokenViewClippingData.Empty;

      return new CachedBrokenViewClippingData(cuts.ToArray(), selectionCurves.ToArray(), selectionPolylines.ToArray(), trajectoryIndex.ToArray(), curveDirections.ToArray(), 
                                              attachPoints.ToArray(), unangledFrames.ToArray(), clipCuts.ToArray());
		}

		/// <summary>
		/// Returns the transformation from the trajectory curve -- the selection curve in model space associated with a given broken cut -- 
    /// to a drawing view's local paper space.
		/// </summary>
		public static Matrix GetBrokenCurveTransformation(IDrawingView view, Point3D modelSpacePoint)
		{
			return view.TransformToModel * GetCurveToPaperProjection(CreateCurveToPaperTransform(view, modelSpacePoint));
		}

		private CachedBrokenViewClippingData GetBrokenViewData()
    {
      CheckUpdate();
      // The validity flag is set in the same step as the data, so IsBrokenDataValid never sees the
      // two out of step.
      if (!cachedBrokenViewClippingData.HasValue)
      {
        cachedBrokenViewClippingData = CalculateBrokenViewClippingData();
        cachedIsBrokenDataValid = !cachedBrokenViewClippingData.Value.IsEmpty;
      }
      return cachedBrokenViewClippingData.Value;
    }

    public bool IsBrokenDataValid
    {
      get
      {
        CheckUpdate();
        if (!cachedIsBrokenDataValid.HasValue)
          GetBrokenViewData();

        return cachedIsBrokenDataValid.Value;
      }
    }

    public CachedBrokenViewClippingData BrokenClippingData
    {
      get { return GetBrokenViewData(); }
    }

    /// <summary>
    /// Method for accessing the intersection sheets between broken breaking plane
    /// clipping sheets and the overall clipping sheet.
    /// 
    /// You discriminate the individual sheets by their associated address, and dispose of 
    /// the individual arrays retreived when their index corresponds with the current index.
    /// </summary>
    /// <param name="intersectionSheets">The collection of sheets, grouped by address, if they pass their test.</param>
    /// <returns>True if the client can retreive information, otherwise false.</returns>
    public bool TryGetBrokenViewCutsIntersectionSheets(out Pair<int, ICollection<ISolidBody>>[] intersectionSheets)
    {
      intersectionSheets = null;
      CheckUpdate();
      if (!cachedClippingData.HasValue)
        cachedClippingData = CalculateOverallClippingData();
      // The returned sheets stay owned by the cache and are disposed when it is cleared.
      intersectionSheets = cachedClippingData.Value.IntersectionSheets;
      return intersectionSheets != null && intersectionSheets.Length != 0;
    }
    
    /// <summary>
    /// Method for querying the broken out curve that can be manipulated by the graphics 
    /// class.
    /// </summary>
    /// <param name="index">The index of the broken out region cut we wish to query</param>
    /// <param name="curve">The trimmed curve which is the selection curve for a given region in its local space.</param>
    /// <param name="curveDir">The overall direction of the index'th curve.</param>
    /// <returns>True if the information retreat was successfull, otherwise false.</returns>
    public bool TryGetBrokenCutCurveAndDirection(int index, out ITrimmedCurve curve, out Direction curveDir)
    {
      curve = null;
      curveDir = Direction.Zero;
      
      if (!IsBrokenDataValid)
        return false;

      if (cachedBrokenViewClippingData.Value.SelectionCurves == null)
        return false;
      
      // CurveDirections has the same length as SelectionCurves, so this bound also covers it.
      if (index < 0 || index > cachedBrokenViewClippingData.Value.SelectionCurves.Length - 1)
        return false;

      curve = cachedBrokenViewClippingData.Value.SelectionCurves[index];
      curveDir = cachedBrokenViewClippingData.Value.CurveDirections[index];
      return curve != null && !curveDir.IsZero;
    }

    /// <summary>
    /// Finds the compact index of a cut address by a linear scan; it returns -1 when the address is
    /// not present.
    /// </summary>
    public bool TryGetIndex(int address, out int index)
    {
      index = -1;
      if(address < 0)
        return false;

      int[] data = BrokenCutIndices;
      if(data == null)
        return false;

      for (int i = 0; i < data.Length; ++i)
				if (data[i] == address)
				{
					index = i;
          return true;
				}
      return false;
    }

    public bool TryGetCutAndAddress(int index, out IBrokenViewCut cut, out int address)
    {
      address = -1;
      cut = null;
      if (index < 0)
        return false;

      int[] data = BrokenCutIndices;
      if (data == null)
        return false;

      if (index > data.Length - 1) // index starts at 0
        return false;

      address = data[index];
      if (address < 0)
        return false;

      IBrokenViewCut[] cuts = Definition.BrokenViewCuts;
      if (cuts == null || address > cuts.Length - 1)
        return false;

      cut = cuts[address];
      return cut != null;
    }

		public bool TryGetAttachPoint(int index, out Point3D attachPt)
		{
			attachPt = Point3D.Origin;
			if (index < 0)
				return false;
			if (!IsBrokenDataValid)
				return false;

			if (cachedBrokenViewClippingData.Value.AttachPoints == null)
				return false;

			if (index > cachedBrokenViewClippingData.Value.AttachPoints.Length - 1) // index starts at 0
				return false;

			attachPt = cachedBrokenViewClippingData.Value.AttachPoints[index];
			return true;
		}

    public bool TryGetCutAngle(int index, out double angle)
    {
      angle = 0;
      IBrokenViewCut cut;
      int address;
      if (!TryGetCutAndAddress(index, out cut, out address))
        return false;

      angle = cut.Angle;
      return true;
    }

    /// <summary>
    /// Definitions hold immutable cuts, so the cut is rebuilt with the new angle and a new array is
    /// assigned, which changes the definition's update state.
    /// </summary>
    public void TrySetCutAngle(int index, double angle)
    {
      IBrokenViewCut cut;
      int address;
      if (!TryGetCutAndAddress(index, out cut, out address))
        return;
			var newCut = new BrokenViewCut(cut.Style, cut.Spline, cut.OrientationMoniker, cut.AttachmentPoint, cut.Flipped, angle);
			var cuts = new List<IBrokenViewCut>();
			cuts.AddRange(Definition.BrokenViewCuts);
			cuts[address] = newCut;
			Definition.BrokenViewCuts = cuts.ToArray();
    }
    #region BrokenViewCutHandlesCache
    /// <summary>
    /// This is the class that produces the broken view cut handles for this region.
    /// </summary>
    private class BrokenViewCutHandlesCache : ImplicitChildCache<IViewRegion, IBrokenViewCutHandle, int>
    {
      public BrokenViewCutHandlesCache(IViewRegion parent) : base(parent) {}

      /// <summary>
      /// Abstract method that subclasses must implement to customize the implicit child behavior.
      /// 
      /// This method will be called at the beginning of query operations such as GetChildren and
      /// DeleteChildren to ensure that the underlying ChildData is correct.
      /// </summary>
      protected override void CheckUpdateParent(IViewRegion parent)
      {
        ((ViewRegion) parent).CheckUpdateChildrenCache();
      }

      protected override IEnumerable<int> GetChildData(IViewRegion region)
      {
        if (region == null)
          yield break;

        int[] localIndices = ((ViewRegion) region).BrokenCutIndices;
        if (localIndices == null)
          yield break;

        // The handles are indexed compactly, 0..n-1, by position in CutIndices, not by cut
        // address.
        for (int i = 0; i < localIndices.Length; ++i)
          yield return i;
      }

      protected override bool ChildDataEqual(IBrokenViewCutHandle child, int data)
      {
        return child.ImplicitEvalIndex == data;
      }

      protected override IBrokenViewCutHandle GetNewChild(IViewRegion region, int data)
      {
        return new BrokenViewCutHandle(region, data);
      }
    }
    #endregion
    #endregion

    #region Cached Clipping Data
    /// <summary>
    /// A CachedClippingData struct encapsulates all the link clipping data 
    /// and sheet data necessary for performing clipping.
    /// </summary>
    struct CachedClippingData
    {
      private IPlane extrusionPlane;
      private ISolidBody overallClippingBody;
      private ISolidBody exclusionClippingBody;
      private Pair<int, ICollection<ISolidBody>>[] intersectionSheets;
      private IDictionary<IEdge, ISurface> sheetEdgeToSurface;
      bool disposed;
      bool fullClip;
      /// <summary>
      /// In DEBUG builds this asserts that a disposed value is not used.
      /// </summary>
      [System.Diagnostics.Conditional("DEBUG")]
      private void CheckDisposed()
      {
        if (disposed)
          System.Diagnostics.Debug.Assert(false);
      }

      internal CachedClippingData(ISolidBody overallClippingBody, IPlane extrusionPlane)
        : this(overallClippingBody, null, extrusionPlane, false)
      {
      }

      internal CachedClippingData(ISolidBody overallClippingBody, IPlane extrusionPlane, bool fullClip)
        : this(overallClippingBody, null, extrusionPlane, fullClip)
      {
        
      }

      internal CachedClippingData(ISolidBody overallClippingBody, ISolidBody exclusionClippingBody, IPlane extrusionPlane, bool fullClip)
        : this(overallClippingBody, exclusionClippingBody, extrusionPlane, null, fullClip, null)
      {
      }

      internal CachedClippingData(ISolidBody overallClippingBody, ISolidBody exclusionClippingBody, IPlane extrusionPlane, Pair<int, ICollection<ISolidBody>>[] intersectionSheets, bool fullClip, IDictionary<IEdge,ISurface> sheetEdgeToSurface)
      {
        this.overallClippingBody = overallClippingBody;
        this.exclusionClippingBody = exclusionClippingBody;
        this.disposed = false;
        this.extrusionPlane = extrusionPlane;
        this.fullClip = fullClip;
        this.intersectionSheets = intersectionSheets;
        this.sheetEdgeToSurface = sheetEdgeToSurface;
      }

      internal IDictionary<IEdge, ISurface> SheetEdgeToSurface { get { return sheetEdgeToSurface; } }
      internal bool FullClip { get { return fullClip; } }
      /// <summary>
      /// A missing plane is reported as the XY plane, so this getter never returns null.
      /// </summary>
      internal IPlane ExtrusionPlane { get { return extrusionPlane ?? OblaLio.Geometry.Plane.PlaneXY; } }

      internal Pair<int, ICollection<ISolidBody>>[] IntersectionSheets { get { return intersectionSheets; } }

      internal ISolidBody OverallClippingSheetBody { get { return overallClippingBody; } }
      internal ISolidBody ExclusionClippingSheetBody { get { return exclusionClippingBody; } }
      /// <summary>
      /// Because this is a struct, clearing the fields affects only the copy it is called on; the
      /// callers then drop their stored value.
      /// </summary>
      internal void DisposeOverallClippingBody()
      {
        if (intersectionSheets != null)
        {
          foreach (Pair<int, ICollection<ISolidBody>> pair in intersectionSheets)
          {
            foreach (ISolidBody trimmedSheetBody in pair.Second)
            {
              trimmedSheetBody.Dispose();
            }
          }
          intersectionSheets = null;
      
        }
        if (overallClippingBody != null)
        {  
          overallClippingBody.Dispose();
          overallClippingBody = null;
        }
        if (exclusionClippingBody != null)
        {
          exclusionClippingBody.Dispose();
          exclusionClippingBody = null;
        }
        if(sheetEdgeToSurface != null)
        {
          // The map is cleared, but its surfaces are not disposed.
          sheetEdgeToSurface.Clear();
        }
        this.disposed = true;
      }

      internal static readonly CachedClippingData Empty = new CachedClippingData(null, OblaLio.Geometry.Plane.PlaneXY);
    }
    #endregion
  }
}
