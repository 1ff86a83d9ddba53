using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Modeler
{
	/// <summary>
	/// A helix curve.
	/// </summary>
	[Serializable]
	public class HelixCurve : CurveBase, ISerializable, IHelix
	{
		/// <summary>
		/// Implements ISerializable
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The helix keeps no geometry of its own, so the saved values are read back from the
			// kernel curve; this throws if modelerHelixCurve is null, as it is for an instance
			// built by the proxy constructor before SetObjectData runs.
			modelerHelixCurve.GetHelixData(out var origin, out var axisEnd, out var start, out var radius, out var pitch,
					out var taperAngle, out var rightHanded, out var startParam, out var endParam);
			info.AddValue("origin", origin);
			info.AddValue("axisEnd", axisEnd);
			info.AddValue("start", start);
			info.AddValue("radius", radius);
			info.AddValue("pitch", pitch);
			info.AddValue("taperAngle", taperAngle);
			info.AddValue("rightHanded", rightHanded);
			info.AddValue("startParam", startParam);
			info.AddValue("endParam", endParam);

			// Redirects deserialization to HelixCurve_v1, which reads these same nine keys;
			// renaming a key here means changing the proxy too or old files stop loading.
			DeserializationProxy.SetType(info, typeof(HelixCurve_v1));
		}

		/// <summary>
		/// Rebuilds the kernel helix from the saved values. In standalone mode no kernel is
		/// available and modelerHelixCurve stays null, so every geometry call on this instance will
		/// throw.
		/// </summary>
		internal void SetObjectData(HelixCurve_v1 data)
		{
			if(RuntimeHelper.IsStandalone)
				return;
			// A failure in the kernel is only traced, not rethrown, so one bad helix does not
			// abort loading the whole document.
			try
			{
				modelerHelixCurve = DefaultModeler.Modeler.CreateHelix(data.origin, data.axisEnd, data.start, data.radius,
						data.pitch, data.taperAngle, data.rightHanded, data.startParam, data.endParam);
			}
			catch
			{
				Trace.WriteLine("Could not create modeler helix curve from restored helix data");
			}
			// Fallback for a failed or null create: a small right-handed helix about the Z axis
			// with radius .01 and pitch .001 over parameters 0 to 1, so the object always has some
			// geometry after loading.
			if(modelerHelixCurve is null)
			{
				modelerHelixCurve = DefaultModeler.Modeler.CreateHelix(new Point3D(0, 0, 0), new Point3D(0, 0, .01),
						new Point3D(0, .01, .01), .01, .001, 0, true, 0, 1);
			}
		}

		/// <summary>
		/// Used only by the deserialization proxy; the kernel curve is attached later by
		/// SetObjectData.
		/// </summary>
		internal HelixCurve(IDeserializationProxy proxy)
		{ }

		/// <summary>
		/// Not serialized directly because it is a kernel handle; GetObjectData writes its defining
		/// values instead.
		/// </summary>
		[NonSerialized]
		internal IModelerHelixCurve modelerHelixCurve;

		/// <summary>
		/// Create a copy of a helix curve.
		/// </summary>
		/// <returns>The new helix curve.</returns>
		private IHelix MakeCopy()
		{
			// Every copy operation returns null rather than throwing when the kernel result is not
			// a helix, so callers must check for null.
			var copy = ((ICurve)modelerHelixCurve).Clone() as IModelerHelixCurve;
			if(copy is null)
				return null;
			return new HelixCurve(copy);
		}

		/// <summary>
		/// Create a copy of a helix curve, transformed with the specified matrix.
		/// </summary>
		/// <param name="trans">The returned object will be transformed with <c>trans</c>. Must not be <c>null</c>.</param>
		/// <returns>The new helix curve.</returns>
		private IHelix MakeTransformedCopy(Matrix trans)
		{
			if(trans is null)
				throw new ArgumentNullException(nameof(trans), "Matrix trans");
			// An identity matrix takes the cheaper Clone path; the result is the same as a
			// transformed copy.
			if(trans.IsIdentity)
				return MakeCopy();
			var copy = ((ICurve)modelerHelixCurve).CreateTransformedCopy(trans) as IModelerHelixCurve;
			if(copy is null)
				return null;
			return new HelixCurve(copy);
		}

		/// <summary>
		/// Create a copy of a helix curve, scaled with the specified scale.
		/// </summary>
		/// <param name="scale">The returned object will be scaled with <c>scale</c>. If it is the identity then this method will behave the same
		/// as <c>MakeCopy</c>.</param>
		/// <returns>The new helix curve.</returns>
		private IHelix MakeScaledCopy(NonUniformScale scale)
		{
			if(scale.IsIdentity)
				return MakeCopy();
			var copy = ((ICurve)modelerHelixCurve).CreateScaledCopy(scale) as IModelerHelixCurve;
			if(copy is null)
				return null;
			return new HelixCurve(copy);
		}

		/// <summary>
		/// Create a mirrored copy of a helix curve.
		/// </summary>
		/// <param name="plane">The curve is mirrored across this plane.</param>
		/// <returns>The mirror image of this helix curve across the specified plane.</returns>
		private IHelix MirrorHelix(IPlane plane)
		{
			var mirrored = ((ICurve)modelerHelixCurve).Mirror(plane) as IModelerHelixCurve;
			if(mirrored is null)
				return null;
			return new HelixCurve(mirrored);
		}

		public IHelix Clone()
		{
			return MakeCopy();
		}

		IHelix IHelix.CreateTransformedCopy(Matrix trans)
		{
			return MakeTransformedCopy(trans);
		}

		IHelix IHelix.Mirror(IPlane plane)
		{
			return MirrorHelix(plane);
		}

		/// <summary>
		/// Creates a new helix curve from the specified data.
		/// </summary>
		/// <param name="axisStart">Location of the start of a line that lies along the axis of the helix.</param>
		/// <param name="axisEnd">Location of the end of a line that lies along the axis of the helix.</param>
		/// <param name="startPt">A point on the helix curve for t = 0.</param>
		/// <param name="radius">The approximate radius of the helix curve.</param>
		/// <param name="pitch">The distance from the revolution to the next revolution along the axis.</param>
		/// <param name="taperAngle">The angle between the cone [swept by the rotating origin about the axis] and the helix curve. If zero,
		/// the helix has a constant radius.</param>
		/// <param name="rightHanded">Specifies whether the helix is right or left handed.</param>
		/// <returns>A helix curve with the specified properties.</returns>
		public static IHelix Create(Point3D axisStart, Point3D axisEnd, Point3D startPt, double radius, double pitch, double taperAngle,
				bool rightHanded)
		{
			// Passing -1 for both start and end parameters leaves the parameter range to the
			// kernel, unlike restore, which passes saved values.
			var modelerHelix = DefaultModeler.Modeler.CreateHelix(axisStart, axisEnd, startPt, radius, pitch, taperAngle, rightHanded, -1, -1);
			if(modelerHelix is null)
				return null;
			return new HelixCurve(modelerHelix);
		}

		/// <summary>
		/// Creates a new helix curve.
		/// </summary>
		/// <param name="modelerCurve">The modeler helix curved this curve references.</param>
		public HelixCurve(IModelerHelixCurve modelerCurve)
		{
			modelerHelixCurve = modelerCurve;
		}

		/// <summary>
		/// Gets the helix interval.
		/// </summary>
		public Interval GetInterval()
		{
			return modelerHelixCurve.GetInterval();
		}

		/// <summary>
		/// Gets the modeler helix.
		/// </summary>
		public IModelerHelixCurve GetModelerHelixCurve()
		{
			return modelerHelixCurve;
		}

		/// <summary>
		/// Extend a helix curve.
		/// </summary>
		/// <param name="desiredInterval">The new limits of the helix.</param>
		/// <returns>The extended helix curve.</returns>
		public IHelix Extend(Interval desiredInterval)
		{
			IModelerHelixCurve helix = modelerHelixCurve.Extend(desiredInterval);
			if(helix is null)
				return null;
			return new HelixCurve(helix);
		}

		ICurve ICurve.Clone()
		{
			return MakeCopy();
		}

		ICurve ICurve.CreateScaledCopy(NonUniformScale scale)
		{
			return MakeScaledCopy(scale);
		}

		/// <summary>
		/// Create a copy of the helix curve, transformed with the specified matrix.
		/// </summary>
		/// <param name="trans">The returned object will be transformed with <c>trans</c>. Must not be <c>null</c>.</param>
		/// <returns>The new helix curve.</returns>
		public ICurve CreateTransformedCopy(Matrix trans)
		{
			return MakeTransformedCopy(trans);
		}

		/// <summary>
		/// Mirrors the helix curve accross <c>plane</c>.
		/// </summary>
		/// <param name="plane">The plane to which this helix will be reflected.</param>
		/// <returns>The reflected helix that was created or <c>null</c> if one could not be created.</returns>
		public ICurve Mirror(IPlane plane)
		{
			return MirrorHelix(plane);
		}

		ICurve ICurve.Reverse
		{
			get
			{
				var reversed = ((ICurve)modelerHelixCurve).Reverse as IModelerHelixCurve;
				if(reversed is null)
					return null;
				return new HelixCurve(reversed);
			}
		}

		/// <summary>
		/// Find the point on the helix curve closest to the <c>point</c>.
		/// </summary>
		/// <param name="point">The point to project onto the curve.</param>
		/// <returns>The point on the helix curve closest to <c>point</c>.</returns>
		public ICurveEvaluation ProjectPoint(Point3D point)
		{
			return ((IHasCurve)modelerHelixCurve).ProjectPoint(point);
		}

		/// <summary>
		/// Evaluates the helix curve.
		/// </summary>
		/// <param name="t">The parameter value.</param>
		/// <returns>The point and analytics at the parameter value.</returns>
		public ICurveEvaluation Evaluate(double t)
		{
			return modelerHelixCurve.Evaluate(t);
		}

		/// <summary>
		/// Gets the length of the helix curve in the <c>interval</c>.
		/// </summary>
		/// <param name="interval">The interval on the helix curve.</param>
		/// <returns>The length of the helix curve in the <c>interval</c>.</returns>
		public double GetLength(Interval interval)
		{
			return modelerHelixCurve.GetLength(interval);
		}

		/// <summary>
		/// Tries to get the parameter value of the curve a given length away from the start.
		/// </summary>
		public bool TryGetLengthParam(double startParam, double length, out double endParam)
		{
			return modelerHelixCurve.TryGetLengthParam(startParam, length, out endParam);
		}

		/// <summary>
		/// Finds <c>c</c>, the parameter value where the helix curve has its maximum curvature.
		/// </summary>
		/// <param name="interval">The interval on the helix in which to find the maximum curvature.</param>
		/// <param name="param">The parameter where the maximum curvature occurs.</param>
		/// <returns><c>true</c> if a maximum was found on the <c>interval</c>.</returns>
		public bool TryFindMaximumCurvature(Interval interval, out double param)
		{
			return modelerHelixCurve.TryFindMaximumCurvature(interval, out param);
		}

		/// <summary>
		/// Finds <c>c</c>, the parameter value where the helix curve has its maximum curvature.
		/// </summary>
		/// <param name="param">The parameter where the maximum curvature occurs.</param>
		/// <returns><c>true</c> if a maximum was found on the full curve interval.</returns>
		public bool TryFindMaximumCurvature(out double param)
		{
			return modelerHelixCurve.TryFindMaximumCurvature(out param);
		}

		/// <summary>
		/// Gets the helix curve's bounding box in the interval.
		/// </summary>
		/// <param name="interval">The interval on the helix curve.</param>
		/// <returns>The bounding box in the <c>interval</c>.</returns>
		public Box GetBoundingBox(Interval interval)
		{
			return modelerHelixCurve.GetBoundingBox(interval);
		}

		/// <summary>
		/// Gets the helix curve's bounding box in the interval.
		/// </summary>
		/// <param name="interval">The interval on the helix curve.</param>
		/// <returns>The bounding box in the <c>interval</c>.</returns>
		public Box GetBoundingBox(Interval interval,Matrix transform)
		{
			return modelerHelixCurve.GetBoundingBox(interval,transform);
			
		}

		/// <summary>
		/// Projects the helix curve within the <c>interval</c> to a plane.
		/// </summary>
		/// <param name="interval">Some interval along the helix curve.</param>
		/// <param name="plane">The plane onto which to project.</param>
		/// <param name="result">The resulting projected curve, if one was produced.</param>
		/// <returns><c>true</c> if a projected curve could be created.</returns>
		public bool TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve result)
		{
			return modelerHelixCurve.TryProjectTrimmedCurve(interval, plane, out result);
		}


		bool ICurve.TryFindMaximumCurvature(Interval interval, out double param)
		{
			return modelerHelixCurve.TryFindMaximumCurvature(interval, out param);
		}

		/// <summary>
		/// Gets an approximation polyline for the specified parameter interval that lies within the specified bounds.
		/// </summary>
		/// <param name="interval">The parameter interval to approximate with the polyline.</param>
		/// <param name="accuracy">The required accuracy of the approximation.</param>
		/// <returns>A polyline approximation of the helix curve.</returns>
		public Point3D[] GetPolyline(Interval interval, PolylineAccuracy accuracy)
		{
			return modelerHelixCurve.GetPolyline(interval, accuracy);
		}

		/// <summary>
		/// Gets an enumeration of points on a polyline approximation of the helix curve.
		/// </summary>
		public IEnumerable<Point3D> WalkPolyline(Interval interval, PolylineAccuracy accuracy)
		{
			// Wrapped read-only so callers cannot write into the array returned by the kernel.
			return Array.AsReadOnly(modelerHelixCurve.GetPolyline(interval, accuracy));
		}

		/// <summary>
		/// Gets the object which defines how the curve is parameterized.
		/// </summary>
		public IParameterization Parameterization
		{
			get
			{
				// Cached on first use and never cleared; it stays valid because the kernel curve
				// is never replaced after construction or restore.
				if(parameterization is null)
					parameterization = modelerHelixCurve.Parameterization;
				return parameterization;
			}
		}

		[NonSerialized]
		IParameterization parameterization;

		ICurve IHasCurve.Curve => this;

		TCurve IHasCurve.GetCurve<TCurve>()
		{
			return this as TCurve;
		}

		/// <summary>
		/// What type of curve is this? 
		/// </summary>
		public CurveType CurveType => CurveType.Helix;

		IGeometry IGeometry.Clone()
		{
			return MakeCopy();
		}

		/// <summary>
		/// Equality and null checks come first so the kernel is asked only for two distinct
		/// helices.
		/// </summary>
		private GeometryComparison CompareTo(HelixCurve other)
		{
			if(this == other)
				return GeometryComparison.Same;
			if(other is null)
				return GeometryComparison.Different;
			return modelerHelixCurve.CompareTo(other.modelerHelixCurve);
		}

		/// <summary>
		/// Compares this helix curve with another geometry.
		/// </summary>
		/// <param name="otherGeom">The geometry to compare with.</param>
		/// <returns>Returns one of the Geometry Comparison values.</returns>
		public GeometryComparison CompareTo(IGeometry otherGeom)
		{
			// Any geometry that is not a HelixCurve becomes null here and compares as Different.
			return this == otherGeom ? GeometryComparison.Same : CompareTo(otherGeom as HelixCurve);
		}

		/// <summary>
		/// Compares the geometry that implement this interface.
		/// </summary>
		/// <param name="otherHasGeom">Object which has to be compared.</param>
		/// <returns>Returns one of the Geometry Comparison values.</returns>
		public override GeometryComparison CompareGeometry(IHasGeometry otherHasGeom)
		{
			if(this == otherHasGeom)
				return GeometryComparison.Same;
			if(otherHasGeom is null)
			{
				return GeometryComparison.Different;
			}

			if(otherHasGeom is IGeometry geom)
				return CompareTo(geom);

			// A non-geometry holder is asked to compare itself, so it decides how to compare
			// against this helix.
			return otherHasGeom.CompareGeometry(this);
		}

		/// <summary>
		/// Returns copy of geometry that is transformed with the transformation matrix provided.
		/// Returns <see langword="null"/> if the transformation changes the geometry type e.g. flips cylinder inside out.
		/// </summary>
		/// <param name="trans">The <see langword="AffineTransformation"/> to be applied.</param>
		/// <returns>The Transformed Geometry. Could return <see langword="null"/></returns>
		IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
		{
			return MakeTransformedCopy(trans);
		}

		/// <summary>
		/// Returns copy of geometry that is mirrored with the plane provided.
		/// Returns null if the operation is not supported.
		/// </summary>
		/// <param name="plane">The Plane to be used for mirroring.</param>
		/// <returns>The Mirrored Geometry. Could return <see langword="null"/></returns>
		IGeometry IGeometry.Mirror(IPlane plane)
		{
			return MirrorHelix(plane);
		}


		/// <summary>
		/// Indicates whether a point is contained within the helix geometry.
		/// </summary>
		public bool ContainsPoint(Point3D point)
		{
			return modelerHelixCurve.ContainsPoint(point);
		}

		Point3D ISpatial.ProjectPoint(Point3D point)
		{
			return ((IHasCurve)modelerHelixCurve).ProjectPoint(point).Point;
		}

		object ICloneable.Clone()
		{
			return MakeCopy();
		}

		/// <summary>
		/// String representation of the helix.
		/// </summary>
		/// <returns>The string.</returns>
		public override string ToString()
		{
			return $"Helix, type = HelixCurve";
		}

		/// <summary>
		/// Returns self.
		/// </summary>
		IGeometry IHasGeometry.Geometry => this;

		TGeometry IHasGeometry.GetGeometry<TGeometry>()
		{
			return this as TGeometry;
		}

		/// <summary>
		/// Indicates whether the helix is compatible with TGeometry type.
		/// </summary>
		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			return this is TGeometry;
		}
	}

}
