internal partial class Module1
{
	internal static unsafe void tza(BODY* body)
	{
		// Nothing happens when the body has no leaf attribute of this type; otherwise acuc
		// receives that attribute and the static hnj.
		ATTRIB_HH_AGGR_SIMPLIFY* simplifyAttrib = (ATTRIB_HH_AGGR_SIMPLIFY*)find_leaf_attrib((ENTITY*)body, *__imp_ATTRIB_HH_AGGR_SIMPLIFY_TYPE);
		if (simplifyAttrib != null)
		{
			acuc(simplifyAttrib, hnj);
		}
	}

	internal static unsafe void tzd(ENTITY* face, ENTITY_LIST* annotations)
	{
		// Walks every annotation attribute on face in order; each one whose acuf result is not
		// null adds that entity to annotations with flag 1. Attributes with a null result are
		// skipped, but the walk goes on.
		ATTRIB_ANNOTATION* annotationAttrib = (ATTRIB_ANNOTATION*)find_attrib(face, *__imp_ATTRIB_SYS_TYPE, *__imp_ATTRIB_ANNOTATION_TYPE, -1, -1);
		if (annotationAttrib != null && acuf(annotationAttrib) != null)
		{
			abli(annotations, (ENTITY*)acuf(annotationAttrib), 1);
		}
		// The search for the next attribute starts from the first match, so the first attribute is
		// handled exactly once before the loop.
		annotationAttrib = (ATTRIB_ANNOTATION*)find_next_attrib((ATTRIB*)annotationAttrib, *__imp_ATTRIB_SYS_TYPE, *__imp_ATTRIB_ANNOTATION_TYPE, -1, -1);
		if (annotationAttrib == null)
		{
			return;
		}
		while (true)
		{
			if (annotationAttrib != null && acuf(annotationAttrib) != null)
			{
				abli(annotations, (ENTITY*)acuf(annotationAttrib), 1);
			}
			annotationAttrib = (ATTRIB_ANNOTATION*)find_next_attrib((ATTRIB*)annotationAttrib, *__imp_ATTRIB_SYS_TYPE, *__imp_ATTRIB_ANNOTATION_TYPE, -1, -1);
			if (annotationAttrib == null)
			{
				break;
			}
		}
	}

	internal static unsafe PATTERN_ANNOTATION* tzg(ENTITY_LIST* annotations, FACE* seedFace)
	{
		// abnl is called before the first abnk. Each entry is read in turn, and the first whose
		// tag is present and whose abpf result is seedFace is returned; if abnk gives null first,
		// the result is null.
		abnl(annotations);
		PATTERN_ANNOTATION* annotation = (PATTERN_ANNOTATION*)abnk(annotations);
		if (annotation == null)
		{
			return null;
		}
		while (true)
		{
			ATTRIB_TAG* tag = (ATTRIB_TAG*)acuj(annotation);
			if (tag != null && (nint)abpf(tag) == (nint)seedFace)
			{
				break;
			}
			annotation = (PATTERN_ANNOTATION*)abnk(annotations);
			if (annotation == null)
			{
				return null;
			}
		}
		return annotation;
	}

	internal static unsafe SPAtransf* tzh(abm* self)
	{
		return (SPAtransf*)(*(long*)self);
	}

	internal static unsafe SPAtransf* tzi(abm* self, int i)
	{
		// Each element is 112 bytes from the base read from self's first word: i = 2 gives base +
		// 224. No range check is done, so i must index a stored element.
		return (SPAtransf*)(i * 112L + *(long*)self);
	}

	internal static unsafe void tzj(abm* self)
	{
		acul(*(long*)self);
	}

	internal static unsafe void tzm([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool onOff)
	{
		// optionValue ends up 1 for true and 0 for false, and both options receive the same value;
		// each option handle is looked up once and cached in hov and hou for later calls.
		int optionValue = 0;
		int selected;
		if (!onOff)
		{
			selected = optionValue;
		}
		else
		{
			selected = 1;
		}
		optionValue = selected;
		if (hov == null)
		{
			hov = find_option(rem_blend_network_add_vent);
		}
		if (hou == null)
		{
			hou = find_option(rem_blend_network_keep_feature);
		}
		absq(hov, optionValue);
		absq(hou, optionValue);
	}

	internal static unsafe void tzn(double RemStartTime, double RemFinishTime, outcome* result)
	{
	}

	internal static void FixEdgesVerticesForTweak(OblaLio.Modeler.IFace face, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool fixEdge, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool fixVertices)
	{
		// Edges are handled first and vertices afterwards, and both are optional. Vertices are
		// reached through each loop, so the face's vertex set is visited loop by loop.
		if (fixEdge)
		{
			using System.Collections.Generic.IEnumerator<OblaLio.Modeler.IEdge> enumerator = face.Edges.GetEnumerator();
			while (enumerator.MoveNext())
			{
				FixEdgeForTweak(enumerator.Current);
			}
		}
		if (!fixVertices)
		{
			return;
		}
		using System.Collections.Generic.IEnumerator<OblaLio.Modeler.ILoop> enumerator2 = face.Loops.GetEnumerator();
		while (enumerator2.MoveNext())
		{
			using System.Collections.Generic.IEnumerator<OblaLio.Modeler.IVertex> enumerator3 = enumerator2.Current.Vertices.GetEnumerator();
			while (enumerator3.MoveNext())
			{
				FixVertexForTweak(enumerator3.Current);
			}
		}
	}

	internal static void tzr(string prefix)
	{
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool ContainsPoint(System.Collections.Generic.List<OblaLio.Geometry.Point3D> destPoints, OblaLio.Geometry.Point3D point, double minDis)
	{
		// Squaring minDis lets the test use MagnitudeSquared without a square root: minDis 0.1
		// becomes 0.01. The comparison is strict, so a point exactly minDis away does not count.
		// An empty list returns false.
		minDis *= minDis;
		foreach (OblaLio.Geometry.Point3D destPoint in destPoints)
		{
			OblaLio.Geometry.Vector offset = destPoint - point;
			if (offset.MagnitudeSquared < minDis)
			{
				return true;
			}
		}
		return false;
	}

	internal static unsafe double* tzs(abz* self)
	{
		return (double*)(*(long*)self);
	}

	internal static unsafe double* tzt(abz* self, int i)
	{
		// Doubles are 8 bytes apart, so i = 3 gives the stored base + 24; the index is not
		// checked.
		return (double*)(i * 8L + *(long*)self);
	}

	internal static unsafe void tzu(abz* self)
	{
		abxu(*(long*)self);
	}

	internal static void NotifyCreatedEdge(Edge edge, OblaLio.Modeler.ITracker tracker)
	{
		// Only trackers that implement ICreateEdgeTracker and have TrackCreateEdge set are told; a
		// null or other tracker fails the pattern and nothing happens.
		if (tracker is OblaLio.Modeler.ICreateEdgeTracker { TrackCreateEdge: not false } createEdgeTracker)
		{
			createEdgeTracker.OnCreateEdge((OblaLio.Modeler.IEdge)edge);
		}
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool CheckEdgeAndCurveCoincident(OblaLio.Modeler.IEdge edge, OblaLio.Geometry.ITrimmedCurve curve)
	{
		// Both edge endpoints must lie on curve and the two underlying geometries must be
		// coincident forms; the && chain stops at the first false test, so the form comparison
		// runs only when both endpoint tests pass.
		if (((OblaLio.Geometry.ISpatial)curve).ContainsPoint(((OblaLio.Geometry.ITrimmedCurve)edge).StartPoint) && ((OblaLio.Geometry.ISpatial)curve).ContainsPoint(((OblaLio.Geometry.ITrimmedCurve)edge).EndPoint) && OblaLio.Geometry.GeometryComparisonHelper.CoincidentForms((OblaLio.Geometry.IGeometry)edge.Curve, (OblaLio.Geometry.IGeometry)((OblaLio.Geometry.IHasCurve)curve).Curve))
		{
			return true;
		}
		return false;
	}
}
