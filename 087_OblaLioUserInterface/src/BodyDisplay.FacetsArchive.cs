/*
 * Serializes a body display's tessellation into a binary facets stream and rebuilds it on load.
 * WriteBodyInfo emits a flag word, ids and tessellation settings, then either a shared or
 * connected mesh or per-face vertex, index and edge-range blocks through WriteFaceInfo. The
 * ReadBodyInfo V1 to V3 readers parse those blocks through ReadFaceInfo into perFaceInfoIncomplete
 * and perEdgeInfoIncomplete, keyed by stored design ids, while accumulating meshBox,
 * meshVertexCount and meshFacetCount. CompleteReadFacetsInternal runs afterwards: it matches the
 * stored faces and edges against the live modeler body, fills perFaceInfo and perEdgeInfo, and,
 * once past its empty check, discards the incomplete maps whether or not it succeeds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Geometry;
using OblaLio.Modeler;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
	public partial class BodyDisplay : DisposableWithNotify, IBodyDisplay, ISelectable
	{
		/// <summary>
		/// Binds the loaded face and edge data to the live body. Returns true only when every
		/// stored face maps to a current modeler face with a matching update state and every edge
		/// range can be resolved; returns false when the stored data cannot be used for the current
		/// body.
		/// </summary>
		internal bool CompleteReadFacetsInternal(IDesignBody body, IPart part)
		{
			// Nothing was loaded for this body. This return sits before the try block, so the
			// incomplete maps are not cleared on this path.
			if (perFaceInfoIncomplete.Count == 0
				)
			{
				return false;
			}
			try
			{
				// Stored facets are not reused when the definition's change state is a
				// ModelerChange.
				var changeState = GetDefinition(body).ChangeState;
				if (changeState is ModelerChange)
				{
					return false;
				}
				if (part != null)
				{
					// Sheet metal bodies are rejected if they carry sheet metal text, or if the
					// part has a sheet metal behavior and any evaluation pattern has cutout info.
					if (part.Type == PartType.SheetMetal || part.Type == PartType.SheetMetalFlat)
					{
						if (SheetMetalText.GetSheetMetalText(part, (INominalBody)body) != null)
						{
							return false;
						}
						if (SheetMetalBehavior.GetBehavior(part) != null)
						{
							foreach (var pattern in ((IEvaluation)part).GetChildren<IEvaluationPattern>())
							{
								if (pattern.CutoutPatternInfo != null)
								{
									return false;
								}
							}
						}
					}
				}
				// These fields are assigned before the face checks, so they stay set even when a
				// later check returns false.
				this.changeState = changeState;
				this.body = body;

				// perEdgeInfo and the edge counters are cleared here and are only filled from
				// dictionary and edgeCounts once all faces pass.
				buildEdgeRendering = true;
				perFaceInfo = new Dictionary<IFace, IFaceInfo>(perFaceInfoIncomplete.Count);
				perEdgeInfo = null;
				regularEdgesCount = 0;
				laminarEdgesCount = 0;
				tangentEdgesCount = 0;
				softEdgesCount = 0;
				otherEdgesCount = 0;
				flatBendEdgesCount = 0;
				var context = body.Context;
				var document = context.Document;
				var template = ((INominalBody)body).Definition.RawFormTemplate;
				// dictionary maps a modeler edge key to the EdgeInfo of the first face whose range
				// for that edge is non-empty; edgeCounts has one slot per edge type value, indexed
				// by the cast type.
				var dictionary = new Dictionary<int, EdgeInfo>();
				var edgeCounts = new int[16];
				var counter = 0;
				// With no stored edge map, stored edge ranges are matched to the live face's edges
				// by position, and each range's key and type are taken from the modeler edge.
				if (perEdgeInfoIncomplete == null)
				{
					foreach (var modeler in template.Body.Faces)
					{
                        var designId = template.GetDesignFaceId(modeler);
						// Only faces whose design id was stored are taken, and each modeler face
						// only once.
						if (perFaceInfoIncomplete.TryGetValue(designId, out var faceInfo) &&
							!this.perFaceInfo.ContainsKey(modeler))
						{
							var faceInfoInc = (FaceInfo)faceInfo;

							// A stored update state that differs from the document's current one
							// means the face changed after it was written.
							if(faceInfoInc.updateState != document.GetDefinition(designId).UpdateState)
							{
								DebugOrTrace.WriteLine($"faceInfo (face: {designId}) has invalid updateState");
								return false;
							}
							// The stored FaceInfo is cloned, so the live map holds its own copy,
							// keyed by the modeler face and tagged with the design id.
							var fi = faceInfoInc.Clone();
							fi.Id = designId;
							if (((FaceInfoInternal)fi).EdgesRangesCount > 0)
							{
								// Positional matching needs exactly one stored range per live
								// edge; for example 4 ranges against a face with 5 edges rejects
								// the body.
								if (modeler.Edges.Count != ((FaceInfoInternal)fi).EdgesRangesCount)
								{
									return false;
								}

								var edgeCount = 0;
								var edgesRanges = ((FaceInfoInternal)fi).GetEdgesRanges();
								foreach (var modelerEdge in modeler.Edges)
								{
									var type = GetEdgeType(modelerEdge);
									var key = modelerEdge.Key.Value;
									var edgeRange = edgesRanges[edgeCount];
									edgesRanges[edgeCount] = new EdgeRange(key, type, edgeRange.start, edgeRange.count);
									// An edge shared by two faces is registered once, for the
									// first face visited whose range has facets, so each edge adds
									// one to its type slot.
									if (edgeRange.count > 0U && !dictionary.ContainsKey(key))
									{
										var edgeInfo = new EdgeInfo(fi, type, edgeCount);
										dictionary.Add(key, edgeInfo);
										edgeCounts[(int)type]++;
									}
									++edgeCount;
								}
							}
							this.perFaceInfo[modeler] = fi;
							counter++;
							// Pinger.Ping is called once per 1000 matched faces, for example at
							// the 1000th and the 2000th.
							if ((counter % 1000) == 0)
							{
								Pinger.Ping();
							}
						}
					}
				}
				else
				{
					// With a stored edge map, each range key is looked up as a design edge id,
					// resolved to the live nominal edge and replaced by that edge's modeler key; a
					// missing entry, or an evaluation that is not an INominalEdge, rejects the
					// body.
					foreach (var modeler in template.Body.Faces)
					{
                        var designId = template.GetDesignFaceId(modeler);
						if (perFaceInfoIncomplete.TryGetValue(designId, out var faceInfo) &&
							!this.perFaceInfo.ContainsKey(modeler))
						{
							var faceInfoInc = (FaceInfo)faceInfo;
							// An empty stored update state cannot be matched against the document,
							// so the face is rejected before cloning.
							if (faceInfoInc.updateState.IsEmpty)
							{
								Trace.WriteLine(string.Format("body{0}\\face{1} -> faceInfo.updateState is empty", body.Id, designId));
								return false;
							}
							var fi = faceInfoInc.Clone();
							if (fi.updateState != document.GetDefinition(designId).UpdateState)
							{
								var ud = document.GetDefinition(designId).UpdateState;
								return false;
							}
							fi.Id = designId;
							if (((FaceInfoInternal)fi).EdgesRangesCount > 0)
							{
								var edgesRanges = ((FaceInfoInternal)fi).GetEdgesRanges();
								for (var index = 0; index < edgesRanges.Count; index++)
								{
									var er = edgesRanges[index];
									if (perEdgeInfoIncomplete.TryGetValue(er.key, out var edgeId))
									{
										if (context.GetEvaluation(edgeId) is INominalEdge evaluation)
										{
											var key = ((IDesignEdge)evaluation).ModelerEdge.Key.Value;
											// Builds the range from the resolved modeler key and
											// the stored range er.
											edgesRanges[index] = new EdgeRange(key, ref er);
											if (er.count > 0U && !dictionary.ContainsKey(key))
											{
                                                var edgeInfo = new EdgeInfo(fi, er.Type, index);
												dictionary.Add(key, edgeInfo);
												edgeCounts[(int)er.Type]++;
											}
										}
										else
										{
											return false;
										}
									}
									else
									{
										return false;
									}
								}
							}
							this.perFaceInfo[modeler] = fi;
							counter++;
							if ((counter % 1000) == 0)
							{
								Pinger.Ping();
							}
						}
					}
				}

				// Every stored face must have been matched. If the stored map has 10 entries but
				// only 9 of those design ids are found on the live body, counter is 9 and the body
				// is rejected. The message is traced only for IStrideBody bodies.
				if (perFaceInfoIncomplete.Count != counter)
				{
					var s = string.Format("body{0} -> face count bid: {1}, got: {2}", body.Id, perFaceInfoIncomplete.Count, counter);
					if (this.SolidBody is IStrideBody)
                    {
						Trace.WriteLine(s);
					}
					return false;
				}

				// perEdgeInfo stays null when no face contributed an edge with facets.
				if (dictionary.Count > 0)
				{
					perEdgeInfo = dictionary;
				}

				// Slots 0 to 4 and slot 15 feed the named counters; a count in any other slot
				// stays in edgeCounts and is not copied out.
				regularEdgesCount = edgeCounts[0];
				laminarEdgesCount = edgeCounts[1];
				tangentEdgesCount = edgeCounts[2];
				softEdgesCount = edgeCounts[3];
				flatBendEdgesCount = edgeCounts[4];
				otherEdgesCount = edgeCounts[15];

				// Part displays are shared per part through GraphicsSceneContext.PartDisplays. An
				// existing one has its part mesh disposed, and count is raised for each body that
				// completes against the part.
				if (part != null)
				{
					if (!GraphicsSceneContext.PartDisplays.TryGetValue(part, out var partDisplay))
					{
						this.partDisplay = new PartDisplay(part);
						GraphicsSceneContext.PartDisplays.Add(part, this.partDisplay);
					} else
					{
						this.partDisplay = partDisplay;
						partDisplay.DisposePartMesh();

						if (this.partDisplay.strideSize > CustomVertex.PositionNormal.StrideSize)
						{
							if (!isUVReady)
                            {
								isFacetingReady = false;
							}
						
						}
					}
                    this.partDisplay.count++;
                }

            }
			finally
			{
				// Runs on every exit after the empty check, including each false return and any
				// exception, so the stored data is consulted only once.
				perFaceInfoIncomplete = null;
				perEdgeInfoIncomplete = null;
			}
			return true;
		}


        /// <summary>
        /// Writes one body record. The layout is flags and id, then either a master id (bit 8,
        /// which ends the record), or the update state, tessellation quality, optional transform
        /// doubles, then a connected mesh (which ends the record) or optional custom tolerances, a
        /// face block and an edge block. masters is shared across calls and maps a native mesh
        /// pointer to the id of the first body that wrote it.
        /// </summary>
        internal virtual void WriteBodyInfo(GraphicsSceneContext.FacetsWriterType type, ObjectId id,
			BinaryStreamWriter binWriter, Dictionary<IntPtr, ObjectId> masters, bool incremental)
		{
			EnsureBodyFaceting();
			bool edgeWrite = true;
			ObjectId masterConnectedMesh = ObjectId.Empty;
			int contentFlags = 0;

			// contentFlags bits are 1 UV ready, 2 mesh, 4 mesh with a connected mesh, 8 connected
			// mesh already written by another body, 16 incremental, 32 incremental with a pending
			// transform, and 64 subdivision display. For example, an incremental UV-ready mesh
			// with a pending transform and no connected mesh gives 1|2|16|32 = 51.
			if (isUVReady)
			{
				contentFlags = 1;
			}
			if (isMesh)
			{
				contentFlags |= 2;
				if (ConnectedMesh != null)
				{
					contentFlags |= 4;
				}
			}
            if (ConnectedMesh != null)
			{
				// The first body writing a native mesh records its id under the pointer and writes
				// the mesh. A later body finds that entry, sets bit 8 and writes only the first
				// body's id. For example, if A then B share mesh M, A writes M and records M to A,
				// and B writes A's id.
				if (masters.TryGetValue(ConnectedMesh.MeshInternal, out masterConnectedMesh))
				{
					contentFlags |= 8;
				}
				else
				{
					masters.Add(ConnectedMesh.MeshInternal, id);
				}
			}
			if (incremental)
			{
				contentFlags |= 16;
                if (this.isTransformPending)
                {
					contentFlags |= 32;
				}
			}

			if (this is SubDivBodyDisplay)
				contentFlags |= 64;

			binWriter.Write(contentFlags);

			binWriter.Write(id.VersionIndex);
			binWriter.Write(id.Value);

			// A shared-mesh record ends after the master id; no update state or face data follows.
			if ((contentFlags & 8) != 0)
			{
				binWriter.Write(masterConnectedMesh.VersionIndex);
				binWriter.Write(masterConnectedMesh.Value);
				return;
			}

			binWriter.Write(updateState.VersionIndex);
			binWriter.Write(updateState.Value);

			binWriter.Write(tessellationQuality);

			if ((contentFlags & 32) == 32)
            {
				var trans = pendingTransform.ToDouble();
				foreach (var d in trans)
                {
					binWriter.Write(d);
				}
			}

			// A connected mesh replaces the face and edge blocks entirely.
			if (ConnectedMesh != null)
			{
				ConnectedMesh.Write(binWriter);
				return;
			}
			else if (tessellationQuality == TessellationInfo.CustomTessellationQuality && type == GraphicsSceneContext.FacetsWriterType.V1)
			{
				binWriter.Write(surfaceTol);
				binWriter.Write(normalTol);
				binWriter.Write(maxEdgeLength);
				binWriter.Write(aspectRatio);
			}

			// A null incomplete map means the data is live in perFaceInfo, keyed by modeler faces.
			// Otherwise the loaded but not yet completed data is written back as it was read.
			if (perFaceInfoIncomplete == null)
            {
				var template = ((INominalBody)body).Definition.RawFormTemplate;
				if (incremental)
				{
					// newFaces null means no change tracking yet, so a zero removed-id count is
					// written, followed by every face. Otherwise the removed face ids go first,
					// then the new faces.
					if (newFaces == null)
					{
						binWriter.Write(0);

						binWriter.Write(perFaceInfo.Count);
						foreach (var keyValuePair in perFaceInfo)
						{
							var fi = (FaceInfo)keyValuePair.Value;
							WriteFaceInfo(binWriter, fi, fi.Id.VersionIndex, fi.Id.Value, false);
						}
					}
					else
					{
						binWriter.Write(oldFaces.Count);
						foreach (var oldId in oldFaces)
						{
							binWriter.Write(oldId.VersionIndex);
							binWriter.Write(oldId.Value);
						}

						binWriter.Write(newFaces.Count);
						foreach (var face in newFaces)
						{
							var fi = (FaceInfo)perFaceInfo[face];
							WriteFaceInfo(binWriter, fi, fi.Id.VersionIndex, fi.Id.Value, false);
						}
						if (oldFaces.Count == 0 && newFaces.Count == 0)
						{
							//if not any faces changed do not write edges
							edgeWrite = false;
						}
					}
				}
				else
				{
					binWriter.Write(perFaceInfo.Count);
                    // Stride displays write each face under its stored Id, while others look up
                    // the design face id for the modeler face in the raw form template.
                    // Non-incremental records bake the pending transform into the vertices.
                    if(this is StrideBodyDisplay)
                    {
						foreach (var keyValuePair in perFaceInfo)
						{
							var fi = (FaceInfo)keyValuePair.Value;
							WriteFaceInfo(binWriter, fi, fi.Id.VersionIndex, fi.Id.Value, isTransformPending);
						}
					} else
					{
						foreach (var keyValuePair in perFaceInfo)
						{
							var fi = (FaceInfo)keyValuePair.Value;
							var faceId = template.GetDesignFaceId(keyValuePair.Key);

							WriteFaceInfo(binWriter, fi, faceId.VersionIndex, faceId.Value, isTransformPending);
						}
					} 
				}
				// The change lists are reset to empty after each write, so the next incremental
				// record carries only later changes; being empty rather than null also selects the
				// change-list branch next time.
				newFaces = Collections.EmptyList<IFace>.Default;
				oldFaces = Collections.EmptyList<ObjectId>.Default;

				// A zero count closes the record when there are no edges or when no face changed.
				if (perEdgeInfo == null || !edgeWrite)
				{
					binWriter.Write(0);
					return;
				}
				binWriter.Write(perEdgeInfo.Count);
				foreach (var key in perEdgeInfo.Keys)
				{
					// Each modeler edge key is resolved back to its edge and then to its design
					// edge id, so the stream holds key and design-id triples in the form the
					// readers load into perEdgeInfoIncomplete.
					var edge = ((IModelerBase)DefaultModeler.Modeler).GetByKey<IEdge>(key, this.SolidBody.Key.Modeler);
					var edgeId = template.GetDesignEdgeId(edge);
					binWriter.Write(key);
					binWriter.Write(edgeId.VersionIndex);
					binWriter.Write(edgeId.Value);
				}
			}
			else
			{
				// In an incremental record with newFaces null, every loaded face is written after
				// a zero removed-id count. With change lists, empty face and edge blocks are
				// written and edgeWrite is cleared, so no second edge count follows.
				if (incremental)
				{
					if (newFaces == null)
					{
						binWriter.Write(0);
						binWriter.Write(perFaceInfoIncomplete.Count);
						foreach (var kvp in perFaceInfoIncomplete)
						{
							WriteFaceInfo(binWriter, (FaceInfo)kvp.Value, kvp.Key.VersionIndex, kvp.Key.Value, false);
						}
					}
                    else
					{
						//write empty facets
						binWriter.Write(0);
						//write empty edges
						binWriter.Write(0);

						edgeWrite = false;
					}
					newFaces = Collections.EmptyList<IFace>.Default;
					oldFaces = Collections.EmptyList<ObjectId>.Default;
				}
				else
				{
					binWriter.Write(perFaceInfoIncomplete.Count);
					foreach (var kvp in perFaceInfoIncomplete)
					{
						WriteFaceInfo(binWriter, (FaceInfo)kvp.Value, kvp.Key.VersionIndex, kvp.Key.Value, isTransformPending);
					}
				}

				if (perEdgeInfoIncomplete == null || !edgeWrite)
				{
					binWriter.Write(0);
					return;
				}

				binWriter.Write(perEdgeInfoIncomplete.Count);
				// Loaded edge entries are written back unchanged, as an int key followed by the
				// design edge id.
				foreach (var kvp in perEdgeInfoIncomplete)
				{
					binWriter.Write(kvp.Key);
					binWriter.Write(kvp.Value.VersionIndex);
					binWriter.Write(kvp.Value.Value);
				}
			}
		}

		/// <summary>
		/// Writes one face block: id pair, update state pair, vertex count with eight floats per
		/// vertex, facet index count and indices, edge index count and indices, then the edge
		/// ranges. ReadFaceInfo reads the same order.
		/// </summary>
		private void WriteFaceInfo(BinaryStreamWriter binWriter, FaceInfo faceInfo, int index, int value, bool addPendingTrans)
        {
			binWriter.Write(index);
			binWriter.Write(value);

			binWriter.Write(faceInfo.updateState.VersionIndex);
			binWriter.Write(faceInfo.updateState.Value);

			var facetsVertices   = ((FaceInfoInternal)faceInfo).GetFacetsVertices();
			binWriter.Write(facetsVertices.Count);

			int i;
            // With a pending transform, position and normal are multiplied by pendingTransform and
            // narrowed to float; texture coordinates are written unchanged.
            if (addPendingTrans)
            {
                for (i = 0; i < facetsVertices.Count; i++)
                {
					var p = facetsVertices[i];
					var point	= pendingTransform * p.Position;
					var normal	= pendingTransform * p.Normal;

					binWriter.Write((float)point.X);
					binWriter.Write((float)point.Y);
					binWriter.Write((float)point.Z);
					binWriter.Write((float)normal.X);
					binWriter.Write((float)normal.Y);
					binWriter.Write((float)normal.Z);
					binWriter.Write(p.T.U);
					binWriter.Write(p.T.V);
				}
			}
            else
			{
				for (i = 0; i < facetsVertices.Count; i++)
				{
					var p = facetsVertices[i];
					binWriter.Write(p.P.X);
					binWriter.Write(p.P.Y);
					binWriter.Write(p.P.Z);
					binWriter.Write(p.N.X);
					binWriter.Write(p.N.Y);
					binWriter.Write(p.N.Z);
					binWriter.Write(p.T.U);
					binWriter.Write(p.T.V);
				}
			}
			var facetsIndices    = ((FaceInfoInternal)faceInfo).GetFacetsIndices();
			binWriter.Write(facetsIndices.Count);

			// Index width follows the vertex count: below 65536 vertices each index is a ushort,
			// and from 65536 up each is an int. An odd ushort count gets one zero pad so the block
			// stays a multiple of four bytes, so 3 indices take 6 bytes plus 2 of padding.
			if (facetsVertices.Count < ushort.MaxValue + 1)
			{
				for (i = 0; i < facetsIndices.Count; i++)
				{
					binWriter.Write((ushort)facetsIndices[i]);
				}
				if (i % 2 != 0)
				{
					binWriter.Write((ushort)0);
				}
			}
			else
			{
				for (i = 0; i < facetsIndices.Count; i++)
				{
					binWriter.Write(facetsIndices[i]);
				}
			}

			var edgesIndices     = ((FaceInfoInternal)faceInfo).GetEdgesIndices();
			binWriter.Write(edgesIndices.Count);

			// The same width and padding rule applies, decided by the vertex count and not by the
			// edge index count.
			if (facetsVertices.Count < ushort.MaxValue + 1)
			{
				for (i = 0; i < edgesIndices.Count; i++)
				{
					binWriter.Write((ushort)edgesIndices[i]);
				}
				if (i % 2 != 0)
				{
					binWriter.Write((ushort)0);
				}
			}
			else
			{
				for (i = 0; i < edgesIndices.Count; i++)
				{
					binWriter.Write(edgesIndices[i]);
				}
			}

			// Each range is written as three values: key, start and count.
			var edgesRanges      = ((FaceInfoInternal)faceInfo).GetEdgesRanges();
			binWriter.Write(edgesRanges.Count);
			for (i = 0; i < edgesRanges.Count; i++)
			{
				var edgeRange = edgesRanges[i];
				binWriter.Write(edgeRange.key);
				binWriter.Write(edgeRange.start);
				binWriter.Write(edgeRange.count);
			}

		}

		/// <summary>
		/// Reads a V1 record: id, update state, tessellation quality, a flag word of which only bit
		/// 1 (UV) is used, then the face and edge blocks. It has no mesh, master or transform
		/// section. Returns the body id read from the stream.
		/// </summary>
		internal ObjectId ReadBodyInfoV1(BinaryStreamReader binReader)
		{
			var whenToPing = GraphicsScene.Stopwatch.ElapsedMilliseconds;
			// id
			var versionIndex = binReader.ReadInt32();
			var value = binReader.ReadInt32();
			// Negative version indices and non-positive values are rejected, for the id here and
			// again for the update state.
			if (versionIndex < 0 || value <= 0)
			{
				throw new Exception("Invalid file format");
			}
			var id = new ObjectId(versionIndex, value);

			// update state
			versionIndex = binReader.ReadInt32();
			value = binReader.ReadInt32();
			if (versionIndex < 0 || value <= 0)
			{
				throw new Exception("Invalid file format");
			}
			updateState = new ObjectId(versionIndex, value);

			// tessellation quality
			tessellationQuality = binReader.ReadInt32();

			// flags
			var flags = binReader.ReadInt32();
			isUVReady = (flags & 0x01) == 0x01;

			var count = binReader.ReadInt32();
			perFaceInfoIncomplete = new Dictionary<ObjectId, IFaceInfo>(count);

			for (var index = 0; index < count; index++)
			{
				ReadFaceInfo(binReader);

				// Pinger.Ping is called whenever more than 1000 ms of stopwatch time have passed
				// since the last ping, during both the face loop and the edge loop.
				if (GraphicsScene.Stopwatch.ElapsedMilliseconds - whenToPing > 1000L)
				{
					Pinger.Ping();
					whenToPing = GraphicsScene.Stopwatch.ElapsedMilliseconds;
				}
			}
			count = binReader.ReadInt32();
			// Edge entries map a modeler edge key to a design edge id; a repeated key makes
			// Dictionary.Add throw.
			perEdgeInfoIncomplete = new Dictionary<int, ObjectId>(count);

			for (var index = 0; index < count; index++)
			{
				var key = binReader.ReadInt32();
				versionIndex = binReader.ReadInt32();
				value = binReader.ReadInt32();
				perEdgeInfoIncomplete.Add(key, new ObjectId(versionIndex, value));
				if (GraphicsScene.Stopwatch.ElapsedMilliseconds - whenToPing > 1000L)
				{
					Pinger.Ping();
					whenToPing = GraphicsScene.Stopwatch.ElapsedMilliseconds;
				}
			}
			// isFacetingReady is set here although CompleteReadFacetsInternal still has to bind
			// the data to live faces.
			isFacetingReady = true;
			return id;
		}

		/// <summary>
		/// Same layout as V1, except that flag bits 2 or 4 mark a mesh, and bit 2 means a connected
		/// mesh follows in place of the face and edge blocks.
		/// </summary>
		internal ObjectId ReadBodyInfoV2(BinaryStreamReader binReader)
		{
			var whenToPing = GraphicsScene.Stopwatch.ElapsedMilliseconds;
			// id
			var versionIndex = binReader.ReadInt32();
			var value = binReader.ReadInt32();
			if (versionIndex < 0 || value <= 0)
			{
				throw new Exception("Invalid file format");
			}
			var id = new ObjectId(versionIndex, value);

			// update state
			versionIndex = binReader.ReadInt32();
			value = binReader.ReadInt32();
			if (versionIndex < 0 || value <= 0)
			{
				throw new Exception("Invalid file format");
			}
			updateState = new ObjectId(versionIndex, value);

			// tessellation quality
			tessellationQuality = binReader.ReadInt32();

			// flags
			var flags = binReader.ReadInt32();
			isUVReady = (flags & 0x01) == 0x01;
			if ((flags & 6) != 0)
			{
				isMesh = true;
				// partDisplay must already be assigned here; the shared part display is switched
				// to the textured vertex stride.
				partDisplay.strideSize = CustomVertex.PositionNormalTextured3.StrideSize;
			}

			if ((flags & 2) != 0) // has mesh internal
			{
				ConnectedMesh = ConnectedMesh.Read(binReader);
                ConnectedMesh.GetVerticesPositions();

                var faceList = ConnectedMesh.Faces;
				// Three vertices are counted per mesh face, so 100 faces give 300 vertices and 100
				// facets.
				meshVertexCount = faceList.Count * 3;
				meshFacetCount = faceList.Count;
				meshBox = ConnectedMesh.BoundingBox;
			}
			else
			{
				var count = binReader.ReadInt32();
				perFaceInfoIncomplete = new Dictionary<ObjectId, IFaceInfo>(count);

				for (var index = 0; index < count; index++)
				{
					ReadFaceInfo(binReader);

					if (GraphicsScene.Stopwatch.ElapsedMilliseconds - whenToPing > 1000L)
					{
						Pinger.Ping();
						whenToPing = GraphicsScene.Stopwatch.ElapsedMilliseconds;
					}
				}
				count = binReader.ReadInt32();
				perEdgeInfoIncomplete = new Dictionary<int, ObjectId>(count);

				for (var index = 0; index < count; index++)
				{
					var key = binReader.ReadInt32();
					versionIndex = binReader.ReadInt32();
					value = binReader.ReadInt32();
					perEdgeInfoIncomplete.Add(key, new ObjectId(versionIndex, value));
					if (GraphicsScene.Stopwatch.ElapsedMilliseconds - whenToPing > 1000L)
					{
						Pinger.Ping();
						whenToPing = GraphicsScene.Stopwatch.ElapsedMilliseconds;
					}
				}
			}
			isFacetingReady = true;
			return id;
		}

		/// <summary>
		/// Takes the flag word as a parameter and reads no id, so the stream must be positioned at
		/// the update state. Bit 4 selects a connected mesh and ends the record; otherwise custom
		/// quality adds four tolerance doubles before the face and edge blocks.
		/// </summary>
		internal void ReadBodyInfoV3(int flags, BinaryStreamReader binReader)
		{
			var whenToPing = GraphicsScene.Stopwatch.ElapsedMilliseconds;

			// update state
			var versionIndex = binReader.ReadInt32();
			var value = binReader.ReadInt32();
			if (versionIndex < 0 || value <= 0)
			{
				throw new Exception("Invalid file format");
			}
			updateState = new ObjectId(versionIndex, value);

			// tessellation quality
			tessellationQuality = binReader.ReadInt32();

			// flags
			isUVReady = (flags & 0x01) != 0;
			if ((flags & 6) != 0)
			{
				isMesh = true;
				partDisplay.strideSize = CustomVertex.PositionNormalTextured3.StrideSize;
			}
			
            if ((flags & 4) != 0)
            {
                // has mesh internal
                ConnectedMesh = ConnectedMesh.Read(binReader);

                var faceList = ConnectedMesh.Faces;
				meshVertexCount = faceList.Count * 3;
				meshFacetCount = faceList.Count;
				meshBox = ConnectedMesh.BoundingBox;
				isFacetingReady = true;
				return;
			}
			if (tessellationQuality == TessellationInfo.CustomTessellationQuality)
			{
				surfaceTol = binReader.ReadDouble();
				normalTol = binReader.ReadDouble();
				maxEdgeLength = binReader.ReadDouble();
				aspectRatio = binReader.ReadDouble();
			}
			var count = binReader.ReadInt32();
			perFaceInfoIncomplete = new Dictionary<ObjectId, IFaceInfo>(count);

			for (var index = 0; index < count; index++)
			{
				ReadFaceInfo(binReader);

				if (GraphicsScene.Stopwatch.ElapsedMilliseconds - whenToPing > 1000L)
				{
					Pinger.Ping();
					whenToPing = GraphicsScene.Stopwatch.ElapsedMilliseconds;
				}
			}

			count = binReader.ReadInt32();
			perEdgeInfoIncomplete = new Dictionary<int, ObjectId>(count);

			for (var index = 0; index < count; index++)
			{
				var key = binReader.ReadInt32();
				versionIndex = binReader.ReadInt32();
				value = binReader.ReadInt32();
				perEdgeInfoIncomplete.Add(key, new ObjectId(versionIndex, value));
				if (GraphicsScene.Stopwatch.ElapsedMilliseconds - whenToPing > 1000L)
				{
                    Pinger.Ping();
					whenToPing = GraphicsScene.Stopwatch.ElapsedMilliseconds;
				}
			}
			isFacetingReady = true;
		}


		/// <summary>
		/// Reads one face block in WriteFaceInfo order into a new FaceInfo, checking every index
		/// against the vertex count, and adds its box, vertices and triangles to meshBox,
		/// meshVertexCount and meshFacetCount. Faces with a non-positive id value are parsed and
		/// counted but not stored. Always returns true; bad indices throw instead.
		/// </summary>
		private bool ReadFaceInfo(BinaryStreamReader reader)
		{
			var fi = new FaceInfo();

            {
				// read modeler face id if not empty
				#region id
				var versionIndex = reader.ReadInt32();
				var value = reader.ReadInt32();
				// The indexer is used, so a repeated id replaces the earlier face while both still
				// add to the mesh totals.
				if (value > 0)
				{
					var id = new ObjectId(versionIndex, value);
					perFaceInfoIncomplete[id] = fi;
				}
				#endregion

				// read updatestate
				#region updatestate
				versionIndex = reader.ReadInt32();
				value = reader.ReadInt32();
				// A zero value marks an empty update state, which CompleteReadFacetsInternal
				// rejects when a stored edge map exists.
				if (value == 0)
				{

					fi.updateState = ObjectId.Empty;
				}
				else
				{
					fi.updateState = new ObjectId(versionIndex, value);
				}
				#endregion

				// read vertices
				#region vertices
				var verticeCount = reader.ReadInt32();
				if (verticeCount > 0)
				{
					var vertex = new FaceVertex();

					// Min starts at double.MaxValue and max at its negation, so the first vertex
					// sets both; a single vertex at (1,2,3) gives a zero-size box at that point.
					double xmin = double.MaxValue;
					double ymin = double.MaxValue;
					double zmin = double.MaxValue;
					double xmax = -xmin;
					double ymax = -ymin;
					double zmax = -zmin;

					((FaceInfoInternal)fi).CreateFacetsVertices(verticeCount);
					var facetsVertices = ((FaceInfoInternal)fi).GetFacetsVertices();
					for (var index = 0; index < facetsVertices.Count; index++)
					{
						vertex.P.X = reader.ReadSingle();
						vertex.P.Y = reader.ReadSingle();
						vertex.P.Z = reader.ReadSingle();

						vertex.N.X = reader.ReadSingle();
						vertex.N.Y = reader.ReadSingle();
						vertex.N.Z = reader.ReadSingle();

						vertex.T.U = reader.ReadSingle();
						vertex.T.V = reader.ReadSingle();

						facetsVertices[index] = vertex;

						#region calculate mesh box

						if (xmin > vertex.P.X)
						{
							xmin = vertex.P.X;
						}
						if (ymin > vertex.P.Y)
						{
							ymin = vertex.P.Y;
						}
						if (zmin > vertex.P.Z)
						{
							zmin = vertex.P.Z;
						}

						if (xmax < vertex.P.X)
						{
							xmax = vertex.P.X;
						}
						if (ymax < vertex.P.Y)
						{
							ymax = vertex.P.Y;
						}
						if (zmax < vertex.P.Z)
						{
							zmax = vertex.P.Z;
						}

						#endregion

					}

					var box = new Box(xmin, ymin, zmin, xmax, ymax, zmax);
					((FaceInfoInternal)fi).SetMeshBox(ref box);
					// Each face box is merged into the body-level box.
					meshBox += box;
					meshVertexCount += verticeCount;
				}
				#endregion

				// read indices
				#region indices
				var count = reader.ReadInt32();
				if (count > 0)
				{
					((FaceInfoInternal)fi).CreateFacetsIndices(count, verticeCount);
					var facetsIndices = ((FaceInfoInternal)fi).GetFacetsIndices();
					// The width rule matches WriteFaceInfo: ushort below 65536 vertices, with one
					// pad value read when the count is odd, and int otherwise. Any index at or
					// past the vertex count throws.
					if (verticeCount < ushort.MaxValue + 1)
					{
						for (var index = 0; index < count; index++)
						{
							versionIndex = reader.ReadUInt16();
							if (versionIndex >= verticeCount)
							{
								throw new Exception("Invalid file format");
							}
							facetsIndices[index] = versionIndex;
						}
						if (count % 2 != 0)
						{
							reader.ReadUInt16();
						}
					}
					else
					{
						for (var index = 0; index < count; index++)
						{
							versionIndex = reader.ReadInt32();
							if (versionIndex < 0 || versionIndex >= verticeCount)
							{
								throw new Exception("Invalid file format");
							}
							facetsIndices[index] = versionIndex;
						}
					}
					// Integer division by three counts triangles, so 12 indices add 4 facets.
					meshFacetCount += (count / 3);
				}
				#endregion

				// read edge indices
				#region reade indices
				count = reader.ReadInt32();
				if (count > 0)
				{
					((FaceInfoInternal)fi).CreateEdgesIndices(count, verticeCount);
					var edgesIndices = ((FaceInfoInternal)fi).GetEdgesIndices();

					if (verticeCount < ushort.MaxValue + 1)
					{
						for (var index = 0; index < count; index++)
						{
							var edgeIndex = reader.ReadUInt16();
							if (edgeIndex >= verticeCount)
							{
								throw new Exception("Invalid file format");
							}
							edgesIndices[index] = edgeIndex;
						}
						if (count % 2 != 0)
						{
							reader.ReadUInt16();
						}
					}
					else
					{
						for (var index = 0; index < count; index++)
						{
							var edgeIndex = reader.ReadInt32();
							if (edgeIndex < 0 || edgeIndex >= verticeCount)
							{
								throw new Exception("Invalid file format");
							}
							edgesIndices[index] = edgeIndex;
						}
					}
				}
				#endregion

				// read edge range
				#region edge range
				count = reader.ReadInt32();
				// Each range is three int32 values; the second is passed to EdgeRange in its type
				// position.
				if (count > 0)
				{
					((FaceInfoInternal)fi).CreateEdgesRanges(count);
					var edgesRanges = ((FaceInfoInternal)fi).GetEdgesRanges();
					for (var index = 0; index < count; index++)
					{
						var key = reader.ReadInt32();
						var type = reader.ReadInt32();
						var c = reader.ReadInt32();

						edgesRanges[index] = new EdgeRange(key, type, c);
					}
				}

				#endregion
			}

			// The body-level UV flag is copied into each face, so isUVReady must be set from the
			// flags before the faces are read, as all three readers do.
			if (isUVReady)
			{
				((FaceInfoInternal)fi).IsUVReady = isUVReady;
			}

			return true;
		}
	}
}
