using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using Matrix = OblaLio.Geometry.Matrix;
namespace OblaLio.UserInterface
{
	#region class RenderPartItem

	/// <summary>
	/// Contains lists of render items.
	/// </summary>
	public class RenderPartItem
	{
		internal readonly IPart rootPart;
		internal readonly IDocument document;
		internal readonly IPart part;
		internal readonly IComponent[] path;
		internal readonly bool isLightweight;
		internal readonly bool visible;
		internal int itemIndex;
		internal int sameLevelItemsCount;
		internal Matrix transform;
		internal bool isDimmed;
		internal bool transformIsIdentity;
		internal bool isRedLine;
		internal bool isMirrored;
		internal RenderBodyItem[] bodies;
		internal RenderBodyItem[] meshes;
		internal RenderThickShellItem[] thickShells;
		internal IDictionary<INominalFace, System.Drawing.Color> overrides;
		internal RenderDatumItem[] datums;
		internal RenderSpotWeldItem[] spotWelds;
		internal ARenderWeldItem[] weldObjects;
		internal RenderDatumTargetItem[] datumTargets;
		internal RenderSheetMetalMarkerItem[] sheetMetalMarkers;
		internal RenderSheetMetalCrossBreakItem[] sheetMetalCrossBreaks;
		internal RenderSketchItem[] sketches;
		internal RenderRefImageItem[] refImages;
		internal RenderBeamItem[] beams;
		internal RenderBoltItem[] bolts;
		internal RenderCustomObjectItem[] customObjects;
		internal RenderExtensionObjectItem[] extensionObjects;
		internal RenderDatumReferenceFrameItem[] datumReferenceFrames;
		internal RenderFeatureItem[] features;
		internal MeshEdgeControlRenderItem[] meshEdgeControls;
		internal MeshFaceControlRenderItem[] meshFaceControls;
		internal MeshFaceStyleControlRenderItem[] meshFaceStyleControls;
		internal MeshBoundaryLayersControlRenderItem[] meshBoundaryLayersControls;
		internal MeshMatchControlRenderItem[] meshMatchControls;
		internal MeshEdgeSuppressedRenderItem[] meshSuppressedEdges;
		internal MeshVertexSuppressedRenderItem[] meshSuppressedVertices;
		internal BoundaryConditionRenderItem[] boundaryConditions;
		internal SpecialResultsCalculationRenderItem[] specialResultsCalculation;
		internal SrVisualizationToolDataRenderItem[] srVisualizationToolData;
		internal RenderBlockingItem[] blocking;

		internal IEvaluation[] miscs;
		internal IEvaluation[] coordSys;
		internal BodyDisplayUpdateState lastMaximumDisplayUpdateState;
		internal RenderTracelineItem[] tracelines;
        #region class MasterSectionalViewPlane

        internal class MasterSectionalViewPlane
        {
            private IPlane rootPlane, masterPlane;
            private Matrix transformToRoot;
            /// <summary>
            /// Creates a holder that transforms a root part plane into master part space on first use.
            /// </summary>
            /// <param name="rootPlane">The plane in root part space.</param>
            /// <param name="transformToRoot">The transformation from master part space to root part space.</param>
            internal MasterSectionalViewPlane( IPlane rootPlane, Matrix transformToRoot ) : base()
            {
                this.rootPlane = rootPlane;
                this.transformToRoot = transformToRoot;
            }
            /// <summary>
            /// Gets the plane in master part space.
            /// </summary>
            internal IPlane MasterPlane
            {
                get
                {
                    // The root plane is transformed once, on first access, and then cleared so
                    // later calls return the cached master plane without inverting the matrix
                    // again.
                    if ( rootPlane != null )
                    {
                        // transformToRoot maps master space to root space, so its inverse takes
                        // the root plane back into master part space.
                        masterPlane = rootPlane.CreateTransformedCopy( transformToRoot.Inverse );
                        rootPlane = null;
                    }
                    return masterPlane;
                }
            }
        } // End of class MasterSectionalViewPlane Definition
        #endregion // End of class MasterSectionalViewPlane

        #region constructors

		internal RenderPartItem( IPart rootPart, IDocument doc, IPart part, IComponent[] path, RenderListBuildData data )
		{
			this.document = doc;
			this.rootPart = rootPart;
			this.part = part;
			this.path = path;
			// Only an incomplete document is marked lightweight and has its visibility looked up
			// through the path; a complete or missing document is always treated as visible.
			if ( document != null && !document.IsComplete )
			{
				isLightweight = true;
				IPart full = Occurrence.GetEquivalentOccurrence( path, part );
				// With no build data, visibility is checked without overrides.
				visible = AppearanceHelper.IsVisible( full, ( data == null ? null : data.overrides ) );
			}
			else
			{
				visible = true;
			}
		}
		#endregion

		#region properties

		/// <summary>
		/// Gets the document being rendered by this item.
		/// </summary>
		public IDocument Document
		{
			[DebuggerStepThrough] get { return document; }
		}

		/// <summary>
		/// Gets the part being rendered by this item.
		/// </summary>
		public IPart Part
		{
			[DebuggerStepThrough] get { return part; }
		}

		/// <summary>
		/// Gets the path of components leading from the root item to this part item.
		/// </summary>
		public IComponent[] Path
		{
			[DebuggerStepThrough] get { return path; }
		}

		/// <summary>
		/// Gets the root part of the rendered hierarchy.
		/// </summary>
		public IPart RootPart
		{
			[DebuggerStepThrough] get { return rootPart; }
		}

		/// <summary>
		/// Gets the transformation between the local coordinates of the current part and the root part.
		/// </summary>
		public Matrix Transform
		{
			[DebuggerStepThrough] get { return transform; }
			internal set
			{
				// A matrix that is numerically identity but not the shared Identity instance is
				// replaced by it, so transformIsIdentity can rely on a reference check instead of
				// comparing every element.
				if ( value != null && !ReferenceEquals( value, Matrix.Identity ) && value.IsIdentity )
					value = Matrix.Identity;
				transform = value;
				transformIsIdentity = ReferenceEquals( transform, Matrix.Identity );
				// isMirrored is computed from the determinant for non-identity transforms; an
				// identity transform is never mirrored.
				isMirrored = !transformIsIdentity && transform.Determinant < 0;
			}
		}

		/// <summary>
		/// Gets a value indicating if the local transformation of the current part is
		/// the identity transform.
		/// </summary>
		public bool TransformIsIdentity
		{
			[DebuggerStepThrough] get { return transformIsIdentity; }
		}

		/// <summary>
		/// Gets a value indicating if the current part should be rendered ghosted.
		/// </summary>
		public bool IsDimmed
		{
			[DebuggerStepThrough] get { return isDimmed; }
		}

		/// <summary>
		/// Gets the list of body render items for the current part.
		/// </summary>
		public IEnumerable<RenderBodyItem> Bodies
		{
			[DebuggerStepThrough] get { return bodies ?? Collections.EmptyArray<RenderBodyItem>.Default; }
		}


		/// <summary>
		/// Gets the list of body render items visualizing meshes for the current part.
		/// </summary>
		public IEnumerable<RenderBodyItem> Meshes
		{
			[DebuggerStepThrough] get { return meshes ?? Collections.EmptyArray<RenderBodyItem>.Default; }
		}

		/// <summary>
		/// Gets the list of blocking render items for the current part.
		/// </summary>
		public IEnumerable<RenderBlockingItem> Blocking
		{
			[DebuggerStepThrough] get { return blocking ?? Collections.EmptyArray<RenderBlockingItem>.Default; }
		}

		/// <summary>
		/// Gets the list of beam render items for the current part.
		/// </summary>
		public IEnumerable<RenderBeamItem> Beams
		{
			[DebuggerStepThrough] get { return beams ?? Collections.EmptyArray<RenderBeamItem>.Default; }
		}

		/// <summary>
		/// Gets the list of bolt render items for the current part.
		/// </summary>
		public IEnumerable<RenderBoltItem> Bolts
		{
			[DebuggerStepThrough] get { return bolts ?? Collections.EmptyArray<RenderBoltItem>.Default; }
		}

		/// <summary>
		/// Gets the list of sheet body render items for the current part.
		/// </summary>
		public IEnumerable<RenderThickShellItem> ThickShells
		{
			[DebuggerStepThrough] get { return thickShells ?? Collections.EmptyArray<RenderThickShellItem>.Default; }
		}

		/// <summary>
		/// Gets the list of datum surface render items for the current part.
		/// </summary>
		public IEnumerable<RenderDatumItem> Datums
		{
			[DebuggerStepThrough] get { return datums ?? Collections.EmptyArray<RenderDatumItem>.Default; }
		}

		/// <summary>
		/// Gets the list of spot weld render items for the current part.
		/// </summary>
		public IEnumerable<RenderSpotWeldItem> SpotWelds
		{
			[DebuggerStepThrough] get { return spotWelds ?? Collections.EmptyArray<RenderSpotWeldItem>.Default; }
		}

        /// <summary>
        /// Gets the list of weldObjects for the current part.
        /// </summary>
        public IEnumerable<ARenderWeldItem> Welds
        {
            [DebuggerStepThrough]
            get
            {
                return weldObjects ?? Collections.EmptyArray<ARenderWeldItem>.Default;
            }
        }

        /// <summary>
		/// Gets the list of datum targets render items for the current part.
		/// </summary>
		public IEnumerable<RenderDatumTargetItem> DatumTargets
		{
			[DebuggerStepThrough]
			get { return datumTargets ?? Collections.EmptyArray<RenderDatumTargetItem>.Default; }
		}

		/// <summary>
		/// Gets the list of sheet metal marker render items for the current part.
		/// </summary>
		public IEnumerable<RenderSheetMetalMarkerItem> SheetMetalMarkers
		{
			[DebuggerStepThrough] get { return sheetMetalMarkers ?? Collections.EmptyArray<RenderSheetMetalMarkerItem>.Default; }
		}

		/// <summary>
		/// Gets the list of sheet metal cross breaks render items for the current part.
		/// </summary>
		public IEnumerable<RenderSheetMetalCrossBreakItem> SheetMetalCrossBreaks
		{
			[DebuggerStepThrough] get { return sheetMetalCrossBreaks ?? Collections.EmptyArray<RenderSheetMetalCrossBreakItem>.Default; }
		}

		/// <summary>
		/// Gets the list of sketch render items for the current part.
		/// </summary>
		public IEnumerable<RenderSketchItem> Sketches
		{
			[DebuggerStepThrough] get { return sketches ?? Collections.EmptyArray<RenderSketchItem>.Default; }
		}

		/// <summary>
		/// Gets the list of reference images render items for the current part.
		/// </summary>
		public IEnumerable<RenderRefImageItem> RefImages
		{
			[DebuggerStepThrough] get { return refImages ?? Collections.EmptyArray<RenderRefImageItem>.Default; }
		}

		/// <summary>
		/// Gets the list of customObject render items for the current part.
		/// </summary>
		public IEnumerable<RenderCustomObjectItem> CustomObjects
		{
			[DebuggerStepThrough] get { return customObjects ?? Collections.EmptyArray<RenderCustomObjectItem>.Default; }
		}

		/// <summary>
		/// Gets the list of ExtensionObject render items for the current part.
		/// </summary>
		public IEnumerable<RenderExtensionObjectItem> ExtensionObjects
		{
			[DebuggerStepThrough] get { return extensionObjects ?? Collections.EmptyArray<RenderExtensionObjectItem>.Default; }
		}

		/// <summary>
		/// Gets the list of datum reference frame render items for the current part.
		/// </summary>
		public RenderDatumReferenceFrameItem[] DatumReferenceFrames
		{
			[DebuggerStepThrough]
			get { return datumReferenceFrames ?? Collections.EmptyArray<RenderDatumReferenceFrameItem>.Default; }
		}

		/// <summary>
		/// Gets the list of feature items for the current part.
		/// </summary>
		public RenderFeatureItem[] Features
		{
			[DebuggerStepThrough]
			get { return features ?? Collections.EmptyArray<RenderFeatureItem>.Default; }
		}

		/// <summary>
		/// Gets the list of local coordinate systems.
		/// </summary>
		public IEnumerable<IEvaluation> CoordSys
		{
			[DebuggerStepThrough] get { return coordSys ?? Collections.EmptyArray<IEvaluation>.Default; }
		}
		#endregion

		#region methods

		[DebuggerStepThrough]
		public override string ToString()
		{
			try
			{
				// Any failure while formatting the part falls back to the default text, so
				// ToString never throws here.
				string text = base.ToString();
				if ( part != null )
				{
					text += ", part = " + part;
				}
				else
				{
					text += ", null part";
				}
				return text;
			}
			catch ( Exception )
			{
				return base.ToString();
			}
		}

		internal bool ComputeMasterTransform( ref Matrix lastTransform, ref Matrix lastMasterPartToRootPart,
			ref Matrix lastRootPartToMasterPart, ref IAbstractView lastView, ref Matrix lastViewTransformInverse )
		{
			bool alreadyComputed = false;
			// The cached values are recomputed only when this item's transform differs from the
			// last one seen, so consecutive items sharing a transform reuse the same inverses.
			if ( lastTransform != Transform )
			{
				lastTransform = Transform;
				// The first path component is treated as a view only when it implements
				// IAbstractView; otherwise no view transform is removed.
				IAbstractView currentView = path.Length > 0 ? path[ 0 ] as IAbstractView : null;
				// The view inverse is recomputed only when the view changes, which avoids one
				// matrix inversion per item within the same view.
				if ( currentView != lastView )
				{
					lastViewTransformInverse = currentView != null ? path[ 0 ].Transform.Inverse : Matrix.Identity;
					lastView = currentView;
				}
				// Removing the view transform from the part transform gives master part to root
				// part; for an identity view this equals the part transform.
				lastMasterPartToRootPart = lastViewTransformInverse * lastTransform;
				lastRootPartToMasterPart = lastMasterPartToRootPart.Inverse;
				alreadyComputed = true;
			}
			// Returns true only when the cached matrices were refreshed by this call.
			return alreadyComputed;
		}

		internal CursorRay ComputeMasterRay( CursorRay rootPartRay, ref Matrix lastTransform, ref Matrix lastMasterPartToRootPart,
			ref Matrix lastRootPartToMasterPart, ref IAbstractView lastView, ref Matrix lastViewTransformInverse )
		{
			ComputeMasterTransform( ref lastTransform, ref lastMasterPartToRootPart, ref lastRootPartToMasterPart,
				ref lastView, ref lastViewTransformInverse );
			// The ray is given in root part space and is moved into master part space with the
			// cached inverse.
			CursorRay partsRay = lastRootPartToMasterPart * rootPartRay;
			return partsRay;
		}

		internal void TryToShareMemoryWith( RenderPartItem prevItem )
		{
			if ( prevItem == null )
				return;
			if ( ReferenceEquals( this, prevItem ) )
				return;
			// Sharing only applies when both transforms are non-identity; identity transforms
			// already share the single Identity instance.
			if ( !prevItem.TransformIsIdentity && !TransformIsIdentity )
			{
				// Technically, referential equalty should be enough, 
				// but, to eliminte umackable cases, we compare values
				if ( !ReferenceEquals( this.Transform, prevItem.Transform ) && prevItem.Transform == this.Transform )
					this.Transform = prevItem.transform;
			}
		}

        /// <summary>
        /// Render sketches in a separate method from other annotations. Greatly simplifies sectional view sketches
        /// </summary>
		public void RenderPartSketches(GraphicsScene scene, IPlane windowSketchPlane, bool showConstructionCurvesOffPlane)
		{
			// A part with no sketches returns before any plane transformation is set up.
			if(sketches == null || sketches.Length < 1)
			{
				return;
			}

			// The plane holder is created per call and transforms the sketch plane lazily, so
			// parts with no sketches never pay for the inversion.
			var planeTransform = new MasterSectionalViewPlane( windowSketchPlane, Transform );
			foreach(RenderSketchItem sketch in sketches)
			{
				sketch.Draw(scene, IsDimmed, scene.HostWindow.ShowLayoutCurves, showConstructionCurvesOffPlane, planeTransform.MasterPlane, false);
			}
		}

        /// <summary>
        /// Draw current part datums.
        /// </summary>
		public void DrawPartDatums(GraphicsScene scene, IAbstractView view, bool renderAnnotations, IPlane windowSketchPlane, bool showConstructionCurvesOffPlane, bool renderAnnotationsInSectionalViewVersionFlag )
		{
			if (datums == null || datums.Length < 1)
			{
				return;
			}

			// The holder is passed to each datum rather than the plane itself, so the
			// transformation happens only if some datum reads MasterPlane, and then only once.
			var planeTransform = new MasterSectionalViewPlane( windowSketchPlane, Transform );
			foreach (RenderDatumItem datum in datums)
			{	
				datum.Draw(this, scene, view, scene.HostWindow.ShowLayoutCurves, planeTransform, showConstructionCurvesOffPlane, renderAnnotations, renderAnnotationsInSectionalViewVersionFlag);
			}
		}

		public TEvaluation GetItemInRootPartSpace<TEvaluation>( TEvaluation item ) where TEvaluation : class, IEvaluation
		{
			// Components above the root part are skipped so the occurrence path starts at the root
			// part.
			return Occurrence.GetEquivalentOccurrence(
				path.SkipWhile( ( component ) => component. Parent != rootPart ).ToArray(), item );
		}

		public IEnumerable<IComponent> RootPartToWindowPath
		{
			get
			{
				// A list of components from the top level leading to the part this item represents.
				return path.TakeWhile( ( component ) => component.Parent != rootPart );
			}
		}

		#endregion methods

		/// <summary>
		/// Builds one RenderBlockingItem per blocking child of the part and counts how many of them
		/// are visible.
		/// </summary>
		internal static void GetBlockingRenderItems( IPart part, IComponent[] path, RenderPartItem item, IHasVisualOverride overrides,
			out int visibleBlockingCnt )
		{
			// The count is zero when the part has no blocking children, and item.blocking is then
			// left unchanged.
			visibleBlockingCnt = 0;
			IList<IBlocking> blockingList = part.GetChildren<IBlocking>();
			if ( blockingList.Count > 0 )
			{
				// These lists are reused for every blocking and cleared after each copy, so one
				// blocking's entities never leak into the next.
				List<BlockVertexRenderItem> blockVertices = new List<BlockVertexRenderItem>();
				List<BlockEdgeRenderItem> blockEdges = new List<BlockEdgeRenderItem>();
				List<BlockFaceRenderItem> blockFaces = new List<BlockFaceRenderItem>();
				List<BlockVolumeRenderItem> blockVolumes = new List<BlockVolumeRenderItem>();
				item.blocking = new RenderBlockingItem[ blockingList.Count ];
				int i = 0;
				foreach ( IBlocking bl in blockingList )
				{
					// Visibility is judged on the occurrence reached through the path, while
					// geometry and boxes come from the blocking in its own part space.
					IBlocking full = Occurrence.GetEquivalentOccurrence( path, bl );
					RenderBlockingItem blockingItem = new RenderBlockingItem( bl );
					blockingItem.partItem = item;
					blockingItem.box = bl.GetBoundingBox( Matrix.Identity );
					blockingItem.IsVisible = AppearanceHelper.IsVisible( full, null );
					item.blocking[ i++ ] = blockingItem;

					blockingItem.Display = GraphicsSceneContext.GetBlockingDisplay( bl );
					// Edges are reset first so a blocking with no active edges does not keep edges
					// from an earlier build.
					blockingItem.Display.Edges = null;

					//render new graphics on every change and stop it thereof
					blockingItem.Display.DisposeCageGraphics();

					foreach ( IBlockVolume bv in bl.BlockVolumes )
					{
						if ( bv.IsActive )
						{
							BlockVolumeRenderItem bvi = new BlockVolumeRenderItem();
							bvi.Volume = bv;
							bvi.BoundingBox = bv.GetBoundingBox( Matrix.Identity );
							blockVolumes.Add( bvi );
						}
					}
					// Volumes, faces and vertices are set only when at least one active entity
					// exists; otherwise the property keeps whatever value it already had.
					if ( blockVolumes.Count > 0 )
					{
						blockingItem.Volumes = blockVolumes.ToArray();
						blockVolumes.Clear();
					}
					foreach ( IBlockFace bf in bl.BlockFaces )
					{
						// Periodic faces are not given render items even when active.
						if ( bf.IsActive && bf.HexaBlockType != HexaBlockType.Periodic )
						{
							BlockFaceRenderItem bfi = new BlockFaceRenderItem();
							bfi.Face = bf;
							bfi.BoundingBox = bf.GetBoundingBox( Matrix.Identity );
							blockFaces.Add( bfi );
						}
					}
					if ( blockFaces.Count > 0 )
					{
						blockingItem.Faces = blockFaces.ToArray();
						blockFaces.Clear();
					}
					foreach ( IBlockEdge be in bl.BlockEdges )
					{
						if ( be.IsActive )
						{
							BlockEdgeRenderItem bei = new BlockEdgeRenderItem();
							bei.Edge = be;
							bei.BoundingBox = BlockEdgeDrawMethods.GetEdgeBoundingBox( be );
							blockEdges.Add( bei );
						}
					}
					if ( blockEdges.Count > 0 )
					{
						blockingItem.Display.Edges = blockEdges.ToArray();
						blockEdges.Clear();
					}
					foreach ( IBlockVertex bv in bl.BlockVertices )
					{
						// Only active super nodes with a limited minimum edge length are drawn.
						if ( bv.IsActive && bv.SuperNode && bv.MinEdgeLength < BlockingGlobals.PJ_UNLIMITED )
						{
							BlockVertexRenderItem bni = new BlockVertexRenderItem();
							bni.Vertex = bv;
							ColorHls color = ( ColorHls )BlockVertexDrawMethods.GetVertexColor( bv );
							// Almost unsaturated colors get a hue of 120 and otherwise saturation
							// is raised to 1; lightness then depends on the vertex dimension, for
							// example 0.6 for dimension 1 and 0.8 for dimension 3 or higher.
							if ( color.Saturation < 0.0001 )
								color.Hue = 120;
							else
								color.Saturation = 1;
							if ( bv.Dimension == 0 )
								color.Light = ( float )0.75;
							else if ( bv.Dimension == 1 )
								color.Light = ( float )0.6;
							else if ( bv.Dimension == 2 )
								color.Light = ( float )0.85;
							else
								color.Light = ( float )0.8;
							bni.Color = color.Color;
							blockVertices.Add( bni );
						}
					}
					if ( blockVertices.Count > 0 )
					{
						blockingItem.Vertices = blockVertices.ToArray();
						blockVertices.Clear();
					}

					foreach ( IBlockMaterial bmat in bl.BlockMaterials )
					{
						// Quality display is switched on if any visible active material has a
						// non-deleted body whose mesh is colored by something other than plain
						// color.
						if ( bmat.IsActive && IsBlockMaterialVisible( bmat, path, overrides ) )
						{
							foreach ( INominalBody body in bmat.Bodies )
							{
								if ( !body.IsDeleted && GraphicsSceneContext.GetBodyDisplay( ( IDesignBody )body ).TryGetActualBodyDisplay( out BodyDisplay display ) )
								{
                                    if ( display.melmedexMesh != null && display.melmedexMesh.coloringMode != 0 )
                                    {
										blockingItem.showQuality = true;
                                    }
                                }
							}
						}
					}

					// Graphics are ensured after all entity arrays are set, since the cage
					// graphics were disposed above.
					blockingItem.Display.EnsureGraphics();
					// The override check runs before counting, so the count reflects visibility
					// after CheckUpdate.
					blockingItem.CheckUpdate( overrides );
					if ( blockingItem.IsVisible )
					{
						visibleBlockingCnt++;
					}
				}
			}
		}

		/// <summary>
		/// When blocks are shown by body, a material is visible if at least one of its bodies is
		/// visible along the path; a material with no bodies is then hidden.
		/// </summary>
		internal static bool IsBlockMaterialVisible( IBlockMaterial blkMat, IComponent[] path,
			IHasVisualOverride overrides )
		{
			if ( BlockingVisibility.DisplayBlocksByBody )
			{
				foreach ( INominalBody body in blkMat.Bodies )
				{
					INominalBody full = Occurrence.GetEquivalentOccurrence( path, body );
					if ( AppearanceHelper.IsVisible( full, overrides ) )
					{
						return true;
					}
				}
				return false;
			}

			//always show block material when user dose not care body state
			return true;
		}
	}

	#endregion
}
