/*
 * Edits block vertices and reads and writes blocking files by building text commands for the
 * icemHexaBlocking object, which reports a status through a ref argument. Vertex deletes and
 * merges of selected vertices build command strings from each vertex's HexaNumber and then call
 * UpdateCompositeEdges, so composite edges follow the changed topology. CreateBlockVertices reads
 * super nodes and super edges back from the engine to fill the block vertex table, and links
 * periodic twins in a second pass. The load and write methods wrap engine calls in try/catch and
 * report success by a zero status or by checking that the output file exists. WriteProject chains
 * geometry, blocking, mesh and a project index file.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.IcemGateway;
using OblaLio.Geometry;
using System.Collections.Generic;
using OblaLio.Collections;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace OblaLio.BlockModeler
{
	public partial class HexaBlocking : IHexaBlocking
	{
		/// <summary>
		/// Sends one delete_node_on_edge command per vertex and keeps going after a failure,
		/// gathering the failed HexaNumbers into errorMessage. It returns 1 only when the failure
		/// count equals the collection size and 0 otherwise, so a partial failure returns 0 with a
		/// message. For example, three vertices where only vertex 7 fails give 0 and "Could not
		/// delete block vertex 7". With an empty collection both counts are zero, so the method
		/// returns 1.
		/// </summary>
		public int DeleteBlockVertices(ICollection<IBlockVertex> blkVerts, ref string errorMessage)
		{
			errorMessage = string.Empty;
			int errorNum = 0;
			string nums = string.Empty;
			foreach (IBlockVertex bv in blkVerts)
			{
				int status = 0;
				string cmd = "delete_node_on_edge " + bv.HexaNumber + " use_edge_bunching";
				icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
				if (status != 0)
				{
					errorNum++;
					// Each number gets a leading space so the list can follow the message text
					// directly.
					nums += " " + bv.HexaNumber;
				}
			}
			if (errorNum > 0)
			{
				errorMessage = errorNum > 1 ? "Could not delete block vertices" : "Could not delete block vertex";
				errorMessage += nums;
			}
			// Composite edges are refreshed even when some or all of the deletions failed.
			UpdateCompositeEdges();

			return errorNum == blkVerts.Count ? 1 : 0;
		}

		/// <summary>
		/// Uses only the last and the first vertex of the collection, in that order, and ignores
		/// any vertices in between. The pair is first checked with edge_node_dim. A non-zero status
		/// there returns "No valid selection!" before anything is deleted. Otherwise delete_station
		/// -nodes runs on the same pair, with set_ave_loc added when mergeToAverage is true. The
		/// value returned is the status of the last command that ran.
		/// </summary>
		public int DeleteStation(ICollection<IBlockVertex> blkVerts, bool mergeToAverage, ref string errorMessage)
		{
			int errorNum = 0;
			errorMessage = string.Empty;
			string nums = blkVerts.GetLastMember().HexaNumber + " " + blkVerts.GetFirstMember().HexaNumber;
			string verCmd = "edge_node_dim " + nums;
			icemHexaBlocking.ProcessHexaCommand(verCmd, ref errorNum);
			if (errorNum != 0)
			{
				errorMessage = "No valid selection!";
				return errorNum;
			}
			string cmd = "delete_station ";
			cmd += "-nodes ";
			cmd += nums;
			if (mergeToAverage)
				cmd += " set_ave_loc ";
			// errorNum is reused here, so after this call it holds the delete status rather than
			// the validation status.
			icemHexaBlocking.ProcessHexaCommand(cmd, ref errorNum);
			// This runs only when validation passed, whatever the delete status was.
			UpdateCompositeEdges();
			return errorNum;
		}

		/// <summary>
		/// Builds a single collapse_edge command that lists every vertex in collection order,
		/// followed by a fixed set of base options. propagate and allow_convert_mapped_faces never
		/// appear together: the second is added only for multizone blocking when the merge is not
		/// propagated. fix_first is added when mergeToAverage is false. Negative statuses are
		/// turned into 0, so only positive values reach the caller as errors.
		/// </summary>
		public int MergeVertices(ICollection<IBlockVertex> blkVerts, bool mergeToAverage, bool propagateMerge, ref string errorMessage)
		{
			int errorNum = 0;

			string cmd = "collapse_edge";
			foreach (IBlockVertex bv in blkVerts)
			{
				cmd += " " + bv.HexaNumber;
			}

			cmd += " join keep_first update_projections update_edge_node_count -version 101";

			if (propagateMerge)
			{
				cmd += " propagate";
			}
			else
			{
				if (IsMultizoneBlocking)
				{
					cmd += " allow_convert_mapped_faces";
				}
			}
			if (!mergeToAverage)
			{
				cmd += " fix_first";
			}
			// errorMessage is passed by reference so the engine call can set the message text
			// along with the status.
			icemHexaBlocking.ProcessHexaCommandWithMessage(cmd, ref errorNum, ref errorMessage);
			if (errorNum < 0)
			{
				errorNum = 0;
			}

			UpdateCompositeEdges();

			return errorNum;
		}

		/// <summary>
		/// The command takes the tolerance, then the vertex count, then the numbers. For example,
		/// tolerance 0.001 with vertices 12 and 15 gives "merge_vertices 0.001 2 12 15
		/// update_projections". The invariant culture keeps the decimal separator a period whatever
		/// the user's locale. As in MergeVertices, negative statuses become 0.
		/// </summary>
		public int MergeVerticesTolerance(ICollection<IBlockVertex> blkVerts, double mergeTolerance, ref string errorMessage)
		{
			int errorNum = 0;
			string cmd = "merge_vertices " + mergeTolerance.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + blkVerts.Count;
			foreach (IBlockVertex bv in blkVerts)
			{
				cmd += " " + bv.HexaNumber;
			}
			cmd += " update_projections";
			if (IsMultizoneBlocking)
				cmd += " allow_convert_mapped_faces";
			icemHexaBlocking.ProcessHexaCommandWithMessage(cmd, ref errorNum, ref errorMessage);
			if (errorNum < 0)
			{
				errorNum = 0;
			}
			UpdateCompositeEdges();
			return errorNum;
		}

		/// <summary>
		/// Passes "all" in place of a count and a vertex list. Unlike the merge of selected
		/// vertices, it does not refresh composite edges and returns the raw status, negative
		/// values included.
		/// </summary>
		public int MergeAllVertices(double mergeTolerance)
		{
			int errorNum = 0;
			string cmd = "merge_vertices " + mergeTolerance.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + "all";

			icemHexaBlocking.ProcessHexaCommand(cmd, ref errorNum);

			return errorNum;
		}


		/// <summary>
		/// Only the X text gets ".0" appended when it has no period, so X = 5 becomes "5.0" while Y
		/// = 5 stays "5". reset_id is appended when do_proj is false. The engine status is returned
		/// unchanged.
		/// </summary>
		public int SetVertexLocationFromExtrusion(IBlockVertex blkVertex, Point3D proj, bool do_proj)
		{
			string s = proj.X.ToString(System.Globalization.CultureInfo.InvariantCulture);
			if (s.IndexOf('.') == -1)
				s = s + ".0";
			string cmd = "place_node extruded_from " + blkVertex.HexaNumber + " " + s + " " + proj.Y.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + proj.Z.ToString(System.Globalization.CultureInfo.InvariantCulture);
			if (do_proj == false)
				cmd += " " + "reset_id";
			int errorNum = 0;
			this.icemHexaBlocking.ProcessHexaCommand(cmd, ref errorNum);
			return errorNum;
		}

		/// <summary>
		/// Sends place_node with the new coordinates, adding move_dependent and do_proj_dir when
		/// their flags are set. The command status is neither checked nor returned. When
		/// updateDisplay is true, the position is read back from the engine instead of being taken
		/// from newLoc, so blkVertex.Position holds whatever location the engine ended up with. The
		/// display pass reshapes each edge on the vertex, clears curvature ASF parameters on those
		/// edges when UseCurvatureASF is set, and redraws each adjacent face once.
		/// </summary>
		public void SetVertexLocation(IBlockVertex blkVertex, Point3D newLoc, bool updateDisplay = true, bool moveDependent = true, bool doDirectedProj = false)
		{
			int blkVertNum = blkVertex.HexaNumber;
			string p = newLoc.X.ToString(System.Globalization.CultureInfo.InvariantCulture);
			// As in the extrusion variant, only the X text is padded with ".0".
			if (p.IndexOf('.') == -1)
				p += ".0";
			string cmd = "place_node " + blkVertNum + " " + p + " " + newLoc.Y.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + newLoc.Z.ToString(System.Globalization.CultureInfo.InvariantCulture);
			if (moveDependent)
				cmd += " " + "move_dependent";
			if (doDirectedProj)
				cmd += " do_proj_dir";

			int errorNum = 0;
			icemHexaBlocking.ProcessHexaCommand(cmd, ref errorNum);

			if (updateDisplay == true)
			{
				// The list holds only this vertex, so the loops below visit only its edges. The
				// twin gets its position refreshed, but its edges are not reshaped.
				List<IBlockVertex> blkVertices = new List<IBlockVertex>();
				blkVertices.Add(blkVertex);
				// Make sure vertices have been updated with new locations within IcemHexBlocking
				Point3D vertLoc = this.GetVertexLocation(blkVertex);
				blkVertex.Position = vertLoc;
				// if vertex has periodic twins, set both
				IBlockVertex twin = blkVertex.PeriodicTwin;
				if (twin != null)
				{
					Point3D twinLoc = this.GetVertexLocation(twin);
					twin.Position = twinLoc;
				}
				// make sure the display of affected block faces is correct
				ICollection<IBlockFace> affectedBlkFaces = new List<IBlockFace>();
				foreach (IBlockVertex bv in blkVertices)
				{
					foreach (IBlockEdge be in bv.BlockEdges)
					{
						SetBlockEdgeShape(be, false);
						if (UseCurvatureASF)
						{
							RemoveASFParsFromEdges(be);
						}
						foreach (IBlockFace bf in be.BlockFaces)
							affectedBlkFaces.AddUnique(bf);
					}
				}
				foreach (IBlockFace bf in affectedBlkFaces)
					UpdateDisplayFacets(bf);
			}
		}

		/// <summary>
		/// Returns (0, 0, 0) when the num that GetNodeLoc fills in does not match the requested
		/// number. A vertex that really sits at the origin gives the same result.
		/// </summary>
		public Point3D GetVertexLocation(IBlockVertex blkVertex)
		{
			int nodeNum = blkVertex.HexaNumber;
			_sIcemHexaVertex vertex = new _sIcemHexaVertex();
			icemHexaBlocking.GetNodeLoc(nodeNum, ref vertex);
			if (vertex.num == nodeNum)
			{
				return new Point3D(vertex.x, vertex.y, vertex.z);
			}
			return new Point3D(0.0, 0.0, 0.0);
		}

		/// <summary>
		/// Looks up both the vertex and the vertex numbered is_super minus 2 in blockVertexTable,
		/// then sets PeriodicTwin on the first one only. For example, a record with num 4 and
		/// is_super 9 links vertex 4 to vertex 7. If either lookup finds nothing, nothing changes.
		/// </summary>
		void SetPeriodicTwin(_sIcemHexaVertex hexVert)
		{
			IBlockVertex blkV0 = null;
			blockVertexTable.GetBlockVertex(hexVert.num, out blkV0);
			IBlockVertex blkV1 = null;
			int twinVertNum = hexVert.is_super - 2;
			blockVertexTable.GetBlockVertex(twinVertNum, out blkV1);
			if (blkV0 != null && blkV1 != null)
			{
				blkV0.PeriodicTwin = blkV1;
			}
		}

		/// <summary>
		/// Returns 1 when nothing could be aligned: an empty reference set, a type that is neither
		/// Line nor Plane, or references that yield no usable line or plane. For Line, one object
		/// converted to an axis gives align_vertices3 with its origin and unit direction. Exactly
		/// two block vertices among the references give align_vertices2. Otherwise, two distinct
		/// points give align_vertices3 from the first point toward the second. Line routes return
		/// the engine status, and Plane alignment returns 0.
		/// </summary>
		public int AlignBlockVertices(ICollection<IBlockVertex> blockVertices, ICollection<IEvaluation> referenceObjects,
															 AlignVerticesType alignType)
		{
			int status = 0;
			string message = string.Empty;
			if (!referenceObjects.Any())
				return 1;

			// line direction
			if (alignType == AlignVerticesType.Line)
			{
				// single line/curve
				if (referenceObjects.Count == 1)
				{
					ILine line = LineFactory.GetAxisFromObject(referenceObjects.First());
					if (line != null)
					{
						Point3D pt = line.Origin;
						Vector norm = line.Direction.UnitVector;

						// These coordinates are formatted with invariant culture, like
						// place_node and merge_vertices.
						string command = "align_vertices3 " + pt.X.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + pt.Y.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + pt.Z.ToString(System.Globalization.CultureInfo.InvariantCulture);
						command += " " + norm.X.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + norm.Y.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + norm.Z.ToString(System.Globalization.CultureInfo.InvariantCulture);
						command += " -nodes";
						foreach (IBlockVertex bv in blockVertices)
						{
							command += " " + bv.HexaNumber;
						}
						icemHexaBlocking.ProcessHexaCommandWithMessage(command, ref status, ref message);

						return status;
					}
				}
					// multiple points
				else
				{
					// OfType keeps only block vertices, so two vertices among a larger set of
					// references still take this route, and the engine receives their numbers
					// rather than coordinates.
					var pts = referenceObjects.OfType<IBlockVertex>().ToList();
					if (pts.Count == 2)
					{
						string command = "align_vertices2 " + pts[0].HexaNumber + " " + pts[1].HexaNumber;
						command += " -nodes";
						foreach (IBlockVertex bv in blockVertices)
						{
							command += " " + bv.HexaNumber;
						}
						icemHexaBlocking.ProcessHexaCommandWithMessage(command, ref status, ref message);
						return status;
					}

					// Reached when the two references are not both block vertices. Identical
					// points are rejected because they define no direction.
					if (referenceObjects.Count == 2)
					{
						Point3D? pt1 = PlaneFactory.GetPointFromObject(referenceObjects.First());
						Point3D? pt2 = PlaneFactory.GetPointFromObject(referenceObjects.Last());

						if (pt1.HasValue && pt2.HasValue && (pt1.Value != pt2.Value))
						{
							Point3D pt = pt1.Value;
							Direction norm = new Direction(new Vector(pt1.Value, pt2.Value));

							string command = "align_vertices3 " + pt.X.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + pt.Y.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + pt.Z.ToString(System.Globalization.CultureInfo.InvariantCulture);
							command += " " + norm.X.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + norm.Y.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + norm.Z.ToString(System.Globalization.CultureInfo.InvariantCulture);
							command += " -nodes";
							foreach (IBlockVertex bv in blockVertices)
							{
								command += " " + bv.HexaNumber;
							}
							icemHexaBlocking.ProcessHexaCommandWithMessage(command, ref status, ref message);
							return status;
						}
					}
				}
			}
			// plane direction
			else if (alignType == AlignVerticesType.Plane)
			{
				Plane plane = null;

				// only one plane/face
				if (referenceObjects.Count == 1)
				{
					// The cast requires GetPlaneFromObject to return a Plane or null; any other
					// type throws InvalidCastException.
					plane = (Plane)PlaneFactory.GetPlaneFromObject(referenceObjects.First());
				}
				else
				{
					// collect three unique points on the face edges; align the entities with the plane defined
					// by the first point and normal defined by the cross product of the vector defined from the
					// first to the second point and from the first to the third

					List<Point3D> pts = new List<Point3D>();
					foreach (IEvaluation eval in referenceObjects)
					{
						Point3D? pt = PlaneFactory.GetPointFromObject(eval);
						if (pt.HasValue)
							pts.AddUnique(pt.Value);
					}

					// Exactly three distinct points are required. Because AddUnique drops
					// duplicates, four references that share one point can still reduce to three.
					if (pts != null && pts.Count == 3)
					{
						plane = new Plane(pts[0], Vector.Cross(new Direction(pts[0], pts[1]), new Direction(pts[0], pts[2])).Direction);
					}
				}

				if (plane != null)
				{
					// Each vertex is projected onto the plane. UpdateProjectedLoc then runs with
					// the projected point set as Position, and the resulting point is kept while
					// the original Position is restored before SetVertexLocation. doProj compares
					// the plane projection with the old position against LengthAccuracy and is
					// passed as updateDisplay, so vertices that barely move skip the redraw.
					foreach (IBlockVertex bv in blockVertices)
					{
						Point3D pt = plane.ProjectPoint(bv.Position).Point;
						bool doProj = Point3D.GetDistanceOfTwoPoints(pt, bv.Position) > Accuracy.LengthAccuracy;
						Point3D origLoc = bv.Position;
						bv.Position = pt;
						bv.UpdateProjectedLoc();
						pt = bv.Position;
						bv.Position = origLoc;
						SetVertexLocation(bv, pt, doProj, true, true);
					}
					return 0;
				}
			}

			return 1;
		}

		/// <summary>
		/// Returns at once when there is no engine object, and otherwise runs under initLock. Every
		/// vertex is created before any twin is linked, because SetPeriodicTwin looks up both ends
		/// in blockVertexTable and a twin may come later in super-node order. The second pass
		/// re-reads the super nodes only when at least one was periodic. Super edges are then read
		/// to update the per-vertex minimum edge lengths.
		/// </summary>
		public void CreateBlockVertices()
		{
			if (icemHexaBlocking == null)
			{
				return;
			}
			lock (initLock)
			{
				int numSuperNodes = 0;
				icemHexaBlocking.GetNumSuperNodes(ref numSuperNodes);
				bool doPeriodic = false;
				for (int i = 0; i < numSuperNodes; i++)
				{
					_sIcemHexaVertex vert = new _sIcemHexaVertex();
					icemHexaBlocking.GetSuperNode(i, ref vert);
					CreateBlockVertex(vert);
					if (IsPeriodic(vert))
					{
						doPeriodic = true;
					}
				}
				if (doPeriodic)
				{
					for (int i = 0; i < numSuperNodes; i++)
					{
						_sIcemHexaVertex vert = new _sIcemHexaVertex();
						icemHexaBlocking.GetSuperNode(i, ref vert);
						if (IsPeriodic(vert))
						{
							SetPeriodicTwin(vert);
						}
					}
				}
				int numSuperEdges = 0;
				icemHexaBlocking.GetNumSuperEdges(ref numSuperEdges);
				for (int i = 0; i < numSuperEdges; i++)
				{
					_sIcemHexaEdge superEdge = new _sIcemHexaEdge();
					icemHexaBlocking.GetSuperEdge(i, ref superEdge);
					UpdateVertexMinEdgeLengths(superEdge);
				}
			}
		}

		/// <summary>
		/// For each vertex in the table, UpdateProjectedLoc changes Position, and SetVertexLocation
		/// then sends the new point to the engine with move_dependent and without directed
		/// projection. A place_node command goes out for every vertex. The display refresh runs
		/// only for vertices that moved more than LengthAccuracy.
		/// </summary>
		public void UpdateProjectedLocs()
		{
			foreach (IBlockVertex bv in blockVertexTable.BlockVertices)
			{
				Point3D prevLocation = bv.Position;
				bv.UpdateProjectedLoc();
				Point3D newLocation = bv.Position;
				bool doProj = (Point3D.GetDistanceOfTwoPoints(prevLocation, newLocation) > Accuracy.LengthAccuracy);
				SetVertexLocation(bv, newLocation, doProj, true, false);
			}
		}

		/// <summary>
		/// Only vertices with Dimension -1 or 2 are queried again. AssocDesign is replaced only by
		/// a non-null result, and Dimension only by a value of 0 or more, so a lookup that finds
		/// nothing leaves both as they were.
		/// </summary>
		public void UpdateVertexFamilyDesignAssocs()
		{
			foreach (IBlockVertex bv in blockVertexTable.BlockVertices)
			{
				if (bv.Dimension == -1 || bv.Dimension == 2)
				{
					IEvaluation da;
					int newDim = GetVertexDesignAssoc(bv, out da);
					if (da != null)
					{
						// update the block vertex
						bv.AssocDesign = da;
					}
					if (newDim > -1)
					{
						bv.Dimension = newDim;
					}
				}
			}
		}

		/// <summary>
		/// The outputs start as the input point, so a non-zero status from GetVertexAssoc returns
		/// the point unchanged. Otherwise the point is copied into both arrays, and the projected
		/// coordinates are read back from projLoc after ProjectToEntity.
		/// </summary>
		public void ProjectToVertexAssoc(int hexaVertNum, double pointX, double pointY, double pointZ, out double projX, out double projY, out double projZ)
		{
			projX = pointX;
			projY = pointY;
			projZ = pointZ;
			_sIcemHexaIdent ident = new _sIcemHexaIdent();
			int status = 0;
			icemHexaBlocking.GetVertexAssoc(hexaVertNum, ref ident, ref status);
			if (status != 0)
			{
				return;
			}

			double[] curLoc = new double[3];
			double[] projLoc = new double[3];
			curLoc[0] = projLoc[0] = pointX;
			curLoc[1] = projLoc[1] = pointY;
			curLoc[2] = projLoc[2] = pointZ;

			icemHexaBlocking.ProjectToEntity(curLoc, projLoc, ident);

			projX = projLoc[0];
			projY = projLoc[1];
			projZ = projLoc[2];
		}

		/// <summary>
		/// Caches the file name only while BlockModeler.DoCacheBlkFileName is set, then clears the
		/// flag, so only the first write after the flag is raised is recorded. Success means no
		/// exception was thrown and the file exists afterward.
		/// </summary>
		public bool WriteBlocking(string blkFileName)
		{
			try
			{
				if (BlockModeler.DoCacheBlkFileName == true)
				{
					BlockModeler.CachedBlkFileName = blkFileName;
					BlockModeler.DoCacheBlkFileName = false;
				}
				icemHexaBlocking.WriteBlocking(blkFileName);
			}
			catch (Exception)
			{
				return false;
			}
			if (System.IO.File.Exists(blkFileName) == true)
				return true;
			return false;
		}

		/// <summary>
		/// The status that WriteBlockingMesh fills in is not checked. The result depends only on
		/// exceptions and on whether the file exists.
		/// </summary>
		public bool WriteBlockingMesh(string blkMeshFileName)
		{
			int status = 0;
			try
			{
				icemHexaBlocking.WriteBlockingMesh(blkMeshFileName, ref status);
			}
			catch (Exception)
			{
				return false;
			}
			if (System.IO.File.Exists(blkMeshFileName) == true)
				return true;
			return false;
		}

		/// <summary>
		/// Passes the ids of bodies that keep linear elements, or null when there are none. A
		/// non-identity matrix, or a positive scale other than 1, selects the transformed
		/// arguments. Otherwise identity and scale 1 are passed, which is why callers give 0.0 for
		/// no scaling. An exception deletes unsFile and sets stat to 1. A status of 2 is reported
		/// as 0 with hasInvertedElements set, and any other status clears that flag.
		/// </summary>
		void MixedOrderLinearQuadratic(string unsFile, Matrix transMat, double scaleFactor, ref int stat)
		{
			IAnsUINTColl lrBodyIdColl = null;
			if (BodiesWithLinearElements.Count > 0 || SheetBodiesWithLinearElements.Count > 0)
			{
				lrBodyIdColl = new AnsUINTColl();
				GetLinearBodyProIds(lrBodyIdColl);
			}
			try
			{
				if ((transMat != null && transMat != Matrix.Identity) ||
						(scaleFactor > 0 && scaleFactor != 1.0))
					icemHexaBlocking.MixedOrderLinearQuadraticWithTrans(
						unsFile, lrBodyIdColl, transMat.ToDouble(), scaleFactor, ref stat);
				else
					icemHexaBlocking.MixedOrderLinearQuadraticWithTrans(unsFile, lrBodyIdColl, Matrix.Identity.ToDouble(), 1.0, ref stat);
			}
			catch
			{
				File.Delete(unsFile);
				stat = 1;
			}

			if (stat == 2)
			{
				stat = 0;
				hasInvertedElements = true;
			}
			else
			{
				hasInvertedElements = false;
			}
		}

		/// <summary>
		/// Writes the mesh with an identity transform and scale 1, applies the midside-node
		/// settings of the root part, and runs the mixed-order pass only when a body, sheet body or
		/// block asks for quadratic elements. stat is not checked between the steps. If the
		/// mixed-order pass throws, it deletes the file, so this method returns false.
		/// </summary>
		public bool WriteUnstructMesh(string unsFile, ref int stat)
		{

			//create mesh
			stat = 0;
			try
			{
				icemHexaBlocking.WriteUnstructMeshWithTrans(unsFile, null, 0, Matrix.Identity.ToDouble(), 1.0, ref stat);
			}
			catch (Exception)
			{
				return false;
			}

			IPart rootPart = Part.GetRootPartMaster(scmBlkMaster.Parent);
			ApplyMidsideNodesSettings(rootPart);

			//check if second order elements are requested
			if (HasBodiesWithQuadraticElements() || HasSheetBodiesWithQuadraticElements() || AnyBlockWithQuadraticElements())
			{
				MixedOrderLinearQuadratic(unsFile, Matrix.Identity, 0.0, ref stat);
			}

			if (System.IO.File.Exists(unsFile) == true)
				return true;
			return false;
		}

		/// <summary>
		/// After a successful load, sets the blocking dimension and queries
		/// export_as_engineering_topology. The flag changes only when the reply parses as an
		/// integer of 0 or more, with 1 meaning true, so a failed query or an unparsable reply
		/// keeps the current value. The return value reflects only the load status.
		/// </summary>
		public bool LoadBlocking(string blkFileName)
		{
			int status = 0;
			try
			{
				icemHexaBlocking.LoadBlocking(blkFileName, ref status);

			}
			catch (Exception)
			{
				return false;
			}

			if (status == 0)
			{
				SetBlockingDimension();

				string cmd = "export_as_engineering_topology";
				int stat = 0;
				string result = string.Empty;
				icemHexaBlocking.ProcessHexaCommandWithMessage(cmd, ref stat, ref result);
				if (stat == 0)
				{
					int val = -1;
					if (int.TryParse(result, out val) && val > -1)
					{
						ExportAsEngineeringTopology = (val == 1);
					}
				}
			}
			return (status == 0);
		}

		public bool LoadBlockingMesh(string blkMeshFileName)
		{
			int status = 0;
			try
			{
				icemHexaBlocking.LoadBlockingMesh(blkMeshFileName, ref status);
			}
			catch (Exception)
			{
				return false;
			}
			return (status == 0);
		}

		/// <summary>
		/// Reports success without loading anything when doSaveResumeAsfMesh is off. A successful
		/// load records the file through SetASFMeshFile and turns on UseCurvatureASF.
		/// </summary>
		public bool LoadASFRefMesh(string asfRefMeshFileName)
		{
			int status = 0;
			if (!doSaveResumeAsfMesh)
			{
				return true;
			}
			try
			{
				int fileFormat = 1; // unstructured mesh format
				icemHexaBlocking.LoadRefUnsMesh(asfRefMeshFileName, fileFormat, ref status);
			}
			catch (Exception)
			{
				return false;
			}
			if (status == 0)
			{
				SetASFMeshFile(true, asfRefMeshFileName);
				UseCurvatureASF = true;
			}
			return (status == 0);
		}

		/// <summary>
		/// Also returns true without writing when doSaveResumeAsfMesh is off. An existing target is
		/// deleted first, because File.Copy without the overwrite flag throws when the destination
		/// exists. When curvature ASF is off or there is no temporary ASF file, the target is left
		/// deleted and true is still returned.
		/// </summary>
		public bool WriteASFRefMesh(string asfMeshFileName)
		{
			if (!doSaveResumeAsfMesh)
			{
				return true;
			}
			// delete
			if (File.Exists(asfMeshFileName))
			{
				try
				{
					File.Delete(asfMeshFileName);
				}
				catch (System.Exception)
				{
					return false;
				}
			}
			// copy from temp location
			if (UseCurvatureASF)
			{
				if (ASFMeshFile != null && File.Exists(ASFMeshFile))
				{
					try
					{
						File.Copy(ASFMeshFile, asfMeshFileName);
					}
					catch (System.Exception)
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// LoadDocMapFromProj runs only after a successful load and only when ScmBlockingDef is
		/// set. ResetSetUpPartManagerInfoFlag runs after any load that did not throw, failed loads
		/// included.
		/// </summary>
		public bool LoadTetin(string tetinFileName)
		{
			int status = 0;
			try
			{
				icemHexaBlocking.LoadTetin(tetinFileName, ref status);
				if (status == 0)
				{
					if (ScmBlockingDef != null)
					{
						LoadDocMapFromProj();
					}
				}

			}
			catch (Exception)
			{
				return false;
			}

			ResetSetUpPartManagerInfoFlag();

			return (status == 0);
		}

		/// <summary>
		/// There is no engine status here, so success is judged only by the absence of an exception
		/// and the existence of the file.
		/// </summary>
		public bool WriteTetin(string tetinFileName)
		{
			try
			{
				icemHexaBlocking.WriteTetin(tetinFileName);
			}
			catch (Exception)
			{
				return false;
			}
			if (System.IO.File.Exists(tetinFileName) == true)
				return true;
			return false;
		}

		public string GetTetInFileName(bool useTemp = false, string extension = ".tin")
		{
			return GetCommonFileName(useTemp, extension);
		}

		public string GetBlockingFileName(bool useTemp = false, string extension = ".blk")
		{
			return GetCommonFileName(useTemp, extension);
		}

		public string GetBlockMeshFileName(bool useTemp = false, string extension = ".uns")
		{
			return GetCommonFileName(useTemp, extension);
		}


		public string GetAsfMeshFileName(bool useTemp = false, string extension = ".asf_uns")
		{
			return GetCommonFileName(useTemp, extension);
		}

		/// <summary>
		/// Joins DocumentFileName(), VersionIndex, a period, the Id value and the extension with no
		/// separator before VersionIndex. For example, base "model" with VersionIndex 3 and value
		/// 17 gives "model3.17.blk". DocumentFileName is called without useTemp, so with useTemp
		/// only the file-name part of that result is kept and moved into a fixed subfolder of the
		/// temp path, which is created if missing.
		/// </summary>
		private string GetCommonFileName(bool useTemp, string extension)
		{
			string fileName = DocumentFileName() + ScmBlockingDef.Id.VersionIndex + "." + ScmBlockingDef.Id.Value + extension;
			if (useTemp)
			{
				fileName = Path.GetFileName(fileName);
				string dir = Path.GetTempPath() + "\\MelmedexBlocking";
				if (!Directory.Exists(dir))
					Directory.CreateDirectory(dir);
				fileName = Path.Combine(dir, fileName);
			}
			return fileName;
		}

		/// <summary>
		/// Passes useTemp through to DocumentFileName and separates with periods, so base "model"
		/// with VersionIndex 3 and value 17 gives "model.3.17".
		/// </summary>
		public string IcemPartFileName(bool useTemp = false)
		{
			return
				DocumentFileName(useTemp)
				+ "." + ScmBlockingDef.Id.VersionIndex + "." + ScmBlockingDef.Id.Value;
		}

		/// <summary>
		/// When the document has no saved path, or useTemp is set, returns the temp path joined
		/// with the document name, or with a fixed default name when the document has none.
		/// Otherwise strips a trailing native extension, compared case-insensitively, so the result
		/// is the saved path without that extension.
		/// </summary>
		public string DocumentFileName(bool useTemp = false)
		{
			IDocument doc = ScmBlockingDef.Document;
			string docFileName = DocManager.Instance.GetDocumentPath(doc);
			// in a new session
			if (string.IsNullOrEmpty(docFileName) || useTemp)
			{
				string docName = DocManager.Instance.GetDocumentName(doc);
				if (string.IsNullOrEmpty(docName))
					docName = "OblaLioDesign";
				docFileName = Path.Combine(Path.GetTempPath(), docName);
			}
			else
			{
				string saveExt = FileName.GetNativeFileExtension();
				if (!string.IsNullOrEmpty(saveExt) && docFileName.EndsWith(saveExt, StringComparison.OrdinalIgnoreCase))
					docFileName = docFileName.Substring(0, docFileName.Length - saveExt.Length);
			}

			return docFileName;
		}

		/// <summary>
		/// Strips a trailing ".prj" to get the base name, then writes geometry, blocking, ASF mesh,
		/// unstructured mesh and finally a project index, stepping a six-step progress tracker.
		/// interrupted is checked after the geometry, blocking and mesh writes, and returns false
		/// before any project file is written. Engine statuses and the ASF result are not checked.
		/// </summary>
		public bool WriteProject(string fileName)
		{
			string extension = ".prj";
			if (fileName.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
				fileName = fileName.Substring(0, fileName.Length - extension.Length);
			using (ProgressTrackerTask task = new ProgressTrackerTask(6, false))
			{
				string tetinFile = fileName + ".tin";
				task.Step(1, "Saving geometry...");
				icemHexaBlocking.WriteTetin(tetinFile);
				if (interrupted.Invoke())
				{
					return false;
				}
				// If the geometry file was not produced, nothing else is written and the method
				// returns false.
				if (!File.Exists(tetinFile))
				{
					return false;
				}
				if (File.Exists(tetinFile))
				{
					string blockingFile = fileName + ".blk";
					task.Step(2, "Saving blocking...");
					icemHexaBlocking.WriteBlocking(blockingFile);

					// asf_mesh file
					string asfMeshFile = fileName + ".asf_uns";
					WriteASFRefMesh(asfMeshFile);

					if (interrupted.Invoke())
					{
						return false;
					}
					string unstructMeshFile = fileName + ".uns";
					task.Step(3, "Saving mesh...");

					int stat = 0;
					// mesh format 8 = fluent
					int meshFormat = 8;
					// Cleared here so that, for this save, only MixedOrderLinearQuadratic can set
					// it.
					hasInvertedElements = false;
					icemHexaBlocking.WriteUnstructMeshWithTrans(
						unstructMeshFile, null, meshFormat, Matrix.Identity.ToDouble(), 1.0, ref stat);
					if (interrupted.Invoke())
					{
						return false;
					}

					IPart rootPart = Part.GetRootPartMaster(scmBlkMaster.Parent);
					ApplyMidsideNodesSettings(rootPart);

					// check if second order elements are requested
					if (HasBodiesWithQuadraticElements() || HasSheetBodiesWithQuadraticElements() || AnyBlockWithQuadraticElements())
					{
						task.Step(4, "Creating quadratic elements...");
						MixedOrderLinearQuadratic(unstructMeshFile, Matrix.Identity, 0.0, ref stat);
					}

					string projectFile = fileName + ".prj";
					task.Step(5, "Saving project...");
					// The index is a Tcl "array set" block whose entries are file names relative
					// to project_dir ".", so it is only valid beside the files it names. Blocking
					// and domain entries are written only for files that exist.
					using (System.IO.StreamWriter file = File.CreateText(projectFile))
					{
						file.WriteLine("# ICEM CFD Project saved by OblaLio");
						file.WriteLine("array set file_name {");
						file.WriteLine("\tproject_dir .");
						file.WriteLine("\ttetin \"" + Path.GetFileName(tetinFile) + "\"");
						if (File.Exists(blockingFile))
						{
							file.WriteLine("\tblocking \"" + Path.GetFileName(blockingFile) + "\"");
						}
						if (File.Exists(unstructMeshFile))
						{
							file.WriteLine("\tdomain \"" + Path.GetFileName(unstructMeshFile) + "\"");
						}
						file.WriteLine("}");
						file.Close();
					}
				}
				task.Step(6, "Done.");
				return true;
			}
		}

		/// <summary>
		/// Any of the three med names maps to med_batch.exe in one fixed folder under AWPRoot. Any
		/// other name is tried in up to four folders in turn, and the last candidate is kept even
		/// if it is missing. Returns null when the resolved file does not exist. Otherwise the
		/// program runs without a window, with both output streams redirected, and this call blocks
		/// until it exits, logs both outputs and returns the Process.
		/// </summary>
		private System.Diagnostics.Process Run(string exe, string arg)
		{
			if (exe == "med_batch.exe" || exe == "med.exe" ||
					exe == "med")
			{
				exe = Path.Combine(BuildVersion.Instance.AWPRoot, "icemcfd",
													 "win64_amd", "bin", "med_batch.exe");
			}
			else
			{
				string exeLoc =
					Path.Combine(BuildVersion.Instance.AWPRoot,
											 "aisol", "bin", "winx64", exe);
				if (!File.Exists(exeLoc))
				{
					PrintToLog("Can't find \"" + exeLoc + "\"; try in ICEM CFD folders.");
					exeLoc =
						Path.Combine(BuildVersion.Instance.AWPRoot,
												 "icemcfd", "win64_amd", "bin", exe);
					if (!File.Exists(exeLoc))
					{
						exeLoc =
							Path.Combine(BuildVersion.Instance.AWPRoot,
													 "icemcfd", "win64_amd", "icemcfd", exe);
						if (!File.Exists(exeLoc))
						{
							exeLoc =
								Path.Combine(BuildVersion.Instance.AWPRoot,
													 "icemcfd", "win64_amd", "icemcfd",
													 "output-interfaces", exe);
						}
					}
				}
				exe = exeLoc;
			}
			if (!File.Exists(exe))
			{
				PrintToLog("Can't find \"" + exe + "\".");
				return null;
			}

			// The pelravex folder is added to this process's PATH once, and the change is inherited by
			// the child process.
			string path = Environment.GetEnvironmentVariable("PATH");
			string scDir = Path.Combine(BuildVersion.Instance.AWPRoot, "pelravex");
			if (!PathHelper.ContainsPath(path, scDir))
			{
				path = path + Path.PathSeparator + scDir;
				Environment.SetEnvironmentVariable("PATH", path);
			}

			// The full PATH is logged on every run, whether or not it changed.
			PrintToLog("PATH = " + path);

			Process p = new Process();
			p.StartInfo.FileName = exe;
			p.StartInfo.Arguments = arg;
			p.StartInfo.CreateNoWindow = true;
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.RedirectStandardOutput = true;
			p.StartInfo.RedirectStandardError = true;
			PrintToLog("\"" + exe + "\" " + arg);
			p.Start();

			// stderr is read in the background while stdout is read, so neither pipe can fill
			// and block the child.
			var stdErrTask = p.StandardError.ReadToEndAsync();
			string stdOut = p.StandardOutput.ReadToEnd();
			string stdErr = stdErrTask.Result;
			// This is called after both streams have reached their end, so the returned Process
			// has already exited.
			p.WaitForExit();

			if (!string.IsNullOrEmpty(stdOut))
			{
				PrintToLog(stdOut);
			}
			if (!string.IsNullOrEmpty(stdErr))
			{
				PrintToLog(stdErr);
			}

			return p;
		}

	}
}
