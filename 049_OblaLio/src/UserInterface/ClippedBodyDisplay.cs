using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	#region ClippedBodyDisplay

	internal class ClippedBodyDisplay : BodyDisplayAlternative
	{
		#region Fields

		private readonly IDrawingView view;

		private readonly IDesignBody modelSpaceDesignBody; // non-null if this is a DesignBody

		//the faces produced by the clipping operation
		private readonly ICollection<IFace> clipFaces;

		//this is a temporary collection of edges of the faces of the (clippedBody)
		private readonly ICollection<IEdge> clipEdges;

		//the scene-specific wire edges of the clipped body
		//This is done because the wire-edges are in model space,
		//whereas the display should be in paper-space.
		private readonly ICollection<ExtendedWireRendering> sceneSpecificWireFrame;

		//material used to color the faces of the clipping body, defined per face
		private readonly LazyList<PerfaceThreadInfo> perFaceMaterial;

		//these are the evaluations containing the layers that determine the visibility
		//for each face of the clipped thread body, each corresponding to a perfaceMaterial.
		private readonly LazyList<IEvaluation> evalsForThreadOverlayVisibility;

		//true if the clipping body is null, or if the clipping body is empty
		private readonly bool isCompletelyClipped;

		//maps the faces of the clipped body to the faces of the original body
		private readonly Dictionary<IFace, IFace> clippedToOriginalFaces;

		private ISolidBody tempBody;

		#endregion

		#region Private helpers

		/// <summary>
		/// Lazily yields every overlay entry whose face is this face. A face may own several
		/// entries, and a null collection yields nothing.
		/// </summary>
		private static IEnumerable<ThreadFaceData> WalkThreadOverlay(IFace face,
			ICollection<ThreadFaceData> perFaceMaterial)
		{
			if (perFaceMaterial == null)
				yield break;

			foreach (var data in perFaceMaterial)
			{
				// Faces are matched by reference, not by equality, so only the exact original face
				// object selects its overlay entries.
				if (ReferenceEquals(data.Face, face))
					yield return data;
			}
		}

		#endregion

		#region BodyDisplayAlternative overrides

		protected override ICollection<IEdge> SceneSpecificClippingEdges => this.clipEdges;

		protected override EdgeByType GetBodyDisplayEdgeType(IEdge edge)
		{
			if (this.clipEdges != null && this.clipEdges.Contains(edge))
				return EdgeByType.DetailedCurvature;
			return base.GetBodyDisplayEdgeType(edge);
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Builds the clipped display for a paper-space body occurrence. It collects clip edges,
		/// maps thread overlays from original faces onto clipped faces, and optionally converts
		/// scene-specific wire edges to paper space.
		/// </summary>
		public ClippedBodyDisplay(IDesignBody desBodyPaperSpaceOcc,
			ISolidBody clippedBody, bool calcSceneSpecific,
			Dictionary<IFace, IFace> clippedToOriginalFaces,
			ICollection<IFace> clipFaces,
			ICollection<ThreadFaceData> originalThreadOverlay,
			ICollection<IEdge> openBodyClippingEdges) :
			base(Occurrence.GetMaster<IDesignBody>(desBodyPaperSpaceOcc), null)
		{
			this.buildEdgeRendering = true; // this is the only place where we should build edge rendering for clipped bodies

			this.view = DrawingViewHelper.TryGetView(desBodyPaperSpaceOcc);
			this.modelSpaceDesignBody = DrawingViewHelper.ConvertToModelSpace(desBodyPaperSpaceOcc);

			this.tempBody = clippedBody;
			this.clipFaces = clipFaces == null
				? EmptyCollection<IFace>.Default
				: clipFaces;

			// A null body, an empty body or a body with no faces all count as fully clipped, which
			// IsEmpty reports.
			this.isCompletelyClipped = clippedBody == null || clippedBody.IsEmpty || clippedBody.Faces.Count < 1;
			// The face map is dropped for a fully clipped body, so TryGetOriginalFace then always
			// returns false.
			this.clippedToOriginalFaces = this.isCompletelyClipped ? null : clippedToOriginalFaces;

			//update clipEdges to this->clipFaces
			if (this.clipFaces != null)
			{
				this.clipEdges = new Set<IEdge>();
				foreach (var face in this.clipFaces)
				{
					foreach (var edge in face.Edges)
						this.clipEdges.Add(edge);
				}

				//For nominal thread bodies, the edges of the clipped faces are added as clipping edges too.
				if (clippedToOriginalFaces != null && desBodyPaperSpaceOcc is INominalThread)
				{
					foreach (var faceMap in clippedToOriginalFaces)
					{
						foreach (var edge in faceMap.Key.Edges)
							this.clipEdges.Add(edge);
					}
				}
			}
			else
			{
				this.clipEdges = EmptyCollection<IEdge>.Default;
			}

			if (openBodyClippingEdges != null)
			{
				if (this.clipEdges != null)
				{
					foreach (var edge in openBodyClippingEdges)
						this.clipEdges.Add(edge);
				}
				else
				{
					this.clipEdges = new Set<IEdge>(openBodyClippingEdges);
				}
			}

			this.perFaceMaterial = new LazyList<PerfaceThreadInfo>();
			this.evalsForThreadOverlayVisibility = new LazyList<IEvaluation>();

			//Create new perFaceMaterials based on the clipped body and the original thread overlay.
			try
			{
				Occurrence.GetMaster<IDesignBody>(desBodyPaperSpaceOcc);

				//if original thread overlay is not null and has a count greater than zero
				if (clippedToOriginalFaces != null && originalThreadOverlay != null &&
				    originalThreadOverlay.Count > 0)
				{
					foreach (var clippedFace in clippedBody.Faces)
					{
						//recover the original face from the face map
						if (clippedToOriginalFaces.TryGetValue(clippedFace, out var original))
						{
							//get all the thread overlay entries of the original face
							foreach (var clippedFaceOriginalThreadOverlay in WalkThreadOverlay(original,
								         originalThreadOverlay))
							{
								BoxUV uvBox = NominalThread.MapBoxUV(clippedFaceOriginalThreadOverlay.Surface,
									clippedFaceOriginalThreadOverlay.FaceBoxUV,
									clippedFaceOriginalThreadOverlay.ThreadedBoxUV,
									clippedFace);
								double radius = 0;
								var threadRadiusEstimate = clippedFace.Surface as IHasRadius;

								// Surfaces without a radius keep a radius of 0.
								if (threadRadiusEstimate != null)
								{
									var cone = threadRadiusEstimate as ICone;
									if (cone != null)
									{
										double threadLength = clippedFace.BoxUV.Center.V;

										// The thread radius on a cone grows along V from the base
										// radius. For example, a radius of 5, a half angle of 0.1
										// rad and a face box centred at V = 10 give 5 +
										// 10·tan(0.1) ≈ 6.003.
										radius = (cone.Radius + (threadLength * Math.Tan(cone.HalfAngle)));
									}
									else
										radius = threadRadiusEstimate.Radius;
								}

								perFaceMaterial.Add(new PerfaceThreadInfo(clippedFace, uvBox, radius));

								//So we can determine the visibility of these faces, since along with the faces, evaluations are returned.
								this.evalsForThreadOverlayVisibility.Add(clippedFaceOriginalThreadOverlay
									.EvalForVisibilityCheck);
							}
						}
					}
				}
			}
			catch (Exception)
			{
				// Any failure drops every overlay entry from both lists together, keeping them
				// index-aligned rather than leaving a partial set.
				this.perFaceMaterial.Clear();
				this.evalsForThreadOverlayVisibility.Clear();
			}

			// workaround for IPart locations
			EnsureBodyFaceting();
			EnsureBodyWire();

			if (calcSceneSpecific)
			{
				// convert scene-specific rendering from model coordinates to paperspace coordinates
				var match = CalculateSceneSpecificWireFrame(
					desBodyPaperSpaceOcc is INominalThread ? RenderingMode.DetailedEdges : RenderingMode.All,
					clippedBody, TransformOcc.GetTransformFromMaster(desBodyPaperSpaceOcc));

				this.sceneSpecificWireFrame = new List<ExtendedWireRendering>(match.Count);

				foreach (var er in match)
				{
					var topology = er.Topology as IEdge;
					// Clip edges are skipped here because the second pass below adds them with
					// their topology kept.
					if (topology != null &&
					    this.clipEdges.Contains(topology)) // Let the clip edge collection handle it
						continue;

					// Wire entries copy the segment and clone the polyline, so the stored wire
					// frame shares no arrays with the rendering returned for the clipped body.
					var newSegment = TrimmedCurve.Create(er.Segment.Curve, er.Segment.Interval);
					this.sceneSpecificWireFrame.Add(new ExtendedWireRendering()
					{
						Topology = null,
						Interval = Interval.Empty,
						Polyline = (Point3D[]) er.Polyline.Clone(),
						Segment = newSegment,
						Visibility = er.Visibility
					});
				}

				//For the clipped region, add the edges that are in the clipping cut - those are the ones that are new.
				match = CalculateSceneSpecificWireFrame(RenderingMode.NonAdjacentEdges, clippedBody,
					TransformOcc.GetTransformFromMaster(desBodyPaperSpaceOcc));

				// This pass keeps only clip edges, tagging them with Scene visibility and their
				// edge topology. Each clip edge therefore appears once in the wire frame, from
				// this pass only.
				foreach (var er in match)
				{
					var topology = er.Topology as IEdge;
					if (topology != null && this.clipEdges.Contains(topology))
					{
						var newSegment = TrimmedCurve.Create(er.Segment.Curve, er.Segment.Interval);
						this.sceneSpecificWireFrame.Add(new ExtendedWireRendering()
						{
							Topology = topology,
							Interval = Interval.Empty,
							Polyline = (Point3D[]) er.Polyline.Clone(),
							Segment = newSegment,
							Visibility = Modeler.Visibility.Scene
						});
					}
				}
			}
			else
			{
				this.sceneSpecificWireFrame = null;
			}

			//mark everything for cleanup
			this.clipFaces = EmptyCollection<IFace>.Default;
			this.clipEdges = EmptyCollection<IEdge>.Default;

			// From here SolidBody falls back to Body.Form.Body.
			this.tempBody = null;
		}

		#endregion

		#region BodyDisplay overrides

		public override Box GetBoundingBox(Geometry.Matrix trans)
		{
			// Canonicalize the transform to get an efficient bounding box vs checking face boundaries
			if (trans.IsAxialPermutationOf(Geometry.Matrix.Identity))
				return (trans * this.BoundingBox);
			EnsureBodyFaceting(); // workaround for bug with mesh box being computed lazily
			return GetMeshBox(trans, false);
		}

		public override bool IsUpToDate() => true;

		public override ISolidBody SolidBody => this.tempBody != null ? this.tempBody : this.Body.Form.Body;

		protected internal override void Reset()
		{
		}

		public override void Validate()
		{
		}

		protected override FaceUpdateStateProxy GetFaceUpdateStateProxy()
		{
			return FaceUpdateStateProxyStub.Instance;
		}

		#endregion

		#region Private helpers


		private static ICollection<ExtendedWireRendering> CalculateSceneSpecificWireFrame(RenderingMode renderingMode,
			ISolidBody clipBody, Geometry.Matrix transform)
		{
			IWireRendering wireRendering = ((IBodyWithFacesInternal) clipBody).GetWireRendering(
				renderingMode, transform, null);

			if (wireRendering != null)
				return wireRendering.ExtendedWireRenderings;

			return EmptyCollection<ExtendedWireRendering>.Default;
		}

		#endregion

		#region ClippedBodyDisplay overrides

		public override ICollection<ExtendedWireRendering> GetSceneSpecificWireFrameRendering(
			Geometry.Matrix transform)
		{
			// A null wire frame means scene-specific calculation was not requested, so the base
			// rendering is used.
			return this.sceneSpecificWireFrame != null
				? this.sceneSpecificWireFrame
				: base.GetSceneSpecificWireFrameRendering(transform);
		}

		/// <summary>
		/// Returns only overlay entries whose layer is visible in the view's parent. It returns
		/// false when there are no entries, the view is missing or deleted, nothing is visible, or
		/// the check throws.
		/// </summary>
		public override bool TryGetThreadOverlay(IDesignBody bodyOcc, out ICollection<PerfaceThreadInfo> perfaceMaterial)
		{
			try
			{
				var perFaceMat = this.perFaceMaterial;
				if (perFaceMat.Count < 1 || this.view == null || this.view.IsDeleted)
				{
					perfaceMaterial = EmptyArray<PerfaceThreadInfo>.Default;
					return false;
				}

				perFaceMat = this.perFaceMaterial;
				// Both lists are appended in pairs in the constructor, so index i of one matches
				// index i of the other. Min keeps the loop in range if their counts differ.
				var num = System.Math.Min(perFaceMat.Count, this.evalsForThreadOverlayVisibility.Count);
				var view = this.view.Parent;
				perfaceMaterial = new List<PerfaceThreadInfo>();
				IHasLayer lastLayer = null;
				bool isVisible = false;

				for (int index = 0; index < num; ++index)
				{
					IHasLayer newLayer = this.evalsForThreadOverlayVisibility[index] as IHasLayer;
					// Layer visibility is only re-evaluated when the layer changes from the
					// previous entry, so runs of entries sharing one layer cost a single check.
					// Index 0 always evaluates. An entry with no layer counts as visible.
					if (index == 0 || !ReferenceEquals(lastLayer, newLayer))
					{
						isVisible = newLayer == null || AppearanceHelper.IsVisible(newLayer, view);
						lastLayer = newLayer;
					}

					if (isVisible)
						perfaceMaterial.Add(this.perFaceMaterial[index]);
				}

				return perfaceMaterial.Count > 0;
			}

			catch (Exception)
			{
				perfaceMaterial = EmptyArray<PerfaceThreadInfo>.Default;
				return false;
			}
		}

		public override bool IsEmpty => this.isCompletelyClipped;

		public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit,
			ICursorRay cursorRay)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Faces come from the per-face info keys, and the result is empty when that map is not yet
		/// built.
		/// </summary>
		public override ICollection<IFace> Faces => base.PerFaceInfo == null
			? EmptyCollection<IFace>.Default
			: base.PerFaceInfo.Keys;

		public override bool TryGetOriginalFace(IFace face, out IFace originalFace)
		{
			if (this.clippedToOriginalFaces != null)
				return this.clippedToOriginalFaces.TryGetValue(face, out originalFace);

			originalFace = null;
			return false;
		}

		public override bool IsClippedDisplay => true;

		#endregion
	}

	#endregion
}
