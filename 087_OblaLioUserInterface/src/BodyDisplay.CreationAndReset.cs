namespace OblaLio.UserInterface
{
	using DxWrapper;
	using Matrix = OblaLio.Geometry.Matrix;
	using Box = OblaLio.Geometry.Box;
	using Geometry;
	using Modeler;
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using System.Windows.Forms;

	public partial class BodyDisplay : DisposableWithNotify, IBodyDisplay
	{
		internal bool trySheetMetalText = true;
		internal Matrix pendingTransform = Matrix.Identity;
		internal BodyDisplayUpdateState runtimeUpdateState = BodyDisplayUpdateState.CreateRuntimeUpdateState();

		/// <summary>
		/// Ids come from a shared counter incremented atomically, so they stay unique across
		/// threads.
		/// </summary>
		internal readonly int runtimeId = Interlocked.Increment(ref nextId);
		internal int tessellationQuality = -1;

		internal IList<ObjectId> oldFaces = Collections.EmptyList<ObjectId>.Default;
		internal int strideSize = CustomVertex.PositionNormal.StrideSize;
		internal int bodyVertexGraphicsCnt = -1;

		public static BodyDisplay CreateBodyDisplay(IDesignBody body)
		{
			// Occurrences are rejected; a display is built only for the body itself.
			if (body is IOccurrence) throw new ArgumentException("body is IOccurrence");
			IPart part = ((IEvaluation)body).Parent as IPart;
			BodyDisplay bd;
			var solidBody = body.Form.Body;
			var subDivBody = solidBody as ISubDivBody;
			if (subDivBody != null)
			{
				SubDivDisplayStyle displayStyle = subDivBody.GetDisplayStyle();
				bd = new SubDivBodyDisplay(body, displayStyle, true, part);
			}
			else if (solidBody is IStrideBody)
				bd = new StrideBodyDisplay(body, part);
			else
				bd = new BodyDisplay(body, part);
			return bd;
		}

		public static BodyDisplay CreateBodyDisplay(IMesh mesh, ConnectedMesh triangleIndexMesh)
		{
			var retval = new MeshDisplay(mesh, true);
			retval.ReadFacets(mesh, triangleIndexMesh);
			return retval;
		}

		public static BodyDisplay CreateBodyDisplay(bool buildEdgeRendering = true)
		{
			return new BodyDisplay(buildEdgeRendering);
		}

		internal static BodyDisplay CreateImportPreviewBodyDisplay(ISolidBody solidBody)
		{
			var tessellationInfo = new TessellationInfo(GraphicsSceneContext.TessellationQuality, UserSettings.Default.MultiThreadedFaceting);
			var faceFacets = solidBody.GetFacetRendering(null, tessellationInfo);
			var importPreviewBodyDisplay = new BodyDisplay(buildEdgeRendering: true);
			importPreviewBodyDisplay.InitializeBodyFaceting(faceFacets, solidBody, FaceUpdateStateProxyStub.Instance);
			return importPreviewBodyDisplay;
		}

		internal void InitTessellationQuality(int quality)
		{
			tessellationQuality = quality;
			surfaceTol = TessellationInfo.CustomSurfaceDeviation;
			normalTol = TessellationInfo.CustomNormalDeviation;
			maxEdgeLength = TessellationInfo.CustomMaxEdgeLength;
		}

		internal BodyDisplay()
		{
		}

		internal BodyDisplay(bool buildEdgeRendering)
		{
			// for IBodyDisplay from an external file
			partDisplay = new PartDisplay(null);
			InitTessellationQuality(GraphicsSceneContext.TessellationQuality);
			this.buildEdgeRendering = buildEdgeRendering;
		}

		internal BodyDisplay(Dictionary<ObjectId, IFaceInfo> perFaceInfoIncomplete, bool buildEdgeRendering)
		{
			partDisplay = new PartDisplay(null);
			InitTessellationQuality(GraphicsSceneContext.TessellationQuality);
			this.perFaceInfoIncomplete = perFaceInfoIncomplete;
			this.buildEdgeRendering = buildEdgeRendering;
		}

		internal BodyDisplay(IDesignBody desBody, IPart part)
		{
			body = desBody;
			InitTessellationQuality(GraphicsSceneContext.TessellationQuality);
			buildEdgeRendering = true;

			if (part != null)
			{
				PartDisplay pd;
				if (!GraphicsSceneContext.PartDisplays.TryGetValue(part, out pd))
				{
					partDisplay = new PartDisplay(part);
					GraphicsSceneContext.PartDisplays.Add(part, partDisplay);
				}
				else
					partDisplay = pd;

				// Each display sharing a part bumps its count, and the part's combined mesh is
				// dropped so it is rebuilt with this body included.
				partDisplay.count++;
				partDisplay.DisposePartMesh();
			}
		}

		internal BodyDisplay(IDesignBody desBody, IPart part, IBodyRendering bodyRendering)
		{
			body = desBody;
			if (body != null)
			{
				InitTessellationQuality(GraphicsSceneContext.TessellationQuality);
				buildEdgeRendering = true;
				if (part != null)
				{
					PartDisplay pd;
					if (!GraphicsSceneContext.PartDisplays.TryGetValue(part, out pd))
					{
						partDisplay = new PartDisplay(part);
						GraphicsSceneContext.PartDisplays.Add(part, partDisplay);
					}
					else
						partDisplay = pd;

					partDisplay.count++;
					partDisplay.DisposePartMesh();
				}
				if (bodyRendering != null)
					InitializeBodyFaceting(bodyRendering, SolidBody, GetFaceUpdateStateProxy());
			}
			else
			{
				if (bodyRendering != null)
				{
					isMesh = true;
					this.updateState = new ObjectId(0, 1);
					// With no design body the rendering is flattened into one mesh face keyed by a
					// fixed id; every facet gets three unshared vertices, so the vertex count is
					// the facet count times three (e.g. 40 facets give 120 vertices and 120
					// indices).
					foreach (IFaceRendering faceRendering in bodyRendering.FaceRendering.Values)
						meshFacetCount += faceRendering.FacetCount;

					meshVertexCount = meshFacetCount * 3;
					ObjectId id = new ObjectId(0, 1);
					FaceInfo fi = new FaceInfo();
					fi.updateState = new ObjectId(0, 1);
					perFaceInfoIncomplete = new Dictionary<ObjectId, IFaceInfo>();
					perFaceInfoIncomplete[id] = fi;

					fi.CreateFacetsVertices(meshVertexCount);
					fi.CreateFacetsIndices(meshVertexCount, meshVertexCount);
					FacetsIndices iA = fi.GetFacetsIndices();
					FacetsVertices vA = fi.GetFacetsVertices();

					int count = 0;
					foreach (IFaceRendering faceFacet in bodyRendering.FaceRendering.Values)
					{
						if (faceFacet.FacetCount > 0)
						{
							IList<FacetVertex> vertices = faceFacet.Vertices;
							foreach (IFacetStrip strip in faceFacet.FacetStrips)// each strip has 1 or many facets
							{
								foreach (var facet in strip.GetFacets(FacetStripType.Triangle))
								{
									FacetVertex fv = vertices[facet.Vertex0];
									meshBox += fv.Position;
									vA[count] = new FaceVertex(fv.Position, fv.Normal);
									// The index equals the vertex slot, so the index buffer is the
									// identity sequence 0,1,2,...; the post-increment moves count
									// to the next slot after both writes.
									iA[count] = count++;

									fv = vertices[facet.Vertex1];
									meshBox += fv.Position;
									vA[count] = new FaceVertex(fv.Position, fv.Normal);
									iA[count] = count++;

									fv = vertices[facet.Vertex2];
									meshBox += fv.Position;
									vA[count] = new FaceVertex(fv.Position, fv.Normal);
									iA[count] = count++;
								}
							}
						}
						// Pings only when count lands exactly on a multiple of 1000 after a whole
						// face, and count grows by three per facet, so many faces pass without a
						// ping.
						if (count % 1000 == 0)
							Pinger.Ping();
					}
					fi.SetMeshBox(ref meshBox);
					isFacetingReady = true;
				}
			}
		}

		public int FacetCount { get { return meshFacetCount; } }
		public int VertexCount { get { return meshVertexCount; } }

		internal static BodyDisplay TryCopyBodyDisplay(INominalBody copyBody, IPart part, INominalBody originalBody, IBodyDisplay iOriginalBodyDisplay, IDictionary<IEvaluation, IEvaluation> mapTable)
		{
			// NOTE: the BodyDisplay code today doesn't make it easy to copy for a mesh, subD, etc...so for
			// the moment we're going to take a simple approach that assumes that you have a basic 
			// standard Solid Body BodyDisplay.

			// NOTE: If copying fails, we must clean up any potentially partially filled
			// out instances or structures
			BodyDisplay copyBodyDisplay = null;
			try
			{
				// Is this a type we can even copy for?
				BodyDisplay originalBodyDisplay = iOriginalBodyDisplay as BodyDisplay;
				// Only the exact base type is copied; derived displays such as subdivision, stride
				// or mesh displays return null even though they are BodyDisplay instances.
				if (originalBodyDisplay == null || originalBodyDisplay.GetType() != typeof(BodyDisplay) || originalBody.Definition == null)
					return null;

				// generate cloned dictionary, or fail
				if (!TryCopyPerFaceInfo(originalBody.Form, originalBodyDisplay, mapTable, out Dictionary<IFace, IFaceInfo> perFaceInfo))
					return null;

				// create a new body display
				copyBodyDisplay = new BodyDisplay((IDesignBody)copyBody, part);
				// Tolerances and edge counts are copied after construction because the constructor
				// sets them from the current scene quality, which may differ from the original's.
				copyBodyDisplay.tessellationQuality = originalBodyDisplay.tessellationQuality;
				copyBodyDisplay.surfaceTol = originalBodyDisplay.surfaceTol;
				copyBodyDisplay.normalTol = originalBodyDisplay.normalTol;
				copyBodyDisplay.maxEdgeLength = originalBodyDisplay.maxEdgeLength;
				copyBodyDisplay.perFaceInfo = perFaceInfo;
				copyBodyDisplay.regularEdgesCount = originalBodyDisplay.regularEdgesCount;
				copyBodyDisplay.laminarEdgesCount = originalBodyDisplay.laminarEdgesCount;
				copyBodyDisplay.tangentEdgesCount = originalBodyDisplay.tangentEdgesCount;
				copyBodyDisplay.softEdgesCount = originalBodyDisplay.softEdgesCount;
				copyBodyDisplay.otherEdgesCount = originalBodyDisplay.otherEdgesCount;

				// Preserve any pending transform state
				if (originalBodyDisplay.isTransformPending)
				{
					copyBodyDisplay.isTransformPending = true;
					copyBodyDisplay.pendingTransform = originalBodyDisplay.pendingTransform;
				}

				// Don't continue with lazy faceting. we'll update the per face
				// relevant bits of data
				copyBodyDisplay.EnsureBodyFaceting();

				// we want to take away any accumulation of newFaces.
				copyBodyDisplay.newFaces = null;

				// calculate you bounding box
				BuildBodyBoxMesh(ref copyBodyDisplay.meshBox, ref copyBodyDisplay.boxVB);

				return copyBodyDisplay;
			}
			catch (OutOfMemoryException)
			{
				if (copyBodyDisplay != null)
					copyBodyDisplay.Dispose();

				// After running out of memory the partial copy is disposed and a forced full
				// collection runs before reporting failure with null.
				GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
				return null;
			}
			catch (Exception)
			{
				// anything really bad wrong in here is a 'failure for faceter' issue, which
				// is our way of saying delay contact with this native system as much as
				// possible; thus we can guarantee to return this body display in a consistent state
				// or fail
				if (copyBodyDisplay != null)
					copyBodyDisplay.Dispose();
				return null;
			}
		}

		static private bool TryCopyPerFaceInfo(INominalForm originalForm, BodyDisplay originalBodyDisplay, IDictionary<IEvaluation, IEvaluation> mapTable, out Dictionary<IFace, IFaceInfo> perFaceInfo)
		{
			// ensure we have the core helper components that we need
			if (mapTable == null || originalForm == null || originalBodyDisplay == null)
				return TryGetHelper.Failed(out perFaceInfo);

			// ensure we have a valid perFaceInfo
			if (originalBodyDisplay.perFaceInfo == null || originalBodyDisplay.perFaceInfo.Count < 1)
				return TryGetHelper.Failed(out perFaceInfo);

			// Walk the original perFaceInfo, ensuring that it is in the
			// format we expect. Then use it as the basis for copying what we need using
			// our map table
			foreach (KeyValuePair<IFace, IFaceInfo> item in originalBodyDisplay.perFaceInfo)
			{
				IFace originalFace = item.Key;
				FaceInfo originalFaceInfo = (FaceInfo)item.Value;

				// the face info must hold the UVs needed to construct a FaceVertex aka:
				// pattern = FVF_XYZ | FVF_NORMAL | FVU_TEX0 | FVF_TEXCOORDSIZE2(0)
				// otherwise we fail
				if (!originalFaceInfo.IsUVReady)
					return TryGetHelper.Failed(out perFaceInfo);

				// perform sanity checks that the incoming body is a reasonable thing
				INominalFace originalNomFace = originalForm.GetDesignFace(originalFace);
				if (originalNomFace == null)
					return TryGetHelper.Failed(out perFaceInfo);
				if (originalNomFace.Definition == null)
					return TryGetHelper.Failed(out perFaceInfo);
				// Any face whose cached data is stale relative to its definition makes the whole
				// copy fail; the second pass relies on this check having passed for every face.
				if (originalFaceInfo.updateState != originalNomFace.Definition.UpdateState)
					return TryGetHelper.Failed(out perFaceInfo);
			}

			// OK, assume that we can walk the original perFaceInfo and construct a new,
			// copy BodyDisplay that represents the display of the copy Body
			perFaceInfo = new Dictionary<IFace, IFaceInfo>(originalBodyDisplay.perFaceInfo.Count);
			// The validation pass runs first so no copy dictionary is allocated unless every face
			// can be copied.
			foreach (KeyValuePair<IFace, IFaceInfo> item in originalBodyDisplay.perFaceInfo)
			{
				IFace originalFace = item.Key;
				FaceInfo originalFaceInfo = (FaceInfo)item.Value;

				// get face context needed to do copy
				if (!TryGetCopiedFace(originalForm, originalFace, mapTable, out INominalFace originalNomFace,
					out INominalFace copyNomFace, out IFace copyFace))
					return TryGetHelper.Failed(out perFaceInfo);

				if (originalNomFace.Definition == null || copyNomFace.Definition == null)
					return TryGetHelper.Failed(out perFaceInfo);

				// populate everything down to the edge level
				bool copyIsUpToDate = originalFaceInfo.updateState == originalNomFace.Definition.UpdateState;
				FaceInfo copyFaceInfo = originalFaceInfo.CloneAndCopyModifiableArrays();
				copyFaceInfo.Id = copyNomFace.Id;
				// A copy that is not up to date gets an empty update state, so it will not compare
				// equal to its definition's state later.
				copyFaceInfo.updateState = copyIsUpToDate ? copyNomFace.Definition.UpdateState : ObjectId.Empty;

				if (copyIsUpToDate)
				{
					EdgesRanges origEdgesRanges = originalFaceInfo.GetEdgesRanges();
					copyFaceInfo.CreateEdgesRanges(origEdgesRanges.Count);
					EdgesRanges copyEdgesRanges = copyFaceInfo.GetEdgesRanges();
					for (int e = 0; e < origEdgesRanges.Count; e++)
					{
						// get the edge context to be copied
						EdgeRange edgeRange = origEdgesRanges[e];
						// Each edge range is keyed by a modeler edge key, which must be remapped
						// to the matching edge of the copy body; one unmapped edge fails the whole
						// copy.
						if (!TryGetCopiedEdge(originalForm, edgeRange.Key, mapTable, out int copyEdgeKey))
							return TryGetHelper.Failed(out perFaceInfo);

						// create an edgeRangeCopy
						EdgeRange edgeRangeCopy = new EdgeRange(copyEdgeKey, ref edgeRange);
						copyEdgesRanges[e] = edgeRangeCopy;
					}
				}
				perFaceInfo[copyFace] = (IFaceInfo)copyFaceInfo;
			}
			return true;
		}

		static private bool TryGetCopiedFace(INominalForm originalForm, IFace originalFace, IDictionary<IEvaluation, IEvaluation> mapTable, out INominalFace originalNomFace,
			out INominalFace copyNomFace, out IFace copyFace)
		{
			if (originalFace == null)
				return TryGetHelper.Failed(out originalNomFace, out copyNomFace, out copyFace);

			// trace the original face as a nominal
			originalNomFace = originalForm.GetDesignFace(originalFace);
			if (originalNomFace == null)
				return TryGetHelper.Failed(out originalNomFace, out copyNomFace, out copyFace);

			// use the map table to get the copy nominal face
			if (!mapTable.TryGetValue(originalNomFace, out IEvaluation objCopy))
				return TryGetHelper.Failed(out originalNomFace, out copyNomFace, out copyFace);
			copyNomFace = objCopy as INominalFace;
			if (copyNomFace == null)
				return TryGetHelper.Failed(out originalNomFace, out copyNomFace, out copyFace);

			// get the backing copy modeler face
			copyFace = copyNomFace.ModelerFace;
			// Returns false with copyFace null when the mapped nominal face has no modeler face,
			// while the other outs are already set.
			return copyFace != null;
		}

		static private bool TryGetCopiedEdge(INominalForm originalForm, int originalEdgeKey, IDictionary<IEvaluation, IEvaluation> mapTable, out int key)
		{
			// find the original edge by key
			IEdge originalEdge = DefaultModeler.Modeler.GetByKey<IEdge>(originalEdgeKey, originalForm.Body.Key.Modeler);
			if (originalEdge == null)
			{
				return TryGetHelper.Failed(out key);
			}

			// get the original edge context
			INominalEdge originalNomEdge = originalForm.GetDesignEdge(originalEdge);
			if (originalNomEdge == null)
			{
				return TryGetHelper.Failed(out key);
			}

			// map the nominal edge to the copy 
			if (!mapTable.TryGetValue(originalNomEdge, out IEvaluation objCopy))
			{
				return TryGetHelper.Failed(out key);
			}

			INominalEdge copyNomEdge = objCopy as INominalEdge;
			if (copyNomEdge == null)
			{
				return TryGetHelper.Failed(out key);
			}

			// use the copy context to get back the copy modeler
			key = copyNomEdge.ModelerEdge.Key.Value;
			return true;
		}
		
		public bool TryGetActualBodyDisplay(out BodyDisplay actualDisplay)
		{
			actualDisplay = this;
			return true;
		}

		public virtual bool IsUpToDate()
		{
			// Being up to date also drops any pending transform, because the display data now
			// already reflects the moved body.
			bool result = updateState == GetDefinition(body).UpdateState;
			if (result && isTransformPending)
			{
				isTransformPending = false;
				pendingTransform = Matrix.Identity;
			}
			return result;
		}

		internal static IDefinition GetDefinition(IEvaluation obj)
		{
			IDefinition def = obj.Definition;
			if (def != null) return def;
			return null;
		}

		public virtual ObjectId UpdateState
		{ get { return updateState; } }

		public virtual BodyDisplayUpdateState RuntimeUpdateState
		{
			get { return runtimeUpdateState; }
		}

		protected internal virtual void Reset()
		{
			ResetInternal();
		}
		protected internal void ResetInternal()
		{
			ResetFaceting(true);
			ResetWire();

			// Clears all cached faceting, wires and state so the next access rebuilds everything;
			// the empty update state makes IsUpToDate false until rebuilt.
			edgeAndFaceCenters = null;
			updateState = ObjectId.Empty;
			changeState = null;
			bool wasTransformPending = isTransformPending;
			pendingTransform = Matrix.Identity;
			isTransformPending = false;

            if (melmedexBodyMesh != null)
			{
				// If the analysis mesh's own state has not changed, it is only flagged pending
				// during a command, instead of being checked for an update.
				if (melmedexMeshUpdateState == melmedexBodyMesh.UpdateState)//the mesh is ok so if it hasn't been updated no progress message
				{
					if (melmedexMesh != null && Session.Current.CurrentCommand != null && !melmedexMesh.pending)
					{
						melmedexMesh.pending = true;
						GraphicsSceneContext.bodyDisplayWithPendingMelmedexMesh[this] = true;
						if (Session.Current.CurrentCommand is OblaLio.Commands.ITransformCommand)
							melmedexMesh.pendingTransform = wasTransformPending;
					}
				}
				else //the body display has been updated
					CheckUpdateMelmedexMesh();
			}
		}
		protected void ResetFaceting(bool updateRuntimeState)
		{
			isFacetingReady = false;
			newFaces = null;
			if (updateRuntimeState)
				runtimeUpdateState = BodyDisplayUpdateState.CreateRuntimeUpdateState();
		}
		void ResetWire()
		{
			vertex = null;
			vertexIndex = null;
			poly = null;
			curve = null;
			visibleRegular = null;
			visibleThinRegular = null;
			visibleLaminar = null;
			visibleThinLaminar = null;
			visibleTangent = null;
			visibleThinTangent = null;
			visibleFlatBend = null;
			visibleThinFlatBend = null;
			renderingSet = null;
			isBuildBodyWireReady = false;
		}

		internal static bool TryGetTransformChange(IDesignBody body, ChangeState changeState, out Matrix transform)
		{
			// NOTE: with generated bodies, occurrences, etc. the backing body that has the ChangeState we care
			// about isn't always the immediate design body that's being asked as a question. Dig up on the
			// sources of generated bodies or use the backing body to get the nominal body we'd like to ask the
			// question
			INominalBody nominalBody;
			IGeneratedBody generatedBody = body as IGeneratedBody;
			if (generatedBody != null)
				nominalBody = generatedBody.NominalSource;
			else
				nominalBody = body as INominalBody;

			if (nominalBody != null)
				return nominalBody.TryGetTransformChange(changeState, out transform);

			// failure case: return identity and report that there is no
			// original nominal body that was transformed
			transform = Matrix.Identity;
			return false;
		}

		public virtual void Validate()
		{
			// An empty update state means nothing has been built yet, so there is nothing to
			// validate.
			if (!updateState.IsEmpty) ValidateInternal();
		}
		protected internal void ValidateInternal()
		{
			if (!IsUpToDate())
			{
				Matrix delta;
				if (changeState != null && TryGetTransformChange(Body, changeState, out delta))
				{
					// An identity delta means the change did not move the body, so the existing
					// facets stay valid and only the recorded update states are refreshed to
					// match.
					if (delta.IsIdentity)
					{
						IDefinition def = GetDefinition(body);
						if (updateState != def.UpdateState)
						{
							// here, we're going to handle two contexts: one for design transactions (which)
							//       the bodies are IDesignBodies and retain all edge/face information and another
							//       for non-design contexts that may be bodies with simply face information, but
							//       lack edge information (i.e. there is no Form).
							if (body.Context.Document is DerivedDocument)
							{
								// if the body is a bodyDisplay for an overlay, lack of Form is the normal case and
								// we simply update the display info with the updated state
								foreach (KeyValuePair<IFace, IFaceInfo> item in perFaceInfo)
								{
									((FaceInfo)item.Value).updateState = def.UpdateState;
								}
							}
							else
							{
								// OK, we have a nominal body. Update the display in all of its modifiable bits
								// using our nominal to modeler relationships
								IBodyForm form = Form;
								foreach (KeyValuePair<IFace, IFaceInfo> item in perFaceInfo)
								{
									((FaceInfo)item.Value).updateState = ((IEvaluation)form.GetDesignFace(item.Key)).Definition.UpdateState;
								}
							}

							pendingTransform = Matrix.Identity;
							isTransformPending = false;

							updateState = def.UpdateState;
							changeState = def.ChangeState;
						}
						return; // no reset needed, so we're up to date
					}
					// While dragging, a pure transform is kept as a pending matrix applied to the
					// box instead of retessellating on every mouse move.
					if (GraphicsSceneContext.IsMouseDrag)
					{
						pendingTransform = delta;
						isTransformPending = true;
						runtimeUpdateState = BodyDisplayUpdateState.CreateRuntimeUpdateState();
						return; // no reset needed, so we're up to date
					}
				}
				// Any other out-of-date case, including a missing change state or an unknown
				// transform, falls through to a full reset.
				Reset();
			}
			else
			{
				if (melmedexBodyMesh != null)
					CheckUpdateMelmedexMesh();
			}
		}
		protected virtual FaceUpdateStateProxy GetFaceUpdateStateProxy()
		{
			return FaceUpdateStateProxy.Instance;
		}

		protected IBodyForm Form
		{
			get { IDesignBody db = body as IDesignBody; return db != null ? db.Form : null; }
		}
		public virtual ISolidBody SolidBody
		{
			get { IDesignBody db = body as IDesignBody; return db != null ? db.Form?.Body : null; }
		}

		#region IBounded Members

		public virtual Box GetBoundingBox(Matrix trans)
		{
			// if trans axis aligned permutation, we can save ourselves lots of headache matrix 
			// multiply all around the place... just deal with it...
			if (trans.IsAxialPermutationOf(Matrix.Identity))
				return trans * BoundingBox;

			ISolidBody sb = SolidBody;
			//if solidBody is null, then use body mesh
			if (sb == null)
			{
				EnsureBodyFaceting();
				Box  box = GetMeshBox(trans, false);
				// A mesh with no facets yields an empty box, so it falls back to transforming the
				// cached bounding box.
				if (box.IsEmpty) box = trans * BoundingBox;
				return box;
			}

			Box retval;
			// Legacy behavior asks the modeler for the box and gives an empty box for a body with
			// no faces; otherwise the box comes from the facets.
			if (LegacyBehavior.IsLegacy(1.14))
			{
				if (sb.Faces.Count > 0)
					retval = sb.GetBoundingBox(trans);
				else
					retval = Box.Empty;
			}
			else
			{
				// NOTE: CSG tool body's here may only exist as meshes -- very annoying, but we need to do our
				//       best to compute with what we have
				EnsureBodyFaceting();
				retval = GetMeshBox(trans, false);
			}
			return retval;
		}
		public Box BoundingBox
		{
			get
			{
				// WARNING: This call is unfortunately has to be here instead of 
				// isBuildBodyPolyFaceting() so that ModelerToGraphics.dll loading won't 
				// get lock by custom graphics display calls to bounding box
				EnsureBodyFaceting();
				// During a pending transform the cached box is still in the old position, so the
				// pending matrix is applied on read.
				if (isTransformPending) return pendingTransform * meshBox;
				else return meshBox;
			}
		}

		#endregion
		public void DrawBodyBox()
		{
			if (boxVB != null)
			{
				Gx.Device.SetVertexBuffer(0, boxVB, 0, CustomVertex.PositionNormal.StrideSize);
				Gx.Device.SetIndexBuffer(GraphicsSceneContext.BoxIndices);
				// The box is drawn as 12 triangles over 24 vertices using the shared box index
				// buffer; nothing is drawn until the box vertex buffer has been built.
				Gx.Device.DrawIndexedTriangleList(24, 0, 12);
			}
		}

		static bool UseMeshColorOverride(AnalysisMesh melmedexMesh, ref ColorValue cv)
		{
			// The override applies only with the default technique and no cross section, and when
			// a color is given or a stale pending analysis mesh is shown with a set old-mesh face
			// color.
			return Device.TechniqueInternal == default(Technique)
				&& !GraphicsSceneContext.paintScene.drawCrossSection
				&& (!cv.IsEmpty
					|| (!GraphicsSceneContext.amiMeshingAutoUpdate && melmedexMesh.pending
						&& !GraphicsSceneContext.amiOldMeshFaceColor.IsEmpty));
		}
		public virtual void DrawMesh()
		{
			if (bodyRendering != null) Gx.Device.DrawFacets(ref partDisplay.dxFaces, bodyRendering, strideSize);
		}
		internal void DrawMesh(bool useBody)
		{
			if (useBody)
				DrawBodyMesh();
			else
			{
				if (melmedexMesh.pending && bodyRendering != null) Gx.Device.DrawFacets(ref partDisplay.dxFaces, bodyRendering, strideSize);
				// The body facets use the shared part face buffer, so their draw calls are flushed
				// before the analysis mesh draws.
				Gx.Device.FlushDrawPrimitives();//flush out the drawcalls of body mesh using dxFaces
				DrawMeshMesh();
			}
		}
		internal void DrawBodyMesh()
		{
			if (bodyRendering != null) Gx.Device.DrawFacets(ref partDisplay.dxFaces, bodyRendering, strideSize);
		}
	}
}
