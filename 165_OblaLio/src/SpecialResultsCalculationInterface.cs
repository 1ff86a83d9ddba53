namespace OblaLio
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using System.Linq;
	using System.Numerics;
	using ApolloAdapter;
	using OblaLio.Collections;
	using OblaLio.Geometry;
	using OblaLio.Modeler;

	public partial class SpecialResultsCalculation
	{
		protected internal SpecialResultsCalculation(IEvalContext context, ISpecialResultsCalculationDef def) : base(context, def) {}

		/// <summary>
		/// Occurrences are never created for this evaluation; null is always returned.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return null;
		}

		/// <summary>
		/// Deletes the monitor of the calculation, then the calculation.
		/// </summary>
		public override void Delete()
		{
			// The monitor is removed before the definition is deleted, while Definition can still
			// be reached.
			Definition.DeleteMonitor();

			base.Delete();
		}

		public IMoniker<ISpecialResultsCalculation> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ISpecialResultsCalculation>(sourceContext);
		}

		public IMoniker<ISpecialResultsCalculation> Moniker { get { return GetMoniker<ISpecialResultsCalculation>(Context); } }

		/// <summary>
		/// The special results calculation definition.
		/// </summary>
		/// <value>
		/// The special results calculation definition.
		/// </value>
		public new ISpecialResultsCalculationDef Definition { get { return (ISpecialResultsCalculationDef)base.Definition; } }

		public new ISpecialResultsCalculationDef DeletedDefinition { get { return (ISpecialResultsCalculationDef)base.DefinitionEvenIfDeleted; } }

		/// <summary>
		/// The parent solution.
		/// </summary>
		/// <value>
		/// The parent solution.
		/// </value>
		public new ISpecialResultsSolution Parent { get { return (ISpecialResultsSolution)base.Parent; } set { base.Parent = value; } }

		/// <summary>
		/// The calculation name.
		/// </summary>
		/// <value>
		/// The calculation name.
		/// </value>
		public string Name { get { return Definition.Name; } set { Definition.Name = value;} }

		/// <summary>
		/// The inputs.
		/// </summary>
		/// <value>
		/// The inputs.
		/// </value>
		public ICollection<IEvaluation> Evals
		{
			get
			{
				var inputs = new Collection<IEvaluation>();
				// Monikers that no longer resolve in this context are skipped, so the count can be
				// lower than the stored monikers.
				foreach (var inputMoniker in Definition.EvalMonikers)
				{
					var input = inputMoniker.Resolve(Context);
					if (input != null)
					{
						inputs.Add(input);
					}
				}

				return inputs;
			}
		}

		/// <summary>
		/// The location of the calculation.
		/// </summary>
		/// <value>
		/// The location taken from the definition.
		/// </value>
		public Point3D? Location { get { return Definition.Location; } }

		/// <summary>
		/// The calculation region.
		/// </summary>
		/// <value>
		/// The region of the definition.
		/// </value>
		public SpecialResultsCalcRegion Region { get { return Definition.Region; } }

		public CalculationDomainType DomainType { get { return (CalculationDomainType)Definition.DomainType; } }

		public IApolloMonitor Monitor { get { return Definition.Monitor; } }

		/// <summary>
		/// Updates the domain.
		/// </summary>
		public void UpdateCalcDomain()
		{
			Definition.UpdateCalcDomain();
		}

		/// <summary>
		/// Force refresh monitor.
		/// </summary>
		public void ForceRefreshMonitor()
		{
			Definition.Monitor.Update();
		}

		/// <summary>
		/// Value based on the defined domain type.
		/// </summary>
		/// <value>
		/// Gets the value.
		/// </value>
		public float? Value
		{
			get
			{
				// Null means either no monitor or a calculator that threw
				// InvalidOperationException; the exception is only traced.
				if (Monitor == null)
					return null;

				float? val = null;
				try
				{
					val = Monitor.Calculator.Value();
				}
				catch (InvalidOperationException e)
				{
					Trace.WriteLine(e);
				}
				return val;
			}
		}

		public virtual bool HasNoReference
		{
			get
			{
				// These domain types never report a missing reference; the others report it only
				// when no input still resolves.
				if (DomainType == CalculationDomainType.Undefined || DomainType == CalculationDomainType.Volume || DomainType == CalculationDomainType.Region)
				{
					return false;
				}
				return Evals.Count == 0;
			}
		}

		/// <summary>
		/// The transform is always applied to the frame captured at the first call, not the current
		/// region frame, so repeated preview calls do not accumulate. Applying clears the captured
		/// frame so the next drag starts from the new frame.
		/// </summary>
		public void Transform(Matrix transform, bool apply)
		{
			if (Region == null)
			{
				return;
			}

			if (startFrame == null)
			{
				startFrame = Region.RegionFrame;
			}

			Definition.SetRegion(startFrame.CreateTransformedCopy(transform), Region.Radius, apply);

			if (apply)
			{
				startFrame = null;
			}
		}

		public Box GetBoundingBox(Matrix transf)
		{
			if (Region == null)
			{
				return Box.Empty;
			}

			// The box is the cube around the region sphere, e.g. origin (1,2,3) and radius 0.5
			// give (0.5,1.5,2.5)-(1.5,2.5,3.5).
			var location = Region.RegionFrame.Origin;
			var radius = Region.Radius;

			var minX = location.X - radius;
			var minY = location.Y - radius;
			var minZ = location.Z - radius;

			var maxX = location.X + radius;
			var maxY = location.Y + radius;
			var maxZ = location.Z + radius;

			var box = new Box(minX, minY, minZ, maxX, maxY, maxZ);
			if(!transf.IsIdentity)
			{
				box = transf * box;
			}

			return box;
		}

		/// <summary>
		/// Tries to get a single group of trimmed curves from a selection list of evaluations.
		/// </summary>
		/// <param name="evals">		The evaluations specified. </param>
		/// <param name="trimmedCurveGroup">    The single connected group of trimmed curves,
		/// 									or an empty set if there is none. </param>
		public static bool TryGetSingleTrimmedCurveGroup(ICollection<IEvaluation> evals, out ICollection<ITrimmedCurve> trimmedCurveGroup)
		{
			ICollection<IEvaluation> validEvals;
			ICollection<ITrimmedCurve> trimmedCurves = GetTrimmedCurves(evals, out validEvals);
			trimmedCurveGroup = new Set<ITrimmedCurve>();

			// Succeeds only when the curves form exactly one connected group; no curves or several
			// groups return false with an empty set.
			if(trimmedCurves.Any())
			{
				ICollection<Set<ITrimmedCurve>> trimmedCurveGroups = TrimmedCurve.GetConnectedGroups(trimmedCurves);

				if (trimmedCurveGroups.Count == 1)
				{
					trimmedCurveGroup = trimmedCurveGroups.First();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Get all the TrimmedCurves part of the specified list of evaluations   
		/// </summary>
		/// <param name="evals">			</param>
		/// <param name="validEvals">		</param>
		public static IList<ITrimmedCurve> GetTrimmedCurves(ICollection<IEvaluation> evals, out ICollection<IEvaluation> validEvals)
		{
			validEvals = new List<IEvaluation>();
			List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
			// Evaluations that are not segments, or have no trimmed curve, are left out of both
			// validEvals and the result.
			foreach (var eval in evals)
			{
				ISegment segment = eval as ISegment;
				ITrimmedCurve curve;
				if (segment != null && segment.TryGetTrimmedCurve(out curve))
				{
					validEvals.Add(eval);
					curves.Add(curve);
				}
			}
			return curves;
		}

		/// <summary>
		/// Tries to get even spaced points from the specified evals. Returns false if nothing could be calculated.
		/// </summary>
		/// <param name="evals">			</param>
		/// <param name="validEvals">		</param>
		/// <param name="startPoint">		Used to keep the same order of the points on the trimmedCurve
		/// 								if more trimmedCurves should share the same Evaluation</param>
		/// <param name="points">			</param>
		public static bool TryGetEvenlySpacedPoints(ICollection<IEvaluation> evals, out ICollection<IEvaluation> validEvals, Point3D? startPoint, out Point3D[] points)
		{
			return TryGetEvenlySpacedPoints(GetTrimmedCurves(evals, out validEvals), startPoint, out points);
		}

		/// <summary>
		/// Gets evenly spaced points from the trimmed curves.
		/// </summary>
		/// <param name="trimmedCurves">	</param>
		/// <param name="startPoint">		</param>
		/// <param name="points">			[out].  </param>
		public static bool TryGetEvenlySpacedPoints(IList<ITrimmedCurve> trimmedCurves, Point3D? startPoint, out Point3D[] points)
		{
			points = null;
			if (trimmedCurves.Count > 0)
			{
				var fullLength = 0D;
				foreach (var curve in trimmedCurves)
				{
					fullLength += curve.Length;
				}

				// The total length is cut into 250 steps, e.g. 50 units gives a step of 0.2, but
				// never below ten times the fit tolerance.
				int numEdgeSplits = 250;
				var step = fullLength/numEdgeSplits;

				// don't subdivide smaller than the fit tolerance * 10
				var minStep = Accuracy.FitTolerance * 10;
				if (step < minStep)
				{
					step = minStep;
				}
				
				points = DefaultModeler.Modeler.CreateEvenlySpacedPolyline(trimmedCurves, step);

				// we need to reverse the order if it's wrong
				if (trimmedCurves.Count == 1 && startPoint != null && points != null)
				{
					var oneDist = Point3D.GetDistanceOfTwoPoints(startPoint.Value, points.First());
					var otherDist = Point3D.GetDistanceOfTwoPoints(startPoint.Value, points.Last());
					if (otherDist < oneDist)
					{
						points = Enumerable.Reverse(points).ToArray();
					}
				}
				// False when there are no curves or the modeler returned no polyline.
				return points != null;
			}
			return false;
		}

		/// <summary>
		/// Gets Apollo polygons from the loops of a planar face.
		/// </summary>
		/// <param name="planarNomFace">    The planar nom face specified. </param>
		/// <param name="frame">			[out] The frame. </param>
		public static ICollection<IApolloPolygonDefinition> GetApolloPolygons(INominalFace planarNomFace, out IFrame frame)
		{
			frame = null;
			if (planarNomFace == null)
			{
				return null;
			}

			HashSet<IApolloPolygonDefinition> defs = new HashSet<IApolloPolygonDefinition>();

			// we need to test a projected version of the loops since the underlying model may not actually include all verts on the plane
			var plane = planarNomFace.GetGeometry<IPlane>();
			frame = plane.Frame;
			
			// we need to use world space for proper transform for diff monitors
			Matrix transform = Matrix.Identity;
			// Occurrence faces are moved into world space so polygons from different monitors
			// share one coordinate system.
			if (planarNomFace is IOccurrence)
			{
				transform = TransformOcc.GetTransformFromMaster((IEvaluation)planarNomFace);
			}

			foreach (ILoop loop in planarNomFace.ModelerFace.Loops)
			{
				// get polyline points
				IList<Point3D> loopPoints = new List<Point3D>();
				List<Vector2> vector2s = new List<Vector2>();

				IFin[] fins = loop.Fins.ToArray();
				for (int finCounter = 0; finCounter < fins.Length; finCounter++)
				{
					IFin fin = fins[finCounter];
					var points = fin.Edge.GetPolyline(new PolylineAccuracy(3));
					if (fin.IsReversed)
						points = Enumerable.Reverse(points).ToArray();

					for (var counter = 0; counter < points.Length; counter++)
					{
						// Consecutive fins share an end point, so every fin but the first drops
						// its first point. The last point of the last fin closes the loop onto the
						// first and is dropped too.
						if (finCounter != 0 // not the first edge
							&& counter == 0)  // first point (shared with the last point of the previous edge)
							continue;

						if (finCounter == fins.Length -1 // last edge
							&& counter == points.Length-1) // last point of the last edge
							continue;

						Point3D p = points[counter];
						if (!transform.IsIdentity)
						{
							p = transform * p;
						}
						loopPoints.Add(p);
					}
				}

				// project points to plane
				foreach(Point3D p in loopPoints)
				{
					var proj = plane.ProjectPoint(p);
					// Repeated UV points are kept once; the polygon uses float plane parameters.
					vector2s.AddUnique(new Vector2((float)proj.Param.U, (float)proj.Param.V));
				}

				if (vector2s.Any())
				{
					// Inner loops become subtracted polygons; loops with no points add nothing.
					defs.Add(ApolloPolygonDefinition.Create(vector2s, !loop.IsOuter));
				}
			}

			return defs;
		}

		/// <summary>
		/// Tries to get the points and subtract status from the apollo monitor
		/// </summary>
		/// <param name="calculator">			The calculation whose monitor is read. </param>
		/// <param name="isDiffDomain">			true if is the diff 'second' domain. </param>
		/// <param name="frame">				[out] The frame. </param>
		/// <returns>
		/// The polygon points with their subtract flags.
		/// </returns>
		public static IList<Pair<Point3D[], bool>> GetPolygonPoints(ISpecialResultsCalculation calculator, bool isDiffDomain, out IFrame frame)
		{
			frame = null;
			IApolloDataCalculator dataCalculator = calculator.Monitor.Calculator as IApolloDataCalculator;

			if (dataCalculator == null)
			{
				return null;
			}

			IApolloPolygonGroupDomain polygonCalculator;
			// The second domain is read only from diff calculators; otherwise the primary domain
			// is used even when isDiffDomain is true.
			if (isDiffDomain && dataCalculator is IApolloDiffCalculator)
			{
				polygonCalculator = ((IApolloDiffCalculator)dataCalculator).GetCalculationDomain2() as IApolloPolygonGroupDomain;
			}
			else
			{
				polygonCalculator = dataCalculator.GetCalculationDomain() as IApolloPolygonGroupDomain;
			}

			// Null is returned when the calculator is not a data calculator or its domain is not a
			// polygon group.
			if (polygonCalculator == null)
			{
				return null;
			}

			// pull the apollo info here
			var origin = new Point3D(polygonCalculator.Origin.X, polygonCalculator.Origin.Y, polygonCalculator.Origin.Z);
			var dirX = new Direction(polygonCalculator.DirX.X, polygonCalculator.DirX.Y, polygonCalculator.DirX.Z);
			var dirY = new Direction(polygonCalculator.DirY.X, polygonCalculator.DirY.Y, polygonCalculator.DirY.Z);
			frame = new Frame(origin, dirX, dirY);
			// Vertices are 2D in the domain frame and are placed at z = 0 before mapping into
			// world space with this frame.
			var transform = Matrix.CreateTransformToFrame(frame);
			var polys = new List<Pair<Point3D[], bool>>();
			foreach (IApolloPolygonDefinition def in polygonCalculator.GetPolygons())
			{
				List<Point3D> pointList = new List<Point3D>();
				foreach (Vector2 p in def.GetVertices())
				{
					Point3D point = new Point3D(p.X, p.Y, 0D);
					pointList.Add(transform * point);
				}
				polys.Add(new Pair<Point3D[], bool>(pointList.ToArray(), def.IsSubtracted()));
			}
			return polys;
		}
	}
}
