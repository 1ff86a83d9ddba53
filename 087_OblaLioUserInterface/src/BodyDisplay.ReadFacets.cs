/*
 * Loads a body's display mesh from one of several sources into FaceInfo objects registered in
 * perFaceInfoIncomplete: a binary stream, flat float or double coordinate arrays with index
 * triples, a ready vertex list, positions with per-triangle normals, a connected mesh, or a body
 * rendering. Each ReadFacets overload resets the shared mesh state, fills FaceInfo vertex and
 * index buffers (the ConnectedMesh overload builds none), folds each face's box into meshBox and
 * returns success as a bool. Exceptions never escape: they are logged, the method returns false,
 * and isFacetingReady is still set true in finally, so callers must check the return value rather
 * than the flag.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	public partial class BodyDisplay : DisposableWithNotify, IBodyDisplay, IBodyDisplayBase, IBodyFaceting
	{
		/// <summary>
		/// Because of the Conditional attribute, calls to this method are removed entirely from
		/// non-DEBUG builds; it assembles a multi-line description of a failed index parse, quoting
		/// the whole input only when it is short.
		/// </summary>
		[Conditional("DEBUG")]
		private static void DebugOnExceptionReadingIndices( string IndicesString, int cnt, int start, int count, Exception e )
		{
			// The Substring calls below can themselves throw if start or count are out of range,
			// so everything is wrapped and any failure is swallowed, keeping the diagnostic from
			// replacing the original exception.
			try
			{
				const string TAB = "   ";
				StringBuilder text = new StringBuilder();

				text.AppendFormat( "Exception occurred reading facetsIndices[{0}].  start={1}, count={2}, IndicesString.Substring(start, count)={3}", cnt, start, count, IndicesString.Substring( start, count ) );
				text.AppendLine();
				text.Append( TAB );
				text.Append( "IndicesString.Length=" );
				text.Append( IndicesString.Length.ToString() );

				// Strings up to 1000 characters are quoted in full; longer ones get the first 500,
				// the last 500 and a window around the failure point.
				if (IndicesString.Length <= 1000)
				{
					text.Append( ", " );
					text.Append( '"' );
					text.Append( IndicesString );
					text.Append( '"' );
				}
				else
				{
					text.AppendLine();
					text.Append( TAB );
					text.Append( "First 500 characters: \"" );
					text.Append( IndicesString.Substring( 0, 500 ) );
					text.Append( '"' );
					text.AppendLine();
					text.Append( TAB );
					text.Append( "Last 500 characters:  \"" );
					text.Append( IndicesString.Substring( IndicesString.Length - 500 ) );
					text.Append( '"' );
					text.AppendLine();
					text.Append( TAB );

					// The window spans up to 250 characters on each side of start, clamped to the
					// string; e.g. length 2000 and start 100 give Substring(0, 350).
					int startTraceSubstringIndex = Math.Max( 0, start - 250 );
					int endTraceSubstringIndex = Math.Min( IndicesString.Length, start + 250 );
					text.AppendFormat( "IndicesString.Substring({0}, {1}): \"", startTraceSubstringIndex, endTraceSubstringIndex - startTraceSubstringIndex );
					text.Append( IndicesString.Substring( startTraceSubstringIndex, endTraceSubstringIndex - startTraceSubstringIndex ) );
					text.Append( '"' );
				}

				text.AppendLine();
				text.Append( Debug.FormatExceptionDebugOutput( e, "   Exception details: ", TAB + TAB ) );
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Stream layout: int32 facet count, int32 count of int32 pairs that are skipped, int32
		/// vertex count, then (only when facets exist) six doubles per vertex for position and
		/// normal, then int32 strip count and, per strip, an int32 color, an int32 index count and
		/// that many int32 vertex indices. Everything goes into a single FaceInfo keyed (0, 1).
		/// </summary>
		public bool ReadFacets( BinaryReader reader )
		{
			bool hasError = true;

			try
			{
				// Shared mesh state is reset before reading so that counts from an earlier load do
				// not leak into this one; meshBox is not reset and keeps accumulating.
				updateState = new ObjectId( 0, 1 );
				tessellationQuality = 0;

				meshVertexCount = 0;
				meshFacetCount = 0;
				FaceInfo[] faceInfos = new FaceInfo[1];
				perFaceInfoIncomplete = new Dictionary<ObjectId, IFaceInfo>( ObjectIdComparer.Instance );

				#region "Read triangles"

				int facetCount = reader.ReadInt32();
				// Capping at int.MaxValue / 3 keeps facetCount * 3 from overflowing below; the
				// largest accepted value, 715827882, gives 2147483646.
				if (facetCount < 0 || facetCount > int.MaxValue / 3)
					throw new InvalidDataException( "Invalid facet count." );

				{
					// These pairs are read only to advance the stream past them; their values are
					// not kept.
					int triMeshCnt = reader.ReadInt32();
					for (int i = 0; i < triMeshCnt; i++)
					{
						reader.ReadInt32();
						reader.ReadInt32();
					}
				}

				int verticesCount = reader.ReadInt32();

				FaceInfo faceInfo = new FaceInfo();
				Box faceBox = Box.Empty;
				faceInfos[0] = faceInfo;
				ObjectId key = new ObjectId( 0, 1 );
				perFaceInfoIncomplete[key] = faceInfo;
				faceInfo.updateState = new ObjectId( 0, 1 );

				// With zero facets no vertex block is read, so the next int32 is taken as the
				// strip count; any strip then fails the capacity check because the capacity is
				// zero.
				if (facetCount > 0)
				{
					// Each vertex needs 48 bytes (six doubles); the long cast stops the product
					// from overflowing int. The check only runs on seekable streams, and on others
					// a short stream surfaces as an end-of-stream exception caught below.
					if (verticesCount < 0 ||
						(reader.BaseStream.CanSeek && (long)verticesCount * 6 * sizeof( double ) > reader.BaseStream.Length - reader.BaseStream.Position))
						throw new InvalidDataException( "Invalid vertex count." );

					faceInfo.CreateFacetsVertices( verticesCount );

					faceInfo.CreateFacetsIndices( (facetCount * 3), (facetCount * 3) );

					meshVertexCount = verticesCount;
					meshFacetCount = facetCount;

					FacetsVertices vertices = faceInfo.GetFacetsVertices();

					for (int i = 0; i < verticesCount; i++)
					{
						FaceVertex vertex = new FaceVertex();

						// Stored values are doubles but are narrowed to float for the display
						// vertex.
						vertex.P.X = (float)reader.ReadDouble();
						vertex.P.Y = (float)reader.ReadDouble();
						vertex.P.Z = (float)reader.ReadDouble();
						vertex.N.X = (float)reader.ReadDouble();
						vertex.N.Y = (float)reader.ReadDouble();
						vertex.N.Z = (float)reader.ReadDouble();

						vertices[i] = vertex;
						faceBox += vertex.Position;
					}

					faceInfo.SetMeshBox( ref faceBox );
					meshBox += faceBox;
				}

				int stripCount = reader.ReadInt32();
				if (stripCount > 0)
				{
					int facetsIndiceIndex = 0;
					// Capacity is the index buffer size created above, so all strips together may
					// supply at most three indices per declared facet.
					int facetsIndicesCapacity = facetCount * 3;

					FacetsIndices facetsIndices = faceInfo.GetFacetsIndices();
					for (int i = 0; i < stripCount; i++)
					{
						// Skip over the color field
						Color color = Color.FromArgb( reader.ReadInt32() );

						int vertexStripCount = reader.ReadInt32();
						// Rejects a strip that would overrun the buffer, e.g. capacity 6 with 4
						// indices already written rejects a strip of 3.
						if (vertexStripCount < 0 || vertexStripCount > facetsIndicesCapacity - facetsIndiceIndex)
							throw new InvalidDataException( "Invalid strip vertex count." );

						for (int j = 0; j < vertexStripCount; j++)
						{
							int vertexIndex = reader.ReadInt32();
							// Every index must refer to a vertex read above, so the display
							// buffers never point past the vertex array.
							if (vertexIndex < 0 || vertexIndex >= verticesCount)
								throw new InvalidDataException( "Invalid vertex index." );
							facetsIndices[facetsIndiceIndex++] = vertexIndex;
						}
					}
				}

				#endregion

				// Reached only when every field was read and validated; any throw above leaves
				// hasError true.
				hasError = false;

			}
			catch (Exception e)
			{
				DebugOrTrace.WriteLine( Debug.FormatExceptionDebugOutput( e ) );
			}
			finally
			{
				// Set even on failure, so a failed read still marks faceting as ready with
				// whatever partial state was built.
				isFacetingReady = true;
			}

			return (!hasError);
		}

		/// <summary>
		/// Builds an unwelded triangle list from a flat xyz array and index triples: each triangle
		/// gets three fresh vertices sharing a flat normal, and the index buffer is simply 0..n-1.
		/// </summary>
		public bool ReadFacets( float[] vertices, int[] facets )
		{
			bool hasError = true;

			try
			{
				isMesh = true;
				updateState = new ObjectId( 0, 1 );
				tessellationQuality = 0;
				// Integer division drops trailing indices that do not complete a triangle, and the
				// loop below stops at the same point, so 7 indices give 2 facets and 6 vertices.
				meshFacetCount = facets.Length / 3;
				meshVertexCount = meshFacetCount * 3;

				int numFaces = 1;

				FaceInfo[] faceInfos = new FaceInfo[numFaces];

				perFaceInfoIncomplete = new Dictionary<ObjectId, IFaceInfo>( ObjectIdComparer.Instance );

				for (int i = 0; i < numFaces; i++)
				{
					FaceInfo faceInfo = new FaceInfo();
					Box faceBox = Box.Empty;
					faceInfos[i] = faceInfo;
					ObjectId key = new ObjectId( 0, 1 );
					perFaceInfoIncomplete[key] = faceInfo;
					faceInfo.updateState = new ObjectId( 0, 1 );

					if (meshVertexCount > 0)
					{
						int faceFacetsVerticesCount = meshVertexCount;
						// Because every triangle has its own three vertices, the identity mapping
						// is the whole index buffer.
						faceInfo.CreateFacetsIndices( faceFacetsVerticesCount, faceFacetsVerticesCount );
						FacetsIndices faceFacetsIndices = faceInfo.GetFacetsIndices();
						for (int j = 0; j < faceFacetsVerticesCount; j++)
						{
							faceFacetsIndices[j] = j;
						}

						faceInfo.CreateFacetsVertices( meshVertexCount );

						FacetsVertices faceVertices = faceInfo.GetFacetsVertices();
						int faceVerticesCount = 0;

						for (int j = 0; j + 2 < facets.Length; j += 3)
						{
							// An index selects a coordinate triple, so vertex index 2 reads
							// vertices[6], [7] and [8].
							int startIndex = facets[j] * 3;
							Point3D P0 = new Point3D( vertices[startIndex++], vertices[startIndex++], vertices[startIndex] );

							startIndex = facets[j + 1] * 3;
							Point3D P1 = new Point3D( vertices[startIndex++], vertices[startIndex++], vertices[startIndex] );

							startIndex = facets[j + 2] * 3;
							Point3D P2 = new Point3D( vertices[startIndex++], vertices[startIndex++], vertices[startIndex] );

							// The normal follows the winding order by the right-hand rule:
							// counter-clockwise P0, P1, P2 seen from outside gives an outward
							// normal.
							Direction normal = Vector.Cross( P1 - P0, P2 - P0 ).Direction;
							faceVertices[faceVerticesCount++] = new FaceVertex( P0, normal );
							faceVertices[faceVerticesCount++] = new FaceVertex( P1, normal );
							faceVertices[faceVerticesCount++] = new FaceVertex( P2, normal );

							faceBox += P0;
							faceBox += P1;
							faceBox += P2;
						}

						faceInfo.SetMeshBox( ref faceBox );
						meshBox += faceBox;
					}

					// With one face this runs once, at i = 0.
					if (i % 1000 == 0) Pinger.Ping();
				}

				hasError = false;
			}
			catch (Exception e)
			{
				DebugOrTrace.WriteLine( Debug.FormatExceptionDebugOutput( e ) );
			}
			finally
			{
				isFacetingReady = true;
			}

			return (!hasError);
		}

		/// <summary>
		/// Same construction as the float overload, taking double coordinates straight into
		/// Point3D.
		/// </summary>
		public bool ReadFacets( double[] vertices, int[] facets )
		{
			bool hasError = true;

			try
			{
				isMesh = true;
				updateState = new ObjectId( 0, 1 );
				tessellationQuality = 0;
				meshFacetCount = facets.Length / 3;
				meshVertexCount = meshFacetCount * 3;

				int numFaces = 1;

				FaceInfo[] faceInfos = new FaceInfo[numFaces];

				perFaceInfoIncomplete = new Dictionary<ObjectId, IFaceInfo>( ObjectIdComparer.Instance );

				for (int i = 0; i < numFaces; i++)
				{
					FaceInfo faceInfo = new FaceInfo();
					Box faceBox = Box.Empty;
					faceInfos[i] = faceInfo;
					ObjectId key = new ObjectId( 0, 1 );
					perFaceInfoIncomplete[key] = faceInfo;
					faceInfo.updateState = new ObjectId( 0, 1 );

					if (meshVertexCount > 0)
					{
						int faceFacetsVerticesCount = meshVertexCount;
						faceInfo.CreateFacetsIndices( faceFacetsVerticesCount, faceFacetsVerticesCount );
						FacetsIndices faceFacetsIndices = faceInfo.GetFacetsIndices();
						for (int j = 0; j < faceFacetsVerticesCount; j++)
						{
							faceFacetsIndices[j] = j;
						}

						faceInfo.CreateFacetsVertices( meshVertexCount );

						FacetsVertices faceVertices = faceInfo.GetFacetsVertices();
						int faceVerticesCount = 0;

						for (int j = 0; j + 2 < facets.Length; j += 3)
						{
							int startIndex = facets[j] * 3;
							Point3D P0 = new Point3D( vertices[startIndex++], vertices[startIndex++], vertices[startIndex] );

							startIndex = facets[j + 1] * 3;
							Point3D P1 = new Point3D( vertices[startIndex++], vertices[startIndex++], vertices[startIndex] );

							startIndex = facets[j + 2] * 3;
							Point3D P2 = new Point3D( vertices[startIndex++], vertices[startIndex++], vertices[startIndex] );

							Direction normal = Vector.Cross( P1 - P0, P2 - P0 ).Direction;
							faceVertices[faceVerticesCount++] = new FaceVertex( P0, normal );
							faceVertices[faceVerticesCount++] = new FaceVertex( P1, normal );
							faceVertices[faceVerticesCount++] = new FaceVertex( P2, normal );

							faceBox += P0;
							faceBox += P1;
							faceBox += P2;
						}

						faceInfo.SetMeshBox( ref faceBox );
						meshBox += faceBox;
					}

					if (i % 1000 == 0) Pinger.Ping();
				}

				hasError = false;
			}
			catch (Exception e)
			{
				DebugOrTrace.WriteLine( Debug.FormatExceptionDebugOutput( e ) );
			}
			finally
			{
				isFacetingReady = true;
			}

			return (!hasError);
		}

		/// <summary>
		/// Copies the vertices as given, treating each consecutive three as a triangle with
		/// identity indices; positions and normals are not recomputed.
		/// </summary>
		public bool ReadFacets( IList<FaceVertex> vertices )
		{
			bool hasError = true;

			try
			{
				isMesh = true;
				updateState = new ObjectId( 0, 1 );
				tessellationQuality = 0;
				meshVertexCount = vertices.Count;
				// A count that is not a multiple of three still copies every vertex, e.g. 7
				// vertices give 7 indices but a facet count of 2.
				meshFacetCount = vertices.Count / 3;

				int numFaces = 1;

				FaceInfo[] faceInfos = new FaceInfo[numFaces];

				perFaceInfoIncomplete = new Dictionary<ObjectId, IFaceInfo>( ObjectIdComparer.Instance );

				int vertexCount = 0;
				int currentFaceVerticesCount = 0;
				for (int i = 0; i < numFaces; i++)
				{
					FaceInfo faceInfo = new FaceInfo();
					Box faceBox = Box.Empty;
					faceInfos[i] = faceInfo;
					ObjectId key = new ObjectId( 0, 1 );
					perFaceInfoIncomplete[key] = faceInfo;
					faceInfo.updateState = new ObjectId( 0, 1 );

					if (meshVertexCount > 0)
					{
						int faceFacetsVerticesCount = meshVertexCount;
						faceInfo.CreateFacetsIndices( faceFacetsVerticesCount, faceFacetsVerticesCount );
						FacetsIndices faceFacetsIndices = faceInfo.GetFacetsIndices();
						for (int j = 0; j < faceFacetsVerticesCount; j++)
						{
							faceFacetsIndices[j] = j;
						}

						currentFaceVerticesCount += faceFacetsVerticesCount;

						faceInfo.CreateFacetsVertices( meshVertexCount );

						FacetsVertices faceVertices = faceInfo.GetFacetsVertices();

						for (int j = 0; j < faceInfo.FacetsVerticesCount; j++)
						{
							faceVertices[j] = vertices[j];
							faceBox += vertices[j].Position;
						}

						faceInfo.SetMeshBox( ref faceBox );
						meshBox += faceBox;
						vertexCount += faceInfo.FacetsVerticesCount;
					}

					if (i % 1000 == 0) Pinger.Ping();
				}

				hasError = false;
			}
			catch (Exception e)
			{
				DebugOrTrace.WriteLine( Debug.FormatExceptionDebugOutput( e ) );
			}
			finally
			{
				isFacetingReady = true;
			}

			return (!hasError);
		}

		/// <summary>
		/// Takes three positions per triangle and one normal per triangle, scaling positions by
		/// lengthFactor; the box is tracked by hand from the scaled coordinates rather than through
		/// Box addition.
		/// </summary>
		public bool ReadFacets( Point3D[] positions, Direction[] normals, double lengthFactor )
		{
			bool hasError = true;

			try
			{
				isMesh = true;
				updateState = new ObjectId( 0, 1 );
				tessellationQuality = 0;
				meshVertexCount = positions.Length;
				// The facet count comes from the normals array, so it should hold positions.Length
				// / 3 entries for the two counts to agree.
				meshFacetCount = normals.Length;

				int numFaces = 1;

				FaceInfo[] faceInfos = new FaceInfo[numFaces];

				perFaceInfoIncomplete = new Dictionary<ObjectId, IFaceInfo>( ObjectIdComparer.Instance );

				int vertexCount = 0;
				int currentFaceVerticesCount = 0;
				for (int i = 0; i < numFaces; i++)
				{
					// compute the bounding box of this face
					double minX = double.MaxValue; double minY = double.MaxValue; double minZ = double.MaxValue;
					// Starting min at double.MaxValue and max at its negation lets the first
					// vertex set both bounds.
					double maxX = -minX; double maxY = -minY; double maxZ = -minZ;

					FaceInfo faceInfo = new FaceInfo();
					faceInfos[i] = faceInfo;
					ObjectId key = new ObjectId( 0, 1 );
					perFaceInfoIncomplete[key] = faceInfo;
					faceInfo.updateState = new ObjectId( 0, 1 );

					if (meshVertexCount > 0)
					{
						int faceFacetsVerticesCount = meshVertexCount;
						faceInfo.CreateFacetsIndices( faceFacetsVerticesCount, faceFacetsVerticesCount );
						FacetsIndices faceFacetsIndices = faceInfo.GetFacetsIndices();
						for (int j = 0; j < faceFacetsVerticesCount; j++)
						{
							faceFacetsIndices[j] = j;
						}

						currentFaceVerticesCount += faceFacetsVerticesCount;

						faceInfo.CreateFacetsVertices( meshVertexCount );

						FacetsVertices faceVertices = faceInfo.GetFacetsVertices();

						for (int j = 0; j < faceInfo.FacetsVerticesCount; j++)
						{
							Point3D position = positions[j];
							// Each group of three positions shares one normal, so j = 5 uses
							// normals[1].
							int normalArrayIndex = j / 3;
							Direction normal = normals[normalArrayIndex];

							double x = position.X * lengthFactor;
							double y = position.Y * lengthFactor;
							double z = position.Z * lengthFactor;


							if (minX > x) minX = x;
							if (minY > y) minY = y;
							if (minZ > z) minZ = z;

							if (maxX < x) maxX = x;
							if (maxY < y) maxY = y;
							if (maxZ < z) maxZ = z;

							// The triangle number is also passed into the vertex alongside the
							// normal.
							faceVertices[j] = new FaceVertex( x, y, z,
										normal.X,
										normal.Y,
										normal.Z,
										normalArrayIndex,
										0f );
						}

						Box faceBox = new Box( minX, minY, minZ, maxX, maxY, maxZ );
						faceInfo.SetMeshBox( ref faceBox );
						meshBox += faceBox;
						vertexCount += faceInfo.FacetsVerticesCount;
					}

					if (i % 1000 == 0) Pinger.Ping();
				}

				hasError = false;
			}
			catch (Exception e)
			{
				DebugOrTrace.WriteLine( Debug.FormatExceptionDebugOutput( e ) );
			}
			finally
			{
				isFacetingReady = true;
			}

			return (!hasError);
		}

		/// <summary>
		/// Negative angles are returned unchanged; otherwise the result is 1, -1 or 0, by comparing
		/// the excess over 2π with 1% of max minus 2π and of 2π minus min.
		/// </summary>
		private double NormaliseAngle( double angle, double min, double max )
		{
			if (angle < 0)
				return angle;

			double deltaAngle = angle - 2 * Math.PI;
			double maxTest = max - 2 * Math.PI;
			double minTest = 2 * Math.PI - min;

			// test for greater than max
			if (deltaAngle > 0.01 * maxTest)
				deltaAngle = 1;
			else if (deltaAngle < -0.01 * minTest)
				deltaAngle = -1;
			else
				deltaAngle = 0;
			return deltaAngle;

		}

		/// <summary>
		/// Builds no FaceInfo: it keeps the connected mesh, takes the update state from the mesh
		/// definition and derives counts at three vertices per triangle.
		/// </summary>
		public bool ReadFacets( IMesh mesh, ConnectedMesh triangleIndexMesh )
		{
			bool hasError = true;

			try
			{
				isMesh = true;
				ConnectedMesh = triangleIndexMesh;
				// Called before Faces and BoundingBox are read; its return value is discarded.
				ConnectedMesh.GetVerticesPositions();
				ConnectedMesh.FaceList triIndexList = ConnectedMesh.Faces;
				updateState = mesh.Definition.UpdateState;
				tessellationQuality = 0;
				meshVertexCount = triIndexList.Count * 3;
				meshFacetCount = triIndexList.Count;

				// Unlike the other overloads, this replaces meshBox instead of adding to it.
				meshBox = ConnectedMesh.BoundingBox;

				hasError = false;
			}
			catch (Exception e)
			{
				DebugOrTrace.WriteLine( Debug.FormatExceptionDebugOutput( e ) );
			}
			finally
			{
				isFacetingReady = true;
			}

			return (!hasError);
		}

		/// <summary>
		/// Creates one FaceInfo per face rendering with shared, indexed vertices and UVs; faces
		/// with no vertex list, no facets or no vertices are skipped.
		/// </summary>
		public bool ReadFacets( IBodyRendering bodyRendering )
		{
			bool hasError = true;

			try
			{
				isMesh = true;
				updateState = new ObjectId( 0, 1 );

				perFaceInfoIncomplete = new Dictionary<ObjectId, IFaceInfo>( ObjectIdComparer.Instance );
				int n = 0;

				foreach (IFaceRendering faceRendering in bodyRendering.FaceRendering.Values)
				{
					// Check that we have some vertices
					if (faceRendering.Vertices == null)
						continue;
					if (faceRendering.FacetCount == 0)
						continue;
					if (faceRendering.VertexCount == 0)
						continue;

					FaceInfo faceInfo = new FaceInfo();
					Box faceBox = Box.Empty;
					// n advances only for faces that are kept, so keys run (0, 1), (0, 2) and on
					// without gaps.
					ObjectId key = new ObjectId( 0, ++n );
					perFaceInfoIncomplete[key] = faceInfo;
					faceInfo.updateState = new ObjectId( 0, 1 );

					int vertexCount = faceRendering.VertexCount;
					int facetCount = faceRendering.FacetCount;
					// Index capacity is three per facet while vertex capacity is the face's own
					// vertex count, since vertices are shared between triangles here.
					faceInfo.CreateFacetsIndices( facetCount * 3, vertexCount );

					int i = 0;
					FacetsIndices faceFacetsIndices = faceInfo.GetFacetsIndices();
					foreach (IFacetStrip strip in faceRendering.FacetStrips)
					{
						// Strips of any kind are expanded into plain triangles, three indices per
						// facet.
						foreach (Facet facet in strip.GetFacets( FacetStripType.Triangles ))
						{
							faceFacetsIndices[i++] = facet.Vertex0;
							faceFacetsIndices[i++] = facet.Vertex1;
							faceFacetsIndices[i++] = facet.Vertex2;
						}
					}

					faceInfo.CreateFacetsVertices( vertexCount );

					// UV scales are fixed at 1, so texture coordinates pass through unchanged.
					double uScale = 1; double vScale = 1;
					FacetsVertices faceVertices = faceInfo.GetFacetsVertices();
					i = 0;
					foreach (FacetVertex vertex in faceRendering.Vertices)
					{
						faceBox += vertex.Position;
						double u = vertex.UV.U * uScale;
						double v = vertex.UV.V * vScale;

						faceVertices[i++] = new FaceVertex( vertex.Position, vertex.Normal, u, v );
					}

					faceInfo.IsUVReady = true;
					faceInfo.SetMeshBox( ref faceBox );
					meshBox += faceBox;
					// Counts are added to the current field values; this overload does not zero
					// meshVertexCount or meshFacetCount first, and the facet count is taken from
					// the indices actually stored.
					meshVertexCount += faceInfo.FacetsVerticesCount;
					meshFacetCount += faceInfo.FacetsIndicesCount / 3;
				}

				hasError = false;
			}
			catch (Exception e)
			{
				DebugOrTrace.WriteLine( Debug.FormatExceptionDebugOutput( e ) );
			}
			finally
			{
				isFacetingReady = true;
				// UVs are marked ready for the whole body as well as for each face, again even
				// when the read failed.
				isUVReady = true;
			}

			return (!hasError);
		}

		/// <summary>
		/// Overridable hook that by default forwards to CompleteReadFacetsInternal and returns its
		/// result.
		/// </summary>
		internal virtual bool CompleteReadFacets( IDesignBody body, IPart part )
		{

			return CompleteReadFacetsInternal( body, part );
		}

	}
}
