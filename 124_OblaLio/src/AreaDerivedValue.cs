/*
 * Computes a surface area for one of three sources: a derived bounded spatial (a face, a body or a
 * transformed bounded spatial), a mesh, or a mesh point whose code is Facet or Area. Create
 * examines an evaluation and builds an instance through the matching public constructor, which
 * sets just one of the three source fields. GetValue finds the source's update state and, if it is
 * the same object as last time, returns the cached area. Otherwise it recomputes the area through
 * NominalMassProperties. Only the bounded-spatial form can be remapped, no form gives a frozen
 * copy, and areas are summed when aggregated.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
	[Serializable]
	public class AreaDerivedValue : DerivedValueBase<double>
	{
		/// <summary>
		/// When non-null, this takes precedence over mesh and meshPoint in EqualData, IsDependentOn
		/// and GetValue.
		/// </summary>
		private readonly IDerivedBoundedSpatial boundedSpatial;
		private readonly IMesh mesh;
		private readonly IMeshPoint meshPoint;

		/// <summary>
		/// The cache key is compared by reference in GetValue, and a null key turns caching off, so
		/// every call recomputes.
		/// </summary>
		private IUpdateState lastUpdateState;
		private double? lastValue;

		private AreaDerivedValue() { }

		public AreaDerivedValue(IDerivedBoundedSpatial boundedSpatial) => this.boundedSpatial = boundedSpatial;
		public AreaDerivedValue(IMesh mesh) => this.mesh = mesh;
		public AreaDerivedValue(IMeshPoint meshPoint) => this.meshPoint = meshPoint;

		/// <summary>
		/// Used for remapped copies: base(other) carries the base state, and mesh and meshPoint
		/// stay null.
		/// </summary>
		private AreaDerivedValue(AreaDerivedValue other, IDerivedBoundedSpatial boundedSpatial)
			: base(other) => this.boundedSpatial = boundedSpatial;

		public static AreaDerivedValue Create(IEvaluation eval)
		{
			var bounded = eval as IBoundedGeometric;
			var mesh = eval as IMesh;
			var meshPoint = eval as IMeshPoint;
			// The order of checks matters: a bounded geometric whose spatial is not a face, body
			// or transformed bounded spatial returns null here and never reaches the mesh checks.
			if (bounded != null)
			{
				var derivedBounded = new BoundedSpatialOfGeometric(bounded);
				Matrix o2d;
				// The spatial is resolved here only to test its kind; the wrapper is stored and
				// resolved again on each GetValue.
				var spatial = derivedBounded.GetDerivedBoundedSpatial(eval.Context, false, out o2d);
				if (spatial is IFace || spatial is IBody || spatial is TransformedBoundedSpatial)
				{
					return new AreaDerivedValue(derivedBounded);
				}
				return null;
			}
			if (meshPoint != null)
			{
				// Mesh points with other codes fall through, so an evaluation that is also an
				// IMesh still gets a mesh-based value.
				if (meshPoint.Code == MeshPointCode.Facet || meshPoint.Code == MeshPointCode.Area)
				{
					return new AreaDerivedValue(meshPoint);
				}
			}
			if (mesh != null)
			{
				return new AreaDerivedValue(mesh);
			}
			return null;
		}

		protected override bool EqualData(IDerivedValue<double> other)
		{
			var that = other as AreaDerivedValue;
			if (that == null)
				return false;
			// With a bounded spatial the two are compared by Equivalent; otherwise the other value
			// must also lack one and have equal mesh and mesh point, where two nulls count as
			// equal.
			return boundedSpatial != null ? boundedSpatial.Equivalent(that.boundedSpatial)
				: that.boundedSpatial == null && Equals(mesh, that.mesh) && Equals(meshPoint, that.meshPoint);
		}

		/// <summary>
		/// Mesh-based values do not depend on the document, so they are always valid.
		/// </summary>
		public override bool IsValid(IDocument doc) => boundedSpatial == null || boundedSpatial.IsValid(doc);

		public override ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			var result = new List<IEvaluation>();
			if (boundedSpatial != null)
				result.AddRange(boundedSpatial.Determinants(context));
			// A mesh point adds no determinants, so a mesh-point value returns an empty list.
			if (mesh != null)
			{
				result.Add(mesh);
			}
			return result;
		}

		public override bool IsDependentOn(IEvaluation eval) => boundedSpatial != null ? boundedSpatial.IsDependentOn(eval) : ReferenceEquals(eval, mesh);

		public override double? GetValue(IEvalContext context)
		{
			// Only one source field is set through the public constructors, so at most one of
			// these assignments runs.
			IUpdateState updateState = null;
			if (boundedSpatial != null)
				updateState = boundedSpatial.GetUpdateState(context);
			if (mesh != null)
				updateState = mesh.UpdateState;
			if (meshPoint != null)
				updateState = meshPoint.UpdateState;
			if (updateState != null && updateState == lastUpdateState)
			{
				return lastValue;
			}
			lastUpdateState = updateState;
			double? result;
			if (boundedSpatial != null)
			{
				Matrix o2d;
				var value = boundedSpatial.GetDerivedBoundedSpatial(context, false, out o2d);
				var face = value as IFace;
				var body = value as IBody;
				var transformedBoundedSpatial = value as TransformedBoundedSpatial;
				if (face != null)
				{
					var trFace = face as TransformedFace;
					if (trFace != null)
						face = trFace.Master;
					// The face's body is cast to ISolidBody, and this cast throws if the body is
					// of another kind.
					result = NominalMassProperties.GetArea(NominalHelper.GetNominalFace(NominalBody.GetNominalBody((ISolidBody)face.Body), face));
				}
				else if (body != null)
				{
					result = NominalMassProperties.GetArea(NominalBody.GetNominalBody((ISolidBody)body));
				}
				else if (transformedBoundedSpatial != null)
				{
					// A transformed bounded spatial is measured on its Original body.
					result = NominalMassProperties.GetArea(NominalBody.GetNominalBody((ISolidBody)transformedBoundedSpatial.Original));
				}
				else
				{
					result = null;
				}
			}
			else if (meshPoint != null)
			{
				result = NominalMassProperties.GetArea(meshPoint);
			}
			else if (mesh != null)
			{
				result = NominalMassProperties.GetArea(mesh);
			}
			else
			{
				result = null;
			}
			lastValue = result;
			return result;
		}

		public override ValueInfo<double> GetValueInfo(IEvalContext context) => FaceAreaValueInfo.Instance;

		/// <summary>
		/// Areas combine by addition, so selections of 2.0 and 3.5 aggregate to 5.5.
		/// </summary>
		public override Func<double, double, double> Aggregator => (a, b) => a + b;

		public override string DefaultParameterName => ObjectNameFactory.Instance.GetName(ObjectNameType.Area);

		public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate,
			out IDerivedValue<double> copy)
		{
			IDerivedObject result;
			// Mesh and mesh-point values have no bounded spatial to remap, so they always report
			// failure.
			if (boundedSpatial == null || !boundedSpatial.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out result))
				return TryGetHelper.Failed(out copy);
			copy = new AreaDerivedValue(this, (IDerivedBoundedSpatial)result);
			return true;
		}

		public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<double> copy)
		{
			IDerivedObject result;
			if (boundedSpatial == null || !boundedSpatial.TryCreateRemappedCopy(remapDelegate, out result))
				return TryGetHelper.Failed(out copy);
            copy = new AreaDerivedValue(this, (IDerivedBoundedSpatial)result);
			return true;
		}

		public override IDerivedValue<double> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return null;
		}

		public class FaceAreaValueInfo : AreaValueInfo
		{
			public static readonly FaceAreaValueInfo Instance = new FaceAreaValueInfo();

			public override string LongName => Resources.MeasureSurfaceArea;
		}
	}
}
