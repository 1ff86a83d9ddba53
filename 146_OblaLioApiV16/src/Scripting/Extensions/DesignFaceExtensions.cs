#pragma warning disable 1591

namespace OblaLio.Api.V16.Scripting.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using global::OblaLio.Api.V16.Geometry;
    using global::OblaLio.Api.V16.Scripting.Selection;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Commands.Scripting;
    using Point3D = OblaLio.Geometry.Point3D;

	/// <summary>
	/// General extension methods for API Copies of DesignFace
	/// </summary>
	public static class DesignFaceExtensions
    {
	    /// <summary>
		/// Tries to find an edge of the faces that contains the point
		/// </summary>
		/// <param name = "nomFaces">nom Faces</param>
		/// <param name = "point">the v16 point</param>
		/// <param name = "nomEdge">the nominal edge</param>
		/// <param name="pt">point 3d in sc format</param>
		/// <returns>True if an edge contains the point, otherwise false</returns>
		private static bool TryGetNomEdgePoint(IEnumerable<INominalFace> nomFaces, Point? point, out INominalEdge nomEdge, out Point3D? pt)
	    {
		    // Both outs are cleared first so every false return leaves them null, as the out
		    // contract requires before returning.
		    nomEdge = null;
		    pt = null;
		    // A missing point means no edge match, so callers fall back to the face-point path
		    // rather than failing.
		    if (point == null) return false;
		    Point3D udPoint = Point.Unwrap("point", (Point)point);
		    // Faces and their edges are searched in enumeration order and the first edge
		    // containing the point wins, so a point on a shared edge resolves to the earlier face.
		    foreach (INominalFace f in nomFaces)
		    {
			    foreach (INominalEdge edge in f.Edges)
			    {
				    if (edge.ContainsPoint(udPoint))
				    {
					    nomEdge = edge;
					    pt = udPoint;
					    return true;
				    }
			    }
		    }

		    return false;
	    }

		/// <summary>
		/// Splits a face by a line, which connects a existing edge of the face to any point on the face, or to another edge of the face.
		/// </summary>
		/// <param name = "selection">The selection, used to reference face you would like to split.</param>
		/// <param name = "faceOrEdgePoint1">First mandatory point of the line.  Must be on a face, or an edge of the face</param>
		/// <param name = "edgePoint2">Second optional point of the line. If a point is specified, must be on a face, or an edge of the face</param>
		public static ICollection<ITrimmedCurve> FaceCurves(ISelection selection, Point? faceOrEdgePoint1 = null, Point? edgePoint2 = null)
		{
			// Only evaluations that are nominal faces count; edges, bodies and other selected
			// items are silently dropped.
			List<INominalFace> nomFaces = selection.GetEvaluations().Select(eval => eval as INominalFace).Where(nomFace => nomFace != null).ToList();

			// With no face there is nothing to split and no face to take a midpoint from, so this
			// is rejected before any point handling.
			if (nomFaces.Count == 0)
			{
				throw new ArgumentException("need a desFace to split");
			}

			Point3D? rPt1;
			INominalEdge nomEdge1;
			// Falls through here when the first point is null or lies inside the face rather than
			// on an edge.
			if (!TryGetNomEdgePoint(nomFaces, faceOrEdgePoint1, out nomEdge1, out rPt1))
			{
				// faceOrEdgePoint1 is not on an edge - split from the face point, or from the face midpoint if no point is given
				Point3D udFacePoint = faceOrEdgePoint1 != null ? Point.Unwrap("faceOrEdgePoint1", faceOrEdgePoint1.Value) : OblaLio.Modeler.FaceGeometry.MidPoint(nomFaces.GetFirstMember().ModelerFace);
				// The splitter and the midpoint both use the first face only, while the full face
				// list is still passed for the preview.
				return TrimmedCurve.Wrap(SplitFaceCommandHelper.GetPreviewCurvesForEdgeOrFacePointUV(new FaceSplitter(nomFaces.GetFirstMember(), udFacePoint, FaceSplitter.RenderingStyle.Force2D), nomFaces));
			}

			Point3D? rPt2;
			INominalEdge nomEdge2;
			// A null or interior second point gives a single-edge split; the second point is
			// ignored unless it lies on an edge.
			if (!TryGetNomEdgePoint(nomFaces, edgePoint2, out nomEdge2, out rPt2))
			{
				// only faceOrEdgePoint1 is an edge point - split from that edge point
				FaceSplitter splitter1 = new FaceSplitter(nomEdge1, (Point3D)rPt1, FaceSplitter.RenderingStyle.Force2D);
				return TrimmedCurve.Wrap(SplitFaceCommandHelper.GetPreviewCurvesForEdgeOrFacePointUV(splitter1, nomFaces));
			}

			// Both lookups succeeded here, so each point is set; this check only guards the casts
			// below.
			if (rPt1 == null || rPt2 == null)
			{
				throw new ArgumentException("no ref points");
			}

			// both points are edge points - split between the two edges
			FaceSplitter splitter1st = new FaceSplitter(nomEdge1, (Point3D)rPt1, FaceSplitter.RenderingStyle.Force2D);
			FaceSplitter splitter2nd = new FaceSplitter(nomEdge2, (Point3D)rPt2, FaceSplitter.RenderingStyle.Force2D);
			// Only the second splitter goes in the list; the first is passed separately as the
			// starting splitter.
			List<FaceSplitter> splitters = new List<FaceSplitter> { splitter2nd };
			// The part is taken from the second edge's parent.
			OblaLio.IPart part = nomEdge2.GetParent<OblaLio.IPart>();
			return TrimmedCurve.Wrap(SplitFaceCommandHelper.GetPreviewCurvesForTwoEdges(splitter1st, splitters, part, nomFaces, true));
		}

		/// <summary>
		/// Gets Face IsoCruves
		/// </summary>
		/// <param name = "desFace"> DesignFace</param>
		/// <param name = "uDirCurve">True if isodir curve u, false for v</param>
		/// <param name = "proportion">the proportion</param>
		/// <returns>The collection of iso curves</returns>
		public static ICollection<ITrimmedCurve> IsoCurves(this DesignFace desFace, bool uDirCurve, double proportion)
		{
			INominalFace udDesignFace = DesignFace.Unwrap("desFace", desFace);
			OblaLio.Geometry.BoxUV uvBox = udDesignFace.ModelerFace.BoxUV;
			// A U-direction iso-curve runs at a fixed V value, so the proportion picks from the V
			// interval, and the reverse for V.
			OblaLio.Geometry.Interval limitVal = uDirCurve ? uvBox.IntervalV : uvBox.IntervalU;
			IList<OblaLio.Geometry.ITrimmedCurve> isoCurves;
			// When extraction fails the result is an empty collection, not null, so scripts can
			// iterate without checking.
			return udDesignFace.ModelerFace.ExtractIsoParamCurve(uDirCurve ? OblaLio.Geometry.UorV.U : OblaLio.Geometry.UorV.V, limitVal[proportion], out isoCurves) ? TrimmedCurve.Wrap(isoCurves) : EmptyCollection<ITrimmedCurve>.Default;
		}

		/// <summary>
		/// to get face point
		/// </summary>
		/// <param name = "desFace">DesFace</param>
		/// <param name = "proportionU">the u proportion from 0-1</param>
		/// <param name = "proportionV">the v</param>
		/// <returns>the point on the face</returns>
		public static Point FacePoint(this DesignFace desFace, double proportionU, double proportionV)
		{
			INominalFace udDesignFace = DesignFace.Unwrap("desFace", desFace);
			// Proportions run from 0 to 1 across the face's UV box, not in raw surface parameters.
			return Point.Wrap(udDesignFace.ModelerFace.EvalProportion(proportionU, proportionV).Point);
		}

		/// <summary>
		/// Evaluate
		/// </summary>
		/// <param name="desFace"> design Face</param>
		/// <param name="parameterU">the parameter</param>
		/// <param name="parameterV">the v parameter</param>
		/// <returns>the surface evaluation</returns>
		public static SurfaceEvaluation Evaluate(this IDesignFace desFace, double parameterU, double parameterV)
		{
			// Parameters are raw surface values, not proportions; see EvalProportion for the 0 to
			// 1 form.
			return desFace.Shape.Geometry.Evaluate(PointUV.Create(parameterU, parameterV));
		}

		/// <summary>
		/// Get evaluation percentage
		/// </summary>
		/// <param name="desFace">the design face</param>
		/// <param name="percentageU">the u percentange</param>
		/// <param name="percentageV">the v percentage</param>
		/// <returns>the surface evaluation</returns>
		public static SurfaceEvaluation EvalProportion(this IDesignFace desFace, double percentageU, double percentageV)
		{
			Interval uRange = desFace.Shape.BoxUV.RangeU;
			Interval vRange = desFace.Shape.BoxUV.RangeV;
			// Maps proportions linearly onto the UV box, e.g. RangeU 2..6 with 0.25 gives u = 2 +
			// 4 * 0.25 = 3. Values outside 0..1 are not clamped.
			return Evaluate(desFace, uRange.Start + uRange.Span * percentageU, vRange.Start + vRange.Span * percentageV);
		}

		/// <summary>
		/// Gets the start point of a surface
		/// </summary>
		/// <param name="desFace">the design face</param>
		/// <returns>the surface evaluation</returns>
		public static SurfaceEvaluation StartPoint(this IDesignFace desFace)
		{
			return EvalProportion(desFace, 0.0, 0.0);
		}

		/// <summary>
		/// Gets the midpoint of a surface
		/// </summary>
		/// <param name="desFace">the design face</param>
		/// <returns>the surface evaluation</returns>
		public static SurfaceEvaluation MidPoint(this IDesignFace desFace)
		{
			return EvalProportion(desFace, 0.5, 0.5);
		}

		/// <summary>
		/// Gets the end point of a surface
		/// </summary>
		/// <param name="desFace">the design face</param>
		/// <returns>the surface evaluation</returns>
		public static SurfaceEvaluation EndPoint(this IDesignFace desFace)
		{
			// Corner at the end of both U and V ranges, opposite StartPoint's (0, 0).
			return EvalProportion(desFace, 1.0, 1.0);
		}

		/// <summary>
		/// Get the faces belonging to each connection
		/// </summary>
		/// <param name="designFace">The face</param>
		/// <returns>A list of list of faces</returns>
		public static IList<IList<IDesignFace>> GetConnections(this IDesignFace designFace)
		{
			INominalFace udFace = DesignFaceGeneral.Unwrap("face", designFace);
			// A face that does not unwrap gives null instead of throwing.
			if (udFace == null) return null;
			// The -2 index asks the helper for all connections; each group becomes one list of
			// faces.
			return ConnectionHelper.GetConnectedFaces(udFace, -2).Select(con => DesignFaceGeneral.Wrap(con.Cast<INominalFace>().ToList())).ToList();
		}

		/// <summary>
		/// Get the connection based on an index of projecting lines
		/// </summary>
		/// <param name="designFace">The face</param>
		/// <param name="index">The index</param>
		/// <returns>A list of faces</returns>
		public static IList<IDesignFace> GetConnection(this IDesignFace designFace, int index)
		{
			INominalFace udFace = DesignFaceGeneral.Unwrap("face", designFace);
			if (udFace == null) return null;
			// Last() throws when the helper returns no connection for this index.
			return DesignFaceGeneral.Wrap(ConnectionHelper.GetConnectedFaces(udFace, index).Last().Cast<INominalFace>().ToList());
		}
    }
}
