/*
 * Represents a scripted selection of one face, edge, wire curve or curve point, optionally pinned
 * to a parameter position on it. Static Create overloads accept a document object, a smart
 * variable, a one-item selection or an IronPython tuple, reduce each to a document object plus up
 * to two doubles, and dispatch on the object's type to a subclass. Each subclass stores its own u
 * or u,v and evaluates geometry on demand. The base keeps the object and the raw parameter array
 * for Items, GetParams, HasPoint and for pushing the selection to the active window.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IronPython.Runtime;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V17.Scripting.Selection
{
  public abstract class SelectionPoint : ISelection, OblaLio.IScriptSelectionBase
  {
    #region Fields
    private readonly IDocObject _docObject;
    private readonly double?[] _params;
    /// <summary>
    /// Exact runtime types accepted as tuple parameters; bool, char and every other type are
    /// rejected.
    /// </summary>
    private readonly static HashSet<Type> NumericTypes = new HashSet<Type> { typeof(double), typeof(int), typeof(float), typeof(long), typeof(byte), typeof(short), typeof(uint), typeof(ulong), typeof(ushort), typeof(sbyte), typeof(decimal) };
    #endregion
    #region Properties
    /// <summary>
    /// Gets the selection point.
    /// </summary>
    public abstract OblaLio.Api.V17.Geometry.Point Point { get; }
    #endregion


    #region ctor internal

    internal SelectionPoint(IDocObject docObject, double?[] parameters)
    {
      _docObject = docObject;
      _params = parameters;
    }
    #endregion

    #region creator

    public static PointSelectionPoint CreatePoint(ICurvePoint point)
    {
      if (point == null || point.IsDeleted)
        throw new EmptySelectionException();
      return new PointSelectionPoint(point);
    }

    public static EdgeSelectionPoint CreateEdge(IDesignEdge edge, double? uParameter)
    {
      if (edge == null || edge.IsDeleted)
        throw new EmptySelectionException();
      return new EdgeSelectionPoint(edge, uParameter);
    }

    public static CurveSelectionPoint CreateCurve(IWireCurve curve, double? uParameter)
    {
      if (curve == null || curve.IsDeleted)
        throw new EmptySelectionException();
      return new CurveSelectionPoint(curve, uParameter);
    }

    public static FaceSelectionPoint CreateFace(IDesignFace face, double? uParameter,  double? vParameter)
    {
      if (face == null || face.IsDeleted)
        throw new EmptySelectionException();
      return new FaceSelectionPoint(face, uParameter, vParameter);
    }

    /// <summary>
    /// Missing trailing parameters become null, so an edge created with no number has no point.
    /// Type tests run in the order edge, wire curve, face, curve point, and the first match wins; a
    /// curve point ignores any parameters. An edge given (0.3, 0.7) throws, a face given three
    /// numbers throws, and a face given one number keeps v null.
    /// </summary>
    public static SelectionPoint Create(IDocObject obj, params double[] parameters)
    {
      double? p1 = null;
      double? p2 = null;
      if (parameters.Length >= 1) p1 = parameters[0];
      if (parameters.Length >= 2) p2 = parameters[1];

      var edge = obj as IDesignEdge;
      if (edge != null)
      {
        if (p2 != null) throw new ArgumentException("Expecting single parameter (u) for edge SelectionPoints");
        return CreateEdge(edge, p1);
      }
      var curve = obj as IWireCurve;
      if (curve != null)
      {
        if (p2 != null) throw new ArgumentException("Expecting single parameter (u) for curve SelectionPoints");
        return CreateCurve(curve, p1);
      }
      var face = obj as IDesignFace;
      if (face != null)
      {
        if (parameters.Length > 2) throw new ArgumentException("Expecting exactly two parameters (u,v) for edge SelectionPoints");
        return CreateFace(face, p1, p2);
      }
      var curvePoint = obj as ICurvePoint;
      if (curvePoint != null)
      {
        return CreatePoint(curvePoint);
      }

      throw new ArgumentException("SelectionPoints can contain only faces, edges or curves.");
    }

    public static SelectionPoint Create(IScriptSmartVariable smartVariable, params double[] parameters)
    {
      // Only the smart variable's Item is used, and anything that is not a document object is
      // rejected.
      var docObj = smartVariable.Item as IDocObject;
      if (docObj == null)
        throw new ArgumentException("SelectionPoints can contain only faces, edges or curves.");
      return Create(docObj, parameters);
    }

    public static SelectionPoint Create(ISelection selection, params double[] parameters)
    {
      // Exactly one item is required; the parameters then apply to that item.
      if (selection.Items.Count != 1)
        throw new ArgumentException("SelectionPoint must contain exactly one face, edge or curve.");
      return Create(selection.Items.FirstOrDefault(), parameters);
    }

    public static SelectionPoint Create(PythonTuple tuple)
    {
      var doubs = new List<double>();
      for (var i = 1; i < tuple.Count; i++)
      {
        var o = tuple[i];
        if (o != null)
        {
          if (!NumericTypes.Contains(o.GetType()))
            throw new System.ArgumentException("Invalid tuple form. Expecting form (edge, u) or (face, u, v)");
          doubs.Add(Convert.ToDouble(o.ToString()));
        }
      }

      // The target is tried as a document object, then a smart variable, then a selection.
      var docObj = tuple[0] as IDocObject;
      if (docObj != null) return Create(docObj, doubs.ToArray());

      var smartVar = tuple[0] as IScriptSmartVariable;
      if (smartVar != null) return Create(smartVar, doubs.ToArray());

      var selection = tuple[0] as ISelection;
      if (selection != null) return Create(selection, doubs.ToArray());

      throw new System.ArgumentException("Invalid tuple form. Expecting form (edge, u) or (face, u, v)");
    }

    public static IList<SelectionPoint> CreateList(params PythonTuple[] tuples)
    {
      return tuples.Select(Create).ToList();
    }

    public static IList<ISelection> CreateSelectionList(params PythonTuple[] tuples)
    {
      var output = new List<ISelection>();
      foreach(var t in tuples)
      {
        // Tuples with parameters become SelectionPoints; a tuple of length one or zero is passed
        // to Selection.Create2 instead.
        if (t.Count > 1)
          output.Add(Create(t));
        else
          output.Add(Selection.Create2(t));
      }
      return output;
    }

    internal static IList<ISelection> CreateSelectionListFromPoints(ICollection<ISelectionPoint> points)
    {
      var output = new List<ISelection>();
      foreach(var point in points)
      {
        // Targets are tested as face, then edge, then sketch curve. When a refined point is
        // present it is projected onto the face or curve to recover its parameter, so the result
        // reproduces the picked spot; without one, the whole object is selected. Any other target
        // type becomes a plain selection of the wrapped object.
        var face = point.Target as INominalFace;
        if (face != null)
        {
          if (point.RefinedPoint == null)
            output.Add(Selection.Create(DesignFaceGeneral.Wrap(face)));
          else
          {
            var t = face.ModelerFace.ProjectPoint(point.RefinedPoint.Value);
            output.Add(Create(DesignFaceGeneral.Wrap(face), t.Param.U, t.Param.V));
          }
          continue;
        }

        var edge = point.Target as INominalEdge;
        if (edge != null)
        {
          if (point.RefinedPoint == null)
            output.Add(Selection.Create(DesignEdgeGeneral.Wrap(edge)));
          else
          {
            var t = edge.ModelerEdge.ProjectPoint(point.RefinedPoint.Value);
            output.Add(Create(DesignEdgeGeneral.Wrap(edge), t.Param));
          }
          continue;
        }

        var sketchCurve = point.Target as OblaLio.Sketch.ISketchCurve;
        if (sketchCurve != null)
        {
          if (point.RefinedPoint == null)
            output.Add(Selection.Create(DesignCurveGeneral.Wrap(sketchCurve)));
          else
          {
            var t = sketchCurve.TrimmedCurve.ProjectPoint(point.RefinedPoint.Value);
            output.Add(Create(DesignCurveGeneral.Wrap(sketchCurve), t.Param));
          }
          continue;
        }

         output.Add(Selection.Create(DocObjectGeneral.Wrap(point.Target)));
      }
      return output;
    }
    #endregion

    #region ISelection methods

    public ISelection Filter<T>()
    {
      return null;
    }

    public ICollection<IDocObject> Items
    {
      get { return _docObject.Collection(); }
    }

    public ICollection<T> GetItems<T>()
    {
        // The object is returned in a one-item collection only when it is of type T; otherwise the
        // result is an empty list.
        T test = _docObject is T ? (T)(object)_docObject : default(T);
        if (test == null) return new List<T>();
      return test.Collection();
    }
    #endregion

    public double?[] GetParams()
    {
      return _params;
    }

    /// <summary>
    /// Validity depends only on the object not being deleted, not on whether its parameters still
    /// lie on the geometry.
    /// </summary>
    public bool IsValid()
    {
      return !_docObject.IsDeleted;
    }

    public void SetActive()
    {
      // Replaces the active window's root selection with this selection's evaluations, on the main
      // thread.
      ScriptHelper.ExecuteScriptOnMainThread(() => InteractionWindow.ActiveWindow.RootContext.Selection = SelectionMethods.GetEvaluations(this));

    }

    public void AddToActive()
    {
      ScriptHelper.ExecuteScriptOnMainThread(() =>
      {
        // The union runs through a HashSet, so an evaluation that is already selected is not added
        // twice.
        var currentSelection = new HashSet<IEvaluation>(InteractionWindow.ActiveWindow.RootContext.Selection);
        currentSelection.UnionWith(SelectionMethods.GetEvaluations(this));
        InteractionWindow.ActiveWindow.RootContext.Selection = currentSelection;
      });
    }

    /// <summary>
    /// True when every stored parameter has a value. A curve point stores none, so All over the
    /// empty array gives true, while an edge created without u gives false.
    /// </summary>
    public bool HasPoint { get { return _params.All(p => p.HasValue); } }
  }

  public class PointSelectionPoint : SelectionPoint
  {
    #region Fields
    private readonly ICurvePoint _point;
    #endregion

    #region Properties

    /// <summary>
    /// Gets the item coordinates.
    /// </summary>
    public override OblaLio.Api.V17.Geometry.Point Point
    {
      get { return _point.Position; }
    }
    #endregion

    #region ctor

    /// <summary>
    /// No parameters are passed, so GetParams returns an empty array.
    /// </summary>
    internal PointSelectionPoint(ICurvePoint point)
      : base(point, new double?[0])
    {
      _point = point;
    }
    #endregion
  }

  public class EdgeSelectionPoint : SelectionPoint
  {
    #region Fields
    private readonly IDesignEdge _edge;
    private readonly double? _u;
    #endregion

    #region Properties

    /// <summary>
    /// Gets the item coordinates.
    /// </summary>
    public override OblaLio.Api.V17.Geometry.Point Point
    {
      get
      {
        // Without u there is nothing to evaluate, so the default point is returned instead of
        // throwing.
        if (_u == null)
          return default(OblaLio.Api.V17.Geometry.Point);
        return _edge.Shape.Geometry.Evaluate(_u.Value).Point;
      }
    }

    /// <summary>
    /// Gets the evaluation at the selection point.
    /// </summary>
    public OblaLio.Api.V17.Geometry.CurveEvaluation Evaluation
    {
      get
      {
        if (_u == null)
          return null;
        return _edge.Shape.Geometry.Evaluate(_u.Value);
      }
    }
    #endregion

    #region ctor

    internal EdgeSelectionPoint(IDesignEdge edge, double? u)
      : base(edge, new[] { u })
    {
      _edge = edge;
      _u = u;
    }
    #endregion
  }

  public class CurveSelectionPoint : SelectionPoint
  {
    #region Fields
    private readonly IWireCurve _curve;
    private readonly double? _u;
    #endregion

    #region Properties

    /// <summary>
    /// Gets the item coordinates.
    /// </summary>
    public override OblaLio.Api.V17.Geometry.Point Point
    {
      get
      {
        if (_u == null)
          return default(OblaLio.Api.V17.Geometry.Point);
        return _curve.Shape.Geometry.Evaluate(_u.Value).Point;
      }
    }

    /// <summary>
    /// Gets the evaluation at the selection point.
    /// </summary>
    public OblaLio.Api.V17.Geometry.CurveEvaluation Evaluation
    {
      get
      {
        // Evaluates the wire curve's geometry at u on each read; nothing is cached.
        if (_u == null)
          return null;
        return _curve.Shape.Geometry.Evaluate(_u.Value);
      }
    }
    #endregion

    #region ctor

    internal CurveSelectionPoint(IWireCurve curve, double? u)
      : base(curve, new[] { u })
    {
      _curve = curve;
      _u = u;
    }
    #endregion
  }

  public class FaceSelectionPoint : SelectionPoint
  {
    #region Fields
    private readonly IDesignFace _face;
    private readonly double? _u, _v;
    #endregion

    #region Properties

    /// <summary>
    /// Gets the item coordinates.
    /// </summary>
    public override OblaLio.Api.V17.Geometry.Point Point
    {
      get
      {
        // Both u and v are needed, so a face built from a single parameter returns the default
        // point.
        if (_u == null || _v == null)
          return default(OblaLio.Api.V17.Geometry.Point);
        return _face.Shape.Geometry.Evaluate(OblaLio.Api.V17.Geometry.PointUV.Create(_u.Value, _v.Value)).Point;
      }
    }

    /// <summary>
    /// Gets the evaluation at the selection point.
    /// </summary>
    public OblaLio.Api.V17.Geometry.SurfaceEvaluation Evaluation
    {
      get
      {
        if (_u == null || _v == null)
          return null;
        return _face.Shape.Geometry.Evaluate(OblaLio.Api.V17.Geometry.PointUV.Create(_u.Value, _v.Value));
      }
    }
    #endregion

    #region ctor

    /// <summary>
    /// The base receives both values, so HasPoint is false unless u and v are both set.
    /// </summary>
    internal FaceSelectionPoint(IDesignFace face, double? u,  double? v)
      : base(face, new double?[] { u, v })
    {
      _face = face;
      _u = u;
      _v = v;
    }
    #endregion
  }
}
