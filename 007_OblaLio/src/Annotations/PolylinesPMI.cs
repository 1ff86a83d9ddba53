/*
 * Holds a PMI annotation made of free 3D polylines, whose point lists live in its definition and
 * are reached through Polylines. Two lazily built caches sit on that data: CollectionOfPolylines,
 * an array copy of the polylines, and planeBox, their extent in the annotation plane, which is
 * built from that copy. Both caches are dropped whenever Polylines is assigned or Update runs, so
 * the next read rebuilds them from the current definition. SetFrame moves the points into a new
 * frame, and Frame otherwise defaults to the bounding-box centre. Connect points, text properties,
 * trimmed curves and the scene box are empty or report no result.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using OblaLio;
using Line = OblaLio.Geometry.Line;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
  public class PolylinesPMI : Annotation, IPolylinesPMI
  {
    #region Constructors
    /// <summary>
    /// Builds a definition under the parent's definition and returns its evaluation in the parent's
    /// context; the as-cast yields null if that evaluation is not a PolylinesPMI.
    /// </summary>
    public static IPolylinesPMI Create(IEvaluation parent, string name, List<List<Point3D>> polylines)
    {
      Argument.IsNotNull("parent", parent);
      PolylinesPMIDef def = new PolylinesPMIDef(parent.Definition, name, polylines);
      return def.GetEvaluation(parent.Context) as PolylinesPMI;
    }

    protected internal PolylinesPMI(IEvalContext context, IPolylinesPMIDef def)
      : base(context, def, false)
    {
    }
    #endregion

    #region Properties

    /// <summary>
    /// Null means the plane box must be rebuilt on the next PlaneBox read.
    /// </summary>
    private BoxUV? planeBox = null;

    public override BoxUV PlaneBox
    {
      get
      {
        if (planeBox == null)
        {
          Box box = Box.Empty;

          // Each consecutive point pair adds one segment box, so a three-point polyline
          // contributes two boxes and a single-point polyline contributes none.
          foreach (List<Point3D[]> list in CollectionOfPolylines)
            foreach (Point3D[] polyline in list)
              for (int i = 0; i < polyline.Length - 1; i++)
                box = Box.Unite(box, new Box(new Point3D[] { polyline[i], polyline[i + 1] }));

          // The united model-space box is moved into plane coordinates, and only its X and Y
          // ranges are kept for the UV box; Z is dropped.
          box = TransformFromModel * box;

          planeBox = new BoxUV(new Interval(box.Min.X, box.Max.X), new Interval(box.Min.Y, box.Max.Y));
        }

        return planeBox.Value;
      }
    }

    /// <summary>
    /// Adjusts the frame for this annotation by transforming its polylines from the current frame into the target frame.
    /// </summary>
    /// <param name="frame">Represents the annotation's plane.</param>
    /// <param name="selectionEps">Not used.</param>
    public override void SetFrame(IFrame frame, double? selectionEps)
    {
      // The matrix is taken from the current Frame, so it has to be built before Frame is
      // reassigned at the end.
      Matrix m = Matrix.CreateTransformFromFrameToFrame(Frame, frame);
      // Here we transformed the polylines.
      List<List<Point3D>> tempList = new List<List<Point3D>>();
      foreach (List<Point3D> polyline in this.Polylines)
      {
        List<Point3D> polylineTemp = new List<Point3D>();
        foreach (Point3D p in polyline)
        {
          polylineTemp.Add(m * p);
        }
        tempList.Add(polylineTemp);
      }
      // Assigning through the Polylines setter writes the moved points to the definition and
      // clears both caches.
      this.Polylines = tempList;
      Frame = frame;
    }

    public override IFrame Frame
    {
      get
      {
        CheckUpdate();
        // With no cached frame, the origin is the centre of the untransformed bounding box; the
        // axes are world X and Y unless the parent is a datum, whose plane axes are used instead.
        if (cachedFrame == null)
        {
          Box box = this.GetBoundingBox(Matrix.Identity);
          if (!(this.Parent is IDatum))
            cachedFrame = new Frame(box.Center, Direction.DirX, Direction.DirY);
          else
            cachedFrame = new Frame(box.Center, ((IDatum)Parent).Plane.DirX, ((IDatum)Parent).Plane.DirY);
        }

        return cachedFrame;
      }
      // Only the inherited cached frame changes here; the polylines are not moved, which is why
      // SetFrame transforms them first.
      set { cachedFrame = value; }
    }

    /// <summary>
    /// No connect points exist, so each TryEvaluate and disambiguation method below returns false
    /// with a default output.
    /// </summary>
    public override IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
    {
      get { return new IAnnotationConnectPointTag[0]; }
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

    public ICollection<ITrimmedCurve> TrimmedCurves
    {
      get { return new List<ITrimmedCurve>(); }
    }

    #endregion


    #region Methods

    /// <summary>
    /// Polylines carry no text, so font and paragraph lookups report false and their setters do
    /// nothing.
    /// </summary>
    public bool TryGetFontProperties(out IFontProperties fontProperties)
    {
      fontProperties = null;
      return false;
    }

    public void SetFontProperties(IFontProperties fontProperties)
    {
    }

    public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
    {
      paragraphProperties = null;
      return false;
    }

    public void SetParagraphProperties(IParagraphProperties paragraphProperties)
    {
    }


    #endregion

    #region IAnnotationOriginal members

    public override void UpdateAnnotationLayout()
    {
      this.Update();
    }

    #endregion

    #region IBounded Members

    public override Box GetBoundingBox(Matrix transf, double extension)
    {
      // Every point of every polyline goes into one list, so the box spans all vertices.
      IList<Point3D> pts = new List<Point3D>();
      foreach(var list in this.Polylines)
        CollectionHelper.AddRange<Point3D>(pts, list);
      Box box = new Box(pts);

      // The extension is applied before the transform, so it is in model units; the overload below
      // passes zero.
      return transf * box.Inflate(extension);
    }

    public override Box GetBoundingBox(Matrix transf)
    {
      return GetBoundingBox(transf, 0);
    }

    #endregion

    #region IBounded2 Members

    public override Box GetSceneBox(Matrix transf)
    {
      return Box.Empty;
    }

    #endregion

    #region IScaledDetailSettings

    public override void ScaleViewSpaceValues(double scale, bool force)
    {
    }

    #endregion

    #region IHasMoniker<IPolylinesPMI> Members

    public IMoniker<IPolylinesPMI> GetTargetMoniker(IEvalContext sourceContext)
    {
      return GetMoniker<IPolylinesPMI>(sourceContext);
    }

    public new IMoniker<IPolylinesPMI> Moniker
    {
      get { return GetMoniker<IPolylinesPMI>(Context); }
    }

    #endregion

    #region IHasDefinition<IPolylinesPMIDef> Members

    public new IPolylinesPMIDef Definition
    {
      get { return (IPolylinesPMIDef)base.Definition; }
    }

    #endregion

    #region IEvaluationOriginal Members

    public new void RecordUpdateState(IUpdateState state)
    {
      base.RecordUpdateState(state);
      // The effective units evaluation's update state is recorded next to the base state whenever
      // one is found.
      IObjectUnits eval = DocumentUnitHelper.GetEffectiveUnitsEval(this);
      if (eval != null)
        state.AddState(eval.UpdateState);
    }

    /// <summary>
    /// Updates the evaluation and drops the cached polyline arrays.
    /// </summary>
    public new void Update()
    {
      base.Update();
      collectionOfPolylines = null;
      planeBox = null;
    }
    #endregion

    public override IList<TChild> GetChildren<TChild>()
    {
       EvalArgument.IsNotDeleted("this", this);

      // The base children are copied into a new list, and that copy is returned; no children are
      // added here.
      List<TChild> results = new List<TChild>(base.GetChildren<TChild>());

      CheckUpdate();

      return results;
    }

    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      // The instance must be an ITransformInstance, otherwise the cast throws
      // InvalidCastException.
      return new PolylinesPMIOcc((ITransformInstance)instance, this);
    }


    #region IPolylinesPMIConfig implementation

    public string Name
    {
      get { return this.Definition.Name; }
    }

    public List<List<Point3D>> Polylines 
    {
      get { return this.Definition.Polylines; }
      // Both derived caches are cleared so their next reads rebuild from the new lists.
      set { this.Definition.Polylines = value; collectionOfPolylines = null; planeBox = null; }
    }

    private List<List<Point3D[]>> collectionOfPolylines = null;
    // must lead to the same geometry as Polylines
    public List<List<Point3D[]>> CollectionOfPolylines
    {
      get
      {
        if (collectionOfPolylines == null)
        {
          // All polylines go into the first and only inner list, each copied into its own array;
          // two polylines of 3 and 5 points give one inner list holding arrays of length 3 and 5.
          collectionOfPolylines = new List<List<Point3D[]>>();
          collectionOfPolylines.Add(new List<Point3D[]>());
          List<Point3D[]> temp = collectionOfPolylines[0];
          foreach (List<Point3D> polyline in Polylines)
          {
            Point3D[] arrayPoints = new Point3D[polyline.Count];
            polyline.CopyTo(arrayPoints);
            temp.Add(arrayPoints);
          }
        }
        return collectionOfPolylines;
      }
    }

    public Dictionary<string, byte[]> SavedAttributes
    {
      get { return this.Definition.SavedAttributes; }
    } 
    

    #endregion IPolylinesPMIConfig implementation
  }
}
