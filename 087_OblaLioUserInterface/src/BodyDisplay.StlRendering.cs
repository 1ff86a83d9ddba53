/*
 * Rebuilds a body's per-face faceting from the strings of a XAML facets file, and lazily lists the
 * selectable points of an edge and the polys, curves and face infos to render for a visibility
 * filter. ReadFacets walks one comma-separated info string with a forward-only StringReader, while
 * positions and normals are indexed by a running vertex offset and triangle indices are consumed
 * in order across all faces. It fills the shared fields updateState, tessellationQuality,
 * meshVertexCount, meshFacetCount, meshBox and perFaceInfoIncomplete, and sets isFacetingReady
 * whether or not the read succeeds. renderPolys and renderCurves yield start/count ranges of the
 * poly and curve arrays.
 */
namespace OblaLio.UserInterface
{
	#region Using directives

	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Xml;
	using OblaLio.Collections;
	using OblaLio.Modeler;
	using OblaLio.Geometry;

	#endregion

	public partial class BodyDisplay : DisposableWithNotify,IBodyDisplay, IBodyDisplayBase, IBodyFaceting, ISelectable, IBounded
	{
		partial class StlFaceRendering : IFaceRendering
		{
			partial class FacetStrip : IFacetStrip
			{
				/// <summary>
				/// The type argument is not used; every call returns a new three-element array.
				/// </summary>
				public ICollection<int> GetStrip(FacetStripType type)
				{
					// The one facet's vertices 0, 1 and 2, as GetFacets gives them.
					return new int[] { 0, 1, 2 };
				}

				/// <summary>
				/// Whatever type is asked for, the strip is one facet over vertices 0, 1 and 2.
				/// </summary>
				public ICollection<Facet> GetFacets(FacetStripType type)
				{
					return new Facet[]  { new Facet(0, 1, 2)  };
				}
			}
			/// <summary>
			/// One straight edge between two vertex indices; Polyline and Segments build a new
			/// array from start and end on every get.
			/// </summary>
			public class StlEdgeRendering : IEdgeRendering
			{
				/// <summary>
				/// Set only by the constructor.
				/// </summary>
				int start;
				int end;
				public StlEdgeRendering(int start, int end)
				{
					this.start = start;
					this.end = end;
				}

				public IList<int> Polyline
				{
					get { return new int[] { start, end }; }
				}

				public ICollection<Segment> Segments
				{
					get { return new Segment[] { new Segment(start, end) }; }
				}
			}
		}

		/// <summary>
		/// Copies the first three elements of the array, so an array shorter than three throws
		/// IndexOutOfRangeException.
		/// </summary>
		struct Position
		{
			public Position(double[] xyz)
			{
				this.x = xyz[0];
				this.y = xyz[1];
				this.z = xyz[2];
			}
			public double x, y, z;
		}

		struct Normal
		{
			public Normal(double[] xyz)
			{
				this.x = xyz[0];
				this.y = xyz[1];
				this.z = xyz[2];
			}
			public double x, y, z;
		}

		#region Legacy support

		/// <summary>
		/// A forward-only cursor over the pieces of one string; each Read takes the next piece, so
		/// calls must follow the order the pieces were written in. Inside BodyDisplay this nested
		/// class is used in place of System.IO.StringReader.
		/// </summary>
		class StringReader
		{
			int index;
			string[] values;
			internal StringReader(string value, char splitter)
			{
				// Split keeps empty pieces, so two splitters in a row give an empty string, which
				// XmlConvert rejects with FormatException; reading past the last piece throws
				// IndexOutOfRangeException.
				this.values = value.Split(new char[] { splitter });
			}
			internal int ReadInt32()
			{
				return XmlConvert.ToInt32(this.values[this.index++]);
			}
			internal double ReadDouble()
			{
				return XmlConvert.ToDouble(this.values[this.index++]);
			}
			internal bool ReadBoolean()
			{
				// Any non-zero integer reads as true; text such as "true" throws FormatException.
				if (XmlConvert.ToInt32(this.values[this.index++]) != 0)
					return true;
				else
					return false;
			}
		}

		/// <summary>
		/// Reads a body back from what a XAML facets file holds for it: the info string that
		/// WriteBodyInfo(XmlWriter) writes, and the Positions, Normals and TriangleIndices of its
		/// MeshGeometry3D as WriteBodyMesh or WriteMeshMesh writes them (positions in millimetres,
		/// triangle indices counted over the whole body, face after face). Returns false if any read
		/// or check fails, yet isFacetingReady is set either way.
		/// </summary>
		public bool ReadFacets(string facetsString, string positions, string normals, string indices)
		{
			// Stays true unless the whole face loop finishes, so any exception below makes the
			// method return false.
			bool hasError = true;

			try
			{
				StringReader info = new StringReader(facetsString, ',');
				// Each space-separated entry is one "x,y,z" vertex, taken by index through
				// vertexOffset; indices instead go through a cursor because they are consumed in
				// order across all faces.
				string[] positionValues = positions.Split(' ');
				string[] normalValues = normals.Split(' ');
				StringReader indexReader = new StringReader(indices, ' ');
				// Multiplied into each position below to turn the file's millimetres into the
				// units stored in the vertices.
				double metersPerMillimeter = OblaLio.Numeric.Units.MetersPer(OblaLio.Numeric.LengthType.Millimeter);

				updateState = new ObjectId(info.ReadInt32(), info.ReadInt32());
				// The bounding box is taken again from the vertices read below.
				for (int i = 0; i < 6; i++)
					info.ReadDouble();
				// The info header order is: two ints for the update state, six doubles, the
				// quality, five ints, one boolean, then the face count.
				tessellationQuality = info.ReadInt32();
				// The body's vertex and facet counts are summed again from its faces.
				info.ReadInt32();
				info.ReadInt32();
				info.ReadInt32();
				info.ReadInt32();
				info.ReadInt32();
				info.ReadBoolean();

				// Reset because the face loop adds each face's counts to them.
				meshVertexCount = 0;
				meshFacetCount = 0;
				int faceCount = info.ReadInt32();
				perFaceInfoIncomplete = new Dictionary<ObjectId, IFaceInfo>(ObjectIdComparer.Instance);

				// Positions and indices of faces without vertices are not written, so the offset
				// only grows by the faces that have them.
				int vertexOffset = 0;
				for (int i = 0; i < faceCount; i++)
				{
					FaceInfo faceInfo = new FaceInfo();
					ObjectId faceId = new ObjectId(info.ReadInt32(), info.ReadInt32());
					// A face id that appears twice replaces the earlier entry in the dictionary.
					perFaceInfoIncomplete[faceId] = faceInfo;
					int stateVersionIndex = info.ReadInt32();
					int stateValue = info.ReadInt32();
					// A state value of 0 means no update state, whatever the version index is.
					faceInfo.updateState = stateValue == 0 ? ObjectId.Empty : new ObjectId(stateVersionIndex, stateValue);

					int faceVertexCount = info.ReadInt32();
					info.ReadInt32();
					int faceTriangleCount = info.ReadInt32();
					// Seven more per-face ints are skipped without being used.
					for (int j = 0; j < 7; j++)
						info.ReadInt32();

					if (faceVertexCount > 0)
					{
						// Checks that the face's entries lie inside both arrays before any is
						// read; the thrown exception is caught below like any other failure.
						if (vertexOffset + faceVertexCount > positionValues.Length || vertexOffset + faceVertexCount > normalValues.Length)
							throw new InvalidDataException("Invalid vertex count.");

						// The buffer must be created before GetFacetsVertices can return it.
						faceInfo.CreateFacetsVertices(faceVertexCount);
						FacetsVertices facetsVertices = faceInfo.GetFacetsVertices();
						Box faceBox = Box.Empty;
						for (int j = 0; j < faceVertexCount; j++)
						{
							Position position = new Position(ReadTriple(positionValues[vertexOffset + j]));
							Normal normal = new Normal(ReadTriple(normalValues[vertexOffset + j]));
							FaceVertex vertex = new FaceVertex();
							// Positions are scaled and narrowed to float; normals are only
							// narrowed.
							vertex.P.X = (float)(position.x * metersPerMillimeter);
							vertex.P.Y = (float)(position.y * metersPerMillimeter);
							vertex.P.Z = (float)(position.z * metersPerMillimeter);
							vertex.N.X = (float)normal.x;
							vertex.N.Y = (float)normal.y;
							vertex.N.Z = (float)normal.z;
							facetsVertices[j] = vertex;
							faceBox += vertex.Position;
						}
						faceInfo.SetMeshBox(ref faceBox);
						// The body box is the union of the face boxes.
						meshBox += faceBox;

						// Three indices per triangle, each one checked against this face's vertex
						// count.
						faceInfo.CreateFacetsIndices(faceTriangleCount * 3, faceVertexCount);
						FacetsIndices facetsIndices = faceInfo.GetFacetsIndices();
						for (int j = 0; j < faceTriangleCount * 3; j++)
						{
							// File indices count over the whole body, so the offset turns them
							// into face-local ones. Example: offset 4 and 3 vertices; file index 6
							// gives 2, file index 7 gives 3 and throws.
							int vertexIndex = indexReader.ReadInt32() - vertexOffset;
							if (vertexIndex < 0 || vertexIndex >= faceVertexCount)
								throw new InvalidDataException("Invalid vertex index.");
							facetsIndices[j] = vertexIndex;
						}

						// Faces with no vertices leave the offset unchanged: faces of 4, 0 and 3
						// vertices start at offsets 0, 4 and 4.
						vertexOffset += faceVertexCount;
						meshVertexCount += faceVertexCount;
						meshFacetCount += faceTriangleCount;
					}

					// Edge indices come from the info string, not from the indices attribute, and
					// are stored unchecked, even for a face with no vertices.
					int edgeIndexCount = info.ReadInt32();
					if (edgeIndexCount > 0)
					{
						faceInfo.CreateEdgesIndices(edgeIndexCount, faceVertexCount);
						EdgesIndices edgesIndices = faceInfo.GetEdgesIndices();
						for (int j = 0; j < edgeIndexCount; j++)
							edgesIndices[j] = info.ReadInt32();
					}

					// The file holds each edge range's start and count, not its edge key.
					int edgeRangeCount = info.ReadInt32();
					if (edgeRangeCount > 0)
					{
						faceInfo.CreateEdgesRanges(edgeRangeCount);
						EdgesRanges edgesRanges = faceInfo.GetEdgesRanges();
						for (int j = 0; j < edgeRangeCount; j++)
						{
							int start = info.ReadInt32();
							int count = info.ReadInt32();
							edgesRanges[j] = new EdgeRange(0, start, count);
						}
					}

					// Called on faces 0, 1000, 2000 and so on.
					if (i % 1000 == 0) Pinger.Ping();
				}

				hasError = false;
			}
			catch (Exception e)
			{
				// The exception is only written out, not rethrown; faces read before the failure
				// stay in perFaceInfoIncomplete and the counters keep their partial sums.
				DebugOrTrace.WriteLine(Debug.FormatExceptionDebugOutput(e));
			}
			finally
			{
				// Runs on success and failure alike.
				isFacetingReady = true;
			}

			return (!hasError);
		}

		/// <summary>
		/// The three numbers of one "x,y,z" entry of a Positions or Normals attribute.
		/// </summary>
		static double[] ReadTriple(string value)
		{
			// Pieces after the third are ignored; fewer than three throw IndexOutOfRangeException.
			string[] values = value.Split(',');
			return new double[] { XmlConvert.ToDouble(values[0]), XmlConvert.ToDouble(values[1]), XmlConvert.ToDouble(values[2]) };
		}
		#endregion

		/// <summary>
		/// Yields hits lazily in this order: end points of a non-periodic edge, then cardinal
		/// points and the first origin point while super-sketching, then the midpoint. Each hit
		/// carries the ray parameter of the point's projection onto the cursor ray.
		/// </summary>
		IEnumerable<SelectionHit> edgePointSelectionHit(IGraphics renderer, IEdge edge, ICursorRay cursorRay, IDesignEdge desEdge)
		{
			if (!edge.IsPeriodic())
			{
				// Skips the second end point when it equals the first exactly, as on an edge whose
				// start and end coincide, so the same point is not hit twice.
				Point3D? lastPoint = new Point3D?();
				foreach (EndPoint endPoint in Walk.Over<EndPoint>(new EndPoint(edge, true), new EndPoint(edge, false)))
				{
					Point3D point = endPoint.Point;
					if (!(lastPoint.HasValue && lastPoint.Value == point))
					{
						lastPoint = new Point3D?(point);
						if (cursorRay.IsSelectPoint(point))
						{
							IEdgePoint edgePoint = desEdge.GetCurvePoint(endPoint);
							if (edgePoint != null)
								yield return new SelectionHit(edgePoint, point, cursorRay.Ray.ProjectPoint(point).Param);
						}
					}
				}
			}

			// The cast gives null when the renderer is not an IDesignScene, and that null is
			// passed on as it is.
			IDesignScene scene = renderer as IDesignScene;
			if (Session.ApplicationContext.SuperSketchContext.IsSuperSketching(scene))
			{
				foreach (ITrimmedCurveEvaluation cp in CardinalPoint.GetCurvePoints(desEdge.TrimmedCurve))
				{
					Point3D point = cp.Point;
					if (cursorRay.IsSelectPoint(point))
					{
						IEdgePoint edgePoint = desEdge.GetCurvePoint(cp);
						// Deleted edge points are skipped.
						if (!(edgePoint == null) && !edgePoint.IsDeleted)
							yield return new SelectionHit(edgePoint, point, cursorRay.Ray.ProjectPoint(point).Param);
					}
				}

				// Only the first origin point of the curve is tried.
				ITrimmedCurveEvaluation op = OriginPoint.GetCurvePoints(desEdge.TrimmedCurve).FirstOrDefault<ITrimmedCurveEvaluation>();
				if (op != null)
				{
					Point3D point = op.Point;
					if (cursorRay.IsSelectPoint(point))
					{
						IEdgePoint edgePoint = desEdge.GetCurvePoint(op);
						if (!(edgePoint == null) && !edgePoint.IsDeleted)
							yield return new SelectionHit(edgePoint, point, cursorRay.Ray.ProjectPoint(point).Param);
					}
				}
			}

			// The midpoint is offered only on non-periodic edges and only when
			// LegacyBehavior.IsCurrent passes for the given value.
			if (!edge.IsPeriodic() && LegacyBehavior.IsCurrent(1.234))
			{
				MidPoint p = MidPoint.GetCurvePoint(edge, edge.MidPoint);
				if (p != null && cursorRay.IsSelectPoint(p.Point))
				{
					IEdgePoint edgePoint = desEdge.GetCurvePoint(p);
					if (edgePoint != null)
					{
						Point3D point = p.Point;
						yield return new SelectionHit(edgePoint, point, cursorRay.Ray.ProjectPoint(point).Param);
					}
				}
			}
		}

		/// <summary>
		/// Visibility.All yields every poly; otherwise each of Regular, Laminar, Tangent and
		/// FlatBend adds one start/count range of the poly array, taking the Thin range when Thin
		/// is also set. Example: Regular|Thin yields visibleThinRegular's range, Regular alone
		/// yields visibleRegular's, and Thin alone yields nothing.
		/// </summary>
		IEnumerable<IRenderingPoly> renderPolys(Visibility filter)
		{
			if (poly == null) yield break;

			if ((filter & Visibility.All) == Visibility.All)
			{
				foreach (IRenderingPoly poly in this.poly)
					yield return poly;
				yield break;
			}

			if ((filter & (Visibility.Thin | Visibility.Regular)) == (Visibility.Thin | Visibility.Regular))
			{
				for (int index = visibleThinRegular.polyStart; index < visibleThinRegular.polyStart + visibleThinRegular.polyCount; index++)
					yield return this.poly[index];
			}
			else if ((filter & Visibility.Regular) != 0)
			{
				for (int index = visibleRegular.polyStart; index < visibleRegular.polyStart + visibleRegular.polyCount; index++)
					yield return this.poly[index];
			}

			if ((filter & (Visibility.Thin | Visibility.Laminar)) == (Visibility.Thin | Visibility.Laminar))
			{
				for (int index = visibleThinLaminar.polyStart; index < visibleThinLaminar.polyStart + visibleThinLaminar.polyCount; index++)
					yield return this.poly[index];
			}
			else if ((filter & Visibility.Laminar) != 0)
			{
				for (int index = visibleLaminar.polyStart; index < visibleLaminar.polyStart + visibleLaminar.polyCount; index++)
					yield return this.poly[index];
			}

			if ((filter & (Visibility.Thin | Visibility.Tangent)) == (Visibility.Thin | Visibility.Tangent))
			{
				for (int index = visibleThinTangent.polyStart; index < visibleThinTangent.polyStart + visibleThinTangent.polyCount; index++)
					yield return this.poly[index];
			}
			else if ((filter & Visibility.Tangent) != 0)
			{
				for (int index = visibleTangent.polyStart; index < visibleTangent.polyStart + visibleTangent.polyCount; index++)
					yield return this.poly[index];
			}

			if ((filter & (Visibility.Thin | Visibility.FlatBend)) == (Visibility.Thin | Visibility.FlatBend))
			{
				for (int index = visibleThinFlatBend.polyStart; index < visibleThinFlatBend.polyStart + visibleThinFlatBend.polyCount; index++)
					yield return this.poly[index];
			}
			else if ((filter & Visibility.FlatBend) != 0)
			{
				for (int index = visibleFlatBend.polyStart; index < visibleFlatBend.polyStart + visibleFlatBend.polyCount; index++)
					yield return this.poly[index];
			}
		}

		/// <summary>
		/// Chooses ranges as renderPolys does, over the curve array; a null range adds nothing.
		/// </summary>
		IEnumerable<IRenderingCurve> renderCurves(Visibility filter)
		{
			if (curve == null) yield break;

			if ((filter & Visibility.All) == Visibility.All)
			{
				foreach (IRenderingCurve curve in this.curve)
					yield return curve;
				yield break;
			}

			if ((filter & Visibility.Regular) != 0 && (filter & Visibility.Thin) != 0)
			{
				if (visibleThinRegular != null)
				{
					for (int index = visibleThinRegular.curveStart; index < visibleThinRegular.curveStart + visibleThinRegular.curveCount; index++)
						yield return curve[index];
				}
			}
			else if ((filter & Visibility.Regular) != 0)
			{
				if (visibleRegular != null)
				{
					for (int index = visibleRegular.curveStart; index < visibleRegular.curveStart + visibleRegular.curveCount; index++)
						yield return curve[index];
				}
			}

			if ((filter & Visibility.Laminar) != 0 && (filter & Visibility.Thin) != 0)
			{
				if (visibleThinLaminar != null)
				{
					for (int index = visibleThinLaminar.curveStart; index < visibleThinLaminar.curveStart + visibleThinLaminar.curveCount; index++)
						yield return curve[index];
				}
			}
			else if ((filter & Visibility.Laminar) != 0)
			{
				if (visibleLaminar != null)
				{
					for (int index = visibleLaminar.curveStart; index < visibleLaminar.curveStart + visibleLaminar.curveCount; index++)
						yield return curve[index];
				}
			}

			if ((filter & Visibility.Tangent) != 0 && (filter & Visibility.Thin) != 0)
			{
				if (visibleThinTangent != null)
				{
					for (int index = visibleThinTangent.curveStart; index < visibleThinTangent.curveStart + visibleThinTangent.curveCount; index++)
						yield return curve[index];
				}
			}
			else if ((filter & Visibility.Tangent) != 0)
			{
				if (visibleTangent != null)
				{
					for (int index = visibleTangent.curveStart; index < visibleTangent.curveStart + visibleTangent.curveCount; index++)
						yield return curve[index];
				}
			}

			if ((filter & Visibility.FlatBend) != 0 && (filter & Visibility.Thin) != 0)
			{
				if (visibleThinFlatBend != null)
				{
					for (int index = visibleThinFlatBend.curveStart; index < visibleThinFlatBend.curveStart + visibleThinFlatBend.curveCount; index++)
						yield return curve[index];
				}
			}
			else if ((filter & Visibility.FlatBend) != 0)
			{
				if (visibleFlatBend != null)
				{
					for (int index = visibleFlatBend.curveStart; index < visibleFlatBend.curveStart + visibleFlatBend.curveCount; index++)
						yield return curve[index];
				}
			}
		}

		/// <summary>
		/// With null faces, yields every non-null face info; otherwise only the given faces found
		/// in perFaceInfo, in their order, so a face listed twice is yielded twice. The cast throws
		/// InvalidCastException for an IFaceInfo that is not a FaceInfo.
		/// </summary>
		IEnumerable<FaceInfo> renderTopology(IEnumerable<IFace> faces)
		{
			if (faces == null)
			{
				foreach (IFaceInfo faceInfo in this.FaceInfoValues)
				{
					if (faceInfo != null)
						yield return (FaceInfo)faceInfo;
				}
			}
			else
			{
				foreach (IFace face in faces)
				{
					IFaceInfo faceInfo;
					if (face != null && this.perFaceInfo.TryGetValue(face, out faceInfo) && faceInfo != null)
						yield return (FaceInfo)faceInfo;
				}
			}
		}
	}
}
