using System;
using System.Collections.Generic;
using System.Linq;
using ScriptFoundation.Source;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Commands.Scripting;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using Collections = OblaLio.Collections;

namespace OblaLio.Api.V23.Scripting.Selection
{
	using Task = OblaLio.Task;
	public abstract class SelectionPoint : ISelection, IScriptEvaluationSelection
	{
		private readonly IDocObject _docObject;
		private readonly double?[] _params;

		public abstract OblaLio.Api.V23.Geometry.Point Point { get; }

		/// <summary>
		/// CreatePoint - factory method for creating ScriptSelectionPoint object of 3D point type if the point is already belongs to the document
		/// </summary>
		/// <param name="point">Object of point type which belong to the document. </param>
		/// <returns> Returns script object of ScriptSelectionPoint type in dependence on the point types </returns>
		public static PointSelectionPoint CreatePoint(ICurvePoint point)
		{
			if (point == null || point.IsDeleted)
			{
				throw new EmptySelectionException();
			}

			return new PointSelectionPoint(point);
		}

		/// <summary>
		/// CreateEdge - factory method for creating ScriptSelectionPoint object of edge type 
		/// </summary>
		/// <param name="edge">Object of DesignEdge type which belong to the document. </param>
		/// <param name="uParameter">Value of param for selection point which belongs to the edge. </param>
		/// <returns> Returns script object of ScriptSelectionPoint type in dependence on the edge types </returns>
		public static EdgeSelectionPoint CreateEdge(IDesignEdge edge, double? uParameter)
		{
			if (edge == null || edge.IsDeleted)
			{
				throw new EmptySelectionException();
			}

			return new EdgeSelectionPoint(edge, uParameter);
		}

		/// <summary>
		/// CreateDatumLine - factory method for creating ScriptSelectionPoint object of datum line type 
		/// </summary>
		/// <param name="line">Object of DatumLine type which belong to the document. </param>
		/// <param name="uParameter">Value of param for selection point which belongs to the line. </param>
		/// <returns> Returns script object of ScriptSelectionPoint type in dependence on the line types </returns>
		public static DatumLineSelectionPoint CreateDatumLine(IDatumLine line, double? uParameter)
		{
			if (line == null || line.IsDeleted)
			{
				throw new EmptySelectionException();
			}

			return new DatumLineSelectionPoint(line, uParameter);
		}

		/// <summary>
		/// CreateDesignAxis - factory method for creating ScriptSelectionPoint object of design axis type 
		/// </summary>
		/// <param name="axis">Object of DesignAxis type which belong to the document. </param>
		/// <param name="uParameter">Value of param for selection point which belongs to the axis. </param>
		/// <returns> Returns script object of ScriptSelectionPoint type in dependence on the axis types </returns>
		public static DesignAxisSelectionPoint CreateDesignAxis(IDesignAxis axis, double? uParameter)
		{
			if (axis == null || axis.IsDeleted)
			{
				throw new EmptySelectionException();
			}

			return new DesignAxisSelectionPoint(axis, uParameter);
		}

		/// <summary>
		/// CreateDatumPlane - factory method for creating ScriptSelectionPoint object of datum plane type 
		/// </summary>
		/// <param name="plane">Object of DatumPlane type which belong to the document. </param>
		/// <param name="uParameter">Value of first param in UV space for selection point which belongs to the plane. </param>
		/// <param name="vParameter">Value of second param in UV space for selection point which belongs to the plane. </param>
		/// <returns> Returns script object of ScriptSelectionPoint type in dependence on the plane types </returns>
		public static DatumPlaneSelectionPoint CreateDatumPlane(IDatumPlane plane, double? uParameter, double? vParameter)
		{
			if (plane == null || plane.IsDeleted)
			{
				throw new EmptySelectionException();
			}

			return new DatumPlaneSelectionPoint(plane, uParameter, vParameter);
		}

		/// <summary>
		/// CreateDatumPoint - factory method for creating ScriptSelectionPoint object of datum point type 
		/// </summary>
		/// <param name="point">Object of DatumPoint type which belong to the document. </param>
		/// <returns> Returns script object of ScriptSelectionPoint type in dependence on the point types </returns>
		public static DatumPointSelectionPoint CreateDatumPoint(IDatumPoint point)
		{
			if (point == null || point.IsDeleted)
			{
				throw new EmptySelectionException();
			}

			return new DatumPointSelectionPoint(point);
		}

		/// <summary>
		/// CreateCurve - factory method for creating ScriptSelectionPoint object of curve type 
		/// </summary>
		/// <param name="curve">Object of WireCurve type which belong to the document. </param>
		/// <param name="uParameter">Value of param for selection point which belongs to the curve. </param>
		/// <returns> Returns script object of ScriptSelectionPoint type in dependence on the curve types </returns>
		public static CurveSelectionPoint CreateCurve(IWireCurve curve, double? uParameter)
		{
			if (curve == null || curve.IsDeleted)
			{
				throw new EmptySelectionException();
			}

			return new CurveSelectionPoint(curve, uParameter);
		}

		/// <summary>
		/// CreateFace - factory method for creating ScriptSelectionPoint object of face type 
		/// </summary>
		/// <param name="face">Object of DesignFace type which belong to the document. </param>
		/// <param name="uParameter">Value of first param in UV space for selection point which belongs to the face. </param>
		/// <param name="vParameter">Value of second param in UV space for selection point which belongs to the face. </param>
		/// <returns> Returns script object of ScriptSelectionPoint type in dependence on the face types. </returns>
		public static FaceSelectionPoint CreateFace(IDesignFace face, double? uParameter, double? vParameter)
		{
			if (face == null || face.IsDeleted)
			{
				throw new EmptySelectionException();
			}

			return new FaceSelectionPoint(face, uParameter, vParameter);
		}

		/// <summary>
		/// Create - factory method for creating SelectionPoint object
		/// </summary>
		/// <param name="obj"> Object of IDocObject type. Object can or can't into document </param>
		/// <param name="parameters"> one param for selection point which belongs to the object edge or curve, </param>
		/// <param name="parameters"> two params for selection point which belongs to the object face or surface. </param>
		/// <returns> Returns script object of ScriptSelectionPoint type in dependence on the face or edge types. </returns>
		/// <exception cref="System.ArgumentException"></exception>
		public static SelectionPoint Create(IDocObject obj, params double[] parameters)
		{
			// Missing trailing values stay null rather than zero, so a pick given only the object
			// (or fewer values than its kind takes) keeps HasPoint false instead of pointing at
			// parameter 0.
			double? uParam = null;
			if (parameters.Length >= 1)
			{
				uParam = parameters[0];
			}

			double? vParam = null;
			if (parameters.Length >= 2)
			{
				vParam = parameters[1];
			}

			// The type tests run in a fixed order and the first match wins, so an object
			// implementing several of these interfaces is treated as the earliest one listed here.
			if (obj is IDesignEdge)
			{
				// One-parameter kinds reject a second value; for example (edge, 0.5, 0.2) throws,
				// while (edge) and (edge, 0.5) are both accepted.
				if (vParam != null)
				{
					throw new ArgumentException("Expecting single parameter (u) for edge SelectionPoints");
				}

				return CreateEdge((IDesignEdge)obj, uParam);
			}

			if (obj is IDatumPlane)
			{
				// Despite the message, zero or one value is accepted here as well; only three or
				// more values are rejected, and the missing ones stay null.
				if (parameters.Length > 2)
				{
					throw new ArgumentException("Expecting exactly two parameters (u,v) for datum plane SelectionPoints");
				}

				return CreateDatumPlane((IDatumPlane)obj, uParam, vParam);
			}

			if (obj is IDatumLine)
			{
				if (vParam != null)
				{
					throw new ArgumentException("Expecting single parameter (u) for datum line SelectionPoints");
				}

				return CreateDatumLine((IDatumLine)obj, uParam);
			}

			if (obj is IDesignAxis)
			{
				if (vParam != null)
				{
					throw new ArgumentException("Expecting single parameter (u) for design axis SelectionPoints");
				}

				return CreateDesignAxis((IDesignAxis)obj, uParam);
			}

			// A datum point has no parameter space, so any values passed with it are ignored
			// rather than rejected.
			if (obj is IDatumPoint)
			{
				return CreateDatumPoint((IDatumPoint)obj);
			}

			if (obj is IWireCurve)
			{
				if (vParam != null)
				{
					throw new ArgumentException("Expecting single parameter (u) for curve SelectionPoints");
				}

				return CreateCurve((IWireCurve)obj, uParam);
			}

			if (obj is IDesignFace)
			{
				if (parameters.Length > 2)
				{
					throw new ArgumentException("Expecting exactly two parameters (u,v) for face SelectionPoints");
				}

				return CreateFace((IDesignFace)obj, uParam, vParam);
			}
			// Curve points likewise ignore any parameters given with them.
			if (obj is ICurvePoint)
			{
				return CreatePoint((ICurvePoint)obj);
			}

			// Any other object kind ends here, including a null object, since null matches none of
			// the type tests.
			throw new ArgumentException("SelectionPoints can contain only faces, edges or curves.");
		}

		/// <summary>
		/// Create - factory method for creating SelectionPoint object
		/// </summary>
		/// <param name="smartVariable"> SmartVariable object</param>
		/// <param name="parameters"> params for selection point which belongs to the face or surface. </param>
		/// <returns> Returns script object of ScriptSelectionPoint type in dependence on the face or edge types. </returns>
		/// <exception cref="System.ArgumentException"></exception>
		public static SelectionPoint Create(IScriptSmartVariable smartVariable, params double[] parameters)
		{
			// A smart variable whose item is not a document object is rejected with the same
			// message as an unsupported object kind.
			IDocObject obj = smartVariable.Item as IDocObject;
			if (obj == null)
			{
				throw new ArgumentException("SelectionPoints can contain only faces, edges or curves.");
			}

			return Create(obj, parameters);
		}

		/// <summary>
		/// Create - factory method for creating SelectionPoint object
		/// </summary>
		/// <param name="selection"> Object of Selection type. Selection must contain exactly one object </param>
		/// <param name="parameters"> one param for selection point which belongs to the object edge or curve, </param>
		/// <param name="parameters"> two params for selection point which belongs to the object face or surface. </param>
		/// <returns> Returns script object of ScriptSelectionPoint type in dependence on the face or edge types. </returns>
		/// <exception cref="System.ArgumentException"></exception>
		public static SelectionPoint Create(ISelection selection, params double[] parameters)
		{
			// Zero or several items are both rejected, so the FirstOrDefault below always has
			// exactly one item to take.
			if (selection.Items.Count != 1)
			{
				throw new ArgumentException("SelectionPoint must contain exactly one face, edge or curve.");
			}

			IDocObject obj = selection.Items.FirstOrDefault();
			return Create(obj, parameters);
		}

		/// <summary>
		/// Only boxed runtime types in this set count as numbers; a Python float or int reaches
		/// here as one of these, while a string such as "0.5" is rejected even if it would parse.
		/// </summary>
		private static readonly HashSet<Type> NumericTypes = new HashSet<Type> {
			typeof(double),
			typeof(int),
			typeof(float),
			typeof(long),
			typeof(byte),
			typeof(short),
			typeof(uint),
			typeof(ulong),
			typeof(ushort),
			typeof(sbyte),
			typeof(decimal),
		};

		/// <summary>
		/// Create - factory method for creating SelectionPoint object
		/// </summary>
		/// <param name="tuple"> tuple of object and parameters </param>
		/// <returns> Returns script object of ScriptSelectionPoint type in dependence on the face or edge types. </returns>
		/// <exception cref="System.ArgumentException"></exception>
		public static SelectionPoint Create(IronPython.Runtime.PythonTuple tuple)
		{
			List<double> parameters = new List<double>();
			// Index 0 holds the target object; every later element is a parameter.
			for (var i = 1; i < tuple.Count; i++)
			{
				var param = tuple[i];
				// A None element is skipped rather than kept as a gap, so (face, None, 0.3)
				// becomes a single parameter 0.3 in the u slot.
				if (param != null)
				{
					if (!NumericTypes.Contains(param.GetType()))
					{
						throw new ArgumentException("Invalid tuple form. Expecting form (edge, u) or (face, u, v)");
					}
					// The boxed number is converted directly; it is the numeric type check above
					// that keeps non-numbers out.
					parameters.Add(Convert.ToDouble(param));
				}
			}

			// The target is tested as a document object first, then as a smart variable, then as a
			// selection, and the first match decides which overload is used.
			if (tuple[0] is IDocObject)
			{
				return Create(tuple[0] as IDocObject, parameters.ToArray());
			}

			if (tuple[0] is IScriptSmartVariable)
			{
				return Create((IScriptSmartVariable)tuple[0], parameters.ToArray());
			}

			if (tuple[0] is ISelection)
			{
				return Create((ISelection)tuple[0], parameters.ToArray());
			}

			throw new ArgumentException("Invalid tuple form. Expecting form (edge, u) or (face, u, v)");
		}

		/// <summary>
		/// Create - factory method for creating SelectionPoint object
		/// </summary>
		/// <param name="eval">Evaluation object (design or datum) </param>
		/// <param name="point"> Point</param>
		/// <returns> Returns script object of ScriptSelectionPoint type in dependence on the face or edge types. </returns>
		public static SelectionPoint Create(IEvaluation eval, OblaLio.Geometry.Point3D point)
		{
			// The 3D position is projected onto the evaluation's curve or surface, and the
			// resulting parameter is stored, so the pick records the nearest point on that
			// geometry rather than the given position itself.
			var curveEval = eval as OblaLio.Sketch.ISketchCurve;
			if (curveEval != null)
			{
				var param = ((IHasCurve)curveEval.TrimmedCurve).ProjectPoint(point).Param;
				return new CurveSelectionPoint(DesignCurveGeneral.Wrap(curveEval), param);
			}

			var planeEval = eval as OblaLio.INominalFace;
			if (planeEval != null)
			{
				var param = ((IHasSurface)planeEval.ModelerFace).ProjectPoint(point).Param;
				return new FaceSelectionPoint(DesignFaceGeneral.Wrap(planeEval), param.U, param.V);
			}

			var projectionPlane = eval as OblaLio.IDatum;
			if (projectionPlane != null)
			{
				var param = ((IHasSurface)projectionPlane.Plane).ProjectPoint(point).Param;
				return new DatumPlaneSelectionPoint(DatumPlaneGeneral.Wrap(projectionPlane), param.U, param.V);
			}

			var design = eval as OblaLio.INominalEdge;
			if (design != null)
			{
				var param = ((IHasCurve)design.ModelerEdge).ProjectPoint(point).Param;
				return new EdgeSelectionPoint(DesignEdgeGeneral.Wrap(design), param);
			}

			var datumAxis = eval as OblaLio.IDatumAxis;
			if (datumAxis != null)
			{
				var param = ((IHasCurve)datumAxis.Line).ProjectPoint(point).Param;
				return new DesignAxisSelectionPoint(DesignAxisGeneral.Wrap(datumAxis), param);
			}

			var datumLine = eval as OblaLio.IDatumLine;
			if (datumLine != null)
			{
				var param = ((IHasCurve)datumLine.Line).ProjectPoint(point).Param;
				return new DatumLineSelectionPoint(DatumLineGeneral.Wrap(datumLine), param);
			}

			// Point-like evaluations have no parameter to project onto, so they match only when
			// the given position lies within the length accuracy of the point; otherwise the
			// method returns null instead of throwing.
			var segmentPoint = eval as OblaLio.ISegmentPoint;
			if (segmentPoint != null)
			{
				if (segmentPoint.Point.IsInVicinity(point, OblaLio.Geometry.Accuracy.LengthAccuracy))
				{
					return new PointSelectionPoint(CurvePointGeneral.Wrap(segmentPoint));
				}
				return null;
			}

			var datumPoint = eval as OblaLio.IDatumPoint;
			if (datumPoint != null)
			{
				if (datumPoint.Point.IsInVicinity(point, OblaLio.Geometry.Accuracy.LengthAccuracy))
				{
					return new DatumPointSelectionPoint(DatumPoint.Wrap(datumPoint));
				}
				return null;
			}

			var coordinateSystem = eval as OblaLio.ICoordinateSystem;
			if (coordinateSystem != null)
			{
				if (coordinateSystem.Frame.Origin.IsInVicinity(point, OblaLio.Geometry.Accuracy.LengthAccuracy))
				{
					return new CoordinateSystemSelectionPoint(CoordinateSystemGeneral.Wrap(coordinateSystem));
				}
				return null;
			}

			// An unrecognised evaluation kind also yields null, so callers have to handle a null
			// result.
			return null;
		}

		/// <summary>
		/// Create - factory method for creating collection of SelectionPoint objects
		/// </summary>
		/// <param name="tuples"> tuples of object and parameters </param>
		/// <returns> Returns list of script objects of ScriptSelectionPoint type.</returns>
		public static IList<SelectionPoint> CreateList(params IronPython.Runtime.PythonTuple[] tuples)
		{
			// Each tuple goes through Create(PythonTuple), so one malformed tuple throws and no
			// list is returned.
			return tuples.Select(Create).ToList();
		}

		/// <summary>
		/// Create - factory method for creating collection of SelectionPoint objects
		/// </summary>
		/// <param name="tuples"> tuples of object and parameters </param>
		/// <returns> Returns list of script objects of ScriptSelectionPoint type.</returns>
		public static IList<ISelection> CreateSelectionList(params IronPython.Runtime.PythonTuple[] tuples)
		{
			List<ISelection> list = new List<ISelection>();
			foreach (var tuple in tuples)
			{
				// A tuple holding only its object carries no parameters and becomes a plain object
				// selection rather than a selection point.
				if (tuple.Count > 1)
				{
					list.Add(Create(tuple));
				}
				else
				{
					list.Add(Selection.CreateByObjects(tuple));
				}
			}
			return list;
		}

		/// <summary>
		/// Targets with no refined point become plain selections; faces, edges and sketch curves
		/// that do have one are projected back to parameters so the point is kept. Any other target
		/// always becomes a plain selection.
		/// </summary>
		internal static IList<ISelection> CreateSelectionListFromPoints(ICollection<OblaLio.ISelectionPoint> points)
		{
			List<ISelection> list = new List<ISelection>();
			foreach (var point in points)
			{
				var nominalFace = point.Target as OblaLio.INominalFace;
				if (nominalFace != null)
				{
					if (!point.RefinedPoint.HasValue)
					{
						list.Add(Selection.Create(DesignFaceGeneral.Wrap(nominalFace)));
					}
					else
					{
						var modelerParam = ((IHasSurface)nominalFace.ModelerFace).ProjectPoint(point.RefinedPoint.Value);
						list.Add(Create(DesignFaceGeneral.Wrap(nominalFace), (double)modelerParam.Param.U, (double)modelerParam.Param.V));
					}
				}
				else
				{
					var nominalEdge = point.Target as OblaLio.INominalEdge;
					if (nominalEdge != null)
					{
						if (!point.RefinedPoint.HasValue)
						{
							list.Add(Selection.Create(DesignEdgeGeneral.Wrap(nominalEdge)));
						}
						else
						{
							var modelerParam = ((IHasCurve)nominalEdge.ModelerEdge).ProjectPoint(point.RefinedPoint.Value);
							list.Add(Create(DesignEdgeGeneral.Wrap(nominalEdge), (double)modelerParam.Param));
						}
					}
					else
					{
						var curve = point.Target as OblaLio.Sketch.ISketchCurve;
						if (curve != null)
						{
							if (!point.RefinedPoint.HasValue)
							{
								list.Add(Selection.Create(DesignCurveGeneral.Wrap(curve)));
							}
							else
							{
								var modelerParam = ((IHasCurve)curve.TrimmedCurve).ProjectPoint(point.RefinedPoint.Value);
								list.Add(Create(DesignCurveGeneral.Wrap(curve), (double)modelerParam.Param));
							}
						}
						else
						{
							list.Add(Selection.Create(DocObjectGeneral.Wrap(point.Target)));
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// The parameter array is stored as given and GetParams hands out that same array, so
		/// changes made through it show up in HasPoint.
		/// </summary>
		internal SelectionPoint(IDocObject docObject, double?[] parameters)
		{
			_docObject = docObject;
			_params = parameters;
		}

		/// <summary>
		/// One parameter, as the curve kinds pass it (see the edge selection point).
		/// </summary>
		internal SelectionPoint(IDocObject docObject, double? u)
			: this(docObject, Collections.ArrayHelper.Array(u))
		{
		}

		[ScriptIntellisenseCustomUsage("Convert")]
		[ArgumentTypeCast("GeometryType.Cone", typeof(IConeSelection))]
		[ArgumentTypeCast("GeometryType.Cylinder", typeof(ICylinderSelection))]
		[ArgumentTypeCast("GeometryType.Plane", typeof(IPlaneSelection))]
		[ArgumentTypeCast("GeometryType.Torus", typeof(ITorusSelection))]
		[ArgumentTypeCast("GeometryType.Sphere", typeof(ISphereSelection))]
		[ArgumentTypeCast("GeometryType.Circle", typeof(ICircleSelection))]
		[ArgumentTypeCast("GeometryType.Ellipse", typeof(IEllipseSelection))]
		[ArgumentTypeCast("GeometryType.Helix", typeof(IHelixSelection))]
		[ArgumentTypeCast("GeometryType.Line", typeof(ILineSelection))]
		[ArgumentTypeCast("GeometryType.Curve", typeof(ICurveSelection))]
		public ISelection ConvertByShape(GeometryType geometryType)
		{
			return Selection.DoFilter(geometryType, Items);
		}

		[ScriptIntellisenseCustomUsage("Convert")]
		public ILoopSelection ConvertToLoops()
		{
			return Selection.DoLoops(Items);
		}

		[ScriptIntellisenseCustomUsage("Convert")]
		public IEdgeSelection ConvertToEdges()
		{
			return Selection.DoEdges(Items);
		}

		[ScriptIntellisenseCustomUsage("Convert")]
		public ISketchCurveSelection ConvertToCurves()
		{
			return Selection.DoCurves(Items);
		}

		[ScriptIntellisenseCustomUsage("Convert")]
		public ISketchConstraintSelection ConvertToSketchConstraints()
		{
			return Selection.DoConstraints(Items);
		}

		[ScriptIntellisenseCustomUsage("Convert")]
		public IFaceSelection ConvertToFaces()
		{
			return Selection.DoFaces(Items);
		}

		[ScriptIntellisenseCustomUsage("Convert")]
		public IBodySelection ConvertToBodies()
		{
			return Selection.DoBodies(Items);
		}

		[ScriptIntellisenseCustomUsage("Convert")]
		public IComponentSelection ConvertToComponents()
		{
			return Selection.DoComponents(Items);
		}

		[ScriptIntellisenseCustomUsage("Filter")]
		public ISelection FilterByName(string name)
		{
			return Selection.DoFilterByName(Items, name);
		}

		[ScriptIntellisenseCustomUsage("Filter")]
		public ISelection FilterByRegexName(string name)
		{
			return Selection.DoFilterByRegexName(Items, name);
		}

		[ScriptIntellisenseCustomUsage("Filter")]
		public ISelection FilterByVisible()
		{
			return Selection.DoFilterByVisible(Items);
		}

		[ScriptIntellisenseCustomUsage("Filter")]
		public ISelection FilterByHidden()
		{
			return Selection.DoFilterByHidden(Items);
		}

		[ScriptIntellisenseCustomUsage("Convert")]
		public IPartSelection ConvertToParts()
		{
			return Selection.DoParts(Items);
		}

		[ScriptIntellisenseCustomUsage("Convert")]
		public ISelection ConvertToAdjacent()
		{
			return Selection.DoAdjacent(Items);
		}

		[ScriptIntellisenseCustomUsage("Filter")]
		public IFaceSelection FilterFaces()
		{
			return Selection.DoFilterFaces(Items);
		}

		[ScriptIntellisenseCustomUsage("Filter")]
		public ICurveSelection FilterEdges()
		{
			return Selection.DoFilterEdges(Items);
		}

		[ScriptIntellisenseCustomUsage("Filter")]
		public IBodySelection FilterBodies()
		{
			return Selection.DoFilterBodies(Items);
		}

		[ScriptIntellisenseCustomUsage("Filter")]
		public IComponentSelection FilterComponents()
		{
			return Selection.DoFilterComponents(Items);
		}

		[ScriptIntellisenseCustomUsage("Filter")]
		public IPartSelection FilterParts()
		{
			return Selection.DoFilterParts(Items);
		}

		[ScriptIntellisenseCustomUsage("Filter")]
		public ISelection FilterByBoundingBox(OblaLio.Api.V23.Geometry.Box box)
		{
			return Selection.DoFilterByBox(Items, box);
		}

		[ScriptIntellisenseCustomUsage("Filter")]
		public ISelection FilterByBoundingSphere(OblaLio.Api.V23.Geometry.Point center, double radius)
		{
			return Selection.DoFilterBySphere(Items, center, radius);
		}

		/// <summary>
		/// This generic filter always returns null for a selection point.
		/// </summary>
		public ISelection Filter<T>()
		{
			return null;
		}

		/// <summary>
		/// A selection point always holds exactly one document object, so Count is 1.
		/// </summary>
		public ICollection<IDocObject> Items
		{
			get { return Collections.CollectionHelper.Collection(_docObject); }
		}

		public ICollection<T> GetItems<T>()
		{
			// When the object is not a T, this returns an empty list instead of throwing.
			var docObj = _docObject is T ? (T)(object)_docObject : default(T);
			return docObj != null ? Collections.CollectionHelper.Collection(docObj) : new List<T>();
		}

		public double?[] GetParams()
		{
			return _params;
		}

		public int Count
		{
			get { return Items.Count; }
		}

		public bool IsValid()
		{
			return !_docObject.IsDeleted;
		}

		/// <summary>
		/// The active selection can only be touched on the main thread; this adds to it by union,
		/// so existing picks are kept and duplicates are dropped.
		/// </summary>
		public void AddToActive()
		{
			ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
			{
				HashSet<IEvaluation> evaluations = new HashSet<IEvaluation>(InteractionWindow.ActiveWindow.RootContext.Selection);
				evaluations.UnionWith(SelectionMethods.GetEvaluations(this));
				InteractionWindow.ActiveWindow.RootContext.Selection = evaluations;
			}));
		}

		public void SetActive()
		{
			// Unlike AddToActive, this replaces the whole active selection.
			ScriptHelper.ExecuteAllOnMainThread(new GetValue<ICollection<IEvaluation>>(() => InteractionWindow.ActiveWindow.RootContext.Selection = SelectionMethods.GetEvaluations(this)));
		}

		public bool HasPoint
		{
			get
			{
				// Holds only when every parameter slot is filled; a datum or curve point created
				// with an empty array also counts as having a point.
				return _params.All(p => p != null);
			}
		}

		ICollection<IEvaluation> IScriptEvaluationSelection.Evaluations
		{
			get
			{
				return DocObjectGeneral.Unwrap("evals", Items);
			}
		}
	}
}
