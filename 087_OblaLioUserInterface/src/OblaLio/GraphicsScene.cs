/*
 * Draws the scene's graphics primitives on Gx.Device and on a print surface: line chains with
 * appearances, polylines, points, a snap cursor cross, grid snap axes, filled planes and rectangle
 * outlines. Most methods follow one pattern: set the blend and depth states, keep the previous
 * values the setters return, draw through the CustomLine pen or a locked dynamic vertex buffer,
 * then put the saved states back. Where a colour is empty, several methods fall back to a sketch
 * colour derived from RubberBandColor. DrawLinesWithWeight sends its output either to the device
 * or, when printGraphics is set, to a GDI+ Graphics after projecting points to the screen.
 * Selection hit list helpers and the explicit IGraphics properties forward to the scene's own
 * members.
 */
using DxWrapper;
using OblaLio.Geometry;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Point = System.Drawing.Point;
using System.Drawing.Imaging;
using Size = System.Drawing.Size;

namespace OblaLio
{
	namespace UserInterface
	{
		public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
		{
			#region IGraphics

			public void DrawLines(
				ICollection<Point3D[]> lineChains,
				LineAppearance appear
			) {
				while ( true ) {
					// Hidden lines pass true as the first argument of Gx.DepthState, the slot the
					// other methods fill with their z-buffer flag.
					bool hidden = appear.DisplayStyle == OblaLio.DisplayStyle.Hidden;
					// The setters return the state they replace; both are restored after drawing,
					// in reverse order, so later drawing sees the caller's states.
					int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
					int depthState = Gx.Device.SetDepthState(Gx.DepthState(hidden, false));
					ICustomLine customLine = CustomLine;
					using ( new CustomLine.Pen(customLine, appear.Width, appear.Pattern, appear.PatternScale, false) ) {
						// Computed once for all chains; an empty appearance colour takes the dark
						// sketch colour from RubberBandColor.
						Color color = (appear.Color.IsEmpty ? GetSketchDarkColor(RubberBandColor, AdjustSketchColor) : appear.Color);
						foreach ( Point3D[] chain in lineChains ) {
							// Empty chains are skipped so the pen is never asked to draw zero
							// points.
							if ( chain.Length != 0 ) {
								customLine.Draw(ConvertPosition.ArrayToDirectX(chain), color);
							}
						}
					}
					Gx.Device.SetDepthState(depthState);
					Gx.Device.SetBlendState(blendState);
					return;
				}

			}
			#endregion

			#region IGraphicsPrinting
			public void DrawCursorCross(Point3D point, double endpoint, IPlane plane) {
				while (true) {
					// Snaps off the visible grid draw nothing unless ShowOffGridSnapCursor is on.
					if (!ShowOffGridSnapCursor && !IsPointOnVisibleGrid(point)) {
						return;
					}
					// Only the depth state is changed and restored here; the blend state is left
					// as the caller set it.
					int depthState = Gx.Device.SetDepthState(Device.DepthState0);
					Gx.Device.BeginThickLine(false, false, false);
					// Each arm reaches endpoint along the plane's axes: for point (0,0,0), DirX
					// (1,0,0) and endpoint 5 the horizontal stroke runs from (-5,0,0) to (5,0,0).
					Point3D     point2  = point - endpoint*plane.DirX;
					Point3D     point3  = point + endpoint*plane.DirX;
					Point3D     point4  = point - endpoint*plane.DirY;
					Point3D     point5  = point + endpoint*plane.DirY;
					// Each stroke is drawn twice, white with width -3.0 first and black with width
					// -2.0 second, so the black pass lies on top of the white one.
					Gx.Device.DrawThickLine( point2, point3, -3.0, Color.FromArgb(200, Color.White ) );
					Gx.Device.DrawThickLine( point4, point5, -3.0, Color.FromArgb(200, Color.White ) );
					Gx.Device.DrawThickLine( point2, point3, -2.0, Color.FromArgb(180, Color.Black ) );
					Gx.Device.DrawThickLine( point4, point5, -2.0, Color.FromArgb(180, Color.Black ) );
					Gx.Device.EndThickLine();
					Gx.Device.SetDepthState(depthState);
					return;
				}

			}

			public void DrawGridSnapAxes(Point3D point, IPlane plane) {
				while (true) {
					Direction dirX = plane.DirX;
					Direction dirY = plane.DirY;
					int blendState        = Gx.Device.SetBlendState( Device.BlendStateDoBlendDoWrite );
					int depthState       = Gx.Device.SetDepthState( Device.DepthState0 );
					// The viewport diagonal is the longest on-screen length, so axes extended by
					// it cross the whole view; for 300 by 400 pixels it is 500.
					double diagonal    = Math.Sqrt( (double)(Width*Width + Height*Height) );
					Point3D point2 = point;
					Project(ref point2);
					// A point 10 pixel sizes along each plane axis is projected with the snap
					// point, so the screen direction of each axis can be taken from the
					// difference.
					Point3D point3 = point + 10.0*this.pixelSize*dirX;
					Project(ref point3);
					Point3D point4 = point + 10.0*this.pixelSize*dirY;
					Project(ref point4);
					dirX = (point3 - point2).Direction;
					dirY = (point4 - point2).Direction;
					// The projected axes are stretched both ways from the projected snap point,
					// giving two lines through it whatever its place on screen.
					point3              = point2 + diagonal*dirX;
					Point3D point5 = point2 - diagonal*dirX;
					Point3D point6 = point2 + diagonal*dirY;
					Point3D point7 = point2 - diagonal*dirY;
					// Alpha 30 gives a faint tint of the grid line colour.
					int argb = Color.FromArgb(30, this.GridLineColor).ToArgb();
					GraphicsBufferTransformedColored dynamicTransformedColored = Gx.Device.DynamicTransformedColored;
					EffectHandle effectHandle = Gx.Device.SetProgram(Device.ShaderTransformedColored);
					Gx.Device.DynamicSmall.Lock( 4, dynamicTransformedColored );
					// The vertices are already in screen space, so z is 0 and the reciprocal w is
					// 1; vertices 0–1 and 2–3 form the two lines of the list.
					dynamicTransformedColored[0] = new CustomVertex.TransformedColored( (float)point3.X, (float)point3.Y, 0f, 1f, argb );
					dynamicTransformedColored[1] = new CustomVertex.TransformedColored( (float)point5.X, (float)point5.Y, 0f, 1f, argb );
					dynamicTransformedColored[2] = new CustomVertex.TransformedColored( (float)point6.X, (float)point6.Y, 0f, 1f, argb );
					dynamicTransformedColored[3] = new CustomVertex.TransformedColored( (float)point7.X, (float)point7.Y, 0f, 1f, argb );
					Gx.Device.DynamicSmall.Unlock();
					Gx.Device.BeginProgram();
					Gx.Device.SetVertexBuffer( 0, Gx.Device.DynamicSmall, 0, CustomVertex.TransformedColored.StrideSize );
					Gx.Device.DrawPrimitives( PrimitiveType.LineList, 0, 4 );
					Gx.Device.EndProgram();
					Gx.Device.SetProgram( effectHandle );
					Gx.Device.SetDepthState(depthState);
					Gx.Device.SetBlendState(blendState);
					return;
				}

			}

			public void DrawLine(
				IList<Point3D> points,
				float width,
				int pattern,
				float patternScale,
				Color color
			) {
				while ( true ) {
					// An empty list returns before any device state is touched.
					if ( points.Count == 0 ) {
						return;
					}

					int depthState = Gx.Device.SetDepthState( Device.DepthState0 );
					int blendState = Gx.Device.SetBlendState( Device.BlendStateDoBlendDoWrite );
					ICustomLine customLine = CustomLine;
					using ( new CustomLine.Pen( customLine, width, pattern, patternScale, false ) ) {
						// An empty colour falls back to the dark sketch colour; the parameter is
						// overwritten in place.
						color = ( color.IsEmpty ? GetSketchDarkColor( RubberBandColor, AdjustSketchColor ) : color );
						customLine.Draw( ConvertPosition.ArrayToDirectX( points ), color );
					}

					Gx.Device.SetBlendState( blendState );
					Gx.Device.SetDepthState( depthState );
					return;
				}

			}

			public void DrawLine(
				IList<Point3D> points,
				float width,
				Color color,
				bool useZBuffer = false
			) {
				while ( true ) {
					// Unlike the patterned overload, this one has no empty-list check and the
					// depth state follows useZBuffer.
					int depthState = Gx.Device.SetDepthState( Gx.DepthState( useZBuffer, false ) );
					int blendState = Gx.Device.SetBlendState( Device.BlendStateDoBlendDoWrite );
					ICustomLine customLine = CustomLine;
					// Pattern -1 with scale 1 is the same pen set-up this file uses for
					// non-construction lines.
					using ( new CustomLine.Pen( customLine, width, -1, 1f, false ) ) {
						color = ( color.IsEmpty ? GetSketchDarkColor( RubberBandColor, AdjustSketchColor ) : color );
						customLine.Draw( ConvertPosition.ArrayToDirectX( points ), color );
					}

					Gx.Device.SetBlendState( blendState );
					Gx.Device.SetDepthState( depthState );
					return;
				}

			}
			public void DrawLines(
				IList<Point3D> points,
				float width,
				Color color,
				bool useZBuffer
			)
			{
				while ( true )
				{
					int depthState = Gx.Device.SetDepthState( Gx.DepthState( useZBuffer, false ) );
					int blendState = Gx.Device.SetBlendState( Device.BlendStateDoBlendDoWrite );
					ICustomLine customLine = CustomLine;
					using ( new CustomLine.Pen( customLine, width, -1, 1f, false ) )
					{
						color = ( color.IsEmpty ? GetSketchDarkColor( RubberBandColor, AdjustSketchColor ) : color );

						var xyz = ConvertPosition.ArrayToDirectX( points );
						// Points are taken two at a time as separate segments, not as a chain: six
						// points draw segments 0–1, 2–3 and 4–5.
						for ( int i = 0; i < points.Count; i += 2 )
							customLine.Draw( xyz, i, 2, color );
					}

					Gx.Device.SetBlendState( blendState );
					Gx.Device.SetDepthState( depthState );
					return;
				}
			}
			
			public void DrawLines(
				IEnumerable<Point3D[]> lineChains,
				float width,
				Color color
			) {
				
				while ( true )
				{
					// Printing or widths above 1 go through the pen; thin screen lines are batched
					// into one line list instead. Neither branch sets the depth or blend state or
					// replaces an empty colour.
					if ( IsPrinting || width > 1f )
					{
						ICustomLine customLine = CustomLine;
						using ( new CustomLine.Pen( customLine, width, -1, 1f, false ) )
						{
							foreach ( Point3D[] chain in lineChains )
							{
								customLine.Draw( ConvertPosition.ArrayToDirectX( chain ), color );
							}
						}
					}
					else
					{
						int vertexCount = 0;
						GraphicsBufferPositionColored dynamicPositionColored = Gx.Device.DynamicPositionColored;
						EffectHandle effectHandle = Gx.Device.SetProgram( Device.ShaderPositionColored );
						Gx.Device.SetAlphaScale( 1f );
						// The dynamic buffer is locked for its full capacity and filled
						// incrementally; vertexCount is the next free slot.
						Gx.Device.Dynamic.Lock( Gx.Device.DynamicSize, dynamicPositionColored );
						Gx.Device.BeginProgram();
						foreach ( Point3D[] chain in lineChains )
						{
							// Each consecutive pair of points becomes one segment, so a chain of n
							// points writes 2(n−1) vertices (four points give six) and chains of
							// zero or one point write none.
							for ( int i = 0; i < chain.Length - 1; )
							{
								dynamicPositionColored[vertexCount++] = new CustomVertex.PositionColored( chain[i].X, chain[i].Y, chain[i].Z, color );
								i++;
								dynamicPositionColored[vertexCount++] = new CustomVertex.PositionColored( chain[i].X, chain[i].Y, chain[i].Z, color );
								// When the buffer is full, its contents are drawn and it is
								// relocked with the count restarted at zero, so any number of
								// chains fits.
								if ( vertexCount >= Gx.Device.DynamicSize )
								{
									Gx.Device.Dynamic.Unlock();
									Gx.Device.SetVertexBuffer( 0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize );
									Gx.Device.DrawPrimitives( PrimitiveType.LineList, 0, vertexCount );
									vertexCount = 0;
									Gx.Device.Dynamic.Lock( Gx.Device.DynamicSize, dynamicPositionColored );
								}
							}
						}
						// The last lock is always released, but a draw is issued only if vertices
						// remain after the final flush.
						Gx.Device.Dynamic.Unlock();
						if ( vertexCount > 0 )
						{
							Gx.Device.SetVertexBuffer( 0, Gx.Device.Dynamic, 0, CustomVertex.PositionColored.StrideSize );
							Gx.Device.DrawPrimitives( PrimitiveType.LineList, 0, vertexCount );
						}
						Gx.Device.EndProgram();
						Gx.Device.SetProgram( effectHandle );
					}
					return;
				}
			}

			/// <summary>
			/// This function is the same as DrawLines except that the screen space pattern is calculated from the running length of the polyline,i.e. it 
			/// will wrap around sections of polyline.
			/// </summary>
			public void DrawLines(
				IEnumerable<Point3D[]> lineChains,
				float width,
				int pattern,
				float patternScale,
				Color color
			) {
				while ( true ) {
					int depthState = Gx.Device.SetDepthState( Device.DepthState0 );
					int blendState = Gx.Device.SetBlendState( Device.BlendStateDoBlendDoWrite );
					ICustomLine customLine = CustomLine;
					// With a thick line batch already open and pattern -1, chains are appended to
					// that batch, and width and patternScale are not used.
					if ( Gx.Device.IsThickLinePending && pattern == -1 ) {
						foreach ( Point3D[] chain in lineChains ) {
							Gx.Device.DrawThickPolyLine( ConvertPosition.ArrayToDirectX( chain ), color );
						}
					} else {
						using ( new CustomLine.Pen(customLine, width, pattern, patternScale, false) ) {
							foreach ( Point3D[] chain in lineChains ) {
								customLine.Draw( ConvertPosition.ArrayToDirectX( chain ), color );
							}
						}
					}

					Gx.Device.SetBlendState( blendState );
					Gx.Device.SetDepthState( depthState );
					return;
				}

			}

			public void DrawPoints(
				IList<Point3D> points,
				double diameter,
				Color color
			) {
				while ( true ) {
					int depthState = Gx.Device.SetDepthState( Device.DepthState0 );
					int blendState = Gx.Device.SetBlendState( Device.BlendStateDoBlendDoWrite );
					// The first argument is the one DrawLinesWithWeight passes as roundCap, so
					// points are drawn in a batch begun with it set to true.
					Gx.Device.BeginThickLine( true, false, false );
					foreach ( Point3D point in points ) {
						Gx.Device.DrawThickPoint( point, diameter, color );
					}

					Gx.Device.EndThickLine();
					Gx.Device.SetBlendState( blendState );
					Gx.Device.SetDepthState( depthState );
					return;
				}

			}

			public void DrawScreenLine(
				Point3D[] points,
				LineAppearance appear
			) {
				while ( true ) {
					// An empty array returns before any state changes; the delegated overload
					// repeats the check.
					if ( points.Length == 0 ) {
						return;
					}

					bool hidden = appear.DisplayStyle == OblaLio.DisplayStyle.Hidden;
					int depthState = Gx.Device.SetDepthState( Gx.DepthState( hidden, false ) );
					int blendState = Gx.Device.SetBlendState( Device.BlendStateDoBlendDoWrite );
					// This wrapper only picks the depth state from the appearance's display style;
					// the pen work is done by the overload below.
					DrawScreenLine( points, appear.Width, appear.Pattern, appear.PatternScale, appear.Color );
					Gx.Device.SetBlendState( blendState );
					Gx.Device.SetDepthState( depthState );
					return;
				}

			}
			#endregion
			/// <summary>
			/// Takes X and Y of each point as screen coordinates and drops Z; the last Pen argument
			/// is true here and false in the model-space methods. No depth or blend state is
			/// changed.
			/// </summary>
			public void DrawScreenLine(
				Point3D[] points,
				float width,
				int pattern,
				float patternScale,
				Color color
			) {
				while ( true ) {
					if ( points.Length == 0 ) {
						return;
					}

					Vector2[] screenPoints = new Vector2[points.Length];
					for ( int i = 0; i < screenPoints.Length; i++ ) {
						screenPoints[i] = new Vector2( points[i].X, points[i].Y );
					}

					ICustomLine customLine = CustomLine;
					using ( new CustomLine.Pen( customLine, width, pattern, patternScale, true ) ) {
						customLine.Draw( screenPoints, color );
					}

					return;
				}

			}

			#region IPrinting
			public void DrawLinesWithWeight<TPoint3DArrayCollection>(
				IEnumerable<TPoint3DArrayCollection> lineChains,
				bool isCurve,
				bool isPeriodic,
				float width,
				float? secondaryWidth,
				float widthScale,
				Color color,
				bool roundCap
			) where TPoint3DArrayCollection : ICollection<Point3D[]> {
				while ( true ) {
					// Without a secondary width both alternating widths are the same.
					float secondWidth = ( secondaryWidth != null ? secondaryWidth.Value : width );
					// The width alternates per collection, not per chain: the first collection's
					// chains use width, the second's secondWidth, the third's width again.
					bool usePrimaryWidth = true;
					if ( printGraphics == null ) {
						// If a thick line batch is already open it is joined: only its round-cap
						// setting is swapped and restored afterwards, and the batch is left open
						// for its owner to end.
						bool ownsBatch = !Gx.Device.IsThickLinePending;
						bool oldRoundCap = false;
						if ( ownsBatch ) {
							Gx.Device.BeginThickLine( roundCap, false, false );
						} else {
							oldRoundCap = Gx.Device.SetThickLineRoundCap( roundCap );
						}

						foreach ( TPoint3DArrayCollection tpoint3DArrayCollection in lineChains ) {
							foreach ( Point3D[] points in tpoint3DArrayCollection ) {
								Gx.Device.DrawThickPolyLine( points, usePrimaryWidth ? ((double)width) : ((double)secondWidth), color );
							}
							usePrimaryWidth = !usePrimaryWidth;
						}

						if ( ownsBatch ) {
							Gx.Device.EndThickLine();
						} else {
							Gx.Device.SetThickLineRoundCap( oldRoundCap );
						}
					} else {
						// Print widths are scaled by widthScale and passed through GetPenWidth;
						// both GDI+ pens always get round caps, whatever roundCap says.
						float penWidth = GetPenWidth( width*widthScale );
						float penWidth2 = GetPenWidth( secondWidth*widthScale );
						using ( Pen pen = new Pen(color, penWidth) )
						{
							pen.EndCap = pen.StartCap = LineCap.Round;
							using ( Pen pen2 = new Pen(color, penWidth2) )
							{
								pen2.EndCap = pen2.StartCap = LineCap.Round;
							
								foreach ( TPoint3DArrayCollection tpoint3DArrayCollection2 in lineChains ) {
									foreach ( Point3D[] chain in tpoint3DArrayCollection2 ) {
										if ( chain.Length != 0 ) {
											// With curve printing enabled, curve chains of more
											// than two points may go out as curves;
											// PrintPolyAsCurve returning false falls through to
											// the polyline.
											if ( IncubatorOptions.PrintCurves && isCurve && chain.Length > 2 && this.PrintPolyAsCurve( chain, isPeriodic, usePrimaryWidth ? pen : pen2 ) ) {
												continue;
											}

											PointF[] surfacePoints = new PointF[chain.Length];
											for ( int j = 0; j < chain.Length; j++ ) {
												Point3D point = chain[j];
												// Project changes the point in place to screen
												// coordinates, and only X and Y are kept for GDI+.
												Project( ref point );
												surfacePoints[j] = new PointF( (float)point.X, (float)point.Y );
											}

											printGraphics.DrawLines( usePrimaryWidth ? pen : pen2, surfacePoints );
										}
									}
									usePrimaryWidth = !usePrimaryWidth;
								}
							}
						}
					}

					return;
				}

			}

			/// <summary>
			/// The form the line-style drawing calls with named weights: alpha scales the colour's alpha,
			/// widths are not scaled for print, and the caps are round.
			/// </summary>
			public void DrawLinesWithWeight<TPoint3DArrayCollection>(
				IEnumerable<TPoint3DArrayCollection> lineChains,
				bool isCurve = false,
				bool isPeriodic = false,
				float lineWeight = 1f,
				float? secondaryLineWeight = null,
				float alpha = 1f,
				Color color = default(Color)
			) where TPoint3DArrayCollection : ICollection<Point3D[]> {
				// The colour's alpha is scaled and truncated: alpha 200 with 0.5 becomes 100. A
				// result outside 0–255 makes Color.FromArgb throw, and the default colour has
				// alpha 0, so it draws transparent.
				Color drawColor = Color.FromArgb( (int)( color.A * alpha ), color );
				// Width scale is 1 and round caps are always requested.
				DrawLinesWithWeight( lineChains, isCurve, isPeriodic, lineWeight, secondaryLineWeight, 1f, drawColor, true );
			}
			#endregion

			public void HighLightLine(IList<Point3D> points, Color baseColor, RenderingType renderingType) {
				// The highlight is drawn in two passes from one HLS colour: a wide translucent
				// band at lightness 0.6, then a thin darker line on top.
				ColorHls colorHls = new ColorHls(baseColor);
				colorHls.Light = 0.6f;
				colorHls.Saturation = 0.75f;
				// Only the blend state is saved here; each DrawLine call sets and restores its own
				// depth state.
				int blendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
				if (renderingType == RenderingType.Wireframe) {
					// Wireframe uses an 8-pixel solid band, then a 1-pixel patterned line at
					// lightness 0.25.
					Color color = Color.FromArgb(120, (Color) colorHls);
					DrawLine(points, 8.0f, color, false);
					colorHls.Light = 0.25f;
					colorHls.Saturation = 0.875f;
					DrawLine(points, 1.0f, unchecked((int) 0xfcfcfcfc), 1.0f, (Color) colorHls);
				} else if (renderingType == RenderingType.Shaded) {
					// Shaded uses a 16-pixel band and the darkest core line, at lightness 0.125.
					Color color = Color.FromArgb(120, (Color) colorHls);
					DrawLine(points, 16.0f, -1, 1.0f, color);
					colorHls.Light = 0.125f;
					colorHls.Saturation = 0.875f;
					DrawLine(points, 1.0f, (Color) colorHls, false);
				} else if (renderingType == RenderingType.Xray) {
					// X-ray uses a narrower, more opaque patterned band (4 pixels, alpha 220) and
					// a solid core line.
					Color color = Color.FromArgb(220, (Color) colorHls);
					DrawLine(points, 4.0f, unchecked((int) 0xfcfcfcfc), 2.0f, color);
					colorHls.Light = 0.25f;
					colorHls.Saturation = 0.875f;
					DrawLine(points, 1.0f, (Color) colorHls, false);
				} else {
					Color color = Color.FromArgb(120, (Color) colorHls);
					DrawLine(points, 8.0f, -1, 1.0f, color);
					colorHls.Light = 0.125f;
					colorHls.Saturation = 0.875f;
					DrawLine(points, 1.0f, (Color) colorHls, false);
				}

				Gx.Device.SetBlendState(blendState);
				return;
			}

			#region IGraphics2D

			public void DrawPlane(IPlane plane, BoxUV planeExtent, Color color) {
				DrawPlane(plane, planeExtent, color, false);
			}

			public void DrawPlane(IPlane plane, BoxUV planeExtent, Color color, bool zBufferEnable) {
				while ( true ) {
					// A null plane or an empty extent draws nothing and leaves the device state
					// alone.
					if ( plane == null || planeExtent.IsEmpty ) {
						return;
					}

					int argb = color.ToArgb();
					int blendState = Gx.Device.SetBlendState( Device.BlendStateDoBlendDoWrite );
					int depthState = Gx.Device.SetDepthState( Gx.DepthState( zBufferEnable, false ) );
					GraphicsBufferPositionColored dynamicPositionColored = Gx.Device.DynamicPositionColored;
					Gx.Device.DynamicSmall.Lock( 4, dynamicPositionColored );
					// The corners are written (0,0), (0,1), (1,0), (1,1), which a triangle strip
					// turns into two triangles covering the rectangle; a round-the-edge order
					// would give two crossed triangles.
					dynamicPositionColored[0] = new CustomVertex.PositionColored( plane.Evaluate( planeExtent[0.0, 0.0] ).Point, argb );
					dynamicPositionColored[1] = new CustomVertex.PositionColored( plane.Evaluate( planeExtent[0.0, 1.0] ).Point, argb );
					dynamicPositionColored[2] = new CustomVertex.PositionColored( plane.Evaluate( planeExtent[1.0, 0.0] ).Point, argb );
					dynamicPositionColored[3] = new CustomVertex.PositionColored( plane.Evaluate( planeExtent[1.0, 1.0] ).Point, argb );
					Gx.Device.DynamicSmall.Unlock();
					EffectHandle effectHandle = Gx.Device.SetProgram( Device.ShaderPositionColored );
					Gx.Device.SetAlphaScale( 1f );
					Gx.Device.BeginProgram();
					Gx.Device.SetVertexBuffer( 0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionColored.StrideSize );
					Gx.Device.DrawPrimitives( PrimitiveType.TriangleStrip, 0, 4 );
					Gx.Device.EndProgram();
					Gx.Device.SetProgram( effectHandle );
					Gx.Device.SetBlendState(blendState);
					Gx.Device.SetDepthState(depthState);
					return;
				}

			}

			/// <summary>
			/// Draws the outline of the rectangle on the plane, with the depth state fixed to
			/// DepthState0 rather than chosen by a flag.
			/// </summary>
			public void DrawRectangle(IPlane plane, BoxUV rect, Color color) {
				while (true) {
					if (plane != null && !rect.IsEmpty) {
						int argb = color.ToArgb();
						// The first corner is computed once and used as both the first and the
						// fifth vertex, so the five-vertex line strip closes the loop.
						CustomVertex.PositionColored positionColored = ConvertPosition.ToPositionColored( plane.Evaluate( rect[0.0, 0.0] ).Point, argb );
						int blendState = Gx.Device.SetBlendState( Device.BlendStateDoBlendDoWrite );
						int depthState = Gx.Device.SetDepthState( Device.DepthState0 );
						GraphicsBufferPositionColored dynamicPositionColored = Gx.Device.DynamicPositionColored;
						Gx.Device.DynamicSmall.Lock( 5, dynamicPositionColored );
						dynamicPositionColored[0] = positionColored;
						// Corners go (0,0), (0,1), (1,1), (1,0) around the edge, so no side
						// crosses the rectangle.
						dynamicPositionColored[1] = ConvertPosition.ToPositionColored( plane.Evaluate( rect[0.0, 1.0] ).Point, argb );
						dynamicPositionColored[2] = ConvertPosition.ToPositionColored( plane.Evaluate( rect[1.0, 1.0] ).Point, argb );
						dynamicPositionColored[3] = ConvertPosition.ToPositionColored( plane.Evaluate( rect[1.0, 0.0] ).Point, argb );
						dynamicPositionColored[4] = positionColored;
						Gx.Device.DynamicSmall.Unlock();
						EffectHandle effectHandle = Gx.Device.SetProgram( Device.ShaderPositionColored );
						Gx.Device.SetAlphaScale( 1f );
						Gx.Device.BeginProgram();
						Gx.Device.SetVertexBuffer( 0, Gx.Device.DynamicSmall, 0, CustomVertex.PositionColored.StrideSize );
						Gx.Device.DrawPrimitives( PrimitiveType.LineStrip, 0, 5 );
						Gx.Device.EndProgram();
						Gx.Device.SetProgram( effectHandle );
						Gx.Device.SetBlendState(blendState);
						Gx.Device.SetDepthState(depthState);
					}

					return;
				}

			}
			public void DrawPolyline(Point3D[] points, bool isConstruction, Color color, float width) {
				while ( true ) {
					// Null or single-point input returns, since a polyline needs at least two
					// points.
					if ( points == null || points.Length < 2 ) {
						return;
					}

					ICustomLine customLine = CustomLine;
					int depthState = Gx.Device.SetDepthState( Device.DepthState0 );
					int blendState = Gx.Device.SetBlendState( Device.BlendStateDoBlendDoWrite );
					Vector3[] dxPoints = new Vector3[points.Length];
					for ( int i = 0; i < points.Length; i++ ) {
						dxPoints[i] = ConvertPosition.ToDirectX( points[i] );
					}

					if ( isConstruction ) {
						// Construction lines get a fixed pattern value at scale 3; others use the
						// solid set-up of pattern -1 and scale 1.
						using ( new CustomLine.Pen( customLine, width, 1600085855, 3f, false ) ) {
							customLine.Draw( dxPoints, color );
						}
					} else {
						using ( new CustomLine.Pen( customLine, width, -1, 1f, false ) ) {
							customLine.Draw( dxPoints, color );
						}
					}

					Gx.Device.SetDepthState( depthState );
					Gx.Device.SetBlendState( blendState );
					return;
				}

			}
			public void DrawPolyline(Point3D[] points, bool isConstruction, Color color, float width, bool zBufferEnable) {
				while ( true ) {
					if ( points == null || points.Length < 2 ) {
						return;
					}

					ICustomLine customLine = CustomLine;
					int depthState = Gx.Device.SetDepthState( Gx.DepthState( zBufferEnable, false ) );
					int blendState = Gx.Device.SetBlendState( Device.BlendStateDoBlendDoWrite );
					// Besides the z-buffer depth state, the scene's depth buffer mode is set to
					// Always for the draw, and the previous mode is restored first, before the
					// blend and depth states.
					DepthBuffer depthBuffer = SetDepthBuffer( DepthBuffer.Always );
					Vector3[] dxPoints = new Vector3[points.Length];
					for ( int i = 0; i < points.Length; i++ ) {
						dxPoints[i] = ConvertPosition.ToDirectX( points[i] );
					}

					if ( isConstruction ) {
						using ( new CustomLine.Pen( customLine, width, 1600085855, 3f, false ) ) {
							customLine.Draw( dxPoints, color );
						}
					} else {
						using ( new CustomLine.Pen( customLine, width, -1, 1f, false ) ) {
							customLine.Draw( dxPoints, color );
						}
					}

					SetDepthBuffer( depthBuffer );
					Gx.Device.SetBlendState( blendState );
					Gx.Device.SetDepthState( depthState );
					return;
				}

			}

			#endregion

			/// <summary>
			/// Gets the default selection hit list params with the overrides from this scene.
			/// </summary>
			/// <returns>Selection hit list parameters</returns>
			public SelectionHitListParams GetDefaultSelectionHitListParams() {
				// The third argument is always true; the other two come from the scene's
				// properties.
				return new SelectionHitListParams( ShouldSelectSectionEdges, CanSelect3DGeometry, true);
			}

			public IEnumerable<IEvaluation> GetSelectionHitList( Point3D modelSpacePoint ) {
				// The hits of the scene's own hit test for a cursor at the point's place on the
				// screen, with the default parameters. A null list gives an empty array.
				Point3D screenPoint = modelSpacePoint;
				// The model point is projected in place to screen coordinates, and the cursor ray
				// is built from its X and Y.
				Project( ref screenPoint );
				SelectionHitList selectionHitList = GetSelectionHitList( new CursorRay( this, screenPoint.X, screenPoint.Y, true ), GetDefaultSelectionHitListParams() );
				// A null hit list gives an empty array, so callers always get a sequence.
				if ( selectionHitList == null ) {
					return new IEvaluation[0];
				}
				// Hits without a target evaluation are dropped, and the result is built into a
				// list at once.
				return (from hit in selectionHitList
					where hit.TargetEvaluation != null
					select hit.TargetEvaluation).ToList<IEvaluation>();
			}

			#region IGraphics
			int IGraphics.Width
			{
				get { return Width; }
			}
			
			int IGraphics.Height
			{
				get { return Height; }
			}

			public bool ShowCrossSections
			{
				get { return ActuallyShowBodyCrossSections; }
			}

			public IGraphics OriginalScene
			{
				// The scene is its own original, so code unwrapping an IGraphics wrapper ends
				// here.
				get { return this; }
			}

			IHasVisualOverride IGraphics.VisualOverrides
			{
				get { return VisualOverrides; }
			}
			#endregion

			/// <summary>
			/// Whether or not line weights should be used.
			/// </summary>
			public bool IsLineWeightEnabled
			{
				get
				{
					while ( true )
					{
						// && binds tighter than ||, so this is true when printing, in the image
						// print pass, or when the host enables line weights and its rendering mode
						// is not wireframe; a shaded host with weights off gives false.
						return IsPrinting || printPass == PrintPass.Image || HostWindow.IsLineWeightEnabled && HostWindow.RenderingMode != ((OblaLio.ExtensibleEnum<RenderingMode>)RenderingMode.Wireframe);
					}
				}
			}
		}
	}
}
