/*
 * Renders the scene onto a printed or previewed page, either as vector drawing passes with an
 * embedded shaded raster, or as one snapshot bitmap. PrintPage converts the page settings into
 * point coordinates and sizes a canvas inside the margins. It derives the zoom and print scale
 * with AdjustZoom, centres the camera in the margined area and runs the render passes. Shaded
 * surfaces are rasterized offscreen by PrintShadedInternal, tile by tile at a resolution chosen by
 * GetImageMetric, and placed by PrintShadedImage using the canvas size and offset fields that
 * PrintPage sets first. Scene state changed for printing is restored in PrintPage's finally block.
 */
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;

using ICurve = OblaLio.Geometry.ICurve;
using IDesignScene = OblaLio.UserInterface.IDesignScene;
using ISpline = OblaLio.Geometry.ISpline;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;

namespace OblaLio.UserInterface
{
#pragma warning disable 0618
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
	{
		/// <summary>
		/// Returns false without drawing when the shared graphics device is shut, or when any step
		/// throws, in which case the exception message goes to the trace output. Otherwise returns
		/// true after BeginPage and EndPage have been issued on the given graphics.
		/// </summary>
		internal bool PrintPage(IGraphics2D graphics, IPageSettings ps, ShadedQuality shadedQuality)
		{
			bool ret = true;

			if (GraphicsScene.graphicsDevice.IsShut)
				return false;

			float top, left, right, bottom;
			// The window corners are taken back to world space now, before any print-time zoom or
			// camera change. Projecting them again later shows where the on-screen view lands on
			// the page.
			Point3D pt = new Point3D(0, 0, 0);
			Point3D pb = new Point3D(Width, Height, 0);
			Unproject(ref pt);
			Unproject(ref pb);

			// Kept so the finally block and the extents case can put the view's projection back
			// after printing altered it.
			Matrix trans = Projection;
			bool resetSizes = false;

			EnsureSceneBoxAndMatrices();
			SetSelected(HostWindow.Selected);

			using (IGraphicsSuspended suspend = Session.Current.SuspendGraphics())
			{
				try
				{
					// The Print flag stays set for the whole page and is cleared in the finally
					// block.
					paintNature |= PaintNature.Print;
					{
						// Page settings are in hundredths of an inch and the page unit is points,
						// so multiplying by 0.72 converts them; a width of 850 becomes 612 points.
						// Inches per meter times 72 turns scene meters into points, and the
						// millimetre constant gives a 1 mm allowance.
						const double kCoordScale = 72.0 / 100.0;
						const double kInchesPerMeter = 39.3700787;
						const double kInchesPerMillimeter = 0.03937007874015748;

						printGraphics = graphics;
						if (IsPrintPreview)
						{
							printGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
						}
						printGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
						printGraphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
						printGraphics.PageUnit = GraphicsUnit.Point;
						printGraphics.BeginPage(ps);

						double printableWidth, printableHeight, aw, ah, lb, tb, rb, bb, hlb, htb, hrb, hbb, il, it, ir, ib;
						RectangleF printableArea = ps.PrintableArea;
						PaperSize paperSize = ps.PaperSize;
						// Landscape swaps the axes of the printable area and the paper, so all
						// following arithmetic runs in the rotated page frame.
						if (ps.Landscape)
						{
							printableArea = new RectangleF(printableArea.Top, printableArea.Left, printableArea.Height, printableArea.Width);
							paperSize = new PaperSize(paperSize.PaperName, paperSize.Height, paperSize.Width);
						}
						float hardMarginX = ps.HardMarginX;
						float hardMarginY = ps.HardMarginY;
						Margins margins = ps.Margins;

						// aw and ah start as the full printable area and are reduced below to the
						// area inside the margins.
						aw = printableWidth = printableArea.Width * kCoordScale;
						ah = printableHeight = printableArea.Height * kCoordScale;

						// Page margins
						lb = margins.Left * kCoordScale;
						tb = margins.Top * kCoordScale;
						rb = margins.Right * kCoordScale;
						bb = margins.Bottom * kCoordScale;

						// Hard (unprintable) borders
						hlb = hardMarginX * kCoordScale;
						htb = hardMarginY * kCoordScale;
						// The right and bottom unprintable strips are what remains of the paper
						// after the printable area and the left or top hard margin.
						hrb = (paperSize.Width - printableArea.Width - hardMarginX) * kCoordScale;
						hbb = (paperSize.Height - printableArea.Height - hardMarginY) * kCoordScale;

						// Margins count from the paper edge while drawing coordinates start at the
						// printable area, so each inset is the margin minus the hard border,
						// clamped to zero. A margin of 100 with a hard margin of 25 gives 72 minus
						// 18, so il is 54 points.
						il = lb - hlb;
						if (il < 0)
							il = 0.0;
						ir = rb - hrb;
						if (ir < 0)
							ir = 0.0;
						it = tb - htb;
						if (it < 0)
							it = 0.0;
						ib = bb - hbb;
						if (ib < 0)
							ib = 0.0;

						// These four values bound the margined area in page coordinates and are
						// used for clipping, watermark placement and the preview rulers.
						float xstart_scale = (float)il;
						float ystart_scale = (float)it;
						float xend_scale = (float)(aw - ir);
						float yend_scale = (float)(ah - ib);

						aw -= il + ir;
						ah -= it + ib;

						// Built over the print graphics assigned above, so it must follow that
						// assignment.
						customPrintLine = new CustomPrintLine(printGraphics, this);

						Box printableSceneBox;
						double width, height;
						{
							// In Scene mode the box is the visible window, built from two opposite
							// screen corners taken back into world space through the inverted
							// world-to-screen transform. Otherwise it is the scene's bounding box,
							// rotated by the view for design scenes.
							if (GraphicsSceneContext.PrintContent == PrintContent.Scene)
							{
								// Print what the user sees.
								Transform4 itrans = WorldToScreen(Projection.ScaleElement);
								itrans.Invert();
								printableSceneBox = Box.Empty;

								Point3D pt1 = new Point3D(this.Width, 0, 0);
								UnProject(ref pt1, itrans);
								printableSceneBox += pt1;
								pt1 = new Point3D(0, this.Height, 0);
								UnProject(ref pt1, itrans);
								printableSceneBox += pt1;
							}
							else
							{
								printableSceneBox = GetSceneBox((this is IDesignScene) ? Projection.RotationElement : Matrix.Identity);
							}
							// Box size in meters becomes points: at scale 1, one meter is 39.37
							// inches, or about 2834.6 points.
							width = printableSceneBox.Size.X * kInchesPerMeter * kCoordScale * 100;
							height = printableSceneBox.Size.Y * kInchesPerMeter * kCoordScale * 100;
						}

						if (GraphicsSceneContext.PrintScale.IsScaleToFit)
						{
							// Scale-to-fit fills the margined area less about 2.83 points, which
							// is one millimetre.
							canvasWidth = aw - kInchesPerMillimeter * kCoordScale * 100;
							canvasHeight = ah - kInchesPerMillimeter * kCoordScale * 100;
						}
						else
						{
							// Print at the desired scale.
							canvasWidth = width;
							canvasHeight = height;
						}

						if (canvasWidth > 0 && canvasHeight > 0)
						{
							double imageWidth, imageHeight;
							// Normalized aspect with the shorter side set to 1: a 500 by 250
							// canvas gives 2 by 1, and a square canvas gives 1 by 1.
							imageWidth = (canvasWidth < canvasHeight) ? 1 : ((double)canvasWidth / canvasHeight);
							imageHeight = (canvasHeight < canvasWidth) ? 1 : ((double)canvasHeight / canvasWidth);

							if (GraphicsSceneContext.PrintContent == PrintContent.Scene)
							{
								// Scales the view to fit within the page.
								SetZoom(zoom * AdjustZoom(normalizedWidth, normalizedHeight, imageWidth, imageHeight));
							}

							// AdjustZoom returns source over destination along the limiting axis,
							// so printScale is page size per model size. A 2000 by 1000 model box
							// on a 500 by 400 canvas is width-limited, which gives 4 and a print
							// scale of 0.25.
							double printScale = 1 / AdjustZoom(width, height, canvasWidth, canvasHeight);

							// In scale-to-fit the computed scale is reported to the context and to
							// any OnCalcPrintScale subscriber. With a fixed scale, the canvas is
							// instead multiplied by that scale.
							if (GraphicsSceneContext.PrintScale.IsScaleToFit)
							{
								// Update what the scale is.
								GraphicsSceneContext.UpdatePrintScale(printScale);

								if (OnCalcPrintScale != null)
								{
									var args = new CalcPrintScaleEvent(printScale);
									OnCalcPrintScale(this, args);
								}
							}
							else
							{
								canvasWidth *= GraphicsSceneContext.PrintScale.Scale;
								canvasHeight *= GraphicsSceneContext.PrintScale.Scale;
							}

							// The normalized aspect now follows the print canvas, so the next
							// AdjustZoom in the restore step compares against it.
							normalizedWidth = imageWidth;
							normalizedHeight = imageHeight;

							// Extents mode swaps in a projection zoomed to the scene extents, and
							// resetSizes tells the vector path to undo it after drawing.
							if (GraphicsSceneContext.PrintContent == PrintContent.Extents)
							{
								Matrix newProjection = GetZoomExtentsProjection(Projection, false, false);
								SetProjection(newProjection);
								resetSizes = true;
							}

							// pageEnd is the far corner of the margined area, so half of
							// viewOffset centres the canvas there. The offset works out to il plus
							// half the unused width; when the canvas equals aw it is exactly il.
							Point3D pageEnd = new Point3D(il + (printableWidth - ir), it + (printableHeight - ib), 0);
							Vector viewOffset = pageEnd - new Point3D(canvasWidth, canvasHeight, 0);
							// The default clip is the margined area, and Scene mode narrows it
							// below.
							RectangleF clip = new RectangleF(xstart_scale, ystart_scale, xend_scale - xstart_scale, yend_scale - ystart_scale);

							if (GraphicsSceneContext.PrintAsImage == PrintAsImage.Yes)
							{
								Size imageSize, tileSize;
								Point tileCount;
								GetImageMetric(shadedQuality, out imageSize, out tileSize, out tileCount);

								// Print via a snapshot image.
								IGraphics2D graphics2d = printGraphics;
								// The canvas size is saved around the snapshot and put back
								// afterwards, so the image is placed with the page values whatever
								// the capture leaves in these fields. For the duration of the
								// capture, printGraphics is cleared and printPass is set to Image.
								double canvasW = canvasWidth;
								double canvasH = canvasHeight;

								printGraphics = null;
								printPass = PrintPass.Image;

								Bitmap image = CreateSnapshot(false, false, false, true, imageSize, null, -1f, false, false, true);

								printPass = PrintPass.None;
								printGraphics = graphics2d;
								canvasWidth = canvasW;
								canvasHeight = canvasH;

								// Half the view offset gives the canvas origin on the page that
								// PrintShadedImage uses.
								canvasOffsetX = viewOffset.X * 0.5;
								canvasOffsetY = viewOffset.Y * 0.5;

								if (GraphicsSceneContext.PrintContent == PrintContent.Scene)
								{
									// The camera takes the offset as a fraction of the canvas with
									// Y negated. The saved window corners are then projected again
									// to find where the on-screen view now lies on the page.
									viewOffset = new Vector(viewOffset.X / canvasWidth, -viewOffset.Y / canvasHeight, viewOffset.Z);
									SetupCameraInternal(viewOffset);

									Project(ref pt); // Get the visible area
									Project(ref pb);
									top = (float)pt.Y;
									left = (float)pt.X;
									right = (float)pb.X;
									bottom = (float)pb.Y;

									// Limit to the printable area.
									if (left < xstart_scale)
										left = xstart_scale;
									if (right > xend_scale)
										right = xend_scale;
									if (top < ystart_scale)
										top = ystart_scale;
									if (bottom > yend_scale)
										bottom = yend_scale;

									// The clip keeps only the part of the window that falls inside
									// the margins.
									clip = new RectangleF(left, top, right - left, bottom - top);
								}
								printGraphics.SetClip(clip);
								// The snapshot is stretched over the whole canvas from the canvas
								// offset, then disposed because it was created for this page
								// alone.
								PrintShadedImage(image, 0, 0, imageSize.Width, imageSize.Height);
								image.Dispose();
							}
							else // Vector drawing.
							{
								// Same centring and camera setup as the image path, done before
								// any rendering so every pass below shares it.
								canvasOffsetX = viewOffset.X * 0.5;
								canvasOffsetY = viewOffset.Y * 0.5;
								viewOffset = new Vector(viewOffset.X / canvasWidth, -viewOffset.Y / canvasHeight, viewOffset.Z);
								SetupCameraInternal(viewOffset);

								// crop to visible area
								if (GraphicsSceneContext.PrintContent == PrintContent.Scene)
								{
									Project(ref pt); // Get the visible area
									Project(ref pb);
									top = (float)pt.Y;
									left = (float)pt.X;
									right = (float)pb.X;
									bottom = (float)pb.Y;

									// Limit to the printable area.
									if (left < xstart_scale)
										left = xstart_scale;
									if (right > xend_scale)
										right = xend_scale;
									if (top < ystart_scale)
										top = ystart_scale;
									if (bottom > yend_scale)
										bottom = yend_scale;

									clip = new RectangleF(left, top, right - left, bottom - top);
								}
								printGraphics.SetClip(clip);

								// Passes run in a fixed order, so later layers draw over earlier
								// ones. The shaded raster goes after the background and before the
								// bodies, and the window cross-section is drawn only when the host
								// shows a section.
								printPass = PrintPass.Vector;
								GraphicsSceneContext.PaintInternal = true;
								Render(RenderPasses.Background);
								PrintShadedInternal(viewOffset, shadedQuality);
								Render(RenderPasses.Bodies);
								Render(RenderPasses.Datums);
								Render(RenderPasses.Sketches);
								if (((IHasSectionSiteReadOnly)HostWindow).ShowSection)
								{
									Render(RenderPasses.WindowCrossSection);
								}
								Render(RenderPasses.ExplicitCrossSection);
								Render(RenderPasses.ViewCrossSections);
								Render(RenderPasses.Foreground);
								// After an extents print, the canvas, zoom and aspect go back to
								// the margined area. The saved projection is then restored with a
								// zero camera offset before the watermark is drawn.
								if (resetSizes)
								{
									canvasWidth = aw;
									canvasHeight = ah;
									imageWidth = (canvasWidth < canvasHeight) ? 1 : ((double)canvasWidth / canvasHeight);
									imageHeight = (canvasHeight < canvasWidth) ? 1 : ((double)canvasHeight / canvasWidth);

									SetZoom(zoom * AdjustZoom(normalizedWidth, normalizedHeight, imageWidth, imageHeight));
									normalizedWidth = imageWidth;
									normalizedHeight = imageHeight;
									SetProjection(trans);
									SetupCameraInternal(Vector.Zero);
								}
                                if (GraphicsSceneContext.PrintContent == PrintContent.Scene)
                                {
                                    // Restore the desired clip that was necessary before.
                                    clip = new RectangleF(xstart_scale, ystart_scale, xend_scale - xstart_scale, yend_scale - ystart_scale);
                                    printGraphics.SetClip(clip);
                                }
                            }

							// The watermark or logo is laid out against the margined area, not the
							// print canvas, with its own normalized aspect and an offset at the
							// margin corner. It is skipped when the margins leave no room.
							canvasWidth = xend_scale - xstart_scale;
							canvasHeight = yend_scale - ystart_scale;
							if (canvasWidth > 0 && canvasHeight > 0)
							{
								normalizedWidth = (canvasWidth < canvasHeight) ? 1 : ((double)canvasWidth / canvasHeight);
								normalizedHeight = (canvasHeight < canvasWidth) ? 1 : ((double)canvasHeight / canvasWidth);

								Vector offset = new Vector(xstart_scale, ystart_scale, 0);
								DrawWaterMarkOrLogo(offset);
							}
							// Clip and smoothing are reset so the preview outlines below can draw
							// anywhere on the page.
							printGraphics.ResetClip();

							printGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

							if (IsPrintPreview)
							{
								// Preview only: a light gray rectangle marks the margins and a red
								// one the printable-area edge. Each uses a zero-width pen, which
								// draws one device pixel wide.
								if (GraphicsSceneContext.ShowPrintMargin)
								{
									using (Pen pen = new Pen(Color.LightGray, 0))
									{
										// Draw a ruler outlining the margins.
										top = (float)it;
										left = (float)il;
										right = (float)(printableWidth - ir);
										bottom = (float)(printableHeight - ib);

										printGraphics.DrawLine(pen, left, top, right, top);
										printGraphics.DrawLine(pen, left, top, left, bottom);
										printGraphics.DrawLine(pen, left, bottom, right, bottom);
										printGraphics.DrawLine(pen, right, top, right, bottom);
									}
								}

								// Draw a red line around the printable area.
								if (GraphicsSceneContext.OutlinePrintableArea)
								{
									using (Pen pen = new Pen(Color.Red, 0))
									{
										top = 0;
										left = 0;
										right = (float)printableWidth;
										bottom = (float)printableHeight;

										printGraphics.DrawLine(pen, left, top, right, top);
										printGraphics.DrawLine(pen, right, top, right, bottom);
										printGraphics.DrawLine(pen, right, bottom, left, bottom);
										printGraphics.DrawLine(pen, left, bottom, left, top);
									}
								}
							}
						}

						printGraphics.EndPage();
					}
				}
				catch (Exception e)
				{
					// Any failure during the page is caught here and reported only through the
					// return value and the trace message.
					ret = false;
					Trace.WriteLine(e.Message);
				}
				finally
				{
					// Runs on success and failure alike and undoes the print-time changes: the
					// Print flag, offscreen drawing, device resources, the print graphics, the
					// view size, the saved projection and camera, and the pass and paint flags. It
					// also forces a full redraw.
					paintNature &= ~PaintNature.Print;
					drawOffScreen = false;

					DeleteGxResources();
					printGraphics = null;
					NormalizeViewSize(Width, Height);

					SetProjection(trans);
					SetupCameraInternal(Vector.Zero);

					redrawAll = true;
					printPass = PrintPass.None;
					GraphicsSceneContext.PaintInternal = false;
					selected = null;
				}
			}
			return ret;
		}

		/// <summary>
		/// Print the shaded surfaces of the model using image tiles.
		/// </summary>
		/// <param name="viewOffset">The same as the viewOffset parameter for SetupCameraInternal.</param>
		/// <param name="shadedQuality">The quality level of the shaded image when it is printed.</param>
		private void PrintShadedInternal(Vector viewOffset, ShadedQuality shadedQuality)
		{
			// The shaded model is captured offscreen in tiles, so that a high print resolution does not have to be
			// rendered in one pass. Each tile that received pixels is copied into one image, which is then printed.

			// Have to save and restore state.
			for (; ; )
			{
				// Declared outside the try so the finally block can dispose it.
				OcclusionQuery query = null;
				try
				{
					printPass = PrintPass.Shaded;

					Size imageSize, tileSize;
					Point tileCount;
					// Tiles are rendered at the tile size, and the returned factor scales the
					// projection.
					double pixelScale = GetImageMetric(shadedQuality, out imageSize, out tileSize, out tileCount);
					viewRect = new Rectangle(0, 0, tileSize.Width, tileSize.Height);
					drawOffScreen = true;

					bool imageModePerspective = this.hostWindow.IsShadedEnhanced;
					// panAdjust centres the tile grid over the image when the tiles overhang it.
					// Three 2048 tiles over a 5000 pixel width overhang by 1144, so every tile
					// shifts left by 572.
					int panAdjustX = (tileSize.Width * tileCount.X - imageSize.Width) / 2;
					int panAdjustY = (tileSize.Height * tileCount.Y - imageSize.Height) / 2;

					// Capture state.
					DeleteGxResources();
					UpdateGxResources(viewRect);

					// Each field the tile loop rewrites is copied here and written back after the
					// loop.
					int savBackgroundAlpha = backgroundAlpha;
					double savPixelSize = pixelSize;
					Transform4 savTransProj = this.transProj;
					Transform4 savTransViewProj = this.transViewProj;
					Transform4 savTransViewProjInv = this.transViewProjInv;
					Transform4 savTransViewProjInvRead = this.transViewProjInv;
					Transform4 savTransViewProjScreen = this.transViewProjScreen;
					double savNormalizedWidth = normalizedWidth;
					double savNormalizedHeight = normalizedHeight;

					// While rendering offscreen, the aspect follows the tile rather than the
					// canvas.
					normalizedWidth = (tileSize.Width < tileSize.Height) ? 1 : ((double)tileSize.Width / tileSize.Height);
					normalizedHeight = (tileSize.Height < tileSize.Width) ? 1 : ((double)tileSize.Height / tileSize.Width);

					SetupCameraInternal(Vector.Zero);
					SetupRenderMatrices();

					backgroundAlpha = 0; // No background for the shaded section.
					query = Gx.Device.CreateOcclusionQuery();

					PixelFormat pixelFormat = PixelFormat.Format32bppArgb;
					//use this proper format to avoid stride since we wrote code with the assumption
					//that the buffer has align stride (that's how surfaces are aligned normally)
					DxWrapper.Format snapshotFormat = Gx.Device.ColorFormat;
					using (var printImage = new Bitmap(imageSize.Width, imageSize.Height, pixelFormat))
					{
						using (System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage(printImage))
						{
							// SourceCopy writes the tile pixels, alpha included, instead of
							// blending them onto the image.
							gr.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;

							// A plain offscreen surface, a render-target texture and the texture's
							// top surface form the readback chain. Colour is copied to the texture
							// surface, then to the plain surface, which is locked for reading.
							using (Surface surface = Gx.Device.CreateOffscreenPlainSurface(tileSize.Width, tileSize.Height, snapshotFormat))
							{
								using (Texture texture = Gx.Device.CreateTexture(tileSize.Width, tileSize.Height, 1, DxWrapper.Usage.RenderTarget, snapshotFormat))
								{
									using (Surface surfaceCopy = texture.GetSurfaceLevel(0))
									{
										// The projection is scaled in x and y by the factor from
										// GetImageMetric. That factor is 1 for a single tile and
										// otherwise the smaller image-to-tile ratio.
										Transform4 projectionMatrix = this.transProj;
										projectionMatrix.A00 *= pixelScale;
										projectionMatrix.A11 *= pixelScale;

										int captureWidth = tileSize.Width;
										int captureHeight = tileSize.Height;
										int reducedWidth = 0;
										int reducedHeight = 0;
										int startX = 0;
										int startY = 0;
										double offsetX = 1;
										double offsetY = 1;
										// In enhanced shaded mode only the central half of each
										// tile is kept. The capture size is halved, a quarter-tile
										// margin is skipped on the source side, and the tile steps
										// are halved to match the doubled tile count from
										// GetImageMetric. With 2048 pixel tiles, 1024 pixels are
										// taken, from 512 to 1536.
										if (imageModePerspective)
										{
											if (tileCount.X == 1)
											{
												offsetX = 1;
												reducedWidth = 0;
												startX = 0;
											}
											else
											{
												offsetX = 0.5;
												captureWidth /= 2;
												reducedWidth = captureWidth / 2;
												// startX places the capture at the image centre, and
												// with an even tile count it moves back by the
												// skipped margin.
												startX = tileCount.X / 2 * captureWidth;
												if ((tileCount.X % 2) == 0)
													startX -= reducedWidth;
											}
											if (tileCount.Y == 1)
											{
												offsetY = 1;
												reducedHeight = 0;
												startY = 0;
											}
											else
											{
												offsetY = 0.5;
												captureHeight /= 2;
												reducedHeight = captureHeight / 2;
												startY = tileCount.Y / 2 * captureHeight;
												if ((tileCount.Y % 2) == 0)
													startY -= reducedHeight;
											}
										}
										SetupRenderMatrices();

										for (int x = 0; x < tileCount.X; ++x)
										{
											// Tile offsets are in projection space, where the view
											// spans 2 units, so each step moves one full view. For
											// three tiles, x gives offsets 2, 0 and -2, and y
											// gives -2, 0 and 2.
											double tileOffsetX = (tileCount.X - 1 - x * 2) * offsetX;
											for (int y = 0; y < tileCount.Y; ++y)
											{
												double tileOffsetY = (y * 2 - tileCount.Y + 1) * offsetY;
												Transform4 centerOffset = new Transform4(tileOffsetX, tileOffsetY, 0);
												// The translation is applied after the scaled
												// projection. The inverse, the view-projection
												// product and the pixel size are recomputed for
												// every tile.
												transProj = projectionMatrix * centerOffset;
												transProjInv = transProj;
												transProjInv.Invert();

												TransformViewProj = transView * transProj;
												pixelSize = GetPixelSizeAtOrigin();

												if (GraphicsSceneContext.SpecialResultsActive && SceneIndex == 1)
												{
													GraphicsSceneContext.SpecialResultsProxy.OnCameraChanged(this);
												}
                                                redrawAll = true;
												// Each tile is cleared and drawn into the offscreen
												// surface, while an occlusion query counts the
												// pixels that PrintShaded writes.
												if (BeginScene(true))
												{
													mainDepthBuffer = mainDepthBuffer1;
													Gx.Device.SetRenderTarget(0, offscreenSurface);
													Gx.Device.Viewport = viewPort;

													ClearColorBuffer();
													SetDepthBuffer(OblaLio.DepthBuffer.PerSceneTransparent);
													ClearDepthBuffer();
													Gx.Device.SetViewProjTransform(transViewProj.Matrix4(), transViewProjInv.Matrix4());
													Gx.Device.SetPixelSize((float)pixelSize);

													query.Begin();

													PrintShaded();

													query.End();

													// The wait blocks until the count is available.
													// Tiles with no pixels are not copied, so their part
													// of the image keeps its initial contents.
													int renderedPixelCount = query.WaitForData(true);
													EndScene();
													if (renderedPixelCount > 0)
													{
														int createdImageOriginX = 0;
														int createdImageOriginY = 0;
														if (imageModePerspective)
														{
															// In enhanced mode the destination shifts by the
															// centred start and the skipped margin, so the kept
															// halves abut.
															createdImageOriginX = startX - captureWidth * x + reducedWidth;
															createdImageOriginY = startY - captureHeight * y + reducedHeight;
														}

														Gx.Device.CopyColorBuffer(offscreenSurface, surfaceCopy, viewRect);
														Gx.Device.GetRenderTargetData(surfaceCopy, surface);

														using (GraphicsBuffer lockedRect = surface.Lock(null, LockFlags.ReadOnly))
														{
															// The locked buffer is wrapped with its pitch as the
															// stride and read as premultiplied ARGB. It is then
															// drawn into its slot of the full image, offset by
															// the pan adjustment.
															using (Bitmap bitmap = new Bitmap(tileSize.Width, tileSize.Height, lockedRect.Pitch, PixelFormat.Format32bppPArgb, lockedRect.DataBuffer))
															{
																Rectangle bitmapColorRect = new Rectangle(tileSize.Width * x + createdImageOriginX - panAdjustX,
																		tileSize.Height * y + createdImageOriginY - panAdjustY, captureWidth, captureHeight);
																gr.DrawImage(bitmap, bitmapColorRect, reducedWidth, reducedHeight, captureWidth, captureHeight, GraphicsUnit.Pixel);
															}
															surface.Unlock();
														}
													}
												}
											}
										}
									}
								} // using
							} // using
						} // using
						// The assembled image is drawn to cover the whole canvas.
						PrintShadedImage(printImage, 0, 0, imageSize.Width, imageSize.Height);
					} // using

					// Restore state.
					DeleteGxResources();
					backgroundAlpha = savBackgroundAlpha;
					pixelSize = savPixelSize;
					transProj = savTransProj;
					transViewProj = savTransViewProj;
					transViewProjInv = savTransViewProjInv;
					transViewProjScreen = savTransViewProjScreen;
					transViewProjInv = savTransViewProjInvRead;
					normalizedWidth = savNormalizedWidth;
					normalizedHeight = savNormalizedHeight;

					// The pass goes back to Vector because the caller resumes the vector passes.
					// The caller's camera offset is set up again and pushed to the device.
					printPass = PrintPass.Vector;
					drawOffScreen = false;

					SetupCameraInternal(viewOffset);
					Gx.Device.SetViewProjTransform(transViewProj.Matrix4(), transViewProjInv.Matrix4());
					Gx.Device.SetPixelSize((float)pixelSize);
					break;
				} // try
				catch (Exception e)
				{
					// The print graphics is told of the failure before the exception is rethrown,
					// and the query is disposed either way.
					printGraphics.OnException(e);
					throw e;
				}
				finally
				{
					if (query != null)
					{
						query.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Adjust zoom for setting print range and image size.
		/// </summary>
		/// <param name="srcWidth">Source width.</param>
		/// <param name="srcHeight">Source height.</param>
		/// <param name="dstWidth">Destination width.</param>
		/// <param name="dstHeight">Destination height.</param>
		private double AdjustZoom(double srcWidth, double srcHeight, double dstWidth, double dstHeight)
		{
			for (; ; )
			{
				// Picks the axis that limits fitting the source into the destination and returns
				// source over destination along it. For mixed orientations the destination's
				// shorter side decides; for matching orientations the aspect ratios are compared.
				// A 1000 by 2000 source into 400 by 500 is tall into tall, and 0.5 is below 0.8,
				// so height limits and the result is 2000 over 500, which is 4.
				double sz, dz;
				if (srcWidth > srcHeight)
				{
					if (dstHeight > dstWidth)
					{
						sz = dstWidth;
						dz = srcWidth;
					}
					else
					{
						double d2s = dstHeight / dstWidth;
						if ((srcHeight / srcWidth) < d2s)
						{
							sz = dstWidth;
							dz = srcWidth;
						}
						else
						{
							sz = dstHeight;
							dz = srcHeight;
						}
					}
				}
				else
				{
					if (dstWidth > dstHeight)
					{
						sz = dstHeight;
						dz = srcHeight;
					}
					else
					{
						double s2d = dstWidth / dstHeight;
						if ((srcWidth / srcHeight) < s2d)
						{
							sz = dstHeight;
							dz = srcHeight;
						}
						else
						{
							sz = dstWidth;
							dz = srcWidth;
						}
					}
				}
				return dz / sz;
			}
		}

		private double GetImageMetric(ShadedQuality quality, out Size imageSize, out Size tileSize, out Point tileCount)
		{
			for (; ; )
			{
				// Canvas sizes are in points, 72 per inch, so the canvas over 72 times the dpi
				// gives pixels. A 540 by 720 point canvas at 300 dpi is 2250 by 3000 pixels.
				double result = 1.0d;
				double canvasWidthInInches = 72.0, canvasHeightInInches = 72.0;
				bool limitImageResolution = ImagePreviewReduceDPI && IsPrintPreview;
				double dpi;
				// Preview with reduced DPI uses 200, default quality uses 110 for PDF output and
				// 300 otherwise, and a custom quality uses its own dpi.
				if (limitImageResolution)
				{
					dpi = 200;
				}
				else if (quality.IsDefault)
				{
					dpi = (printGraphics is PdfGraphics) ? 110 : 300;
				}
				else
				{
					dpi = quality.Dpi;
				}
				double raw_dpi_width = canvasWidth / canvasWidthInInches * dpi;
				double raw_dpi_height = canvasHeight / canvasHeightInInches * dpi;
				// Only default quality or reduced preview is capped: at 4000 pixels on the longer
				// side, or 2000 for preview. A custom dpi is never capped.
				if (quality.IsDefault || limitImageResolution)
				{
					double m = (raw_dpi_width > raw_dpi_height) ? raw_dpi_width : raw_dpi_height;
					double max_size = limitImageResolution ? 2000 : 4000;
					if (m > max_size)
					{
						// The dpi is scaled so the longer side meets the cap, then rounded down to
						// a multiple of 50, or of 10 once it is 50 or below, with one step as the
						// minimum. A 6000 pixel side at 300 dpi gives 200 dpi and 4000 pixels; a
						// 7000 pixel side gives 171.4, rounded down to 150.
						m = max_size / m;
						dpi *= m;
						m = (dpi > 50) ? 50 : 10;
						dpi = Math.Floor(dpi / m);
						if (dpi == 0)
						{
							dpi = m;
						}
						else
						{
							dpi *= m;
						}
						raw_dpi_width = canvasWidth / canvasWidthInInches * dpi;
						raw_dpi_height = canvasHeight / canvasHeightInInches * dpi;
					}
				}
				Trace.WriteLine($" dpi {dpi}");

				// Sizes are rounded to the nearest pixel.
				int imageWidth = (int)(raw_dpi_width + 0.5);
				int imageHeight = (int)(raw_dpi_height + 0.5);
				int tileWidth, tileHeight, tileCountX, tileCountY;

				if (imageWidth <= ImageTileSizeInternal && imageHeight <= ImageTileSizeInternal)
				{
					// Simply need to print the one image
					tileWidth = imageWidth;
					tileHeight = imageHeight;
					result = 1.0;
					tileCountX = tileCountY = 1;
				}
				else
				{
					// Must print use tiled images to fit within a canvas that renderer can generate.
					tileWidth = ImageTileSizeInternal;
					tileHeight = ImageTileSizeInternal;
					// Tiles are square at the tile limit. Counts round the image-to-tile ratio up
					// and are doubled in enhanced shaded mode, except that an axis below one tile
					// stays at 1. The returned factor is the smaller ratio.
					double rx = (double)imageWidth / (double)ImageTileSizeInternal;
					double ry = (double)imageHeight / (double)ImageTileSizeInternal;
					int scale = hostWindow.IsShadedEnhanced ? 2 : 1;
					tileCountX = (rx < 1.0) ? 1 : (int)Math.Ceiling(rx * scale);
					tileCountY = (ry < 1.0) ? 1 : (int)Math.Ceiling(ry * scale);

					if (rx < ry)
					{
						result = rx;
					}
					else
					{
						result = ry;
					}
				}

				imageSize = new Size(imageWidth, imageHeight);
				tileSize = new Size(tileWidth, tileHeight);
				tileCount = new Point(tileCountX, tileCountY);
				return result;
			}
		}

		/// <summary>
		/// Draws an image, or a part of a larger image, onto the print canvas.
		/// </summary>
		/// <param name="image">The image to print.</param>
		/// <param name="x">X location of the image within the full image.</param>
		/// <param name="y">Y location of the image within the full image.</param>
		/// <param name="imageWidth">Width of the full image.</param>
		/// <param name="imageHeight">Height of the full image.</param>
		private void PrintShadedImage(Image image, int x, int y, int imageWidth, int imageHeight)
		{
			// Maps the image's pixel rectangle into the canvas: position and size are fractions of
			// the full image times the canvas size, shifted by the canvas offset. With x and y at
			// zero and the full image size, the image fills the canvas from the offset.
			double origX = (x / (double)imageWidth) * canvasWidth + canvasOffsetX, origY = (y / (double)imageHeight) * canvasHeight + canvasOffsetY;
			double width = ((double)image.Width / imageWidth) * canvasWidth;
			double height = ((double)image.Height / imageHeight) * canvasHeight;
			printGraphics.DrawImage(image, origX, origY, width, height);
		}

		/// <summary>
		/// Print the shaded surfaces of the model.
		/// </summary>
		protected virtual void PrintShaded()
		{
			// A per-scene depth buffer is set and cleared first, so bodies, cross-cut faces and
			// reference images all draw against the same fresh depth buffer.
			SetDepthBuffer(OblaLio.DepthBuffer.PerScene);
			ClearDepthBuffer();

			Render(RenderPasses.Bodies);

			if (ShouldDoCrossCutRenderPass && this.ShowCrossSectionsFaces)
			{
				DrawCrossCut();
			}
			Render(RenderPasses.RefImages);

			// Design scenes add the special-results composite, drawn into the offscreen surface,
			// and the min-max markers when the host shows them.
			if (this is IDesignScene)
			{
				if (GraphicsSceneContext.SpecialResultsActive)
				{
					SpecialResultsDrawComposite(offscreenSurface);
				}

				if (hostWindow.ShowPhysicsMinMaxMarkers)
				{
					SpecialResultsShowPhysicsMinMaxMarkers();
				}
			}
		}

		/// <summary>
		/// Get the points of the polygon as they are projected in the graphics window.
		/// </summary>
		/// <param name="poly">array of model coordinate points describing the poly</param>
		public IEnumerable<Point3D> ProjectPoly(Point3D[] poly)
		{
			// The iterator is lazy, so each point is projected with the view as it stands when
			// enumerated, not when the method is called.
			for (int i = 0; i < poly.Length; i++)
			{
				Point3D point = poly[i];
				Project(ref point);
				yield return point;
			}
		}

		public static bool CanPrintAsCurve(ICurve curve)
		{
			// Splines qualify only without discontinuities; apart from splines, only ellipses and
			// circles qualify.
			if (curve is ISpline spline)
				return spline.Discontinuities.Count == 0;
			return (curve is IEllipse) || (curve is ICircle);
		}

		internal bool PrintPolyAsCurve(Point3D[] poly, bool periodic, Color color, double width)
		{
			bool result;
			// The pen is built from the converted width and disposed after drawing.
			using (Pen pen = new Pen(color, GetPenWidth(width)))
			{
				result = PrintPolyAsCurve(poly, periodic, pen);
			}
			return result;
		}

		internal bool PrintPolyAsCurve(Point3D[] poly, bool periodic, Pen pen)
		{
			// poly.Length gives the count for the lazily projected sequence. The fit returns a
			// start point followed by three points per cubic segment: two control points and an
			// end point.
			Point3D[] fit = OblaLio.Modeler.DefaultModeler.Modeler.GetFitCubicBezierCurvesPoints(ProjectPoly(poly), poly.Length, 0.25, periodic);
			if (fit != null)
			{
				PointF end = new PointF((float)fit[0].X, (float)fit[0].Y);
				// Each segment starts where the previous one ended.
				for (int index = 1; index < fit.Length;)
				{
					PointF p1 = new PointF((float)fit[index].X, (float)fit[index].Y);
					index++;
					PointF p2 = new PointF((float)fit[index].X, (float)fit[index].Y);
					index++;
					PointF p3 = new PointF((float)fit[index].X, (float)fit[index].Y);
					index++;
					PrinterGraphics.DrawBezier(pen, end, p1, p2, p3);
					end = p3;
				}
				// Returns false only when no fit came back.
				return true;
			}
			return false;
		}

		internal bool PrintLine(Point3D start, Point3D end, Pen pen)
		{
			// Both ends are mapped to page coordinates before drawing, and the result is always
			// true.
			Project(ref start);
			Project(ref end);
			PrinterGraphics.DrawLine(pen, start.X, start.Y, end.X, end.Y);
			return true;
		}
	}
}
#pragma warning restore 0618
