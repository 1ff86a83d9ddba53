/*
 * Versioned deserialization proxies for sketch definitions. Each proxy's Deserialize copies named
 * values out of a SerializationInfo into its internal fields. GetRealObject builds the matching
 * definition object from the proxy and caches it, and SetObjectData hands the proxy to an existing
 * target of the matching type. Since the definition constructors and SetObjectData methods receive
 * the proxy itself, the fields should be filled by Deserialize before either call. Most classes
 * follow this pattern, but two refuse to create an object in GetRealObject.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
	#region Sketching
	/// <summary>
	/// Proxy for a sketch curve group: it carries a name, an extensible group type and an array of
	/// curve monikers.
	/// </summary>
	internal class SketchCurveGroupDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private SketchCurveGroupDef def;
		internal string name;
		internal ExtensibleEnum<SketchCurveGroupType> type;
		internal IMoniker<Sketch.ISketchCurve>[] sketchCurves;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "name", out name);
			GetValue(info, "type", out type);
			GetValue(info, "sketchCurves", out sketchCurves);
		}

		/// <summary>
		/// The direct cast throws InvalidCastException when obj is another type, and calling on a
		/// null obj throws NullReferenceException, so callers must pass a real target.
		/// </summary>
		public void SetObjectData(object obj)
		{
			((SketchCurveGroupDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			// Builds the definition only on the first call and returns the same instance after
			// that, so every reference resolved through this proxy sees one object.
			if (def == null)
				def = new SketchCurveGroupDef(this);

			return def;
		}
	}
	/// <summary>
	/// Proxy for a center sketch curve, holding only the moniker of its evaluation.
	/// </summary>
	internal class CenterSketchCurveDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.CenterSketchCurveDef def;
		internal IMoniker<IEvaluation> evalMoniker;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "evalMoniker", out evalMoniker);
		}

		/// <summary>
		/// The null-conditional call makes a null target a silent no-op, while a target of another
		/// type still fails the cast with InvalidCastException.
		/// </summary>
		public void SetObjectData(object obj)
		{
			((Sketch.CenterSketchCurveDef)obj)?.SetObjectData(this);
		}

		public object GetRealObject()
		{
			// The assignment inside the null-coalescing operator stores the new definition on the
			// first call, so later calls return that same instance without constructing again.
			return def ?? (def = new Sketch.CenterSketchCurveDef(this));
		}
	}
	/// <summary>
	/// Proxy for a circular pattern constraint: it holds a center moniker, the countR integer, a
	/// double value and the persistent id of the owning evaluation pattern.
	/// </summary>
	internal class CircularPatternConstraintProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.CircularPatternConstraintProxyDef def;
		internal IMoniker<IEvaluation> center;
		internal int countR;
		internal double value;
		internal PersistentId ssEvaluationPattern;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "center", out center);
			GetValue(info, "countR", out countR);
			GetValue(info, "value", out value);
			// The pattern is held as a PersistentId, unlike the center, which is held as a
			// moniker.
			GetValue(info, "ssEvaluationPattern", out ssEvaluationPattern);
		}

		public void SetObjectData(object obj)
		{
			((Sketch.CircularPatternConstraintProxyDef)obj)?.SetObjectData(this);
		}

		public object GetRealObject()
		{
			return def ?? (def = new Sketch.CircularPatternConstraintProxyDef(this));
		}
	}
	/// <summary>
	/// Proxy for an equal-length constraint, which stores no fields of its own.
	/// </summary>
	internal class EqualLengthConstraintProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.EqualLengthConstraintProxyDef def;

		/// <summary>
		/// No keys are read, so the definition gets nothing from this proxy level beyond the proxy
		/// object itself.
		/// </summary>
		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
		}

		public void SetObjectData(object obj)
		{
			((Sketch.EqualLengthConstraintProxyDef)obj)?.SetObjectData(this);
		}

		public object GetRealObject()
		{
			return def ?? (def = new Sketch.EqualLengthConstraintProxyDef(this));
		}
	}
	/// <summary>
	/// Proxy for a one-direction pattern constraint: it holds a direction vector, the countX
	/// integer and the pattern's persistent id.
	/// </summary>
	internal class OneDPatternConstraintProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.OneDPatternConstraintProxyDef def;
		internal Vector vector;
		internal int countX;
		internal PersistentId ssEvaluationPattern;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "vector", out vector);
			GetValue(info, "countX", out countX);
			GetValue(info, "ssEvaluationPattern", out ssEvaluationPattern);
		}

		public void SetObjectData(object obj)
		{
			((Sketch.OneDPatternConstraintProxyDef)obj)?.SetObjectData(this);
		}

		public object GetRealObject()
		{
			return def ?? (def = new Sketch.OneDPatternConstraintProxyDef(this));
		}
	}
	/// <summary>
	/// Proxy for a generic sketch constraint, holding its constraint type and the selected objects.
	/// </summary>
	internal class SketchConstraintProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.SketchConstraintProxyDef def;
		/// <summary>
		/// Each pair joins an evaluation moniker with a nullable point, so an entry may carry no
		/// point.
		/// </summary>
		internal Collections.Pair<IMoniker<IEvaluation>, Point3D?>[] selectionObjects;
		internal ExtensibleEnum<Sketch.ConstraintType> constraintType;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "constraintType", out constraintType);
			GetValue(info, "selectionObjects", out selectionObjects);
		}

		public void SetObjectData(object obj)
		{
			((Sketch.SketchConstraintProxyDef)obj)?.SetObjectData(this);
		}

		public object GetRealObject()
		{
			return def ?? (def = new Sketch.SketchConstraintProxyDef(this));
		}
	}
	/// <summary>
	/// Proxy for an evaluation pattern: it holds the monikers of its constraints, kept as a list
	/// rather than an array, and the moniker of the pattern center.
	/// </summary>
	internal class SSEvaluationPatternDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.SSEvaluationPatternDef def;
		internal IList<IMoniker<IEvaluation>> constraintMonikers;
		internal IMoniker<IEvaluation> centerMoniker;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "constraintMonikers", out constraintMonikers);
			GetValue(info, "centerMoniker", out centerMoniker);
		}

		/// <summary>
		/// The direct cast means a null or mismatched target throws here, unlike the pattern
		/// constraint proxies that use the null-conditional form.
		/// </summary>
		public void SetObjectData(object obj)
		{
			((Sketch.SSEvaluationPatternDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (def == null)
				def = new Sketch.SSEvaluationPatternDef(this);

			return def;
		}
	}
	/// <summary>
	/// Proxy for a two-direction pattern constraint: it holds two vectors with their countX and
	/// countY integers and the pattern's persistent id.
	/// </summary>
	internal class TwoDPatternConstraintProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.TwoDPatternConstraintProxyDef def;
		internal Vector vector1;
		internal Vector vector2;
		internal int countX;
		internal int countY;
		internal PersistentId ssEvaluationPattern;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "vector1", out vector1);
			GetValue(info, "vector2", out vector2);
			GetValue(info, "countX", out countX);
			GetValue(info, "countY", out countY);
			GetValue(info, "ssEvaluationPattern", out ssEvaluationPattern);
		}

		public void SetObjectData(object obj)
		{
			((Sketch.TwoDPatternConstraintProxyDef)obj)?.SetObjectData(this);
		}

		public object GetRealObject()
		{
			return def ?? (def = new Sketch.TwoDPatternConstraintProxyDef(this));
		}
	}
	#endregion
	#region Sketching (sketch)
	/// <summary>
	/// Proxy for a sketch curve container: it holds the container type, the activeSketch flag and
	/// the obsolete-marked isDrafting flag.
	/// </summary>
	internal class DCMSketchCurveContainerDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.DCMSketchCurveContainerDef def;
		internal ExtensibleEnum<Sketch.SketchCurveContainerType> sketchCurveContainerType;
		internal bool activeSketch;
		[XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release9Dev1)]
		internal bool isDrafting;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			// isDrafting is still read even though its field carries the obsolete attribute.
			GetValue(info, "isDrafting", out isDrafting);
			GetValue(info, "sketchCurveContainerType", out sketchCurveContainerType);
			GetValue(info, "activeSketch", out activeSketch);
		}

		public void SetObjectData(object obj)
		{
			((Sketch.DCMSketchCurveContainerDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (def == null)
				def = new Sketch.DCMSketchCurveContainerDef(this);

			return def;
		}
	}
	/// <summary>
	/// Proxy for a freehand pen stroke, stored as an array of 3D points plus a construction flag.
	/// </summary>
	internal class PenStrokeDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.PenStrokeDef def;
		internal Point3D[] points;
		internal bool isConstruction;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "points", out points);
			GetValue(info, "isConstruction", out isConstruction);
		}

		public void SetObjectData(object obj)
		{
			((Sketch.PenStrokeDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (def == null)
				def = new Sketch.PenStrokeDef(this);

			return def;
		}
	}
	/// <summary>
	/// Proxy for the shared appearance base. It has no cached definition because GetRealObject
	/// never creates one, so its values reach a target only through SetObjectData.
	/// </summary>
	internal class SketchCurveAppearanceBaseDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		/// <summary>
		/// color and masterVisible are nullable, so a stored null passes through to the target as
		/// null rather than as a default value.
		/// </summary>
		internal Color? color;
		internal bool? masterVisible;
		internal LineStyleId lineStyleId;
		internal LineWeight lineWeight;
		[XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release6Dev1)]
		internal bool? visible;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "color", out color);
			GetValue(info, "masterVisible", out masterVisible);
			GetValue(info, "lineStyleId", out lineStyleId);
			GetValue(info, "lineWeight", out lineWeight);
		}

		public void SetObjectData(object obj)
		{
			((Sketch.SketchCurveAppearanceBaseDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			// Throws the exception that Error.AbstractMemberException builds for this proxy
			// instead of returning an object.
			throw Error.AbstractMemberException(this);
		}
	}
	/// <summary>
	/// Proxy for a part sketch curve container. Its type value is read under the key "sketchType",
	/// whereas the other container proxy uses "sketchCurveContainerType" for the same enum type.
	/// </summary>
	internal class PartSketchCurveContainerDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.PartSketchCurveContainerDef def;
		internal ExtensibleEnum<Sketch.SketchCurveContainerType> sketchType;
		[XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release9Dev1)]
		internal bool isDrafting;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "isDrafting", out isDrafting);
			GetValue(info, "sketchType", out sketchType);
		}

		public void SetObjectData(object obj)
		{
			((Sketch.PartSketchCurveContainerDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (def == null)
				def = new Sketch.PartSketchCurveContainerDef(this);

			return def;
		}
	}
	/// <summary>
	/// Proxy for an angle dimension, holding whether its start and end directions are reversed.
	/// </summary>
	internal class AngleDimensionProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.AngleDimensionProxyDef def;
		internal bool startDirReversed;
		internal bool endDirReversed;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "startDirReversed", out startDirReversed);
			GetValue(info, "endDirReversed", out endDirReversed);
		}

		public void SetObjectData(object obj)
		{
			((Sketch.AngleDimensionProxyDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			return def ?? (def = new Sketch.AngleDimensionProxyDef(this));
		}
	}
	/// <summary>
	/// Proxy for an arc-length dimension, holding a single arc-reversal flag.
	/// </summary>
	internal class ArcLengthDimensionProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.ArcLengthDimensionProxyDef def;
		internal bool isArcReversed;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "isArcReversed", out isArcReversed);
		}

		public void SetObjectData(object obj)
		{
			((Sketch.ArcLengthDimensionProxyDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			return def ?? (def = new Sketch.ArcLengthDimensionProxyDef(this));
		}
	}
	/// <summary>
	/// Proxy for a distance dimension. It reads the same two direction keys as the angle dimension
	/// proxy, but a SetObjectData target of the wrong type still throws.
	/// </summary>
	internal class DistanceDimensionProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.DistanceDimensionProxyDef def;
		internal bool startDirReversed;
		internal bool endDirReversed;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "startDirReversed", out startDirReversed);
			GetValue(info, "endDirReversed", out endDirReversed);
		}

		public void SetObjectData(object obj)
		{
			((Sketch.DistanceDimensionProxyDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			return def ?? (def = new Sketch.DistanceDimensionProxyDef(this));
		}
	}
	/// <summary>
	/// Proxy for a length dimension, which stores nothing at this level and reads no keys.
	/// </summary>
	internal class LengthDimensionProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.LengthDimensionProxyDef def;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
		}

		public void SetObjectData(object obj)
		{
			((Sketch.LengthDimensionProxyDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			return def ?? (def = new Sketch.LengthDimensionProxyDef(this));
		}
	}
	/// <summary>
	/// Proxy for the shared dimension data: the numeric value, the chirality case and monikers for
	/// the dimension and its presentation.
	/// </summary>
	internal class SketchDimensionProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.SketchDimensionProxyDef def;
		internal double dimensionValue;
		/// <summary>
		/// Starts as Positive, but the out argument in Deserialize replaces it whenever that read
		/// returns normally.
		/// </summary>
		internal ExtensibleEnum<ChiralityFlag> chiralityCase = ChiralityFlag.Positive;
		internal IMoniker<IEvaluation> dimension;
		internal IMoniker<IEvaluation> dimensionPresentation;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "dimensionValue", out dimensionValue);
			GetValue(info, "chiralityCase", out chiralityCase);
			// Any exception while reading the two monikers is swallowed. If reading "dimension"
			// fails, "dimensionPresentation" is never attempted, and Deserialize still completes
			// with dimensionValue and chiralityCase already read.
			try
			{
				GetValue(info, "dimension", out dimension);
				GetValue(info, "dimensionPresentation", out dimensionPresentation);
			}
			catch
			{

			}
		}

		public void SetObjectData(object obj)
		{
			((Sketch.SketchDimensionProxyDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			return def ?? (def = new Sketch.SketchDimensionProxyDef(this));
		}
	}
	/// <summary>
	/// Proxy for a sketch, holding only the plane it lies on.
	/// </summary>
	internal class SketchDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.SketchDef def;
		internal IPlane plane;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "plane", out plane);
		}

		public void SetObjectData(object obj)
		{
			((Sketch.SketchDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (def == null)
				def = new Sketch.SketchDef(this);

			return def;
		}
	}
	/// <summary>
	/// Proxy for a sketch curve: it holds the trimmed curve, an originalCurve, construction and
	/// infinite flags, and the obsolete-marked isFilletCorner flag.
	/// </summary>
	internal class SketchCurveDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.SketchCurveDef def;
		internal ITrimmedCurve curve;
		internal bool isConstruction;
		internal bool isInfinite;
		internal ITrimmedCurve originalCurve;
		[XmlObsoleteField(BuildVersion.MajorReleaseVersions.Release5Dev2)]
		internal bool isFilletCorner;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "curve", out curve);
			GetValue(info, "isConstruction", out isConstruction);
			GetValue(info, "isInfinite", out isInfinite);
			GetValue(info, "originalCurve", out originalCurve);
			// isFilletCorner is still read despite its obsolete attribute, so this key is looked
			// up on every load.
			GetValue(info, "isFilletCorner", out isFilletCorner);
		}

		public void SetObjectData(object obj)
		{
			((Sketch.SketchCurveDef)obj).SetObjectData(this);
		}

		public object GetRealObject()
		{
			if (def == null)
				def = new Sketch.SketchCurveDef(this);

			return def;
		}
	}
	/// <summary>
	/// Proxy for the curve-proxy base, which has no fields. It reads nothing, can only be applied
	/// to an existing target, and cannot produce an object on its own.
	/// </summary>
	internal class SketchCurveProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
		}
		public void SetObjectData(object obj)
		{
			((Sketch.SketchCurveProxyDef)obj).SetObjectData(this);
		}
		public object GetRealObject()
		{
			// Always throws, so this type must never be resolved directly through GetRealObject.
			throw new InvalidOperationException();
		}
	}

	/// <summary>
	/// Proxy for a sketch axis reference, holding its evaluation moniker; a null target is skipped
	/// in SetObjectData.
	/// </summary>
	internal class SketchAxisProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.SketchAxisProxyDef def;
		internal IMoniker<IEvaluation> evalMoniker;
		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "evalMoniker", out evalMoniker);
		}
		public void SetObjectData(object obj)
		{
			((Sketch.SketchAxisProxyDef)obj)?.SetObjectData(this);
		}
		public object GetRealObject()
		{
			return def ?? (def = new Sketch.SketchAxisProxyDef(this));
		}
	}
	/// <summary>
	/// Proxy for a sketch origin reference, with the same single-moniker layout as the axis proxy.
	/// </summary>
	internal class SketchOriginProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.SketchOriginProxyDef def;
		internal IMoniker<IEvaluation> evalMoniker;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "evalMoniker", out evalMoniker);
		}
		public void SetObjectData(object obj)
		{
			((Sketch.SketchOriginProxyDef)obj)?.SetObjectData(this);
		}
		public object GetRealObject()
		{
			return def ?? (def = new Sketch.SketchOriginProxyDef(this));
		}
	}
	/// <summary>
	/// Proxy for a referenced circle: it holds the evaluation moniker and an isReference flag, the
	/// same two keys that the ellipse and line proxies read.
	/// </summary>
	internal class SketchCircleProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.SketchCircleProxyDef def;
		internal IMoniker<IEvaluation> evalMoniker;
		internal bool isReference;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "evalMoniker", out evalMoniker);
			GetValue(info, "isReference", out isReference);
		}
		public void SetObjectData(object obj)
		{
			((Sketch.SketchCircleProxyDef)obj)?.SetObjectData(this);
		}
		public object GetRealObject()
		{
			return def ?? (def = new Sketch.SketchCircleProxyDef(this));
		}
	}
	/// <summary>
	/// Proxy for a referenced ellipse, identical in layout to the circle proxy apart from its
	/// target type.
	/// </summary>
	internal class SketchEllipseProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.SketchEllipseProxyDef def;
		internal IMoniker<IEvaluation> evalMoniker;
		internal bool isReference;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "evalMoniker", out evalMoniker);
			GetValue(info, "isReference", out isReference);
		}
		public void SetObjectData(object obj)
		{
			((Sketch.SketchEllipseProxyDef)obj)?.SetObjectData(this);
		}
		public object GetRealObject()
		{
			return def ?? (def = new Sketch.SketchEllipseProxyDef(this));
		}
	}
	/// <summary>
	/// Proxy for a referenced line, again reading evalMoniker and then isReference, and building
	/// its definition lazily once.
	/// </summary>
	internal class SketchLineProxyDef_v1 : DeserializationProxy, IDeserializationProxy
	{
		private Sketch.SketchLineProxyDef def;
		internal IMoniker<IEvaluation> evalMoniker;
		internal bool isReference;

		public void Deserialize(SerializationInfo info, StreamingContext context)
		{
			GetValue(info, "evalMoniker", out evalMoniker);
			GetValue(info, "isReference", out isReference);
		}
		public void SetObjectData(object obj)
		{
			((Sketch.SketchLineProxyDef)obj)?.SetObjectData(this);
		}
		public object GetRealObject()
		{
			return def ?? (def = new Sketch.SketchLineProxyDef(this));
		}
	}
	#endregion
}
