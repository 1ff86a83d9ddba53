/*
 * Turns the hexa blocking backend's meshes, quality metrics, mesh-type settings, family lookups
 * and vertex associations into the host's block meshes and design objects. CreateBlockMeshDisplay
 * picks the materials and passes them to CreateBlockMeshForMaterial. That method fills each
 * material's BlockBodyMesh from quality data, cut-plane meshes from GetCutPlaneMesh, or face
 * elements, and stores it in blockMeshTable. Vertex methods resolve backend projection names to
 * design evaluations through docProjTopoMap and may send set_node_projection commands. All backend
 * calls go through the shared icemHexaBlocking gateway, and points are moved by transformToMaster
 * when it is not the identity.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.IcemGateway;
using OblaLio.ElroNia;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
    
namespace OblaLio.BlockModeler
{
	public partial class HexaBlocking : IHexaBlocking
	{

		#region Public Methods

		/// <summary>
		/// Maps a raw metric to a display value through (metric - m) / b. The result is capped at 1
		/// and then flipped for inverted types. Example: VERYSKEW with metric 0 gives (0 + 1) / 2 =
		/// 0.5. A default type with min 0.2, max 0.8 and metric 0.5 gives 0.3 / 0.6 = 0.5.
		/// </summary>
		public float GetNormalizedValue(eIcemHexaQualityType type, float metricValue, double minValue, double maxValue)
		{
			// Bad-file values are passed through with no scaling or capping.
			if (type == eIcemHexaQualityType.HEXA_QUAL_BADFILE) return metricValue;

			double m;
			double b;
			bool inverted = false;

			switch (type)
			{
				case eIcemHexaQualityType.HEXA_QUAL_SKEW:
				case eIcemHexaQualityType.HEXA_QUAL_WORSTPAIR:
					m = 0;
					b = 1;
					break;
				case eIcemHexaQualityType.HEXA_QUAL_VERYSKEW:
				case eIcemHexaQualityType.HEXA_QUAL_VERYCOLLAPSED:
					m = -1;
					b = 2;
					break;
				case eIcemHexaQualityType.HEXA_QUAL_DEFAULT:
				case eIcemHexaQualityType.HEXA_QUAL_CHECK_MESH:
					m = 0;
					b = 1;
					break;
				default:
					// Other types, DET among them, scale between the caller's limits: m is the
					// offset and b is the range width.
					m = minValue;
					b = maxValue - m;
					break;
			}

			if (type == eIcemHexaQualityType.HEXA_QUAL_DET || type == eIcemHexaQualityType.HEXA_QUAL_WORSTPAIR)
			{
				inverted = true;
			}
			else
			{
				inverted = false;
			}

			double normalized = metricValue;
			// A zero or negative range leaves the raw metric unchanged, which also avoids dividing
			// by zero.
			if (b > 0)
			{
				normalized = (metricValue - m) / b;
			}
			// Only the upper bound is capped, so a metric below m comes out negative.
			if (normalized > 1)
			{
				normalized = 1;
			}
			// For DET and WORSTPAIR, 1 - value is taken after capping, so a capped 1 becomes 0.
			if (inverted)
			{
				normalized = 1 - normalized;
			}

			return (float)normalized;
		}

		/// <summary>
		/// Builds a triangle mesh of the elements cut by a plane, either in one material or, when
		/// blkMatl is null, in the whole blocking. start_vertnum offsets every vertex index so the
		/// output can be appended to an existing vertex array. It returns false when nothing is cut
		/// or no polygons result.
		/// </summary>
		public bool GetCutPlaneMesh(OblaLio.IBlockMaterial blkMatl, OblaLio.Geometry.Point3D point, OblaLio.Geometry.Vector norm, out OblaLio.Geometry.Point3D[] verts, out int[] polys, out int[] edges, int start_vertnum = 0)
		{
			verts = null;
			polys = null;
			edges = null;
			_sIcemHexaCutPlane cutPlane = new _sIcemHexaCutPlane();
			cutPlane.point = new double[3];
			cutPlane.norm = new double[3];
			cutPlane.point[0] = point.X;
			cutPlane.point[1] = point.Y;
			cutPlane.point[2] = point.Z;
			// The plane normal is sent to the backend negated.
			cutPlane.norm[0] = -norm.X;
			cutPlane.norm[1] = -norm.Y;
			cutPlane.norm[2] = -norm.Z;

			int numElements = 0;
			if (blkMatl != null)
			{
				icemHexaBlocking.GetNumCutPlaneElementsInMatl(blkMatl.HexaId, ref cutPlane, ref numElements);
			}
			else
			{
				icemHexaBlocking.GetNumCutPlaneElements(ref cutPlane, ref numElements);
			}
			if (numElements == 0)
			{
				return false;
			}

			var vertList = new List<Point3D>();
			var polyList = new List<int>();
			var edgeList = new List<int>();
			int curFaceId = -1;
			int curVertNum = start_vertnum;
			// Elements are read by index after the count call, so that count must come first for
			// the same cut plane.
			for (int iel = 0; iel < numElements; iel++)
			{
				_sIcemHexaElement hexaElement = new _sIcemHexaElement();
				icemHexaBlocking.GetCutPlaneElement(iel, ref hexaElement);

				MeshElement meshElement = MeshElement.Create(hexaElement);
				// Skipped elements advance neither the vertex offset nor the face id, so the
				// numbering stays dense.
				if (meshElement == null)
				{
					continue;
				}
				int nv = meshElement.NumVertices;
				for (int i = 0; i < nv; ++i)
				{
					// Element vertices arrive as a flat x,y,z array: vertex i is at 3i, 3i+1 and
					// 3i+2.
					OblaLio.Geometry.Point3D pt = new OblaLio.Geometry.Point3D(hexaElement.verts[i * 3], hexaElement.verts[(i * 3) + 1], hexaElement.verts[(i * 3) + 2]);
					if (transformToMaster != OblaLio.Geometry.Matrix.Identity)
					{
						pt = transformToMaster * pt;
					}
					vertList.Add(pt);
				}
				foreach (int[] face in meshElement.Faces())
				{
					// Each face is written as its face id, then a triangle count, then that many
					// index triples. A quad [a,b,c,d] becomes triangles (a,b,c) and (b,c,d); a
					// triangle gives one triple.
					int t = face.Length == 4 ? 2 : 1;
					polyList.Add(curFaceId);
					polyList.Add(t);
					for (int it = 0; it < t; it++)
					{
						for (int i = 0; i < 3; i++)
						{
							polyList.Add(face[it + i] + curVertNum);
						}
					}
				}
				foreach (int[] edge in meshElement.Edges())
				{
					edgeList.Add(edge[0] + curVertNum);
					edgeList.Add(edge[1] + curVertNum);
				}
				// Example: with start_vertnum 10 and a first element of 8 vertices, indices 10 to
				// 17 are used and the next element starts at 18. Face ids run -1, -2, and so on,
				// one per kept element.
				curVertNum += nv; // start index for next cut plane face
				--curFaceId;
			}
			verts = vertList.ToArray();
			polys = polyList.ToArray();
			edges = edgeList.ToArray();
			return (polys.Length > 0);
		}

		/// <summary>
		/// Rebuilds the block meshes of the materials to show and returns the volume count from
		/// CreateBlockMeshForMaterial. It returns 0 without work when there is no blocking or the
		/// model manager exists but is not initialized.
		/// </summary>
		public int CreateBlockMeshDisplay (System.Collections.Generic.ICollection<OblaLio.Geometry.IPlane> clipPlanes = null)
		{
			if (this.ScmBlocking == null)
			{
				return 0;
			}
			if (blockMeshProxy == null)
			{
				blockMeshProxy = new BlockMeshProxy(this);
			}
			if (modelManager != null && !modelManager.IsInitialized)
			{
				return 0;
			}

			var materials = new List<OblaLio.IBlockMaterial>();
			SetBlockMeshUpToDate(-1);
			foreach (OblaLio.IBlockMaterial material in this.ScmBlocking.BlockMaterials)
			{
				// With the eIcem server type every material is meshed; otherwise only active ones
				// are.
				if (this.blkServerType == BlockingServerType.eIcem || material.IsActive)
				{
					materials.Add(material);
				}
			}

			int numVolumesInMesh;
			numVolumesInMesh = CreateBlockMeshForMaterial(materials, clipPlanes);
			// Display facets are rebuilt only when the computed mesh state has moved since the
			// last rebuild. Recording the state afterwards stops the same state being rebuilt
			// twice.
			if (BlockingVisibility.UseProjectedShape && (displayFacetMeshState != computedMeshState))
			{
				UpdateAllDisplayFacets();
				displayFacetMeshState = computedMeshState;
			}

			return numVolumesInMesh;
		}

		/// <summary>
		/// Fills and stores a BlockBodyMesh for each material, reusing the cached one when
		/// blockMeshTable has it. The data comes from one of three sources: quality data when
		/// quality display is on, cut-plane meshes when clip planes are given, or plain face
		/// elements otherwise.
		/// </summary>
		public int CreateBlockMeshForMaterial(System.Collections.Generic.ICollection<OblaLio.IBlockMaterial> blkMatls, System.Collections.Generic.ICollection<OblaLio.Geometry.IPlane> clipPlanes = null)
		{
			int numVolumesInMesh = 0;
			if (modelManager != null && !modelManager.IsInitialized)
			{
				return 0;
			}
			// The proxy is created if needed and updated only when there is at least one material
			// to mesh.
			if (blkMatls.Count > 0)
			{
				if (blockMeshProxy == null)
				{
					blockMeshProxy = new BlockMeshProxy(this);
				}
				blockMeshProxy.Update();
			}
			if (meshQuality != null)
			{
				meshQuality.Reset();
			}
			foreach (OblaLio.IBlockMaterial blkMatl in blkMatls)
			{
				BlockBodyMesh bodyMesh = null;
				blockMeshTable.GetBlockMesh(blkMatl.HexaId, out bodyMesh);
				if (bodyMesh == null)
				{
					bodyMesh = new BlockBodyMesh();
				}
				OblaLio.Geometry.Point3D[] points = null;
				int[] faces = null;
				int[] faceMat = null;
				float[] quality = null;
				int cnt = 0;
				bool hasQuality = false;
				bool justObsolete = false;
				if (BlockingMeshSettings.ShowQuality)
				{
					eIcemHexaQualityType qualityCriterion = (eIcemHexaQualityType)BlockingMeshSettings.QualityCriterion;
					float minQuality = BlockingMeshSettings.MinIcemHexaQuality;
					float maxQuality = BlockingMeshSettings.MaxIcemHexaQuality;
					if (!GetElementsQuality(blkMatl, qualityCriterion, minQuality, maxQuality, out points, out faces, out faceMat, out quality, ref cnt, 0))
					{
						points = null;
						faces = null;
						faceMat = null;
						quality = null;
					}
					else
					{
						// With quality on, the count is overwritten by each material's cnt rather
						// than summed across materials.
						numVolumesInMesh = cnt;
						hasQuality = true;
					}
					// if the quality states that zero volumes need a mesh, then points array can be null. BoundingBox must handle nulls.
					if (points != null)
					{
						BlockingMeshSettings.GetBoundingBox = Box.Unite(BlockingMeshSettings.GetBoundingBox, new Box(points));
					}
				}
				else
				{
					// If clip planes are passed in, ignore anything to do with hiding blocks since they can be quite complicated
					// processing (like trying to point to the same array and then adding)
					if (clipPlanes != null)
					{
						foreach (OblaLio.Geometry.IPlane clipPlane in clipPlanes)
						{
							OblaLio.Geometry.Point3D[] pts;
							int[] flist;
							int[] elist;
							// Each plane's vertex indices start after the points already gathered.
							// For example, a first plane that gives 40 points makes the second
							// plane's indices start at 40.
							int start = (points == null ? 0 : points.Length);
							if (GetCutPlaneMesh(blkMatl, clipPlane.Origin, clipPlane.Direction.UnitVector, out pts, out flist, out elist,
												start))
							{
								// this is the first call, so just copy the arrays
								if (start == 0)
								{
									points = pts;
									faces = flist;
									// In this branch faceMat holds the cut-plane edge index pairs.
									faceMat = elist;
								}
								else
								{
									if (points != null)
									{
										points = points.Concat(pts).ToArray();
									}
									if (faces != null)
									{
										faces = faces.Concat(flist).ToArray();
									}
									if (faceMat != null)
									{
										faceMat = faceMat.Concat(elist).ToArray();
									}
								}
							}
						}
					}
					else if (!GetFaceElements(blkMatl, out points, out faces, out faceMat))
					{
						// Failed face extraction keeps the old mesh only if the blocking has
						// locked blocks, the cached mesh is valid and every volume of this
						// material is locked. The loop stops at the first unlocked volume, so
						// nLocked equals the count only when all are locked.
						if (NumBlocksLocked > 0 && bodyMesh.ValidMesh)
						{
							// Undocumented functionality is that only when all blocks locked should we keep the old mesh.
							int nLocked = 0;
							foreach (OblaLio.IBlockVolume blkVol in blkMatl.BlockVolumes)
							{
								if (!blkVol.Locked)
								{
									break;
								}
								++nLocked;
							}
							if (nLocked == blkMatl.BlockVolumes.Count)
							{
								justObsolete = true;
							}
						}        
						else
						{
							points = null;
							faces = null;
							faceMat = null;
						}
					}
				}
				if (faces != null)
				{
					if (hasQuality)
					{
						numVolumesInMesh = cnt;
					}
					else
					{
						// Without quality data, each material adds the length of its face array to
						// the running total.
						numVolumesInMesh += faces.Length; //for materials that are not meshed icem is returning zero. However we are interrested in the total number of volumes from the mesh.
					}

				}
				if (justObsolete)
				{
					// An obsolete mesh is flagged but not updated, and the table entry is not
					// replaced.
					bodyMesh.Obsolete = true;
				}
				else
				{
					// Update will handle null inputs interpreting them as nothing to show, and isn't computationally expensive. 
					// This is needed because 0 lock blocks -> calls to hide -> job is deleted -> no mesh has to show anyway
					bodyMesh.Update(points, faces, faceMat, quality);
					blockMeshTable.SetBlockMesh(blkMatl.HexaId, bodyMesh);
				}                
			}
			return numVolumesInMesh;
		}

		/// <summary>
		/// Sends an unstruct_face_type command for the chosen face shape. Shapes with no match keep
		/// the several_tris default.
		/// </summary>
		public void SetUnstructFaceType(OblaLio.ElementShapeType faceElementShape)
		{
			string elemShape = "several_tris";

			if (faceElementShape == OblaLio.ElementShapeType.SeveralTris)
			{
				elemShape = "several_tris";
			}
			else if (faceElementShape == OblaLio.ElementShapeType.AllQuads)
			{
				elemShape = "all_quads";
			}
			else if (faceElementShape == OblaLio.ElementShapeType.AllTris)
			{
				elemShape = "all_tris";
			}
			else if (faceElementShape == OblaLio.ElementShapeType.AllTrisPrime)
			{
				elemShape = "all_tris_prime";
			}
			else if (faceElementShape == OblaLio.ElementShapeType.SeveralTrisPrime)
			{
				elemShape = "several_tris_prime";
			}

			int error = 0;
			icemHexaBlocking.ProcessHexaCommand("unstruct_face_type " + elemShape, ref error);
		}

		/// <summary>
		/// Reads the face type of the face's super block when the face is a super or unstructured
		/// face; otherwise it reads the default, selected by -1. Only values 4 and 3 are mapped;
		/// any other value, including prime variants, reads back as SeveralTris.
		/// </summary>
		public OblaLio.ElementShapeType GetUnstructFaceType(OblaLio.IBlockFace blkFace = null)
		{

			int block_num = -1;
			int val = 0;
			if (blkFace != null)
			{
				if (blkFace.HexaBlockType == HexaBlockType.eSuperBlock || blkFace.HexaBlockType == HexaBlockType.eUnstructured)
				{
					block_num = blkFace.SuperBlock;
				}
			}
			icemHexaBlocking.GetDefaultOrSelectedUnstructFaceType(block_num, ref val);

			if (val == 4)
			{
				return OblaLio.ElementShapeType.AllQuads;
			}
			else if (val == 3)
			{
				return OblaLio.ElementShapeType.AllTris;
			}
			// by default several_tris
			return OblaLio.ElementShapeType.SeveralTris;
		}

		public void SetNProc(int n = 0)
		{
			icemHexaBlocking.SetNProc(n);
		}

		public void SetPrime(int value = 0)
		{
			icemHexaBlocking.SetPrime(value);
		}

		/// <summary>
		/// Only AllTets (1) and Prevail (9) change the backend default. A null value or any other
		/// shape sends nothing and leaves the current setting.
		/// </summary>
		public void SetUnstructMeshType(System.Nullable<OblaLio.ElementShapeType> elementShape)
		{
			int meshType = 0;

			if (elementShape != null)
			{
				switch (((OblaLio.ElementShapeType)elementShape))
				{
					case OblaLio.ElementShapeType.AllTets:
						meshType = 1;
						break;
					case OblaLio.ElementShapeType.Prevail:
						meshType = 9;
						break;
					default:
						break;
				}
			}

			if (meshType != 0)
			{
				icemHexaBlocking.SetDefaultUBMeshType(meshType);
			}
		}

		/// <summary>
		/// Reads the unstructured block's own type when given one, else the default. The value 1
		/// maps to AllTets and everything else to Prevail.
		/// </summary>
		public OblaLio.ElementShapeType GetUnstructMeshType(OblaLio.IBlockVolume blkVolume = null)
		{

			int block_num = -1;
			int val = 0;
			if (blkVolume != null)
			{
				if (blkVolume.HexaBlockType == HexaBlockType.eUnstructuredBlock)
				{
					block_num = blkVolume.UBlockNumber;
				}
			}

			icemHexaBlocking.GetDefaultOrSelectedUBMeshType(block_num, ref val);

			if (val == 1)
			{
				return OblaLio.ElementShapeType.AllTets;
			}

			return OblaLio.ElementShapeType.Prevail;

		}

		/// <summary>
		/// A face with no projection mapping, or with any other backend state, is reported as
		/// MeshAsDesigned.
		/// </summary>
		public OblaLio.MelmedexMeshState GetMeshedState(OblaLio.INominalFace nomFace)
		{
			string proj_name;
			if (this.docProjTopoMap.GetProjForDoc(nomFace, out proj_name))
			{
				eIcemHexaMeshedState surfState = eIcemHexaMeshedState.ICEM_HEXA_STATE_NONE;
				icemHexaBlocking.GetSurfaceMeshedState(proj_name, ref surfState);

				switch (surfState)
				{
					case eIcemHexaMeshedState.ICEM_HEXA_STATE_MESHED_LOCAL:
						return OblaLio.MelmedexMeshState.KeepMeshedRegion;
					case eIcemHexaMeshedState.ICEM_HEXA_STATE_MESHED_EXISTING:
						return OblaLio.MelmedexMeshState.LeaveAndMeshedAsPreMesh;
				}
			}
			return OblaLio.MelmedexMeshState.MeshAsDesigned;
		}

		/// <summary>
		/// Get the document id (via the definition), so it doesn't matter when this is called
		/// </summary>
		/// <param name="versionIndex"></param>
		/// <param name="value"></param>
		public void GetScmBlockingId(out int versionIndex, out int value)
		{
			// With no definition the empty id is returned, so the out values are always set.
			OblaLio.ObjectId id = this.ScmBlockingDef != null ? this.ScmBlockingDef.Id : OblaLio.ObjectId.Empty;
			versionIndex = id.VersionIndex;
			value = id.Value;
		}

		public OblaLio.IDocument GetDocument()
		{
			if (this.ScmBlockingDef != null)
			{
				return this.ScmBlockingDef.Document;
			}
			return null;
		}

		/// <summary>
		/// Collects the names of projection families at index -1, numbered from 1 to the reported
		/// count. Entries whose returned family number is not zero are skipped. Because the array
		/// keeps the full count, skipped entries leave null slots at its end.
		/// </summary>
		public string[] LiveHexaFamilies()
		{
			// Gets the families referenced by the Hexa blocks in their current state
			int num_families = 0;

			icemHexaBlocking.GetNumProjFamilies(ref num_families);

			// With no families, a one-element array holding the VORFN constant is returned instead
			// of an empty one.
			if (num_families <= 0)
			{
				const string VORFN = "VORFN";
				return new string[] { VORFN };
			}

			string[] families = new string[num_families];

			int cur_num = 0;
			int cur_fam_num = 0;
			for (int i = 1; i <= num_families; i++)
			{
				_sIcemEntityName name = new _sIcemEntityName();
				icemHexaBlocking.GetProjName(-1, i, ref name, ref cur_fam_num);
				if (cur_fam_num != 0)
				{
					continue;
				}
				families[cur_num] = CNameToString(name.val);
				cur_num++;
			}
			return families;
		}

		/// <summary>
		/// Copies characters up to the first zero. For example, ['a','b','\0',...] gives "ab". The
		/// array must contain a zero, or the scan runs past its end and throws.
		/// </summary>
		public static string CNameToString(char[] cname)
		{
			// For some reason, the icem conversion from string to char[] doesn't place a null, so we can't use
			// string(cname) - the below line of code should be ok performance wise
			int len = 0;
			while (cname[len] != 0)
			{
				len += 1;
			}
			return new string(cname, 0, len);
		}

		/// <summary>
		/// Runs the commands in order and returns the first nonzero error code; later commands are
		/// not run. An empty array returns 0.
		/// </summary>
		public int ProcessHexaCommand(string[] cmds)
		{
			int error = 0;
			foreach (string cmd in cmds)
			{
				error = 0;
				icemHexaBlocking.ProcessHexaCommand(cmd, ref error);
				if (error != 0)
				{
					return error;
				}
			}
			return 0;
		}

		public int GetNumSuperNodes() //GetNumberSuperNodes
		{
			int ns = 0;
			icemHexaBlocking.GetNumSuperNodes(ref ns);
			return ns;
		}

		public int GetNumSuperEdges() // GetNumberSuperEdges This call does not exist, assuming that it is the same as im-sheet-hex-block_GetNumberSuperNodes
		{
			int ns = 0;
			icemHexaBlocking.GetNumSuperNodes(ref ns);
			return ns;
		}

		public int GetNumSuperFaces() // GetNumberSuperFaces
		{
			eIcemHexaFaceType faceType = eIcemHexaFaceType.ICEM_HEXA_FACE_SUPER;
			int nFaces = 0;
			icemHexaBlocking.GetNumSuperFaces(faceType, ref nFaces);
			return nFaces;
		}

		public int GetNumSuperBlocks()
		{
			int nBlk = 0;
			icemHexaBlocking.GetNumSuperBlocks(ref nBlk);
			return nBlk;
		}

		public OblaLio.IEvaluation GetProjTopo(string geom_name_string)
		{
			OblaLio.IEvaluation eval = null;
			this.docProjTopoMap.GetDocForProj(geom_name_string, out eval);
			return eval;
		}

		/// <summary>
		/// Attempt to determine how the collection of designEvals make up a full Icem family. If they don't
		/// then this function returns -1
		/// </summary>
		/// <param name="designEvals"></param>
		/// <returns></returns>
		public int TryGetFamilyName(System.Collections.Generic.ICollection<OblaLio.IEvaluation> designEvals, out string familyName)
		{
			int sts = -1;
			familyName = null;
			if (designEvals.Count == 0)
			{
				return -1;
			}
			var vertexEval = designEvals.OfType<OblaLio.INominalFace>().ToList<OblaLio.INominalFace>();
			if (vertexEval.Count > 0)
			{
				if (vertexEval.Count != designEvals.Count)
				{
					return -1;
				}
			}
			var edgeEval = designEvals.OfType<OblaLio.INominalEdge>().ToList<OblaLio.INominalEdge>();
			if (edgeEval.Count > 0)
			{
				if (edgeEval.Count != designEvals.Count)
				{
					return -1;
				}
			}
			var faceEval = designEvals.OfType<OblaLio.IEdgePoint>().ToList<OblaLio.IEdgePoint>();
			if (faceEval.Count > 0)
			{
				if (faceEval.Count != designEvals.Count)
				{
					return -1;
				}
			}
			OblaLio.IEvaluation firstEval = designEvals.First<OblaLio.IEvaluation>();
			int dim = 0;
			int dimType = 0;
			if (firstEval is OblaLio.INominalFace)
			{
				dimType = 2;// dimension type 2 needed by ICEM for getting Family name
			}
			else if (firstEval is OblaLio.INominalEdge)
			{
				dimType = 1;// dimension type 1 needed by ICEM for getting Family name
			}
			else if (firstEval is OblaLio.IEdgePoint)
			{
				dimType = 0;// dimension type 0 needed by ICEM for getting Family name
			}
			else
			{
				return -1;
			}
			string proj_name;
			_sIcemEntityName name = new _sIcemEntityName();
			int num_eval_added = 0;
			foreach (OblaLio.IEvaluation eval in designEvals)
			{
				// Evaluations with no projection name or no projection ident are skipped silently
				// and are not counted in num_eval_added.
				if (docProjTopoMap.GetProjForDoc(eval, out proj_name))
				{
					int proj_ident = -1;
					icemHexaBlocking.GetProjIdent(dimType, proj_name, ref proj_ident);
					if (proj_ident > -1)
					{
						int proj_ident_num = -1;
						icemHexaBlocking.GetFamilyNameAndIdent(dimType, proj_ident, ref name, ref proj_ident_num, ref dim);
						// A nonzero dim or negative ident from the backend rejects the whole set,
						// as does a second evaluation in a different family.
						if (dim != 0 || proj_ident_num < 0)
						{
							return -1;
						}
						if (sts == -1)
						{
							sts = proj_ident_num;
						}
						else if (sts != proj_ident_num)
						{
							return -1;
						}
						num_eval_added += 1;
					}
				}
			}
			if (sts == -1)
			{
				return -1;
			}
			// The name comes from the last family lookup, which by now matches all the others.
			familyName = CNameToString(name.val);
			//make sure the family has only the evals passed as designEvals
			AnsUINTColl ProjIdArr = new AnsUINTColl();
			// Checks dimensions 0 to 2. Example: three edges in family 5 pass only if that family
			// holds exactly 3 curve projections and none of the other two kinds.
			for (int i = 0; i < 3; ++i)
			{
				ProjIdArr.Clear();
				icemHexaBlocking.GetProjIdsPerDimInFamily(familyName, i, ProjIdArr);
				if ((i == dimType && num_eval_added != ProjIdArr.Count) || (i != dimType && ProjIdArr.Count > 0))
				{
					familyName = null;
					return -1;
				}
			}
			return sts;
		}

		#endregion

		#region Internal methods

		/// <summary>
		/// Gathers the distinct edges of every composite-edge relationship recorded for this edge
		/// across bodies, ignoring deleted relationships. It returns null for a null edge and an
		/// empty list when none are found.
		/// </summary>
		private ICollection<OblaLio.INominalEdge> GetCompositeSubEdges(OblaLio.INominalEdge desEdge)
		{
			if (desEdge == null)
			{
				return null;
			}

			List<OblaLio.INominalEdge> desEdges = new List<OblaLio.INominalEdge>();

			IDictionary<INominalBody, ICompositeEdgeRelationship> compEdges = null;
			compEdgeTable.GetCompositeEdgesByBody(desEdge, out compEdges);

			if (compEdges != null)
			{
				foreach (ICompositeEdgeRelationship cer in compEdges.Values)
				{
					if (cer != null && !cer.IsDeleted)
					{
						OblaLio.Collections.CollectionHelper.AddUnique<OblaLio.INominalEdge>(desEdges, cer.Edges);
					}
				}
			}
			return desEdges;
		}

		/// <summary>
		/// Any evaluation that is not a nominal edge yields an empty list.
		/// </summary>
		public ICollection<IEvaluation> GetCompositeSubEvals(IEvaluation desEval)
		{
			List<IEvaluation> desEvals = new List<IEvaluation>();
			OblaLio.INominalEdge desEdge = desEval as OblaLio.INominalEdge;
			if (desEdge != null)
			{
				ICollection<OblaLio.INominalEdge> subEdges = GetCompositeSubEdges(desEdge);
				foreach (OblaLio.INominalEdge subEdge in subEdges)
				{
					desEvals.Add(subEdge);
				}
			}
			return desEvals;
		}

		/// <summary>
		/// Tries the vertex, edge and face lookups in turn on the same object. Each lookup clears
		/// the list first, and the final Clear makes a failed lookup return an empty list.
		/// </summary>
		public System.Collections.Generic.ICollection<OblaLio.IEvaluation> GetAssociatedDesignEvals(OblaLio.IEvaluation blkEntity)
		{
			ICollection<OblaLio.IEvaluation> assocDesigns = new List<OblaLio.IEvaluation>();
			var blkVertex = blkEntity as IBlockVertex;
			if (blkVertex != null)
			{
				// A vertex result of 0 or more counts as a match. Because the method returns its
				// dimension, a dimension-2 association returns here with an empty list.
				if (GetVertexDesignAssocs(blkVertex, ref assocDesigns) > -1)
				{
					return assocDesigns;
				}
			}
			var blkEdge = blkEntity as IBlockEdge;
			if (blkEdge != null)
			{
				if (GetEdgeDesignAssocs(blkEdge, ref assocDesigns) > 0)
				{
					return assocDesigns;
				}
			}

			var blkFace = blkEntity as OblaLio.IBlockFace;
			if (blkFace != null)
			{
				if (GetFaceDesignAssocs(blkFace, ref assocDesigns) > 0)
				{
					return assocDesigns;
				}
			}
			assocDesigns.Clear();
			return assocDesigns;
		}

		/// <summary>
		/// Builds a host block vertex from backend vertex data, moved into master space. It
		/// attaches the vertex's design association and dimension when they resolve and registers
		/// it in blockVertexTable under its hexa number. It returns null when there is no blocking.
		/// </summary>
		protected OblaLio.IBlockVertex CreateBlockVertex(_sIcemHexaVertex hexVert)
		{
			if (this.ScmBlocking == null)
			{
				return null;
			}
			Point3D p = new Point3D(hexVert.x, hexVert.y, hexVert.z);
			if (transformToMaster != OblaLio.Geometry.Matrix.Identity)
			{
				p = transformToMaster * p;
			}
			// Any positive is_super marks a super vertex; IsPeriodic needs a value above 1.
			bool isSuper = (hexVert.is_super > 0 ? true : false);
			var vertex = OblaLio.BlockVertex.Create(this.ScmBlocking, hexVert.num, p.X, p.Y, p.Z, isSuper,Convert.ToBoolean(hexVert.active));
			if (vertex != null)
			{
				OblaLio.IEvaluation assocDesign;
				int hexDim = this.GetVertexDesignAssoc(vertex, out assocDesign);
				if (assocDesign != null)
				{
					vertex.AssocDesign = assocDesign;
				}
				if (hexDim > -1)
				{
					vertex.Dimension = hexDim;
				}
				blockVertexTable.SetBlockVertex(hexVert.num, vertex);

			}
			return vertex;
		}

		public bool IsPeriodic(_sIcemHexaVertex hexVert)
		{
			if (hexVert.is_super <= 1)
				return false;
			return true;
		}

		public OblaLio.IBlockVertex getBlockVertex(int v)
		{
			OblaLio.IBlockVertex blkVert = null;
			blockVertexTable.GetBlockVertex(v, out blkVert);
			return blkVert;
		}

		/// <summary>
		/// Fills assocDesigns with the design objects the vertex projects onto and returns the
		/// projection dimension, or -1 when nothing resolves. The backend collection is 1-based, so
		/// assoc[1] is its first entry.
		/// </summary>
		public int GetVertexDesignAssocs(OblaLio.IBlockVertex blkVertex, ref ICollection<OblaLio.IEvaluation> assocDesigns)
		{
			assocDesigns.Clear();
			int dim = -1;
			var assoc = new AnsUINTColl();
			int err = 0;
			icemHexaBlocking.GetVertexProjAssocs(blkVertex.HexaNumber, ref dim, assoc, ref err);
			if (err != 0 || assoc.Count == 0)
			{
				// A vertex can have no association, this is not an error
				return -1;
			}
			if (dim == 0)
			{
				// For a point projection only the first ident is used.
				int ident = (int)assoc[1];
				_sIcemEntityName name = new _sIcemEntityName();
				icemHexaBlocking.GetProjName(dim, ident, ref name, ref err);
				if (err != 0)
				{
					return -1;
				}
				string proj_name = CNameToString(name.val);
				OblaLio.IEvaluation eval = null;
				if (!this.docProjTopoMap.GetDocForProj(proj_name, out eval))
				{
					return -1;
				}
				if (eval != null)
				{
					assocDesigns.Add(eval);
				}
				else
				{
					return -1;
				}
			}
			else if (dim == 1)
			{
				uint num_assoc = assoc.Count;
				// For curves every ident is tried, failed names are skipped, and -1 is returned
				// only if none map to a design object.
				for (uint i = 1; i <= num_assoc; i++)
				{
					int ident = (int)assoc[i];
					_sIcemEntityName name = new _sIcemEntityName();
					icemHexaBlocking.GetProjName(dim, ident, ref name, ref err);
					if (err != 0)
					{
						continue;
					}
					string proj_name = CNameToString(name.val);
					OblaLio.IEvaluation eval = null;
					if (this.docProjTopoMap.GetDocForProj(proj_name, out eval) && eval != null)
					{
							assocDesigns.Add(eval);
					}
				}
				if (OblaLio.Collections.CollectionHelper.IsEmpty<OblaLio.IEvaluation>(assocDesigns))
				{
					return -1;
				}
			}
			// Dimensions other than 0 and 1 return their value with an empty list.
			return dim;
		}

		/// <summary>
		/// Returns the association's dimension and puts the matching design object in assocDesign.
		/// It returns -1 on backend or lookup failure. An unmapped point name instead returns 0
		/// with a null design.
		/// </summary>
		public int GetVertexDesignAssoc(OblaLio.IBlockVertex blkVertex, out OblaLio.IEvaluation assocDesign)
		{
			assocDesign = null;
			_sIcemHexaIdent assoc = new _sIcemHexaIdent();
			int err = 0;
			icemHexaBlocking.GetVertexAssoc(blkVertex.HexaNumber, ref assoc, ref err);
			if (err != 0)
			{
				return -1;
			}
			if (assoc.dimension == 0) // ICEMSC_GU_POINT
			{
				int proj_ident = assoc.ident;
				_sIcemEntityName name = new _sIcemEntityName();
				int dim = 0; // ICEMSC_GU_POINT
				icemHexaBlocking.GetProjName(dim, proj_ident, ref name, ref err);
				if (err != 0)
				{
					return -1;
				}
				string proj_name = CNameToString(name.val);
				if (!this.docProjTopoMap.GetDocForProj(proj_name, out assocDesign))
				{
					return 0;
				}
			}
			else if (assoc.dimension == 1) // ICEMSC_GU_CURVE
			{
				int composite_ident = assoc.ident;
				_sIcemEntityName name = new _sIcemEntityName();
				icemHexaBlocking.GetCompCurveName(composite_ident, ref name, ref err);
				if (err != 0)
				{
					return -1;
				}
				string composite_name = CNameToString(name.val);
				if (!this.docProjTopoMap.GetDocForProj(composite_name, out assocDesign))
				{
					return -1;
				}
			}
			else if (assoc.dimension == 2 && assoc.ident > 0) // ICEMSC_GU_SURFACE
			{
				string names = String.Empty;
				bool createdCompositeEdge = false;
				// For a surface association the family is first searched for point projections.
				icemHexaBlocking.GetProjNamesPerDimInFamily(assoc.ident, 0, ref names);
				string[] nameArray = null;
				if (names == String.Empty)
				{
					candidateVertexFamIds.Clear();
					// With no points, families sharing the named selection are tried in order. The
					// first with exactly one point projection gets the vertex re-projected onto
					// it, and its name list carries on into the mapping below.
					icemHexaBlocking.FindFamiliesWithSameNamedSelection(assoc.ident, candidateVertexFamIds);
					int familyCount = (int)candidateVertexFamIds.Count;
					for (uint i = 1; i <= familyCount; i++)
					{
						int id = (int)candidateVertexFamIds[i];
						icemHexaBlocking.GetProjNamesPerDimInFamily(id, 0, ref names);
						if (names != String.Empty)
						{
							nameArray = names.Split();
							if (nameArray.GetLength(0) == 1)
							{
								_sIcemEntityName name = new _sIcemEntityName();
								icemHexaBlocking.GetProjName(-1, id, ref name, ref err);
								if (err != 0)
								{
									break;
								}

								string familyName = CNameToString(name.val);
								//use the point on curve instead, we get better results with Prevail mesher
								string setAssocCmd = "set_node_projection " + blkVertex.HexaNumber + " to_family " + familyName;
								icemHexaBlocking.ProcessHexaCommand(setAssocCmd, ref err);
								break;
							}
						}
					}
					// Only if no point names were found at all does the search fall back to the
					// family's curve names.
					if (names == String.Empty)
					{
						icemHexaBlocking.GetProjNamesPerDimInFamily(assoc.ident, 1, ref names);
						if (names != String.Empty)
						{
							nameArray = names.Split();
							createdCompositeEdge = true;
						}
					}
				}
				else
				{
					nameArray = names.Split();
				}
				// A single name, point or curve, is mapped directly and returns 0.
				if (nameArray != null && nameArray.GetLength(0) == 1)
				{
					string edgename = OblaLio.Collections.CollectionHelper.GetFirstMember<string>(nameArray);
					if (!this.docProjTopoMap.GetDocForProj(edgename, out assocDesign))
					{
						return -1;
					}
					return 0;
				}
				else if (nameArray != null & createdCompositeEdge)//this block of code would create a composite edge.
				{
					ICollection<OblaLio.INominalEdge> edges = new List<OblaLio.INominalEdge>();
					foreach (string s in nameArray)
					{
						OblaLio.IEvaluation eval = null;
						if (this.docProjTopoMap.GetDocForProj(s, out eval))
						{
							OblaLio.Collections.CollectionHelper.AddUnique<OblaLio.INominalEdge>(edges, eval as OblaLio.INominalEdge);
						}
					}
					if (!OblaLio.Collections.CollectionHelper.IsEmpty<OblaLio.INominalEdge>(edges))
					{
						if (edges.Count > 1)
						{
							assocDesign = CreateCompositeEdge(edges);
						}
						else
						{
							assocDesign = edges.First<OblaLio.INominalEdge>();
						}
						return 1;
					}
					else
					{
						return -1;
					}
				}
			}
			return assoc.dimension;
		}

		/// <summary>
		/// Clears the vertex's projection, then reads the association back. The vertex is updated
		/// only when both a dimension and a design come back.
		/// </summary>
		public bool ResetVertexDesignAssoc(OblaLio.IBlockVertex blkVert, int level = 0)
		{
			int hexNum = blkVert.HexaNumber;
			int err = 0;
			string cmd = "set_node_projection " + hexNum + " reset_projection";

			icemHexaBlocking.ProcessHexaCommand(cmd, ref err);
			if (err != 0)
			{
				return false;
			}
			OblaLio.IEvaluation assocDesign = null;
			int hexDim = this.GetVertexDesignAssoc(blkVert, out assocDesign);
			if (hexDim > -1 && assocDesign != null)
			{
				blkVert.Dimension = hexDim;
				blkVert.AssocDesign = assocDesign;
			}

			// Reset periodic twin as well
			if (level == 0)
			{
				var twin1 = blkVert.PeriodicTwin;
				if (twin1 != null)
				{
					int level1 = 1;
					if (!ResetVertexDesignAssoc(twin1, level1))
					{
						return false;
					}
					assocDesign = null;
					hexDim = this.GetVertexDesignAssoc(twin1, out assocDesign);
					if (hexDim > -1 && assocDesign != null)
					{
						twin1.Dimension = hexDim;
						twin1.AssocDesign = assocDesign;
					}
				}
			}
			return true;
		}

		#endregion

	}

}
