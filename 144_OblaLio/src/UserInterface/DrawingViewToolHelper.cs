using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using Color = System.Drawing.Color;
using Document = OblaLio.Document;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Helpers shared by the drawing view tools: choosing the model for a new view, checking view
	/// scaling, matching a named orientation and drawing previews.
	/// </summary>
	public static class DrawingViewToolHelper
	{
		/// <summary>
		/// True when either incubator option lets views reference models outside the sheet or more
		/// than one model.
		/// </summary>
		public static bool DrawingViewsToExternalOrMultipleModels
		{
			get
			{
				if ( IncubatorOptions.AllowMultimodelDrawings )
				{
					return true;
				}

				if ( IncubatorOptions.DrawingViewsToExternalModels )
				{
					return true;
				}

				return false;
			}
		}

		public static IPart DefaultGeneralViewRootPart( IInteractionWindow window )
		{
			return DefaultGeneralViewRootPart( window, true );
		}

		/// <summary>
		/// The loop body always returns on its first pass. When returnEmptyPart is false, a model
		/// the drawing view helper reports as empty is turned into null.
		/// </summary>
		public static IPart DefaultGeneralViewRootPart( IInteractionWindow window, bool returnEmptyPart )
		{
			while ( true )
			{
				// Cannot get a model from a null window.
				if ( window == null )
				{
					return null;
				}

				IPart rootPart = CurrentPartHelper.GetRootPartMaster( window );
				if ( rootPart == null )
				{
					// There isn't an active part. Try to get one from the sheet.
					IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet( window );
					if ( sheet != null && !sheet.IsDeleted )
					{
						// This just returns the first component, not all of them.
						rootPart = sheet.Parent.DefaultDesign.RootPart;
					}
				}

				if ( ( rootPart != null ) && !returnEmptyPart && DrawingViewHelper.IsEmptyModel( rootPart ) )
				{
					rootPart = null;
				}

				return rootPart;
			}
		}

		/// <summary>
		/// Rejects redline parts, unnamed parts, parts from another context unless external models
		/// are allowed, and, unless multimodel drawings are allowed, any part other than a root
		/// part master already on the sheet. With emptyOK false, a part with neither components nor
		/// geometry is also rejected.
		/// </summary>
		internal static bool IsCandidateRootPart( IDrawingSheet sheet, IPart rootPart, bool emptyOK )
		{
			rootPart = rootPart.GetMaster<IPart>();
			if ( rootPart == null )
			{
				return false;
			}

			// Don't allow redline parts.
			if ( rootPart is IRedlinePart )
			{
				return false;
			}

			// Don't allow anonymous parts.
			if ( string.IsNullOrEmpty( OblaLio.Part.GetPartName( rootPart, true ) ) )
			{
				return false;
			}

			// Don't allow external content unless allowed.
			if ( !IncubatorOptions.DrawingViewsToExternalModels && ( rootPart.Context != sheet.Context ) )
			{
				return false;
			}

			// Check for root part objects in the sheet.
			if ( !IncubatorOptions.AllowMultimodelDrawings )
			{
				// A sheet with no root part masters yet accepts any part here.
				foreach ( IPart master in sheet.RootPartMasters )
				{
					if ( master != rootPart )
					{
						return false;
					}
				}
			}

			if ( !emptyOK && !PartTypeHelper.PartHasComponents( rootPart ) && !PartTypeHelper.PartHasGeometry( rootPart ) )
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Yields the sheet context first, then the root part contexts in root part order. Yields
		/// nothing for a null sheet, and nothing runs until the sequence is enumerated.
		/// </summary>
		internal static IEnumerable<IEvalContext> WalkExistingRootPartMasterContexts( IDrawingSheet sheet )
		{
			// Grab the context of each part in the sheet.
			if ( sheet != null )
			{
				IEvalContext sheetContext = sheet.Context;
				LazyList<IEvalContext> rootPartsContexts = new LazyList<IEvalContext>();
				foreach ( IPart rootPart in sheet.RootPartMasters )
				{
					IEvalContext context = rootPart.Context;

					// If the context is configured, replace the context document with the source document.
					Document contextSourceDocument = context.Document as Document;
					if ( contextSourceDocument == null )
					{
						Configurations.ConfigurationDerivedDocument configurationDocument = context.Document as Configurations.ConfigurationDerivedDocument;
						if ( configurationDocument != null )
						{
							contextSourceDocument = configurationDocument.SourceDocument;
						}
					}

					// Find the configured contexts of the source document.
					Configurations.IConfigurationSection configSection = (Configurations.IConfigurationSection)DocManager.Instance
						.GetContext( contextSourceDocument ).GetRoot( OblaLio.Configurations.ConfigurationSection.DocSection );

					if ( configSection != null )
					{
						foreach ( Configurations.IConfiguration configuration in configSection.Configurations )
						{
							// The configuration the part was built from maps back to the source
							// document context; every other configuration maps to its derived
							// document.
							if ( context.SourceConfiguration == configuration )
							{
								rootPartsContexts.Add( DocManager.Instance.GetContext( contextSourceDocument ) );
							}
							else
							{
								rootPartsContexts.Add( configuration.DerivedDocument.Context );
							}
						}
					}

					// Add the part's own context if it is not the sheet's and not already listed.
					if ( context != sheetContext && ( !rootPartsContexts.Contains( context ) ) )
					{
						rootPartsContexts.Add( context );
					}
				}

				yield return sheetContext;

				// Now, grab the configured contexts and preserve the original order of the root parts.
				foreach ( IEvalContext context in rootPartsContexts )
				{
					yield return context;
				}
			}
		}

		/// <summary>
		/// True when the sheet has an auto-scaled view of the master of rootPart; false for a null
		/// sheet.
		/// </summary>
		internal static bool AnyUnscaledViewsOfModel( IDrawingSheet sheet, IPart rootPart )
		{
			if ( sheet == null )
			{
				return false;
			}

			rootPart = rootPart.GetMaster<IPart>();

			foreach ( IDrawingView view in sheet.Views )
			{
				if ( ( view.RootPartMaster == rootPart ) && ( view.Scaling.ScaleOption == ViewScaleOptions.AutoScale ) )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns the first view with Scaled option for the master of rootPart, searching visible
		/// views before blanked ones.
		/// </summary>
		internal static bool AnyScaledViewsOfModel( IDrawingSheet sheet, IPart rootPart, out IDrawingView scaledView )
		{
			if ( sheet == null )
			{
				return TryGetHelper.Failed( out scaledView );
			}

			rootPart = rootPart.GetMaster<IPart>();

			foreach ( IDrawingView view in sheet.VisibleThenBlankedViews )
			{
				if ( ( view.RootPartMaster == rootPart ) && ( view.Scaling.ScaleOption == ViewScaleOptions.Scaled ) )
				{
					scaledView = view;
					return true;
				}
			}

			return TryGetHelper.Failed( out scaledView );
		}

		/// <summary>
		/// Returns MatchedOrientationAndNamedView when a named view equals the preferred
		/// orientation, or when one looks along the same axis with X matching or reversed.
		/// Otherwise it returns MatchedOrientation with only orient set.
		/// </summary>
		internal static ViewMatch TryGetPreferredOrientationForNewView( IDrawingSheet sheet, IPart rootPart, IDrawingView viewToIgnore, out IEvalContext evalContext,
			out NamedProjectionView namedProjectionView, out Matrix orient )
		{
			if ( ( sheet == null ) || ( rootPart == null ) )
			{
				TryGetHelper.Failed( out evalContext, out namedProjectionView, out orient );
				return ViewMatch.None;
			}

			// Get the current orientation to use for the new view
			if ( !DrawingSheetFactory.TryGetPreferredOrientationForNewView( sheet, rootPart, viewToIgnore, out orient ) )
			{
				TryGetHelper.Failed( out evalContext, out namedProjectionView, out orient );
				return ViewMatch.None;
			}

			// Find the named view we will use for the new view.
			Matrix inverse = orient.Inverse;
			// We should only match named views whose context matches the root part from which the drawing view will be
			//	created. This method matches the context based on rootPart.
			NamedProjectionView bestView = null;
			int bestViewDegreesToFormalViewManhattanDistance = -1;
			foreach ( NamedProjectionView namedView in WindowViewHelper.GetNamedViews( rootPart, out evalContext ).Values )
			{
				Matrix namedViewTransform = namedView.GetProjection( evalContext ).RotationElement;

				// An exact match wins immediately, ahead of any approximate candidate.
				if ( namedViewTransform == orient )
				{
					namedProjectionView = namedView;
					return ViewMatch.MatchedOrientationAndNamedView;
				}

				// How close is the named view to the current orientation?
				int degreesToFormalViewApproximation;
				Matrix orientToformalViewAlignment = namedViewTransform * inverse;
				Direction drawingViewDirection = orientToformalViewAlignment * Direction.DirZ;
				// IsParallelTo also accepts a reversed Z. Among those views, an X that matches
				// scores 4 and beats a reversed X at 3. Any other X rotation is skipped.
				if ( drawingViewDirection.IsParallelTo( Direction.DirZ ) )
				{
					// Prefer a named view whose X axis matches, then one whose X axis is reversed.
					Direction xDir = orientToformalViewAlignment * Direction.DirX;
					if ( xDir == Direction.DirX )
					{
						degreesToFormalViewApproximation = 4;
					}
					else if ( xDir == -Direction.DirX )
					{
						degreesToFormalViewApproximation = 3;
					}
					else
					{
						continue;
					}

					// The strict comparison keeps the first view found at a given score.
					if ( bestView == null || degreesToFormalViewApproximation > bestViewDegreesToFormalViewManhattanDistance )
					{
						bestView = namedView;
						bestViewDegreesToFormalViewManhattanDistance = degreesToFormalViewApproximation;
					}
				}
			}

			if ( bestView != null )
			{
				namedProjectionView = bestView;
				return ViewMatch.MatchedOrientationAndNamedView;
			}
			else
			{
				evalContext = null;
				namedProjectionView = null;
				return ViewMatch.MatchedOrientation;
			}
		}

		/// <summary>
		/// Only views drawn in a non-shaded mode are added to the hardware drawn set for fast
		/// preview.
		/// </summary>
		internal static void StartFastPreview( IInteractionWindow window, IDrawingView view )
		{
			if ( window == null )
			{
				return;
			}

			DrawingScene scene = window.ActiveView as DrawingScene;
			if ( scene == null )
			{
				return;
			}

			if ( !OblaLio.Modeler.RenderingModeHelper.IsShadedMode( scene.EffectiveViewRenderingMode( view ) ) )
			{
				if ( ( scene != null ) && ( view != null ) && !view.IsDeleted )
				{
					scene.HardwareDrawnDrawingViews.Add( view );
				}
			}
		}

		/// <summary>
		/// Clears the hardware drawn set. Geometry is redrawn only when the set had entries, so a
		/// call with nothing started costs no update.
		/// </summary>
		internal static void FinishFastPreview( IInteractionWindow window )
		{
			if ( window == null )
			{
				return;
			}

			DrawingScene scene = window.ActiveView as DrawingScene;
			if ( scene == null )
			{
				return;
			}

			bool needsUpdate = ( scene.HardwareDrawnDrawingViews.Count > 0 );
			scene.HardwareDrawnDrawingViews.Clear();

			if ( needsUpdate )
			{
				window.UpdateScenes( UpdateSceneType.Geometry, true, false );
			}
		}

		public static void RenderBoundaryPolylinePreview( IGraphics render, Point3D[] polyline )
		{
			// A single point cannot form a segment, so null or one-point polylines draw nothing.
			if ( ( polyline != null ) && ( polyline.Length > 1 ) )
			{
				// Width 4 in black at alpha 60 out of 255, so the boundary shows faintly.
				render.DrawLines( new Point3D[][] { polyline }, 4f, Color.FromArgb( 60, Color.Black ) );
			}
		}

		public static void RenderViewAttachPoint( IGraphics render, Point3D point, double pixelSize, bool highLight )
		{
			// The radius is four pixels in model units; for pixelSize 0.5 it is 2.0. highLight
			// does not change the drawing.
			render.DrawSphere( point, pixelSize * 4.0, Color.Red, DepthBuffer.Portable, false, false, false );
		}
	}
}
