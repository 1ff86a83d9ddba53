/*
 * Describes a surface by an expression bundle, parameter values, a UV box and a placement matrix.
 * Construction goes through BuildInternals, which builds parameterizations from the intervals,
 * writes the parameter values into the bundle, and asks the default modeler for an approximation
 * over that box, which is then transformed. If the modeler returns a surface that is not a modeler
 * surface, that surface is kept untransformed as the alternate form instead. Projection,
 * containment and comparison go through the approximation, while Evaluate reads the bundle
 * directly. Copies are rebuilt through the copy constructor. TRACE is defined so the
 * Trace.WriteLine call in MakeApproximation is compiled.
 */
#define TRACE

using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using System.Diagnostics;

namespace OblaLio.Modeler
{
	public sealed partial class EquationSurface : IEquationSurface
	{
		/// <summary>
		/// NonSerialized fields come back null after binary deserialization. The parameterization
		/// properties rebuild theirs on demand, but the approximation and the alternate form are
		/// set only by BuildInternals.
		/// </summary>
		[NonSerialized]
		private IModelerSurface _splineApproxSurface;
		[NonSerialized]
		private ITrimmedSurface _alternateSurfaceForm;
		[NonSerialized]
		private IParameterization _parameterizationU;
		private IParameterization _parameterizationV;
		private Interval intervalU;
		private Interval intervalV;
		/// <summary>
		/// BuildInternals overwrites this bundle's parameters, and a surface made by the copy
		/// constructor holds the same bundle object.
		/// </summary>
		private IExpressionBundle equationCache;
		private IList<ParameterItem> parameters;
		/// <summary>
		/// Applied only to the approximation; Evaluate does not use it.
		/// </summary>
		private Matrix transform;

		public const int StandardPriority = 1;

		public IModelerSurface SplineApproxSurface
		{
			get { return _splineApproxSurface; }
		}

		public EquationSurface()
		{
		}

		/// <summary>
		/// A copy of other moved by trans: the same equation, parameters and intervals, with trans
		/// applied after other's transform, and the approximation rebuilt.
		/// </summary>
		public EquationSurface(EquationSurface other, Matrix trans)
		{
			// The bundle is taken by reference, so both surfaces share it, and BuildInternals
			// below sets the copied parameter values on it again.
			this.equationCache = other.GetEquationCache();
			this.intervalU = other.intervalU;
			this.intervalV = other.intervalV;
			this.parameters = new List<ParameterItem>();
			foreach (Tuple<string, double> paramValue in other.GetParameters())
				this.parameters.Add(new ParameterItem(paramValue.Item1, paramValue.Item2));
			this.transform = trans * other.GetTransform();
			BuildInternals();
		}

		/// <summary>
		/// The surface of the bundle's equations over intervalU x intervalV with the parameters set
		/// to the values given, placed by transform; its approximation is built here.
		/// </summary>
		public EquationSurface(IExpressionBundle bundle, Interval intervalU, Interval intervalV, IList<Tuple<string, double>> parameters, Matrix transform)
		{
			this.equationCache = bundle;
			this.intervalU = intervalU;
			this.intervalV = intervalV;
			this.parameters = new List<ParameterItem>();
			// A null parameter list is treated as empty, and a null transform as the identity.
			foreach (Tuple<string, double> paramValue in parameters ?? new List<Tuple<string, double>>())
				this.parameters.Add(new ParameterItem(paramValue.Item1, paramValue.Item2));
			this.transform = transform ?? Matrix.Identity;
			BuildInternals();
		}

		public bool ValidState()
		{
			// True when MakeApproximation produced either form; false when it failed or returned
			// nothing.
			if (_alternateSurfaceForm != null || _splineApproxSurface != null)
				return true;

			return false;
		}

		public ITrimmedSurface GetAlternateForm()
		{
			// The alternate form is offered only when no approximation exists; MakeApproximation
			// sets at most one of the two in a call.
			if (_splineApproxSurface == null && _alternateSurfaceForm != null)
				return _alternateSurfaceForm;
			return null;
		}

		private void BuildInternals()
		{
			while (true)
			{
				this._parameterizationU = new Parameterization(ParamForm.Normal, ParamType.Arbitrary, new Bounds<double?>(intervalU.Start, intervalU.End));
				this._parameterizationV = new Parameterization(ParamForm.Normal, ParamType.Arbitrary, new Bounds<double?>(intervalV.Start, intervalV.End));

				// Cache evaluatorto be used for all the evaluation calls, with these pars.
				foreach (var param in parameters)
					this.equationCache.SetParam(param.Name, param.Value);

				// The ranges of the parameterizations built just above bound the approximation.
				this._splineApproxSurface = MakeApproximation(_parameterizationU.Range, _parameterizationV.Range);
				return;
			}
		}

		public IExpressionBundle GetEquationCache()
		{
			return equationCache;
		}

		public IList<Tuple<string, double>> GetParameters()
		{
			while (true)
			{
				// A fresh list of tuples is built on each call, so changing the returned list does
				// not alter this surface.
				List<Tuple<string, double>> celaned = new List<Tuple<string, double>>();
				foreach (var par in parameters)
					celaned.Add(new Tuple<string, double>(par.Name, par.Value));

				return celaned;
			}
		}

		public Matrix GetTransform()
		{
			return transform;
		}

		public IModelerSurface GetModelerSurface()
		{
			return SplineApproxSurface;
		}

		#region ISurface

		ISurface ISurface.Clone()
		{
			return MakeCopy();
		}

		public ISurface CreateScaledCopy(NonUniformScale scale)
		{
			return null;
		}

		public ISurface SurfaceCreateTransformedCopy(Matrix trans)
		{
			return MakeTransformedCopy(trans);
		}

		public ISurface CreateTransformedCopy(Matrix trans)
		{
			return MakeTransformedCopy(trans);
		}

		public ISurface Mirror(IPlane plane)
		{
			// Mirroring always yields null.
			return MirrorSpline(plane);
		}

		public ISurfaceEvaluation ProjectPoint(Point3D point)
		{
			if (SplineApproxSurface != null)
				return ((IHasSurface)SplineApproxSurface).ProjectPoint(point);
			return null;
		}

		/// <summary>
		/// Function that evaluates surface at a given point.
		/// </summary>
		public ISurfaceEvaluation Evaluate(double x, double y)
		{
			var p = new ParamUV(x, y);

			// The UV parameters are taken as x and y, and only z comes from the bundle; the
			// transform is not applied and the normal is Direction.Zero. At (2, 3), with the
			// bundle giving 5, the point is (2, 3, 5).
			double z = (double)equationCache.Evaluate(x, y);
			return new SurfaceEvaluation(p, new Point3D(x, y, z), Direction.Zero);
		}

		public bool TryProjectTrimmedSurface(Interval interval, IPlane plane, out ITrimmedSurface surface)
		{
			surface = null;
			return false;
		}

		#endregion

		#region IGeometry

		IGeometry IGeometry.Clone()
		{
			return MakeCopy();
		}

		IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
		{
			return MakeTransformedCopy(trans);
		}

		IGeometry IGeometry.Mirror(IPlane plane)
		{
			return MirrorSpline(plane);
		}

		public GeometryComparison CompareTo(IGeometry otherGeom)
		{
			if (otherGeom == this)
				return GeometryComparison.Same;

			// Any geometry that is not an EquationSurface becomes null here and compares as
			// Different.
			return CompareTo(otherGeom as EquationSurface);
		}

		private GeometryComparison CompareTo(EquationSurface other)
		{
			if (this == other)
				return GeometryComparison.Same;

			if (other == null)
				return GeometryComparison.Different;

			// Equality is judged by the approximations; a surface lacking one is judged different.
			if (this.SplineApproxSurface == null || other.SplineApproxSurface == null)
				return GeometryComparison.Different;

			// The result is whatever the two approximations' surfaces report, regardless of the
			// bundles behind them.
			return this.SplineApproxSurface.Surface.CompareTo(other.SplineApproxSurface.Surface);
		}

		public GeometryComparison CompareGeometry(IHasGeometry otherHasGeom)
		{
			if (otherHasGeom == this)
				return GeometryComparison.Same;

			if (otherHasGeom == null)
				return GeometryComparison.Different;

			if (otherHasGeom is IGeometry)
				return CompareTo((IGeometry)otherHasGeom);

			// A holder that is not geometry is asked to compare itself against this surface.
			return otherHasGeom.CompareGeometry(this);
		}

		#endregion

		#region IParameterizedGeometry

		public IParameterization ParameterizationU
		{
			// Rebuilt from the intervals whenever the field is null, such as after
			// deserialization.
			get { return _parameterizationU ?? (_parameterizationU = new Parameterization(
				ParamForm.Normal, ParamType.Arbitrary, new Bounds<double?>(intervalU.Start, intervalU.End))); }
		}

		public IParameterization ParameterizationV
		{
			get { return _parameterizationV ?? (_parameterizationV = new Parameterization(
				ParamForm.Normal, ParamType.Arbitrary, new Bounds<double?>(intervalV.Start, intervalV.End))); }
		}

		#endregion

		#region Basic Object Methods

		object ICloneable.Clone()
		{
			return MakeCopy();
		}

		#endregion

		#region ISpatial

		public bool ContainsPoint(Point3D point)
		{
			// Delegates to the approximation; without one no point is contained.
			return SplineApproxSurface != null && SplineApproxSurface.ContainsPoint(point);
		}

		Point3D ISpatial.ProjectPoint(Point3D point)
		{
			ISurfaceEvaluation eval = ProjectPoint(point);
			// Without an approximation, the input point is returned unchanged.
			return eval != null ? eval.Point : point;
		}

		#endregion

		#region IHasGeometry

		IGeometry IHasGeometry.Geometry
		{
			get { return this; }
		}

		TGeometry IHasGeometry.GetGeometry<TGeometry>()
		{
			return this as TGeometry;
		}

		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			return (this is TGeometry);
		}

		#endregion

		public override string ToString()
		{
			return String.Format("Surface, type = Equation", Array.Empty<object>());
		}

		#region IHasSurface Members

		ISurface IHasSurface.Surface
		{
			get { return this; }
		}

		TSurface IHasSurface.GetSurface<TSurface>()
		{
			return this as TSurface;
		}

		#endregion

		private IEquationSurface MirrorSpline(IPlane plane)
		{
			return null;
		}

		private IEquationSurface MakeCopy()
		{
			// With the identity matrix, the copy keeps this surface's transform, and its
			// approximation is built anew.
			return new EquationSurface(this, Matrix.Identity);
		}

		private ISurface MakeTransformedCopy(Matrix trans)
		{
			// Both public transformed-copy methods and IGeometry.CreateTransformedCopy reach this
			// null check.
			if (trans == null)
				throw new ArgumentNullException("trans", "Matrix trans");

			return new EquationSurface(this, trans);
		}

		#region Boilerplate Nonsupported

		public ICollection<double> DiscontinuitiesU
		{
			get { return null; }
		}

		public ICollection<double> DiscontinuitiesV
		{
			get { return null; }
		}

		public UV<Bounds<bool>> IsSingular
		{
			get { return new UV<Bounds<bool>>(new Bounds<bool>(false, false), new Bounds<bool>(false, false)); }
		}

		public UV<IParameterization> Parameterization
		{
			get { return new UV<IParameterization>(ParameterizationU, ParameterizationV); }
		}

		public UV<bool> IsRuled
		{
			get { return new UV<bool>(false, false); }
		}

		public UorV IsDevelopable
		{
			get { return unchecked((UorV)int.MinValue); }
		}

		public SurfaceType SurfaceType
		{
			get { return SurfaceType.Modeler; }
		}

		public bool IsAnalytic
		{
			get { return false; }
		}

		public int Priority
		{
			get { return StandardPriority; }
		}

		public ISurfaceEvaluation ProjectPointToSurface(Point3D point)
		{
			return ProjectPoint(point);
		}

		public ITrimmedCurve GetUParamCurve(double v)
		{
			return null;
		}

		public ITrimmedCurve GetVParamCurve(double u)
		{
			return null;
		}

		/// <summary>
		/// Evaluate at given param.
		/// </summary>
		public ISurfaceEvaluation Evaluate(ParamUV param)
		{
			return this.Evaluate(param.U, param.V);
		}

		public ISurfaceMathEvaluation EvaluateMath(ParamUV param)
		{
			while (true)
			{
				Vector zero = new Vector(1, 0, 0);
				Direction unitZ = new Direction(1, 0, 0);

				return new SurfaceMathEvaluation(param, this.Evaluate(param).Point, this.Evaluate(param).Normal, zero, zero, zero, zero, zero, 0, unitZ, 0, unitZ);
			}
		}

		public ISurface CreateOffsetSurface(double offset)
		{
			return this;
		}

		/// <summary>
		/// Both knot lists come back empty for any box.
		/// </summary>
		public void GetUVKnots(BoxUV box,
			out IList<double> uKnots,
			out IList<double> vKnots)
		{
			uKnots = new List<double>();
			vKnots = new List<double>();
		}

		#endregion

		private IModelerSurface MakeApproximation(Interval _intervalU, Interval _intervalV)
		{
			while (true)
			{
				IModelerSurface approx = null;
				try
				{
					// The approximation is requested for the untransformed bundle, and the
					// transform is applied to the result afterwards.
					ITrimmedSurface trimmedApprox =
						DefaultModeler.Modeler.surfaceEvalfromEB_create(this.equationCache,
							_intervalU.Start,
							_intervalU.End,
							_intervalV.Start,
							_intervalV.End);

					// Thrown only to reach the catch below, so a null result is handled like any
					// other modeler failure.
					if (trimmedApprox == null)
						throw new ArgumentNullException("Approx", "Approximation");

					if (trimmedApprox.Surface is IModelerSurface)
					{
						approx = (trimmedApprox.Surface as IModelerSurface).CreateTransformedCopy(transform) as IModelerSurface;
					}
					else
					{
						_alternateSurfaceForm = trimmedApprox;
					}
				}
				catch (Exception ex)
				{
					// Every failure is logged and swallowed; null is returned and the surface is
					// left without an approximation.
					Trace.WriteLine(ex.Message);
				}
				return approx;
			}
		}

		/// <summary>
		/// This is just to hold key/value pairs
		/// </summary>
		[Serializable]
		internal class ParameterItem
		{
			/// <summary>
			/// Set only by the two-argument constructor; the parameterless one leaves a null name
			/// and a zero value.
			/// </summary>
			string _name;
			double _value;

			public ParameterItem() { }

			public ParameterItem(string name, double value)
			{
				this._name = name;
				this._value = value;
			}

			public string Name { get { return _name; } }
			public double Value { get { return _value; } }
		}
	};
}
