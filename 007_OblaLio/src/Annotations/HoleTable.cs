/*
 * Evaluates a hole table annotation. It collects the coplanar hole faces of a part and builds a
 * reference frame from one of three sources: two perpendicular reference faces, a circular
 * pattern, or a pair of datum features. It groups the circular hole edges by size into lettered
 * groups with callout text and keeps one positioned label and one handle per hole. Nearly every
 * query calls CheckUpdate and then fills a lazily cached field; Update empties all of these caches
 * at once, so the next read rebuilds them from the definition. Face monikers, labels, columns and
 * origin settings are stored in the definition, while this class holds only derived values and
 * handle objects.
 */
#pragma warning disable 1591
#pragma warning disable 1573
#pragma warning disable 0419
#pragma warning disable 0136
#pragma warning disable 0114

using OblaLio;
using OblaLio.Geometry;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Numeric;
using System;


namespace OblaLio.Annotations
{
  /// <summary>
  /// Reference objects resolved from definition monikers are cached in fields. When a cached object
  /// is found deleted, it is replaced by its first surviving evaluation, and that survivor's
  /// moniker is written back to the definition so later resolves find it directly.
  /// </summary>
  public class HoleTable : Annotation, IHoleTable
  {
    public const ulong TableId = 1UL;
    public const string HoleChartDataSourceType = "HoleChart";

    /// <summary>
    /// Created once in the constructor and returned by Note. GetChildren lists it only while its
    /// NoteText is non-null.
    /// </summary>
    HoleTableNote note;
    /// <summary>
    /// These fixed handles are created on the first GetChildren call and are not cleared by Update,
    /// so callers keep the same handle objects across rebuilds. The X and Y members of each pair
    /// differ only in the bool passed to their constructors.
    /// </summary>
    HoleTableOriginHandle holeTableOriginHandle;
    HoleTableAxisHandle holeTableAxisHandleX;
    HoleTableAxisHandle holeTableAxisHandleY;
    HoleTableExtensionHandle holeTableExtensionHandleX;
    HoleTableExtensionHandle holeTableExtensionHandleY;
    HoleTableAxisArrowHandle holeTableAxisArrowHandleX;
    HoleTableAxisArrowHandle holeTableAxisArrowHandleY;
    HoleTableAxisLabelHandle holeTableAxisLabelHandleX;
    HoleTableAxisLabelHandle holeTableAxisLabelHandleY;
    /// <summary>
    /// Holds one handle per hole label, matched to labels by LableId. MakeHoleChart adds and
    /// removes entries so the list follows Definition.Labels. Update refreshes each entry but keeps
    /// the list.
    /// </summary>
    List<HoleTableHoleLabelHandle> holeTableHoleLabelHandles = new List<HoleTableHoleLabelHandle>();

    /// <summary>
    /// Null means the chart has not been built since the last Update. The HoleChart and Labels
    /// getters both rebuild it through MakeHoleChart.
    /// </summary>
    List<ISimilarlyShapedFeatures> holeChart;

    /// <summary>
    /// Set only for the duration of MakeHoleChart. While it is set, UpdateAnnotationLayout does
    /// nothing, so a layout request raised by the label edits cannot call Update and null the
    /// caches that the build is still filling.
    /// </summary>
    bool disableLayoutUpdate;

    /// <summary>
    /// Builds the table for all planar faces that share faceIn's normal, taken from every body
    /// under faceIn's grandparent. faceIn itself is included when it is planar. Only parent and
    /// faceIn are checked for null; faceX, faceY, circularPattern and datumFeatures pass straight
    /// to the definition, and which of them are non-null decides the reference mode (see
    /// HasOrigin).
    /// </summary>
    public static IHoleTable Create(IEvaluation parent, INominalFace faceIn, INominalFace faceX, INominalFace faceY, IPattern circularPattern, List<IDatumFeature> datumFeatures)
    {
      Argument.IsNotNull("parent", parent);
      Argument.IsNotNull("faceIn", faceIn);
      List<INominalFace> similarFaces = new List<INominalFace>();
      foreach (INominalBody body in faceIn.Parent.Parent.Bodies)
      {
        foreach (INominalFace face in body.Faces)
        {
          if (FaceGeometry.IsPlanar(face.ModelerFace))
          {
            // IsSameAs compares direction, so a parallel face whose normal points the opposite way
            // is left out.
            if (FaceGeometry.Normal(faceIn.ModelerFace).IsSameAs(FaceGeometry.Normal(face.ModelerFace)))
            {
              similarFaces.Add(face);
            }
          }
        }
      }
      HoleTableDef def = new HoleTableDef(parent.Definition, similarFaces, faceX, faceY, circularPattern, datumFeatures);
      // The evaluation is produced by the definition in the parent's context, not by calling the
      // constructor directly. The following lines then adjust that evaluation.
      HoleTable ho = (HoleTable)def.GetEvaluation(parent.Context)as HoleTable;
      IUserDetailSettings setting = DetailSettingsHelper.GetSettings(ho) as IUserDetailSettings;
      ho.MasterOverrideColor = setting.AnnotationCreationColor;
      // The origin marker's axis and extension lengths are multiplied by the model scale. For
      // example, an AxisX of 10 with a scale of 0.5 is stored as 5. Because the sign is kept, a
      // negative AxisX, which flips the X axis in MakeRectangularCoordinateFrame, stays negative.
      double tranLength = ho.TransformToModelScale;
      ho.RectangularCoordinateOrigin.AxisX *= tranLength;
      ho.RectangularCoordinateOrigin.AxisY *= tranLength;
      ho.RectangularCoordinateOrigin.ExtX *= tranLength;
      ho.RectangularCoordinateOrigin.ExtY *= tranLength;
      return ho;
    }

    /// <summary>
    /// Passes false to the base constructor and creates the note immediately, so Note is never
    /// null. Handles are created later, in GetChildren.
    /// </summary>
    protected internal HoleTable(IEvalContext context, IHoleTableDef def)
      : base(context, def, false)
    {
      note = new HoleTableNote(this);
    }

    /// <summary>
    /// Reports an empty plane box.
    /// </summary>
    public override BoxUV PlaneBox
    {
      get { return BoxUV.Empty; }
    }

    /// <summary>
    /// Ignores the supplied frame. The frame is always derived from the faces and reference objects
    /// in the Frame getter.
    /// </summary>
    public override void SetFrame(IFrame frame, double? selectionEps)
    {
    }

    public override IFrame Frame
    {
      get
      {
        this.CheckUpdate();
        // Cached until Update sets cachedFrame to null.
        if (cachedFrame == null)
        {
          // Only the origin comes from the hole geometry: the rectangular coordinate origin is
          // projected onto the planar parent's plane. The axes are always that plane's DirX and
          // DirY, not the reference-face directions.
          IPlane plane = AnnotationOnPlaneFrame.GetPlanarParent(Parent).Plane;
          IFrame relative = MakeRectangularCoordinateFrame(FirstFace, this.FaceX, this.FaceY, this.CircularPattern, this.DatumFeatures);
          cachedFrame = new Frame(plane.ProjectPoint(relative.Origin).Point, plane.DirX, plane.DirY);
          // Rebuilding the origin marker after a new frame is computed keeps its lines in step
          // with the moved origin.
          this.RectangularCoordinateOrigin.SetToRebuild();
        }
        return cachedFrame;
      }
      set
      {
      }
    }

    public override IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
    {
      get { yield break; }
    }

    public override bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
    {
      point = Point3D.Origin;
      return false;
    }

    public override bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point)
    {
      point = Point3D.Origin;
      return false;
    }

    public override bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
    {
      direction = Direction.Zero;
      return false;
    }

    public override bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag, out IAnnotationConnectPointTag disambiguationTag)
    {
      disambiguationTag = null;
      return false;
    }

    /// <summary>
    /// Returns the origin marker's lines transformed into model space, in the order ExtX, ExtY,
    /// AxisX, AxisY. Any line that is null is skipped. The list is empty when HasOrigin is false.
    /// </summary>
    public ICollection<ITrimmedCurve> TrimmedCurves
    {
      get
      {
        List<ITrimmedCurve> results = new List<ITrimmedCurve>();
        if (this.HasOrigin)
        {
          if (this.RectangularCoordinateOrigin.ExtXLine != null)
          {
            results.Add(new LineSegment(this.TransformToModel * this.RectangularCoordinateOrigin.ExtXLine.StartPoint,
                                        this.TransformToModel * this.RectangularCoordinateOrigin.ExtXLine.EndPoint));
          }
          if (this.RectangularCoordinateOrigin.ExtYLine != null)
          {
            results.Add(new LineSegment(this.TransformToModel * this.RectangularCoordinateOrigin.ExtYLine.StartPoint,
                                        this.TransformToModel * this.RectangularCoordinateOrigin.ExtYLine.EndPoint));
          }
          if (this.RectangularCoordinateOrigin.AxisXLine != null)
          {
            results.Add(new LineSegment(this.TransformToModel * this.RectangularCoordinateOrigin.AxisXLine.StartPoint,
                                        this.TransformToModel * this.RectangularCoordinateOrigin.AxisXLine.EndPoint));
          }
          if (this.RectangularCoordinateOrigin.AxisYLine != null)
          {
            results.Add(new LineSegment(this.TransformToModel * this.RectangularCoordinateOrigin.AxisYLine.StartPoint,
                                        this.TransformToModel * this.RectangularCoordinateOrigin.AxisYLine.EndPoint));
          }
        }
        return results;
      }
    }

    /// <summary>
    /// Folds the font properties of every text in the table into one value through the Merge calls.
    /// When HasOrigin is false, the axis labels are not consulted. Reading Labels may build the
    /// hole chart first. Returns false only when there is no origin and no hole labels.
    /// </summary>
    public bool TryGetFontProperties(out IFontProperties fontProperties)
    {
      fontProperties = null;
      if(HasOrigin)
      {
        IFontProperties fp = RectangularCoordinateOrigin.LabelX.WholeTextIFontProperties;
        RectangularCoordinateOrigin.LabelY.MergeWholeTextIFontProperties(ref fp);
        foreach(IHoleTableLabel label in Labels)
        {
          label.Label.MergeWholeTextIFontProperties(ref fp);
        }
        fontProperties = fp;
        return true;
      }
      else if(Labels.Count > 0)
      {
        // Seeds the merge from the first label. The loop then merges that first label again, and
        // any later null seed is replaced by the next label's own properties.
        IFontProperties fp = Labels[0].Label.WholeTextIFontProperties;
        foreach(IHoleTableLabel label in Labels)
        {
          if(fp == null)
          {
            fp = label.Label.WholeTextIFontProperties;
          }
          else
          {
            label.Label.MergeWholeTextIFontProperties(ref fp);
          }
        }
        fontProperties = fp;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Each label's change is made while its layout is suspended. Update then clears the caches,
    /// and only after that is every layout recomputed. The axis labels are written even when
    /// HasOrigin is false.
    /// </summary>
    public void SetFontProperties(IFontProperties fontProperties)
    {
      using(IDisableLayoutUpdate layouts = TextHelper.DisabledLayoutUpdate(RectangularCoordinateOrigin.LabelX))
      {
        RectangularCoordinateOrigin.LabelX.SetFontProperties(fontProperties);
      }
      using (IDisableLayoutUpdate layouts = TextHelper.DisabledLayoutUpdate(RectangularCoordinateOrigin.LabelY))
      {
        RectangularCoordinateOrigin.LabelY.SetFontProperties(fontProperties);
      }
      foreach(IHoleTableLabel label in Labels)
      {
        using (IDisableLayoutUpdate layouts = TextHelper.DisabledLayoutUpdate(label.Label))
        {
          label.Label.SetFontProperties(fontProperties);
        }
      }
      // Update has to run before UpdateLayout so that layouts are computed against freshly cleared
      // caches rather than the stale frame and chart.
      Update();
      //make sure to update all layouts
      RectangularCoordinateOrigin.LabelX.UpdateLayout();
      RectangularCoordinateOrigin.LabelY.UpdateLayout();
      foreach (IHoleTableLabel label in Labels)
      {
        label.Label.UpdateLayout();
      }
    }

    /// <summary>
    /// Same merge rules as TryGetFontProperties. In the labels-only branch the seed starts as null,
    /// so the first label's properties become the seed and are not merged with themselves.
    /// </summary>
    public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
    {
      paragraphProperties = null;
      if (HasOrigin)
      {
        IParagraphProperties pp = RectangularCoordinateOrigin.LabelX.WholeTextIParagraphProperties;
        RectangularCoordinateOrigin.LabelY.MergeWholeTextIParagraphProperties(ref pp);
        foreach (IHoleTableLabel label in Labels)
        {
          label.Label.MergeWholeTextIParagraphProperties(ref pp);
        }
        paragraphProperties = pp;
        return true;
      }
      else if (Labels.Count > 0)
      {
        IParagraphProperties pp = null;
        foreach (IHoleTableLabel label in Labels)
        {
          if (pp == null)
          {
            pp = label.Label.WholeTextIParagraphProperties;
          }
          else
          {
            label.Label.MergeWholeTextIParagraphProperties(ref pp);
          }
        }
        paragraphProperties = pp;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Mirrors SetFontProperties for paragraph properties: each change is made with layout
    /// suspended, then Update runs, then every layout is refreshed.
    /// </summary>
    public void SetParagraphProperties(IParagraphProperties paragraphProperties)
    {
      using (IDisableLayoutUpdate layouts = TextHelper.DisabledLayoutUpdate(RectangularCoordinateOrigin.LabelX))
      {
        RectangularCoordinateOrigin.LabelX.SetParagraphProperties(paragraphProperties);
      }
      using (IDisableLayoutUpdate layouts = TextHelper.DisabledLayoutUpdate(RectangularCoordinateOrigin.LabelY))
      {
        RectangularCoordinateOrigin.LabelY.SetParagraphProperties(paragraphProperties);
      }
      foreach (IHoleTableLabel label in Labels)
      {
        using (IDisableLayoutUpdate layouts = TextHelper.DisabledLayoutUpdate(label.Label))
        {
          label.Label.SetParagraphProperties(paragraphProperties);
        }
      }
      Update();
      //make sure to update all layouts
      RectangularCoordinateOrigin.LabelX.UpdateLayout();
      RectangularCoordinateOrigin.LabelY.UpdateLayout();
      foreach (IHoleTableLabel label in Labels)
      {
        label.Label.UpdateLayout();
      }
    }

    /// <summary>
    /// Adds the same increment to the width factor of both axis labels and of every hole label,
    /// each with layout suspended. It finishes with Update only; no explicit per-label UpdateLayout
    /// pass follows.
    /// </summary>
    public void IncrementWidthFactor(double increment)
    {
      using (IDisableLayoutUpdate layouts = TextHelper.DisabledLayoutUpdate(RectangularCoordinateOrigin.LabelX))
      {
        RectangularCoordinateOrigin.LabelX.IncrementWidthFactor(increment);
      }
      using (IDisableLayoutUpdate layouts = TextHelper.DisabledLayoutUpdate(RectangularCoordinateOrigin.LabelY))
      {
        RectangularCoordinateOrigin.LabelY.IncrementWidthFactor(increment);
      }
      foreach (IHoleTableLabel label in Labels)
      {
        using (IDisableLayoutUpdate layouts = TextHelper.DisabledLayoutUpdate(label.Label))
        {
          label.Label.IncrementWidthFactor(increment);
        }
      }
      Update();
    }

    /// <summary>
    /// Delegates to the definition's Backup.
    /// </summary>
    public void Backup()
    {
      ((IAnnotationDef)Definition).Backup();
    }

    // IAnnotation overrides

    public override void UpdateAnnotationLayout()
    {
      // Skipped while MakeHoleChart is rewriting labels (see disableLayoutUpdate).
      if (!disableLayoutUpdate)
        Update();
    }

    #region Not Implemented overrides

    /// <summary>
    /// The bounding box and scene box overrides all return Box.Empty, and ScaleViewSpaceValues does
    /// nothing, whatever transform or scale is passed.
    /// </summary>
    public override Box GetBoundingBox(Matrix transf, double extension)
    {
      return Box.Empty;
    }

    public override Box GetBoundingBox(Matrix transf)
    {
      return Box.Empty;
    }

    public override Box GetSceneBox(Matrix transf)
    {
      return Box.Empty;
    }

    public override void ScaleViewSpaceValues(double scale, bool force)
    {
    }

    #endregion

    #region IEvaluation overrides

    /// <summary>
    /// Both moniker members go through the base GetMoniker. Moniker uses this evaluation's own
    /// context, while GetTargetMoniker uses the caller's source context.
    /// </summary>
    public IMoniker<IHoleTable> GetTargetMoniker(IEvalContext sourceContext)
    {
      return base.GetMoniker<IHoleTable>(sourceContext);
    }

    public IMoniker<IHoleTable> Moniker
    {
      get { return base.GetMoniker<IHoleTable>(this.Context); }
    }

    public IHoleTableDef Definition
    {
      get { return (IHoleTableDef)base.Definition; }
    }

    public OblaLio.IEvaluation Parent
    {
      get
      {
        return base.Parent;
      }
      set
      {
        base.Parent = value;
      }
    }

    /// <summary>
    /// Registers the objects whose changes should trigger re-evaluation. It reads the cached fields
    /// directly rather than the lazy properties, so only faces and holes already resolved since the
    /// last Update are recorded. If faces has not been filled yet, the hole-face and hole parts add
    /// nothing.
    /// </summary>
    public void RecordUpdateState(IUpdateState state)
    {
      base.RecordUpdateState(state);

      foreach (INominalFace surface in faces)
      {
        if (surface != null && !surface.IsDeleted)
        {
          state.AddState(surface.UpdateState);
        }
      }
      // The reference faces are recorded only as a pair. If either one is null or deleted, neither
      // is added.
      if (this.faceX != null && !this.faceX.IsDeleted && this.faceY != null && !this.faceY.IsDeleted)
      {
        state.AddState(this.faceX.UpdateState);
        state.AddState(this.faceY.UpdateState);
      }
      // The document units are a dependency because hole callouts are formatted in them.
      IObjectUnits units = DocumentUnitHelper.GetEffectiveUnitsEval(this);
      if (units != null)
      {
        state.AddState(units.UpdateState);
      }
      // The normal of the first face is used to recognise hole features among the evaluations
      // behind features that lack a nominal hole.
      if (this.holeChart != null && faces.Count > 0 && !faces[0].IsDeleted)
      {
        Direction n = FaceGeometry.Normal(faces[0].ModelerFace);
        foreach (ISimilarlyShapedFeatures similarFeatures in holeChart)
        {
          foreach (IHoleTableFeature holeTableFeature in similarFeatures.HoleTableFeatures)
          {
            INominalHole hole = holeTableFeature.GetNominalHole;
            if (hole != null)
            {
              state.AddState(hole.UpdateState);
            }
            else//for GD&T callouts, pull out the nominal hole from the original evaluation
            {
              // A zero normal cannot identify a hole direction, so such features contribute no
              // state.
              if (!n.IsZero)
              {
                foreach (IEvaluation e in holeTableFeature.FeatureEvaluations)
                {
                  if (e != null && HoleTableFeature.IsHoleTableFeature(e, n, out hole) && hole != null)
                  {
                    state.AddState(hole.UpdateState);
                  }
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Invalidates every derived value: faces and their shared normal, the cached reference
    /// objects, both frames, the degeneracy flag, the hole chart and both axis directions. Nothing
    /// is recomputed here; the next property read rebuilds lazily from the definition. Handle
    /// objects are kept, and each hole label handle is told to update.
    /// </summary>
    public void Update()
    {
      base.Update();

      faces.Clear();
      facesDir = Direction.Zero;
      this.faceX = null;
      this.faceY = null;
      this.circularPattern = null;
      this.datumFeatures = null;
      cachedInPartSpace = null;
      isDegenerate = null;
      cachedFrame = null;
      holeChart = null;
      this.axisXDirection = null;
      this.axisYDirection = null;
      if (holeTableAxisArrowHandleX != null)
      {
        holeTableAxisArrowHandleX.ClearArrowHeadDisplay();
      }
      if (holeTableAxisArrowHandleY != null)
      {
        holeTableAxisArrowHandleY.ClearArrowHeadDisplay();
      }
      // The origin marker belongs to the definition. Marking it for rebuild makes its lines follow
      // the new frame.
      if (Definition.RectangularCoordinateOrigin != null)
      {
        Definition.RectangularCoordinateOrigin.SetToRebuild();
      }
      foreach(HoleTableHoleLabelHandle holeLabelHandle in holeTableHoleLabelHandles)
      {
        holeLabelHandle.Update();
      }
    }

    /// <summary>
    /// Returns the base children followed by the table's own handles and note, filtered by type.
    /// For example, GetChildren&lt;IHoleTableAxisHandle&gt;() appends the X then the Y axis handle.
    /// A TChild that every handle interface is assignable to, such as object, receives all of them.
    /// Hole label handles reflect the last MakeHoleChart run.
    /// </summary>
    public override IList<TChild> GetChildren<TChild>()
    {
      EvalArgument.IsNotDeleted("this", this);
      IList<TChild> all = new List<TChild>(base.GetChildren<TChild>());
      CheckUpdate();
      // Handles are created lazily, once each, and then reused by every later call.
      if(holeTableOriginHandle == null)
      {
        holeTableOriginHandle = new HoleTableOriginHandle(this);
      }
      if(holeTableAxisHandleX == null)
      {
        holeTableAxisHandleX = new HoleTableAxisHandle(this, true);
      }
      if(holeTableAxisHandleY == null)
      {
        holeTableAxisHandleY = new HoleTableAxisHandle(this, false);
      }
      if(holeTableExtensionHandleX == null)
      {
        holeTableExtensionHandleX = new HoleTableExtensionHandle(this, true);
      }
      if(holeTableExtensionHandleY == null)
      {
        holeTableExtensionHandleY = new HoleTableExtensionHandle(this, false);
      }
      if (holeTableAxisArrowHandleX == null)
      {
        holeTableAxisArrowHandleX = new HoleTableAxisArrowHandle(this, true);
      }
      if (holeTableAxisArrowHandleY == null)
      {
        holeTableAxisArrowHandleY = new HoleTableAxisArrowHandle(this, false);
      }
      if (holeTableAxisLabelHandleX == null)
      {
        holeTableAxisLabelHandleX = new HoleTableAxisLabelHandle(this, true);
      }
      if (holeTableAxisLabelHandleY == null)
      {
        holeTableAxisLabelHandleY = new HoleTableAxisLabelHandle(this, false);
      }
      if (typeof(TChild).IsAssignableFrom(typeof(IHoleTableOriginHandle)))
      {
        all.Add((TChild)(object)holeTableOriginHandle);
      }
      if (typeof(TChild).IsAssignableFrom(typeof(IHoleTableAxisHandle)))
      {
        all.Add((TChild)(object)holeTableAxisHandleX);
        all.Add((TChild)(object)holeTableAxisHandleY);
      }
      if (typeof(TChild).IsAssignableFrom(typeof(IHoleTableExtensionHandle)))
      {
        all.Add((TChild)(object)holeTableExtensionHandleX);
        all.Add((TChild)(object)holeTableExtensionHandleY);
      }
      if (typeof(TChild).IsAssignableFrom(typeof(IHoleTableAxisArrowHandle)))
      {
        all.Add((TChild)(object)holeTableAxisArrowHandleX);
        all.Add((TChild)(object)holeTableAxisArrowHandleY);
      }
      if (typeof(TChild).IsAssignableFrom(typeof(IHoleTableAxisLabelHandle)))
      {
        all.Add((TChild)(object)holeTableAxisLabelHandleX);
        all.Add((TChild)(object)holeTableAxisLabelHandleY);
      }
      if (typeof(TChild).IsAssignableFrom(typeof(IHoleTableHoleLabelHandle)))
      {
        foreach(HoleTableHoleLabelHandle holeLabelHandle in holeTableHoleLabelHandles)
        {
          all.Add((TChild)(object)holeLabelHandle);
        }
      }
      // The note appears only when it has text, unlike the handles, which are always listed.
      if (typeof(TChild).IsAssignableFrom(typeof(IHoleTableNote)))
      {
        if (note.NoteText != null)
        {
          all.Add((TChild)(object)note);
        }
      }
      return all;
    }

    /// <summary>
    /// The instance is cast to ITransformInstance, so this expects transform-based instances.
    /// </summary>
    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      return new HoleTableOcc((ITransformInstance)instance, this);
    }

    #endregion

    #region Faces

    /// <summary>
    /// facesDir is the common normal of the hole faces. It stays zero until MakeFaces finds the
    /// first usable face, and Update resets it.
    /// </summary>
    List<INominalFace> faces = new List<INominalFace>();
    Direction facesDir = Direction.Zero;
    public IEnumerable<INominalFace> Faces
    {
      get
      {
        CheckUpdate();
        // An empty list triggers MakeFaces on every access. When no usable face exists, the scan
        // is repeated each time.
        if (faces.Count == 0)
        {
          MakeFaces();
        }
        foreach (INominalFace face in faces)
        {
          yield return face;
        }
      }
    }

    /// <summary>
    /// Returns the first face from Faces, which may build the list, or null when there is none.
    /// </summary>
    public INominalFace FirstFace
    {
      get
      {
        foreach (INominalFace face in Faces)
        {
          return face;
        }
        return null;
      }
    }

    INominalFace faceX;
    /// <summary>
    /// Returns the cached face while it is live. If it was deleted, the first non-deleted survivor
    /// replaces it and its moniker is stored in the definition; with no such survivor the result is
    /// null. In every other case the face is resolved from the definition moniker, which gives null
    /// when no moniker is set.
    /// </summary>
    public INominalFace FaceX
    {
      get
      {
        CheckUpdate();
        if (faceX != null && !faceX.IsDeleted)
        {
          return faceX;
        }
        // A survivor that is not an INominalFace turns faceX into null through the as-cast, and
        // the getter then returns null.
        if (faceX != null && faceX.IsDeleted)
        {
          foreach (IEvaluation survivor in faceX.Survivors)
          {
            if (!survivor.IsDeleted)
            {
              faceX = survivor as INominalFace;
              break;
            }
          }
          if (faceX != null && !faceX.IsDeleted)
          {
            (Definition as HoleTableDef).SetFaceX(faceX.Moniker);
          }
          else
          {
            return null;
          }
        }
        // This point is also reached right after a survivor was written back, so the face is
        // resolved again from the moniker just stored.
        if (Definition.FaceX == null)
          return null;
        faceX = Definition.FaceX.Resolve(Context);
        return faceX;
      }
      // Setting a value stores only its moniker in the definition (null clears it). Update then
      // drops the cached face and everything derived from it.
      set
      {
        Definition.FaceX = value == null ? null : value.Moniker;
        Update();
      }
    }

    INominalFace faceY;
    public INominalFace FaceY
    {
      get
      {
        CheckUpdate();
        if (faceY != null && !faceY.IsDeleted)
        {
          return faceY;
        }
        if (faceY != null && faceY.IsDeleted)
        {
          foreach (IEvaluation survivor in faceY.Survivors)
          {
            if (!survivor.IsDeleted)
            {
              faceY = survivor as INominalFace;
              break;
            }
          }
          if (faceY != null && !faceY.IsDeleted)
          {
            (Definition as HoleTableDef).SetFaceY(faceY.Moniker);
          }
          else
          {
            return null;
          }
        }
        if (Definition.FaceY == null)
          return null;
        faceY = Definition.FaceY.Resolve(Context);
        return faceY;
      }
      set
      {
        Definition.FaceY = value == null ? null : value.Moniker;
        Update();
      }
    }

    IPattern circularPattern;
    /// <summary>
    /// Follows the same resolve, survivor and write-back steps as FaceX, but tests liveness with
    /// IsAlive.
    /// </summary>
    public IPattern CircularPattern
    {
      get
      {
        CheckUpdate();
        if (circularPattern.IsAlive())
        {
          return circularPattern;
        }
        if (circularPattern != null && circularPattern.IsDeleted)
        {
          foreach (IEvaluation survivor in circularPattern.Survivors)
          {
            if (!survivor.IsDeleted)
            {
              circularPattern = survivor as IPattern;
              break;
            }
          }
          if (circularPattern != null && !circularPattern.IsDeleted)
          {
            (Definition as HoleTableDef).SetCircularPattern(circularPattern.Moniker);
          }
          else
          {
            return null;
          }
        }
        if (Definition.CircularPattern == null)
          return null;
        circularPattern = Definition.CircularPattern.Resolve(Context);
        return circularPattern;
      }
      set
      {
        Definition.CircularPattern = value == null ? null : value.Moniker;
        Update();
      }
    }

    IList<IDatumFeature> datumFeatures;
    /// <summary>
    /// Holds exactly two datum features, indexes 0 and 1. The list is returned only when both are
    /// alive. Each deleted entry is swapped for its first live survivor, and the moniker list is
    /// updated to match. Any entry that cannot be revived, or that resolves dead, clears the cache
    /// and makes the getter return null.
    /// </summary>
    public IList<IDatumFeature> DatumFeatures
    {
      get
      {
        CheckUpdate();
        if (datumFeatures == null)
        {
          if (Definition.DatumFeatures == null)
          {
            return null;
          }
          else
          {
            // A two-slot list of nulls is the starting point when the definition holds monikers
            // but nothing is cached yet.
            datumFeatures = new List<IDatumFeature>(new IDatumFeature[2]);
          }
        }
        // This is a working copy of the definition's monikers. Survivor monikers replace entries
        // here and are written back only once both slots check out.
        List<IMoniker<IDatumFeature>> monikers = new List<IMoniker<IDatumFeature>>(Definition.DatumFeatures);
        if (datumFeatures[0].IsAlive() && datumFeatures[1].IsAlive())
        {
          return datumFeatures;
        }
        bool updateDefinition = false;
        for (int i = 0; i < 2; i++)
        {
          if (datumFeatures[i] != null && datumFeatures[i].IsDeleted)
          {
            foreach (IEvaluation survivor in datumFeatures[i].Survivors)
            {
              if (!survivor.IsDeleted)
              {
                datumFeatures[i] = survivor as IDatumFeature;
                break;
              }
            }
            if (datumFeatures[i].IsAlive())
            {
              monikers[i] = datumFeatures[i].Moniker;
              updateDefinition = true;
            }
            else
            {
              return this.datumFeatures = null;
            }
          }
          // Each slot is resolved again from its moniker, which by now is the survivor's moniker
          // when one was found.
          datumFeatures[i] = monikers[i].Resolve(Context);
          if (!datumFeatures[i].IsAlive())
          {
            return this.datumFeatures = null;
          }
        }
        // The definition is changed only when a survivor actually replaced a deleted feature.
        if (updateDefinition)
        {
          (Definition as HoleTableDef).SetDatumFeatures(monikers);
        }
        return datumFeatures;
      }
      set
      {
        // Only the first two elements of the value are stored, so a list shorter than two throws.
        Definition.DatumFeatures = value == null ? null : new List<IMoniker<IDatumFeature>>(new IMoniker<IDatumFeature>[2] { value[0].Moniker, value[1].Moniker });
        Update();
      }
    }

    IFrame cachedInPartSpace;
    /// <summary>
    /// This frame is built from the master faces, pattern or datums whenever the references are
    /// occurrences, so it is expressed in the part's own space. The axis flips are still decided
    /// against the sheet plane. It is cached until Update.
    /// </summary>
    public IFrame FrameInPartSpace
    {
      get
      {
        CheckUpdate();
        if (cachedInPartSpace == null)
        {
          cachedInPartSpace = MakeRectangularCoordinateFrame(FirstFace, FaceX, FaceY, CircularPattern, DatumFeatures, true);
        }
        return cachedInPartSpace;
      }
    }
    bool? isDegenerate;
    /// <summary>
    /// Caches whether a proper frame can be built. It is true when there are no hole faces, or when
    /// the references do not form exactly one valid mode: two live faces, one live pattern, or two
    /// live datums, with none of the other kinds set. In face mode, both reference faces must also
    /// be planar and mutually perpendicular, and every hole face must be planar and perpendicular
    /// to both of them.
    /// </summary>
    public bool IsDegenerate
    {
      get
      {
        CheckUpdate();
        if (!isDegenerate.HasValue)
        {
          int count = 0;
          foreach (INominalFace face in Faces)
          {
            count++;
          }
          // With no hole faces there is nothing to anchor the frame to, so the table is degenerate
          // regardless of its references.
          if (count == 0)
            return (isDegenerate = true).Value;
          if (CircularPattern == null && DatumFeatures == null)
          {
            if (FaceX == null || FaceX.IsDeleted || FaceY == null || FaceY.IsDeleted)
            {
              return (isDegenerate = true).Value;
            }
          }
          else
          {
            // In pattern mode, any reference face or datum set at the same time makes the table
            // degenerate, as does a deleted pattern. Otherwise the result is false without any
            // geometric test.
            if (CircularPattern != null)
            {
              if (FaceX != null || FaceY != null || DatumFeatures != null || CircularPattern.IsDeleted)
              {
                return (isDegenerate = true).Value;
              }
              else
              {
                return (isDegenerate = false).Value;
              }
            }
            else if (DatumFeatures != null)
            {
              if (FaceX != null || FaceY != null || !DatumFeatures[0].IsAlive() || !DatumFeatures[1].IsAlive())
              {
                return (isDegenerate = true).Value;
              }
              else
              {
                return (isDegenerate = false).Value;
              }
            }
          }
          // From here on, face mode is the only mode left, so FaceX and FaceY are known to be
          // live.
          IFace xFace = FaceX.ModelerFace;
          IFace yFace = FaceY.ModelerFace;
          if (!(FaceGeometry.IsPlanar(xFace)) ||
            !(FaceGeometry.IsPlanar(yFace)) ||
            !FaceGeometry.Normal(xFace).IsPerpendicularTo(FaceGeometry.Normal(yFace)))
          {
            return (isDegenerate = true).Value;
          }
          // One hole face that is non-planar, or not perpendicular to a reference face, is enough
          // to mark the whole table degenerate.
          foreach (INominalFace hole in Faces)
          {
            IFace face = hole.ModelerFace;
            if (FaceGeometry.IsPlanar(face))
            {
              if (FaceGeometry.Normal(face).IsPerpendicularTo(FaceGeometry.Normal(xFace)))
              {
                if (FaceGeometry.Normal(face).IsPerpendicularTo(FaceGeometry.Normal(yFace)))
                {
                  continue;
                }
              }
            }
            return (isDegenerate = true).Value;
          }
          return (isDegenerate = false).Value;
        }
        return isDegenerate.Value;
      }
    }

    /// <summary>
    /// True only when exactly one kind of reference is set in the definition: both faces, a
    /// pattern, or datums. Tracing the cases: with both faces set, any pattern or datums gives
    /// false; with just one face set, the result is false; with no faces, a pattern gives true only
    /// without datums, and datums alone give true. Nothing set gives false.
    /// </summary>
    public bool HasOrigin
    {
      get
      {
        return Definition.FaceX != null && Definition.FaceY != null ? Definition.CircularPattern == null &&
                                                                      Definition.DatumFeatures == null :
               Definition.FaceX != null || Definition.FaceY != null ? false :
               Definition.CircularPattern != null ? Definition.DatumFeatures == null :
               Definition.DatumFeatures != null;
      }
    }

    /// <summary>
    /// The origin settings live in the definition, so axis signs and lengths survive Update.
    /// </summary>
    public IRectangularCoordinateOrigin RectangularCoordinateOrigin
    {
      get
      {
        CheckUpdate();
        return this.Definition.RectangularCoordinateOrigin;
      }
    }

    #endregion

    #region Holes

    /// <summary>
    /// Building the chart also rewrites Definition.Labels and the hole label handles (see
    /// MakeHoleChart).
    /// </summary>
    public IList<ISimilarlyShapedFeatures> HoleChart
    {
      get
      {
        CheckUpdate();
        if (holeChart == null)
        {
          holeChart = MakeHoleChart();
        }
        return holeChart;
      }
    }

    /// <summary>
    /// Makes sure the chart has been built before the labels are returned, because MakeHoleChart is
    /// what creates, repositions, drops and orders them in the definition.
    /// </summary>
    public IList<IHoleTableLabel> Labels
    {
      get
      {
        CheckUpdate();
        if (holeChart == null)
        {
          holeChart = MakeHoleChart();
        }
        return this.Definition.Labels;
      }
    }

    /// <summary>
    /// The column members delegate to the definition after CheckUpdate and return whatever result
    /// the definition gives.
    /// </summary>
    public IEnumerable<IHoleTableColumn> Columns
    {
      get
      {
        CheckUpdate();
        return this.Definition.Columns;
      }
    }

    public bool AddColumn(IHoleTableColumn holeTableColumn)
    {
      CheckUpdate();
      return this.Definition.AddColumn(holeTableColumn);
    }

    public bool RemoveColumn(IHoleTableColumn holeTableColumn)
    {
      CheckUpdate();
      return this.Definition.RemoveColumn(holeTableColumn);
    }

    public IEnumerable<IHoleTableColumn> HoleChartColumns
    {
      get
      {
        CheckUpdate();
        return this.Definition.HoleChartColumns;
      }
    }

    public bool AddHoleChartColumn(IHoleTableColumn holeTableColumn)
    {
      CheckUpdate();
      return this.Definition.AddHoleChartColumn(holeTableColumn);
    }

    public bool RemoveHoleChartColumn(IHoleTableColumn holeTableColumn)
    {
      CheckUpdate();
      return this.Definition.RemoveHoleChartColumn(holeTableColumn);
    }

    #endregion

    #region HoleTableNote

    public IHoleTableNote Note
    {
      get
      {
        return note;
      }
    }

    #endregion

    #region IFramedEvaluation Properties

    Direction? axisXDirection;
    /// <summary>
    /// Takes the X direction of the sheet-space frame and negates it when the origin's AxisX is
    /// negative. The value is cached until Update.
    /// </summary>
    public Direction AxisX
    {
      get
      {
        CheckUpdate();
        if (!axisXDirection.HasValue)
        {
          IFrame frame = MakeRectangularCoordinateFrame(FirstFace, FaceX, FaceY, CircularPattern, DatumFeatures);
          axisXDirection = this.RectangularCoordinateOrigin.AxisX < 0.0 ? -frame.DirX : frame.DirX;
        }
        return axisXDirection.Value;
      }
    }

    Direction? axisYDirection;
    /// <summary>
    /// Mirrors AxisX for the Y direction and the sign of the origin's AxisY.
    /// </summary>
    public Direction AxisY
    {
      get
      {
        CheckUpdate();
        if (!axisYDirection.HasValue)
        {
          IFrame frame = MakeRectangularCoordinateFrame(FirstFace, FaceX, FaceY, CircularPattern, DatumFeatures);
          axisYDirection = this.RectangularCoordinateOrigin.AxisY < 0.0 ? -frame.DirY : frame.DirY;
        }
        return axisYDirection.Value;
      }
    }

    #endregion

    #region IDeleteParent Members

    /// <summary>
    /// The deletion of any child deletes the whole table, and the method always reports the
    /// deletion as handled.
    /// </summary>
    public bool HandleChildDeletion(IEvaluation child)
    {
      this.Delete();
      return true;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Fills faces with hole faces that share one normal, facesDir. The first live definition face
    /// sets facesDir. Further faces are then gathered from the bodies of a reference face, or of
    /// the first face, and the definition's face list is replaced whenever this adds faces.
    /// </summary>
    void MakeFaces()
    {
      faces.Clear();
      // True only in face mode. In that case HasOrigin guarantees that both Definition.FaceX and
      // Definition.FaceY are non-null, so the Resolve calls below cannot hit a null moniker.
      bool isDefaultRectCoord = HasOrigin && Definition.CircularPattern == null && Definition.DatumFeatures == null;

      if (facesDir.IsZero && isDefaultRectCoord)
      {
        if (faceX == null)
        {
          faceX = Definition.FaceX.Resolve(Context);
        }
        if (faceY == null)
        {
         faceY = Definition.FaceY.Resolve(Context);
        }
        // With a missing, deleted or non-perpendicular reference pair, faces stays empty, which
        // IsDegenerate later treats as degenerate.
        if (faceX == null || faceX.IsDeleted || faceY == null || faceY.IsDeleted)
        {
          return;
        }
        Direction faceNormal = FaceGeometry.Normal(faceX.ModelerFace);
        if (!faceNormal.IsPerpendicularTo(FaceGeometry.Normal(faceY.ModelerFace)))
        {
          return;
        }
      }

      foreach (IMoniker<INominalFace> hole in Definition.Faces)
      {
        INominalFace face = hole.Resolve(Context);

        // We will include another face from this cluster of bodies.
        if (facesDir.IsZero && face != null && !face.IsDeleted)
        {
          // In face mode, a hole face can fix the shared direction only if its normal is
          // perpendicular to both reference normals. Faces that fail this test are skipped, so no
          // direction is set from them.
          if (isDefaultRectCoord)
          {
            Direction faceNormal = FaceGeometry.Normal(faceX.ModelerFace);
            if (!faceNormal.IsPerpendicularTo(FaceGeometry.Normal(face.ModelerFace)))
            {
              continue;
            }
            faceNormal = FaceGeometry.Normal(faceY.ModelerFace);
            if (!faceNormal.IsPerpendicularTo(FaceGeometry.Normal(face.ModelerFace)))
            {
              continue;
            }
          }
          facesDir = FaceGeometry.Normal(face.ModelerFace);
        }

        // Once facesDir is set, only live faces with exactly that normal are kept. A parallel face
        // pointing the opposite way is rejected.
        if (face != null && !face.IsDeleted && !facesDir.IsZero && facesDir.IsSameAs(FaceGeometry.Normal(face.ModelerFace)))
        {
          faces.Add(face);
        }
      }

      int count = faces.Count;

      // we need to create the list of faces, can't use the definition list if it's null
      if (count == 0)
      {
        // Looks for a live reference face, taking the cached or resolved FaceX first and then
        // FaceY. Its bodies are used to rebuild the face list.
        INominalFace fNorm = faceX;
        if (fNorm == null || fNorm.IsDeleted)
        {
          if (Definition.FaceX != null)
          {
            fNorm = Definition.FaceX.Resolve(Context);
          }
        }
        if (fNorm == null || fNorm.IsDeleted)
        {
          fNorm = faceY;
          if (fNorm == null || fNorm.IsDeleted)
          {
            if (Definition.FaceY != null)
            {
              fNorm = Definition.FaceY.Resolve(Context);
            }
          }
        }
        if (fNorm != null && !fNorm.IsDeleted)
        {
          foreach (INominalBody body in fNorm.Parent.Parent.Bodies)
          {
            foreach (INominalFace face in body.Faces)
            {
              if (FaceGeometry.IsPlanar(face.ModelerFace) && facesDir.IsSameAs(FaceGeometry.Normal(face.ModelerFace)) && !faces.Contains(face))
              {
                faces.Add(face);
              }
            }
          }
          // Faces are written back to the definition only when the scan added something. Because
          // count is zero in this branch, that means any face found at all.
          if (count < faces.Count)
          {
            (Definition as HoleTableDef).SetFaces(faces);
          }
        }
      }
      else
      {
        // go through the selected faces, look for other faces in an assembly
        foreach (INominalBody body in FirstFace.Parent.Parent.Bodies)
        {
          foreach (INominalFace face in body.Faces)
          {
            // Implicit evaluations are never added.
            if (face is ImplicitEvaluationBase)
            {
              continue;
            }

            // For occurrences the comparison uses the master face's Id. A face whose master is
            // already represented in the list is not added, so each master face appears at most
            // once even when several occurrences share it.
            INominalFace actualFace = face;
            INominalFaceOcc faceOcc = face as INominalFaceOcc;
            if (faceOcc != null)
            {
              actualFace = faceOcc.Master;
            }

            if (FaceGeometry.IsPlanar(face.ModelerFace) && facesDir.IsSameAs(FaceGeometry.Normal(face.ModelerFace)))
            {
              bool newIt = true;
              foreach (INominalFace checkFace in faces)
              {
                if (checkFace is ImplicitEvaluationBase)
                {
                  continue;
                }

                INominalFace actualCheckFace = checkFace;
                INominalFaceOcc checkFaceOcc = checkFace as INominalFaceOcc;
                if (checkFaceOcc != null)
                {
                  actualCheckFace = checkFaceOcc.Master;
                }

                if (actualFace.Id == actualCheckFace.Id)
                {
                  newIt = false;
                  break;
                }
              }
              if(newIt)
              {
                faces.Add(face);
              }
            }
          }
        }
        if (count < faces.Count)
        {
          (Definition as HoleTableDef).SetFaces(faces);
        }
      }
    }

    /// <summary>
    /// Builds the table's coordinate frame. Degenerate tables fall back to the first face's plane,
    /// or to the world frame when there is no face. In face and datum modes the origin is where the
    /// hole face plane meets the two reference planes; in pattern mode it is the pattern circle's
    /// centre. With inPartSpace, the origin and directions are recomputed from master objects,
    /// while the axis flips decided against the sheet are kept.
    /// </summary>
    private IFrame MakeRectangularCoordinateFrame(INominalFace face, INominalFace faceX, INominalFace faceY, IPattern circularPattern, IList<IDatumFeature> datumFeatures, bool inPartSpace = false)
    {
      if (IsDegenerate)
      {
        if (face != null)
        {
          if (inPartSpace)
          {
            INominalFaceOcc occ = face as INominalFaceOcc;
            if (occ != null)
            {
              face = occ.Master;
            }
          }
          // This plane comes from the master face when inPartSpace is set and the face is an
          // occurrence.
          IPlane plane = face.GetGeometry<IPlane>();
          return new Frame(plane.Origin, plane.DirX, plane.DirY);
        }
        else
          return OblaLio.Geometry.Frame.World;
      }

      IPlane facePlane = face.GetGeometry<IPlane>();
      IPlane actualplane = AnnotationOnPlaneFrame.GetPlanarParent(this).Plane;

      if (circularPattern == null && datumFeatures == null)
      {
        IPlane xPlane = faceX.GetGeometry<IPlane>();
        IPlane yPlane = faceY.GetGeometry<IPlane>();
        // Each reference plane cuts the hole face plane in a line, and the origin is the point
        // where the two lines intersect. The success flag of TryIntersectLines is not checked.
        ILine xLine = facePlane.Intersect(xPlane);
        ILine yLine = facePlane.Intersect(yPlane);
        Point3D origin;
        CurvesHelper.TryIntersectLines(xLine, yLine, out origin);
        // The axes point opposite the outward normals of the reference faces.
        Direction xDir = -FaceGeometry.Normal(faceX.ModelerFace);
        Direction yDir = -FaceGeometry.Normal(faceY.ModelerFace);
        bool negatedX = false;
        bool negatedY = false;
        // The axis is flipped when its projection onto the sheet's DirX disagrees in sign with the
        // origin's AxisX. For example, a projection of -0.7 with AxisX = 5 flips it, and so does a
        // projection of 0.7 with AxisX = -5. An AxisX of exactly 0 never flips.
        if (Accuracy.LengthIsNegative(xDir.UnitVector.GetProjection(actualplane.DirX)) && RectangularCoordinateOrigin.AxisX > 0d ||
            !Accuracy.LengthIsNegative(xDir.UnitVector.GetProjection(actualplane.DirX)) && RectangularCoordinateOrigin.AxisX < 0d)
        {
          xDir = -xDir;
          negatedX = true;
        }
        if (Accuracy.LengthIsNegative(yDir.UnitVector.GetProjection(actualplane.DirY)) && RectangularCoordinateOrigin.AxisY > 0d ||
            !Accuracy.LengthIsNegative(yDir.UnitVector.GetProjection(actualplane.DirY)) && RectangularCoordinateOrigin.AxisY < 0d)
        {
          yDir = -yDir;
          negatedY = true;
        }

        // The flip flags are recorded first because the sheet plane is not re-evaluated for the
        // master geometry. The same negations are re-applied to the master normals.
        if (inPartSpace)
        {
          INominalFaceOcc occ = face as INominalFaceOcc;
          if (occ != null)
          {
            face = occ.Master;
          }
          INominalFaceOcc xOcc = faceX as INominalFaceOcc;
          if (xOcc != null)
          {
            faceX = xOcc.Master;
          }
          INominalFaceOcc yOcc = faceY as INominalFaceOcc;
          if (yOcc != null)
          {
            faceY = yOcc.Master;
          }
          facePlane = face.GetGeometry<IPlane>();
          xPlane = faceX.GetGeometry<IPlane>();
          yPlane = faceY.GetGeometry<IPlane>();
          xLine = facePlane.Intersect(xPlane);
          yLine = facePlane.Intersect(yPlane);
          CurvesHelper.TryIntersectLines(xLine, yLine, out origin);
          xDir = -FaceGeometry.Normal(faceX.ModelerFace);
          if (negatedX)
          {
            xDir = -xDir;
          }
          yDir = -FaceGeometry.Normal(faceY.ModelerFace);
          if (negatedY)
          {
            yDir = -yDir;
          }
        }

        return new Frame(origin, xDir, yDir);
      }
      else if (circularPattern != null)
      {
        ICircle circle;
        // If no circle can be made from the pattern, the face plane's own frame is returned.
        if (!CircularPatternHelper.TryMakeCircle(circularPattern, out circle))
        {
          return new Frame(facePlane.Origin, facePlane.DirX, facePlane.DirY);
        }
        Point3D origin = circle.Origin;
        Direction xDir = actualplane.DirX;
        Direction yDir = actualplane.DirY;
        // Here xDir is the sheet's own DirX, whose projection onto itself is positive. The test
        // therefore reduces to flipping when AxisX is below zero, and likewise for Y.
        if (Accuracy.LengthIsNegative(xDir.UnitVector.GetProjection(actualplane.DirX)) && RectangularCoordinateOrigin.AxisX > 0d ||
            !Accuracy.LengthIsNegative(xDir.UnitVector.GetProjection(actualplane.DirX)) && RectangularCoordinateOrigin.AxisX < 0d)
        {
          xDir = -xDir;
        }
        if (Accuracy.LengthIsNegative(yDir.UnitVector.GetProjection(actualplane.DirY)) && RectangularCoordinateOrigin.AxisY > 0d ||
            !Accuracy.LengthIsNegative(yDir.UnitVector.GetProjection(actualplane.DirY)) && RectangularCoordinateOrigin.AxisY < 0d)
        {
          yDir = -yDir;
        }
        // In part space, only the circle centre is recomputed from the master pattern. The axes
        // remain the sheet directions chosen above.
        if (inPartSpace)
        {
          INominalFaceOcc occ = face as INominalFaceOcc;
          if (occ != null)
          {
            face = occ.Master;
          }
          IPatternOcc cOcc = circularPattern as IPatternOcc;
          if (cOcc != null)
          {
            circularPattern = cOcc.Master;
          }
          facePlane = face.GetGeometry<IPlane>();
          if (!CircularPatternHelper.TryMakeCircle(circularPattern, out circle))
          {
            return new Frame(facePlane.Origin, facePlane.DirX, facePlane.DirY);
          }
          origin = circle.Origin;
        }

        return new Frame(origin, xDir, yDir);
      }
      else if (datumFeatures != null)
      {
        List<IPlane> planes;
        // If no datum reference frame can be derived from the face plane and datums, the face
        // plane's frame is returned.
        if (!GDTExtensions.TryGetDatumReferenceFrame(facePlane, datumFeatures, out planes))
        {
          return new Frame(facePlane.Origin, facePlane.DirX, facePlane.DirY);
        }
        // Of planes[1] and planes[2], the one whose normal is more closely aligned with the
        // sheet's DirX supplies the X axis. For example, absolute dot products of 0.9 for
        // planes[1] and 0.1 for planes[2] set swap, so planes[1] becomes xPlane.
        bool swap = Math.Abs(Vector.Dot(actualplane.DirX, planes[1].Direction)) > Math.Abs(Vector.Dot(actualplane.DirX, planes[2].Direction));
        IPlane xPlane = swap ? planes[1] : planes[2];
        IPlane yPlane = swap ? planes[2] : planes[1];

        ILine xLine = facePlane.Intersect(xPlane);
        ILine yLine = facePlane.Intersect(yPlane);
        Point3D origin;
        CurvesHelper.TryIntersectLines(xLine, yLine, out origin);
        Direction xDir = -xPlane.Direction;
        Direction yDir = -yPlane.Direction;
        bool negatedX = false;
        bool negatedY = false;

        if (Accuracy.LengthIsNegative(xDir.UnitVector.GetProjection(actualplane.DirX)) && RectangularCoordinateOrigin.AxisX > 0d ||
            !Accuracy.LengthIsNegative(xDir.UnitVector.GetProjection(actualplane.DirX)) && RectangularCoordinateOrigin.AxisX < 0d)
        {
          xDir = -xDir;
          negatedX = true;
        }
        if (Accuracy.LengthIsNegative(yDir.UnitVector.GetProjection(actualplane.DirY)) && RectangularCoordinateOrigin.AxisY > 0d ||
            !Accuracy.LengthIsNegative(yDir.UnitVector.GetProjection(actualplane.DirY)) && RectangularCoordinateOrigin.AxisY < 0d)
        {
          yDir = -yDir;
          negatedY = true;
        }

        if (inPartSpace)
        {
          INominalFaceOcc occ = face as INominalFaceOcc;
          if (occ != null)
          {
            face = occ.Master;
          }
          // Masters are substituted only when both datums are occurrences. Otherwise the original
          // datum features are passed on unchanged.
          List<IDatumFeatureOcc> datumOccs = new List<IDatumFeatureOcc>(new IDatumFeatureOcc[2] { datumFeatures[0] as IDatumFeatureOcc, datumFeatures[1] as IDatumFeatureOcc });
          if (datumOccs[0] != null && datumOccs[1] != null)
          {
            datumFeatures = new List<IDatumFeature>(new IDatumFeature[2] { datumOccs[0].Master, datumOccs[1].Master });
          }
          facePlane = face.GetGeometry<IPlane>();
          if (!GDTExtensions.TryGetDatumReferenceFrame(facePlane, datumFeatures, out planes))
          {
            return new Frame(facePlane.Origin, facePlane.DirX, facePlane.DirY);
          }
          swap = Math.Abs(Vector.Dot(actualplane.DirX, planes[1].Direction)) > Math.Abs(Vector.Dot(actualplane.DirX, planes[2].Direction));
          xPlane = swap ? planes[1] : planes[2];
          yPlane = swap ? planes[2] : planes[1];

          xLine = facePlane.Intersect(xPlane);
          yLine = facePlane.Intersect(yPlane);
          CurvesHelper.TryIntersectLines(xLine, yLine, out origin);
          xDir = -xPlane.Direction;
          if (negatedX)
          {
            xDir = -xDir;
          }
          yDir = -yPlane.Direction;
          if (negatedY)
          {
            yDir = -yDir;
          }
        }

        return new Frame(origin, xDir, yDir);
      }
      else
      {
        return OblaLio.Geometry.Frame.World;
      }
    }

    /// <summary>
    /// Rebuilds the hole groups and synchronises Definition.Labels and the hole label handles with
    /// them. Features come from the circular edges of the planar hole faces. Consecutive features
    /// with equal radius that CompareRadiusAndNominalHole reports as equal share a group; each new
    /// group takes the next letter from LabelGenerator.
    /// </summary>
    private List<ISimilarlyShapedFeatures> MakeHoleChart()
    {
      List<ISimilarlyShapedFeatures> holeChart = new List<ISimilarlyShapedFeatures>();
      try
      {
        disableLayoutUpdate = true;
        // Step 1: Generate labels, which is the diameter for now
        LabelGenerator labelTable = new LabelGenerator();
        // The groups are built in the order this list returns. Grouping only compares against the
        // current group, so equal holes that are not adjacent start a new group with a new letter.
        List<IHoleTableFeature> holeTableFeatures = HoleTableFeature.MakeHoleTableFeatures(this, FaceObjectsForHoleTable);

        // gather the labels used in the definition
        List<HoleTableLabel> modifiedLabels = new List<HoleTableLabel>();
        // This is the definition's own list, and all edits below change it in place.
        IList<IHoleTableLabel> oldLabels = Definition.Labels;

        // Step 2: group same sized features into a similar hole group, make labels for them
        SimilarlyShapedFeatures currentHoleGroup = null;
        IUnits primaryUnits;
        IUnits gddUnits;
        DimensionTextHelper.GetDimensionDisplayUnits(null, this, out primaryUnits, out gddUnits);

        foreach (var currentHoleTableFeature in holeTableFeatures)
        {
          bool makeNewGroup = currentHoleGroup == null;
          if (!makeNewGroup)
          {
            IHoleTableFeature output = currentHoleGroup.HoleTableFeatures[0];
            // A group is compared through its first feature only.
            bool isSameSize = Accuracy.EqualLengths(output.RadiusInPartSpace, currentHoleTableFeature.RadiusInPartSpace);
            if (!isSameSize)
            {
              makeNewGroup = true;
            }
            else if(HoleTableFeature.CompareRadiusAndNominalHole(output, currentHoleTableFeature) != 0)
            {
              makeNewGroup = true;
            }
          }
          if (makeNewGroup)
          {
            INominalHole hole = currentHoleTableFeature.GetNominalHole;
            string holeCallout;
            if(hole != null)//simple hole
            {
              holeCallout = FormatHoleCallout(new NominalHoleCreationInfo(hole), primaryUnits);
            }
            else//nonsimple callout label
            {
              // Features without a nominal hole get a plain callout: the diameter prefix followed
              // by twice the radius, formatted in the primary units.
              holeCallout = string.Concat(DimensionPrefixTextReference.DimensionString, Length.Format(currentHoleTableFeature.RadiusInPartSpace * 2, primaryUnits, true));
            }
            currentHoleGroup = new SimilarlyShapedFeatures(this, labelTable.Next, holeCallout);
            holeChart.Add(currentHoleGroup);
          }
          currentHoleGroup.HoleTableFeatures.Add(currentHoleTableFeature);

          IHoleTableLabel pairedOldLabel = null;
          // The hole label is the group letter followed by the feature's 1-based position in its
          // group. For example, the third hole added to group B becomes "B3".
          string holeString = string.Concat(currentHoleGroup.Label, currentHoleGroup.HoleTableFeatures.Count);
          bool newLabel = true;
          foreach (IHoleTableLabel label in oldLabels)
          {
            if (label.CreatedFrom(currentHoleTableFeature))
            {
              newLabel = false;
              pairedOldLabel = label;
              // A customised label keeps its text and is only repositioned. Otherwise its text is
              // replaced with the new hole label.
              if (label.LabelWasCustomized)
              {
                break;
              }
              label.Label.DeleteAll();
              label.Label.InsertText(1, holeString);
              break;
            }
          }
          if (newLabel)
          {
            HoleTableLabel holeLabel = new HoleTableLabel(Definition, holeString, currentHoleTableFeature.FeatureMonikers, Point3D.Origin);
            modifiedLabels.Add(holeLabel);
            pairedOldLabel = holeLabel;
          }

          // The label is placed along its stored direction, at the hole radius plus its stored
          // distance from the feature origin, and then mapped to sheet space. For example, a
          // radius of 2 and a distance of 3 put it 5 units from the centre.
          Point3D origin = TransformFromModel * (currentHoleTableFeature.Origin + (currentHoleTableFeature.Radius + pairedOldLabel.Distance) * pairedOldLabel.Direction);
          origin.Z = 0.0; // this has to be set to zero to keep the line curve on the sheet.
          pairedOldLabel.Label.Origin = origin;
        }

        // New labels are appended only after the loop, so the pairing search above sees only
        // labels that existed before this build.
        foreach (HoleTableLabel label in modifiedLabels)
        {
          oldLabels.Add(label);
        }

        // A label is an orphan when no feature in any group was created from it, and orphans are
        // removed from the definition.
        List<IHoleTableLabel> orphanLabels = new List<IHoleTableLabel>();
        foreach (IHoleTableLabel label in oldLabels)
        {
          bool createdFrom = true;
          foreach (ISimilarlyShapedFeatures hole in holeChart)
          {
            foreach (IHoleTableFeature cur in hole.HoleTableFeatures)
            {
              if (label.CreatedFrom(cur))
              {
                createdFrom = false;
                break;
              }
            }
            if (!createdFrom)
            {
              break;
            }
          }
          if (createdFrom)
          {
            orphanLabels.Add(label);
          }
        }

        foreach (IHoleTableLabel l in orphanLabels)
        {
          oldLabels.Remove(l);
        }

        // now properly order the labels so the are in the same order as the holes in the chart
        List<IHoleTableLabel> orderedLabels = new List<IHoleTableLabel>();
        // Labels are reordered to follow the feature order. For each feature, the first matching
        // label is taken.
        foreach (IHoleTableFeature cur in holeTableFeatures)
        {
          foreach (IHoleTableLabel label in oldLabels)
          {
            if (label.CreatedFrom(cur))
            {
              orderedLabels.Add(label);
              break;
            }
          }
        }

        // gather the ids of the labels to update the hole label leaders
        List<ulong> labelIds = new List<ulong>();
        // The definition list is cleared and refilled in place, so anything holding that list sees
        // the new order.
        oldLabels.Clear();
        foreach (IHoleTableLabel label in orderedLabels)
        {
          oldLabels.Add(label);
          labelIds.Add(label.Id);
        }

        // remove any holeTableHoleLabelHandles that no longer have a label associate to it.
        List<HoleTableHoleLabelHandle> handlesToRemove = new List<HoleTableHoleLabelHandle>();
        // Handles whose label id disappeared are removed. A new handle is then created for each
        // label id that has none, so there ends up one handle per surviving label.
        List<ulong> validHandles = new List<ulong>();
        foreach(HoleTableHoleLabelHandle holeLableHandle in holeTableHoleLabelHandles)
        {
          if(!labelIds.Contains(holeLableHandle.LableId))
          {
            handlesToRemove.Add(holeLableHandle);
          }
          else
          {
            validHandles.Add(holeLableHandle.LableId);
          }
        }
        foreach(HoleTableHoleLabelHandle holeLableHandle in handlesToRemove)
        {
          holeTableHoleLabelHandles.Remove(holeLableHandle);
        }
        // update or add new handles
        foreach(ulong labelId in labelIds)
        {
          if(!validHandles.Contains(labelId))
          {
            holeTableHoleLabelHandles.Add(new HoleTableHoleLabelHandle(this, labelId));
          }
        }
      }
      finally
      {
        // re-enable layout updates
        disableLayoutUpdate = false;
      }
      return holeChart;
    }

    // create callout string
    public static string FormatHoleCallout(NominalHoleCreationInfo holeInfo, IUnits primaryUnits, IDimension dimension = null)
    {
      // Builds the multi-line callout text for a hole. It is made of an optional tap line, the
      // drill size or diameter (with dimension tolerances when given), the depth or a through
      // marker, and optional counterbore and countersink lines. Strings come from resources and
      // formatting helpers in the primary units.
      string seperator = GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.DEPTH);

      string holeCallout = string.Empty;

      bool isTap = false;
      double? tapDepth = holeInfo.TapDepth;
      // A tap line is written only when a tap depth, a fastener name and a series name are all
      // present. A positive tap depth is shown after the depth symbol; otherwise the hole depth is
      // shown if there is one, or else the through text. The line ends with a newline and the tap
      // drill prefix.
      if(tapDepth.HasValue && !string.IsNullOrWhiteSpace(holeInfo.FastenerName) && !string.IsNullOrWhiteSpace(holeInfo.SeriesName))
      {
        holeCallout = string.Concat(holeCallout, holeInfo.FastenerName.Replace(" ", null), " ", holeInfo.SeriesName, tapDepth.Value > 0.0 ? string.Concat(" ", seperator, Length.Format(tapDepth.Value, primaryUnits, true)) :
                      holeInfo.HoleDepth.HasValue ? string.Concat(" ", seperator, Length.Format(holeInfo.HoleDepth.Value, primaryUnits, true)) : string.Concat(" ", Properties.Resources.Thru), "\n", Properties.Resources.TapDrill, " ");
        isTap = true;
      }

      bool isDefaultDesignatedDimension = false;
      string preToleranceValue = string.Empty;
      string valueAndToleranceString = string.Empty;
      string upperToleranceValue = string.Empty;
      string plusMinus = string.Empty;
      string lowerToleranceValue = string.Empty;
      // Tolerance strings come from the dimension only when its tolerance type is one of the four
      // alpha types listed. Only if that call succeeds do they replace the plain drill and
      // diameter values below.
      if (dimension != null)
      {
        DimensionTolerance dimTolerance = dimension.Tolerance;
        // For the dual tolerance enums, check against the alpha since they include the beta.
        if (dimTolerance.Type == DimensionToleranceType.LimitAlpha || dimTolerance.Type == DimensionToleranceType.DeviationAlpha || dimTolerance.Type == DimensionToleranceType.FitAlpha || dimTolerance.Type == DimensionToleranceType.FitSymDeviationAlpha)
        {
          IDetailSettings settings = DetailSettingsHelper.GetSettings(dimension);
          bool alphaIsPrimary;
          if (DimensionTextReference.GetDimensionValueAndToleranceStrings(dimension, dimTolerance, dimTolerance.Type, StandardDimensionGeometryProvider.Instance, primaryUnits, settings, false, false, false, false, true,
                                                                          out preToleranceValue, out valueAndToleranceString, out plusMinus, out upperToleranceValue, out lowerToleranceValue, out alphaIsPrimary))
          {
            isDefaultDesignatedDimension = true;
          }
        }
      }

      // A blank drill size becomes null, so no drill entry is written. The table lookup still runs
      // and then reports no diameter.
      string dieAndTap = GetDrillSizeLabel(holeInfo);
      string toleranceLabel;
      bool printMetric;
      bool gotDiameter = DrillSizeTable.TryGetDrillDisplayDiameter(dieAndTap, primaryUnits, out toleranceLabel, out printMetric);
      if (dieAndTap != null)
      {
        if (isDefaultDesignatedDimension)
        {
          // This branch runs only when printMetric is set and the primary units are metric; the
          // drill size is then replaced by the tolerance text. Tracing the rules: a non-empty
          // value string gives pre plus that string; an empty pre gives "upper/lower"; an empty
          // lower gives pre, the PLUS_MINUS symbol, then upper; otherwise the result is pre, a
          // space, then "upper/lower".
          if (printMetric)
          {
            if(!printMetric || primaryUnits.IsMetric)
            {
              dieAndTap = preToleranceValue;
              if (string.IsNullOrEmpty(valueAndToleranceString))
              {
                if(dieAndTap == "")
                {
                  dieAndTap = string.Concat(upperToleranceValue, "/", lowerToleranceValue);
                }
                else if(lowerToleranceValue == "")
                {
                  dieAndTap = string.Concat(dieAndTap, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS_MINUS), upperToleranceValue);
                }
                else
                {
                  dieAndTap = string.Concat(dieAndTap, " ", upperToleranceValue, "/", lowerToleranceValue);
                }
              }
              else
              {
                dieAndTap = string.Concat(dieAndTap, valueAndToleranceString);
              }
            }
          }
        }
        // The drill prefix is left out when a tap line was written, because the tap drill prefix
        // already ends that line.
        holeCallout = String.Concat(holeCallout, isTap ? "" : String.Concat(Properties.Resources.Drill, " "), dieAndTap);
      }
      // The table diameter is added in parentheses with the diameter prefix, except when
      // printMetric is set and the units are metric. The tolerance text follows the same
      // composition rules as above, with the value string checked first.
      if (gotDiameter)
      {
        if (!printMetric || (printMetric && !primaryUnits.IsMetric))
        {
          if (isDefaultDesignatedDimension)
          {
            toleranceLabel = preToleranceValue;
            if (!string.IsNullOrEmpty(valueAndToleranceString))
            {
              toleranceLabel = string.Concat(toleranceLabel, valueAndToleranceString);
            }
            else if (toleranceLabel == "")
            {
              toleranceLabel = string.Concat(upperToleranceValue, "/", lowerToleranceValue);
            }
            else if (lowerToleranceValue == "")
            {
              toleranceLabel = string.Concat(toleranceLabel, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS_MINUS), upperToleranceValue);
            }
            else
            {
              toleranceLabel = string.Concat(toleranceLabel, " ", upperToleranceValue, "/", lowerToleranceValue);
            }
          }
          holeCallout = string.Concat(holeCallout, " (", DimensionPrefixTextReference.DimensionString, toleranceLabel, ")");
        }
      }
      else
      {
        // Without a table diameter, the hole diameter itself is formatted and written with the
        // diameter prefix, without parentheses.
        toleranceLabel = Length.Format(holeInfo.HoleDiameter, primaryUnits, true);
        if (!printMetric || (printMetric && !primaryUnits.IsMetric))
        {
          if (isDefaultDesignatedDimension)
          {
            toleranceLabel = preToleranceValue;
            if (string.IsNullOrEmpty(valueAndToleranceString))
            {
              if (toleranceLabel == "")
              {
                toleranceLabel = string.Concat(upperToleranceValue, "/", lowerToleranceValue);
              }
              else if (lowerToleranceValue == "")
              {
                toleranceLabel = string.Concat(toleranceLabel, GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.PLUS_MINUS), upperToleranceValue);
              }
              else
              {
                toleranceLabel = string.Concat(toleranceLabel, " ", upperToleranceValue, "/", lowerToleranceValue);
              }
            }
            else
            {
              toleranceLabel = string.Concat(toleranceLabel, valueAndToleranceString);
            }
          }
        }
        holeCallout = string.Concat(holeCallout, DimensionPrefixTextReference.DimensionString, toleranceLabel);
      }

      double? depthToShoulder = holeInfo.DepthToShoulder;
      // A shoulder depth is shown after the depth symbol. Otherwise the through text is added when
      // there is no tap depth or the tap depth is positive; a tap depth of exactly 0 adds nothing
      // here.
      holeCallout = string.Concat(holeCallout, depthToShoulder.HasValue ? string.Concat(" ", seperator, Length.Format(depthToShoulder.Value, primaryUnits, true)) :
                                                                          (!tapDepth.HasValue || tapDepth.Value > 0.0 ? string.Concat(" ", Properties.Resources.Thru) : string.Empty));
      // The counterbore goes on its own line as the symbol, a space and the diameter, followed by
      // the depth when one is set.
      if (holeInfo.CounterboreDiameter != null)
      {
        holeCallout = string.Concat(holeCallout, "\n", GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.COUNTERBORE), " ", DimensionPrefixTextReference.DimensionString, Length.Format(holeInfo.CounterboreDiameter.Value, primaryUnits, true),
                                               holeInfo.CounterboreDepth != null ? String.Concat(seperator, Length.Format(holeInfo.CounterboreDepth.Value, primaryUnits, true)) : null);
      }
      // The countersink goes on its own line as the symbol and the diameter, followed by "X" and
      // the angle when an angle is set.
      if (holeInfo.CountersinkDiameter != null)
      {
        holeCallout = string.Concat(holeCallout, "\n", GDTSymbolUnicodeHelper.GetGDTString(GDTSymbolUnicode.COUNTERSINK), DimensionPrefixTextReference.DimensionString, Length.Format(holeInfo.CountersinkDiameter.Value, primaryUnits, true),
                                                     holeInfo.CountersinkAngle != null ? String.Concat("X", Angle.Format(holeInfo.CountersinkAngle.Value, primaryUnits)) : null);
      }
      return holeCallout;
    }

    static string GetDrillSizeLabel(NominalHoleCreationInfo holeInfo)
    {
      if(string.IsNullOrWhiteSpace(holeInfo.DrillSize))
      {
        return null;
      }
      return holeInfo.DrillSize;
    }

    /// <summary>
    /// Yields only the circular edges of planar hole faces. Each face's edges are returned in the
    /// order Faces gives them.
    /// </summary>
    private IEnumerable<IEvaluation> FaceObjectsForHoleTable
    {
      get
      {
        foreach (INominalFace face in Faces)
        {
          if(FaceGeometry.IsPlanar(face.ModelerFace))
          {
            foreach (INominalEdge edge in face.Edges)
            {
              if (edge.IsGeometry<ICircle>())
              {
                yield return edge;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Produces labels A through Z, then AA, AB and so on, in the style of spreadsheet column
    /// names. Each entry of label is one letter index from 0 to 25, with the least significant
    /// letter at index 0.
    /// </summary>
    class LabelGenerator
    {
      List<int> label = new List<int>();
      int utf32A = char.ConvertToUtf32("A", 0);

      internal LabelGenerator()
      {
        // The counter is seeded with -1 so that the first Next call increments it to 0 and returns
        // "A".
        label.Add(-1);
      }

      internal string Next
      {
        get
        {
          string newLabel = string.Empty;
          // This loop increments with carry. After "Z" ([25]), the digit wraps to 0 and a new 0
          // digit is appended, giving "AA". After "AZ" ([25,0]), the carry turns it into [0,1],
          // giving "BA". After "ZZ", the result becomes "AAA".
          for (int i = 0; i < label.Count; i++)
          {
            label[i]++;
            if (label[i] != 26)
            {
              break;
            }
            label[i] = 0;
            if (i == label.Count - 1)
            {
              label.Add(0);
              break;
            }
          }
          // Letters are emitted from the most significant index down, so [1,0] reads as "AB".
          for (int i = label.Count - 1; i > -1; i--)
          {
            newLabel += char.ConvertFromUtf32(label[i] + utf32A);
          }
          return newLabel;
        }
      }
    }

    #endregion
  }
}
