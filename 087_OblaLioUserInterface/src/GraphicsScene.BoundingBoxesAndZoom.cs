/*
 * Computes world-space bounding boxes for single model items and for whole selections, turns a box
 * or a point set into a zoom-extents projection matrix, and steps through a stored projection
 * history. The selection box unites per-item boxes chosen by the item's type; mesh boxes use a
 * transform built from the mesh's master transform, its occurrence transform and then the caller's
 * transform. Zoom extents removes the translation from the projection and centres the box at the
 * origin. It then projects the box corners, plus camera-glyph points when a camera scene is
 * visible, to the screen and picks a scale from the limiting dimension. A final translation puts
 * the projected box centre at the canvas centre. ZoomView clamps the zoom level and then shifts
 * the view so the model point under the cursor stays under it.
 */
#region Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Display;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using ICommand = OblaLio.Commands.ICommand;
using Matrix = OblaLio.Geometry.Matrix;
using Monitor = System.Threading.Monitor;
using Point = System.Drawing.Point;
using RectangleF = System.Drawing.RectangleF;

#endregion

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay,
	                                      ICustomSelection, WpfInterop, INotifyDisposed
	{
		/// <summary>
		/// Moves the history index back one step, but only when it is not already at the first
		/// entry and no view animation is running. The index moves even when executeCommand is
		/// false, so a caller can reposition without applying the stored projection.
		/// </summary>
		public void SetPreviousProjection(bool executeCommand)
		{
			if (this.projectionHistoryIndex > 0 && !this.IsViewAnimationActive())
			{
				this.projectionHistoryIndex--;
				if (executeCommand)
					Session.Current.ExecuteCommand(new SetViewProjectionCommand(this, this.projectionHistory[this.projectionHistoryIndex],
					                                                            null, false, true));
			}
		}

		/// <summary>
		/// Forward counterpart of SetPreviousProjection; it stops at Count - 1, and with an empty
		/// history Count - 1 is -1, so the index never moves.
		/// </summary>
		public void SetNextProjection(bool executeCommand)
		{
			if (this.projectionHistoryIndex < this.projectionHistory.Count - 1 && !this.IsViewAnimationActive())
			{
				this.projectionHistoryIndex++;
				if (executeCommand)
					Session.Current.ExecuteCommand(new SetViewProjectionCommand(this, this.projectionHistory[this.projectionHistoryIndex],
					                                                            null, false, true));
			}
		}
		
		/// <summary>
		/// Items that are not IBounded give Box.Empty; all other items go to the private overload.
		/// </summary>
		public Box GetBoundingBox(IEvaluation item, Matrix trans)
		{
			IBounded bounded = item as IBounded;
			if (bounded != null)
				return GetBoundingBox(bounded, trans);

			return Box.Empty;
		}

		/// <summary>
		/// The type tests run in order: datums first, then components, then any other IBounded. A
		/// datum's box uses the caller's transform combined with the datum's own transform from its
		/// master. A component's box unites its source occurrence's bodies, its meshes that have a
		/// display, and its reference images. A component with no source occurrence gives
		/// Box.Empty.
		/// </summary>
		private Box GetBoundingBox(IBounded bounded, Matrix trans)
		{
			IDatum datum = bounded as IDatum;
			if (datum != null)
				return GetDatumBox(datum, trans * TransformOcc.GetTransformFromMaster(datum));
				
			IComponent component = bounded as IComponent;
			if (component != null)
			{
				Box box = Box.Empty;
				IPart part = component.SourceOccurrence;
				if (part != null)
				{
					foreach (INominalBody body in part.WalkAllBodies)
						box = Box.Unite(box, body.GetBoundingBox(trans));
					foreach (IMesh mesh in part.GetChildren<IMesh>())
					{
						BodyDisplay bodyDisplay = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(mesh);
						if (bodyDisplay != null)
						{
							// The mesh transform is built up as trans * TransformFromMaster *
							// MasterTransform, and each factor is skipped when it is the identity.
							var meshTrans = Matrix.Identity;
							if (!mesh.MasterTransform.IsIdentity)
								meshTrans = mesh.MasterTransform;
							var meshOccTrans = (mesh as ITransformOcc);
							if (meshOccTrans != null && !meshOccTrans.TransformFromMaster.IsIdentity)
								meshTrans = meshOccTrans.TransformFromMaster*meshTrans;
							if (!trans.IsIdentity)
								meshTrans = trans*meshTrans;

							box = Box.Unite(box, bodyDisplay.GetBoundingBox(meshTrans));
						}
					}
					foreach (IRefImage refImage in part.RefImages)
					{
						// Only reference images whose WrapData is null add to the box.
						if (refImage.WrapData == null)
						{
							Box boundingBox = refImage.GetBoundingBox(trans);
							box = Box.Unite(box, boundingBox);
						}
					}
				}
				return box;
			}
			return bounded.GetBoundingBox(trans);
		}

		/// <summary>
		/// Unites the boxes of all selected items; an empty selection returns Box.Empty. Each item
		/// is matched by the first type test it passes, so the order of the branches decides which
		/// path an item takes.
		/// </summary>
		public Box GetSelectionBoundingBox(IHasSelection selection, Matrix trans) {
			Box box = Box.Empty;

			// SetFlag sets UndoManagerBase.Instance.HintHeavyUpdate for the whole loop, because
			// bounding many items may trigger heavy evaluation.
			using ( new SetFlag(UndoManagerBase.Instance.HintHeavyUpdate, true, true ) ) {
				if (selection.Selection.Count > 0) {
					foreach (IEvaluation eval in selection.Selection) {
						// IBounded is tested first, so an item that is also an IMesh, a
						// sheet-metal item or a custom object is measured through GetBoundingBox
						// instead of the branches below.
						if (eval is IBounded bounded)
							box = Box.Unite(box, GetBoundingBox(bounded, trans));
						else if (eval is ISketchCurveGroup scg) {
							foreach (IBounded curve in scg.SketchCurves) {
								if (curve != null)
									box = Box.Unite(box, GetBoundingBox(curve, trans));
							}
						} else if (eval is IPart part) {
							// Parts that are not IBounded are measured from the render list of the
							// view that shows them. A part with no matching view, render list or
							// render-list entry adds nothing.
							IAbstractView destinationView = GetAppropriateView(part);

							if (destinationView != null) {
								var buildData = new RenderListBuildData(destinationView, HostWindow);
								var renderList = destinationView.GetRenderList(buildData);

								if (renderList != null) {
									bool found = renderList.partToItem.TryGetValue(part, out var part2);

									if (found && eval != null)
									{
										int itemIndex = part2.itemIndex;
										int sameLevelItemsCount = part2.sameLevelItemsCount;

										// Walks backwards through renderList.parts, starting with
										// the entry found for the part. Each step uses up one of
										// sameLevelItemsCount. For example, itemIndex 5 with a
										// count of 2 visits the found entry, then parts[4], then
										// parts[3]. This needs itemIndex to be at least
										// sameLevelItemsCount.
										while (true) 
										{
											if (part2.bodies != null) 
											{
												foreach (var body in part2.bodies) 
												{
													if (body.bodyDisplay != null) 
													{
														if (trans.IsIdentity) 
														{
															// The body display box is moved by the render-list
															// entry's transform; the caller's transform is
															// multiplied in only when it is not the identity.
															box = Box.Unite(box, part2.Transform * body.bodyDisplay.BoundingBox);
														} 
														else 
														{
															box = Box.Unite(box, trans * part2.Transform * body.bodyDisplay.BoundingBox);
														}
													}
												}
											}
											if (part2.meshes != null) 
											{
												foreach (var mesh in part2.meshes) 
												{

													if (mesh.bodyDisplay != null) 
													{
														// Builds the same mesh transform as the component
														// path, using the mesh evaluation held in the
														// render-list entry.
														var meshEval = mesh.eval.mesh;
														var meshTrans = Matrix.Identity;
														if (!meshEval.MasterTransform.IsIdentity) 
														{
															meshTrans = meshEval.MasterTransform;
														}
														var meshOccTrans = (meshEval as ITransformOcc);
														if (meshOccTrans != null && !meshOccTrans.TransformFromMaster.IsIdentity) 
														{
															meshTrans = meshOccTrans.TransformFromMaster * meshTrans;
														}
														if (!trans.IsIdentity) 
														{
															meshTrans = trans * meshTrans;
														}

														box = Box.Unite(box, mesh.bodyDisplay.GetBoundingBox(meshTrans));
													}
												}
											}

											if (sameLevelItemsCount == 0) 
											{
												break;
											}

											part2 = renderList.parts[--itemIndex];
											sameLevelItemsCount--;
										}
									}
								}
							}
						}
						else if (eval is IMatingCondition mc)
						{
							var geomA = mc.GeometricA;
							// For each side of the mating condition, only the first non-null item
							// yielded from its geometry and component is added; the break stops
							// the walk there.
							foreach (IBounded boundedA in Walk.Over(mc.GeometricA as IBounded, mc.ComponentA))
							{
								if (boundedA != null)
								{
									box = Box.Unite(box, GetBoundingBox(boundedA, trans));
									break;
								}
							}
							foreach (IBounded boundedB in Walk.Over(mc.GeometricB as IBounded, mc.ComponentB))
							{
								if (boundedB != null)
								{
									box = Box.Unite(box, GetBoundingBox(boundedB, trans));
									break;
								}
							}
						}
						else if (eval is IMesh mesh)
						{
							BodyDisplay meshDisplay = OblaLio.UserInterface.GraphicsSceneContext.GetMeshDisplay(mesh);
							if (meshDisplay != null)
							{
								var meshTrans = Matrix.Identity;
								if (!mesh.MasterTransform.IsIdentity)
									meshTrans = mesh.MasterTransform;
								var meshOccTrans = (mesh as ITransformOcc);
								if (meshOccTrans != null && !meshOccTrans.TransformFromMaster.IsIdentity)
									meshTrans = meshOccTrans.TransformFromMaster*meshTrans;
								if (!trans.IsIdentity)
									meshTrans = trans*meshTrans;

								box = Box.Unite(box, meshDisplay.GetBoundingBox(meshTrans));
							}
						}
						else if (eval is ISheetMetalMarker marker)
						{
							// A sheet-metal marker adds a single transformed point, so it adds no
							// size of its own.
							Box boundingBox = new Box(trans*marker.Point);
							box = Box.Unite(box, boundingBox);
						}
						else if (eval is ISheetMetalCrossBreak crossBreak)
						{
							foreach (ITrimmedCurve trimmedCurve in crossBreak.Creases)
							{
								if (trimmedCurve != null)
								{
									Box boundingBox = GetBoundingBox(trimmedCurve, trans);
									box = Box.Unite(box, boundingBox);
								}
							}
						}
						else if (eval is ISheetMetalBase sheetMetalBase)
						{
							foreach (INominalFace face in sheetMetalBase.Faces)
							{
								// Faces that NominalHelper.IsAlive rejects are skipped.
								if (NominalHelper.IsAlive(face))
								{
									Box boundingBox = GetBoundingBox((IBounded)face, trans);
									box = Box.Unite(box, boundingBox);
								}
							}
						}
						else if (eval is ICustomObject customObject && !(eval is ICustomObjectOcc))
						{
							SceneGraph rendering = customObject.Rendering;
							if (rendering != null)
							{
								box = Box.Unite(box, rendering.GetBoundingBox(trans));
							}
						}
						else if (eval is ICustomObjectOcc customOcc)
						{
							SceneGraph rendering = customOcc.Master.Rendering;
							if (rendering != null)
							{
								box = Box.Unite(box, rendering.GetBoundingBox(trans*((ITransformOcc)customOcc).TransformFromMaster));
							}
						}
						else if (eval is IImplicitCustomObject implicitCustomObject)
						{
							SceneGraph rendering = implicitCustomObject.Rendering;
							if (rendering != null) {
								// The identity matrix is used here, so the caller's transform has
								// no effect on implicit custom objects.
								box = Box.Unite(box, rendering.GetBoundingBox(Matrix.Identity));
							}
						}
					}
				}
			}
			return box;
		}
        
		/// <summary>
		/// Replaces an empty box with a flat square in the z = 0 plane, centred on the origin and 6
		/// major grid units wide, and returns true. With a grid size of 10 the square runs from -30
		/// to 30 in X and Y. A non-empty box is passed through unchanged and the method returns
		/// false.
		/// </summary>
		private bool ExpandDegenerateSceneBoxForZoomExtents(Box inSceneBox, out Box expandedSceneBox)
		{
			if (inSceneBox.IsEmpty)
			{
				expandedSceneBox = Box.Empty;

				double dim = 3*MajorGridSizeInUserUnits;
				expandedSceneBox = expandedSceneBox + new Point3D(-dim, -dim, 0.0);
				expandedSceneBox = expandedSceneBox + new Point3D(dim, -dim, 0.0);
				expandedSceneBox = expandedSceneBox + new Point3D(dim, dim, 0.0);
				expandedSceneBox = expandedSceneBox + new Point3D(-dim, dim, 0.0);

				return true;
			}

			expandedSceneBox = inSceneBox;
			return false;
		}
		
		/// <summary>
		/// A box that is not IsSane returns the input projection unchanged; any other box yields a
		/// new projection that fits it to the canvas.
		/// </summary>
		public Matrix GetZoomExtentsProjection(Box box, Matrix projection, bool addMargin)
		{
			if (!box.IsSane)
				return projection; // Nothing selected, no change necessary.

			double currentZoom = 1; 
			bool doCalc = true;

			var m = projection;

			Box expandedSceneBox;
			bool wasSceneBoxDegenerate = ExpandDegenerateSceneBoxForZoomExtents(box, out expandedSceneBox);

			// For an empty box under the legacy 1.149 behaviour, the zoom is the reciprocal of the
			// projection applied to a length of 6 grid units. The input projection is kept and the
			// fit calculation below is skipped.
			if (wasSceneBoxDegenerate && LegacyBehavior.IsLegacy(1.149)) {
				double newCanvasSize = m * (6.0 * MajorGridSizeInUserUnits);
				currentZoom = 1.0 / newCanvasSize;
				doCalc = false;
			} else {
				box = expandedSceneBox;
			}
			
			if (doCalc)
			{
				// Keeps only the rotation of the projection and scales by 1/WorldScale, so the fit
				// does not depend on the old zoom or pan.
				m = Matrix.CreateScale(1/WorldScale)*m.RotationElement;

				Box temp = m*box;
				// Translates so the box centre, in rotated coordinates, sits at the origin.
				m = Matrix.CreateTranslation(Point3D.Origin - temp.Center)*m;

				// The extremes start at the largest and smallest doubles so the first projected
				// point sets both min and max.
				Point3D min = new Point3D(double.MaxValue, double.MaxValue, 0);
				Point3D max = new Point3D(double.MinValue, double.MinValue, 0);

				var trans = WorldToScreen(m);
				var invTrans = trans;
				invTrans.Invert();


				// The projected box centre is kept to measure, further down, how far it lies from
				// the middle of the projected extents.
				Point3D point = box.Center;
				Project(ref point, trans);

				foreach (Point3D corner in box.Corners)
				{
					Point3D p = corner;
					Project(ref p, trans);
					min.X = Math.Min(p.X, min.X);
					min.Y = Math.Min(p.Y, min.Y);
					max.X = Math.Max(p.X, max.X);
					max.Y = Math.Max(p.Y, max.Y);
				}

				// When the camera scene is visible, the extents also take in the camera position
				// and target. They also take in the camera viewport's corners unprojected at depth
				// 1, plus the corners at depth 0 for a non-perspective camera. This keeps the
				// camera glyph inside the fitted view.
				if (cameraScene != null && cameraScene.Visible)
				{
					Matrix viewToPosition = cameraScene.WorldProjection.Inverse;
					Point3D cw = viewToPosition*cameraScene.CameraPosition;
					Project(ref cw, trans);
					min.X = Math.Min(cw.X, min.X);
					min.Y = Math.Min(cw.Y, min.Y);
					max.X = Math.Max(cw.X, max.X);
					max.Y = Math.Max(cw.Y, max.Y);
					cw = viewToPosition*cameraScene.CameraTarget;
					Project(ref cw, trans);
					min.X = Math.Min(cw.X, min.X);
					min.Y = Math.Min(cw.Y, min.Y);
					max.X = Math.Max(cw.X, max.X);
					max.Y = Math.Max(cw.Y, max.Y);

					cw = new Point3D(0, 0, 1);
					cameraScene.Unproject(ref cw);
					Project(ref cw, trans);
					min.X = Math.Min(cw.X, min.X);
					min.Y = Math.Min(cw.Y, min.Y);
					max.X = Math.Max(cw.X, max.X);
					max.Y = Math.Max(cw.Y, max.Y);

					cw = new Point3D(cameraScene.Width, 0, 1);
					cameraScene.Unproject(ref cw);
					Project(ref cw, trans);
					min.X = Math.Min(cw.X, min.X);
					min.Y = Math.Min(cw.Y, min.Y);
					max.X = Math.Max(cw.X, max.X);
					max.Y = Math.Max(cw.Y, max.Y);

					cw = new Point3D(cameraScene.Width, cameraScene.Height, 1);
					cameraScene.Unproject(ref cw);
					Project(ref cw, trans);
					min.X = Math.Min(cw.X, min.X);
					min.Y = Math.Min(cw.Y, min.Y);
					max.X = Math.Max(cw.X, max.X);
					max.Y = Math.Max(cw.Y, max.Y);

					cw = new Point3D(0, cameraScene.Height, 1);
					cameraScene.Unproject(ref cw);
					Project(ref cw, trans);
					min.X = Math.Min(cw.X, min.X);
					min.Y = Math.Min(cw.Y, min.Y);
					max.X = Math.Max(cw.X, max.X);
					max.Y = Math.Max(cw.Y, max.Y);

					if (!cameraScene.IsPerspectiveView)
					{
						cw = new Point3D(0, 0, 0);
						cameraScene.Unproject(ref cw);
						Project(ref cw, trans);
						min.X = Math.Min(cw.X, min.X);
						min.Y = Math.Min(cw.Y, min.Y);
						max.X = Math.Max(cw.X, max.X);
						max.Y = Math.Max(cw.Y, max.Y);

						cw = new Point3D(cameraScene.Width, 0, 0);
						cameraScene.Unproject(ref cw);
						Project(ref cw, trans);
						min.X = Math.Min(cw.X, min.X);
						min.Y = Math.Min(cw.Y, min.Y);
						max.X = Math.Max(cw.X, max.X);
						max.Y = Math.Max(cw.Y, max.Y);

						cw = new Point3D(cameraScene.Width, cameraScene.Height, 0);
						cameraScene.Unproject(ref cw);
						Project(ref cw, trans);
						min.X = Math.Min(cw.X, min.X);
						min.Y = Math.Min(cw.Y, min.Y);
						max.X = Math.Max(cw.X, max.X);
						max.Y = Math.Max(cw.Y, max.Y);

						cw = new Point3D(0, cameraScene.Height, 0);
						cameraScene.Unproject(ref cw);
						Project(ref cw, trans);
						min.X = Math.Min(cw.X, min.X);
						min.Y = Math.Min(cw.Y, min.Y);
						max.X = Math.Max(cw.X, max.X);
						max.Y = Math.Max(cw.Y, max.Y);
					}

				}

				double w = max.X - min.X;
				double h = max.Y - min.Y;

				// When both extents are zero there is nothing to fit, so the current zoom is kept
				// as 1/zoom. Dividing by 0.9 here cancels the later margin multiply, so the margin
				// does not shrink the view.
				if (Geometry.Accuracy.LengthIsZero(w) && Geometry.Accuracy.LengthIsZero(h))
				{
					currentZoom = 1.0/zoom;
					if (addMargin)
						currentZoom /= 0.9;
				}
				else
				{
					double sh = canvasHeight;
					double sw = canvasWidth;
					double newZoom, newMax;
					// Picks the dimension that limits the fit. For example, with w = 200, h = 100
					// and an 800 by 600 canvas: sh <= sw, the aspect is 0.75, and h/w = 0.5 is
					// below it, so the width limits and the zoom is 800/200 = 4. The height then
					// takes 400 of the 600 pixels.
					if (w > h)
					{
						if (sh > sw)
						{
							newZoom = sw;
							newMax = w;
						}
						else
						{
							double aspect = sh/sw;
							if (h/w < aspect)
							{
								// scene is wider
								newZoom = sw;
								newMax = w;
							}
							else
							{
								newZoom = sh;
								newMax = h;
							}
						}
					}
					else
					{
						if (sw > sh)
						{
							newZoom = sh;
							newMax = h;
						}
						else
						{
							double aspect = sw/sh;
							if (w/h < aspect)
							{
								// scene is taller
								newZoom = sh;
								newMax = h;
							}
							else
							{
								newZoom = sw;
								newMax = w;
							}
						}
					}
					currentZoom = newZoom/newMax;
				}

				// dx and dy are the screen offsets from the projected box centre to the middle of
				// the projected extents.
				double dx = w/2 - (point.X - min.X);
				double dy = h/2 - (point.Y - min.Y);

				// Casts rays through the canvas centre and through the centre shifted by dx and
				// dy. Both rays meet the plane through the origin that is normal to the view's Z,
				// and translating by the difference between the two hits centres the extents on
				// the canvas. This overload uses Width and Height, while the point-set overload
				// uses canvasWidth and canvasHeight.
				Point3D start = new Point3D(Width / 2, Height / 2, 0);
				Direction dir = new Direction(0, 0, 1);
				UnprojectRay(ref start, ref dir, invTrans);
				Line line1 = new Line(start, dir);
				start = new Point3D(Width/2 - dx, Height/2 - dy, 0);
				dir = new Direction(0, 0, 1);
				UnprojectRay(ref start, ref dir, invTrans);
				Line line2 = new Line(start, dir);
				Plane plane = new Plane(Point3D.Origin, m.Inverse.DirZ);
				plane.TryGetPointInPlane(line1, out start);
				plane.TryGetPointInPlane(line2, out Point3D end);

				m = m*Matrix.CreateTranslation(end - start);
			}

			// The 0.9 factor shrinks the fit to 90%, leaving a margin around the box.
			if (addMargin)
				currentZoom *= 0.9;

			// The zoom is applied as a scale multiplied on the left of the fitted matrix.
			return Matrix.CreateScale(currentZoom)*m;
		}

		/// <summary>
		/// Fits a point set around a chosen origin. Unlike the box overload, it keeps the
		/// projection's translation element before centring. It reports the projected extents in
		/// sizeX and sizeY, measured before zooming, and uses addMargin directly as a scale
		/// multiplier.
		/// </summary>
		public Matrix GetZoomExtentsProjection(IList<OblaLio.Geometry.Point3D> points, OblaLio.Geometry.Point3D origin, Matrix projection, double addMargin, out double sizeX, out double sizeY)
		{
			Matrix m = projection;
			m = Matrix.CreateScale(1/WorldScale)*m.TranslationElement* m.RotationElement;

			Point3D temp = m*origin;
			m = Matrix.CreateTranslation(Point3D.Origin - temp)*m;

			Point3D min = new Point3D(double.MaxValue, double.MaxValue, 0);
			Point3D max = new Point3D(double.MinValue, double.MinValue, 0);

			var trans = WorldToScreen(m);
			var invTrans = trans;
			invTrans.Invert();


			Point3D point = origin;
			Project(ref point, trans);

			foreach (Point3D corner in points)
			{
				Point3D p = corner;
				Project(ref p, trans);
				min.X = Math.Min(p.X, min.X);
				min.Y = Math.Min(p.Y, min.Y);
				max.X = Math.Max(p.X, max.X);
				max.Y = Math.Max(p.Y, max.Y);
			}

			double w = max.X - min.X;
			double h = max.Y - min.Y;
			sizeX = w;
			sizeY = h;
			
			double sh = canvasHeight;
			double sw = canvasWidth;
			double newZoom, newMax;
			if (w > h)
			{
				if (sh > sw)
				{
					newZoom = sw;
					newMax = w;
				}
				else
				{
					double aspect = sh / sw;
					if (h / w < aspect)
					{
						// scene is wider
						newZoom = sw;
						newMax = w;
					}
					else
					{
						newZoom = sh;
						newMax = h;
					}
				}
			}
			else
			{
				if (sw > sh)
				{
					newZoom = sh;
					newMax = h;
				}
				else
				{
					double aspect = sw / sh;
					if (w / h < aspect)
					{
						// scene is taller
						newZoom = sh;
						newMax = h;
					}
					else
					{
						newZoom = sw;
						newMax = w;
					}
				}
			}
			double currentZoom = newZoom / newMax;

			double dx = w / 2 - (point.X - min.X);
			double dy = h / 2 - (point.Y - min.Y);

			// Same centring rays as the box overload, here measured against the canvas size
			// fields.
			Point3D start = new Point3D(canvasWidth / 2, canvasHeight / 2, 0);
			Direction dir = new Direction(0, 0, 1);
			UnprojectRay(ref start, ref dir, invTrans);
			Line line1 = new Line(start, dir);
			start = new Point3D(canvasWidth / 2 - dx, canvasHeight / 2 - dy, 0);
			dir = new Direction(0, 0, 1);
			UnprojectRay(ref start, ref dir, invTrans);
			Line line2 = new Line(start, dir);
			Plane plane = new Plane(Point3D.Origin, m.Inverse.DirZ);
			plane.TryGetPointInPlane(line1, out start);
			plane.TryGetPointInPlane(line2, out Point3D end);

			m = m * Matrix.CreateTranslation(end - start);
			return Matrix.CreateScale(currentZoom * addMargin) * m;
		}

		/// <summary>
		/// Handles only design faces, design edges, curve points, sketch curves, datum lines and
		/// datums, tested in that order, all with the identity transform. A null or any other item
		/// gives Box.Empty. Datum lines are tested before datums, and only the datum cases use the
		/// view.
		/// </summary>
		public static Box GetBoundingBox(IEvaluation obj, GraphicsScene view)
		{
			if (obj == null)
				return Box.Empty;
			IDesignFace face = obj as IDesignFace;
			if (face != null)
				return face.ModelerFace.GetBoundingBox(Matrix.Identity);
			IDesignEdge edge = obj as IDesignEdge;
			if (edge != null)
				return edge.ModelerEdge.GetBoundingBox(Matrix.Identity);
			ICurvePoint iCurvePoint = obj as ICurvePoint;
			if (iCurvePoint != null)
				return iCurvePoint.GetBoundingBox(Matrix.Identity);
			ISketchCurve sketchCurve = obj as ISketchCurve;
			if (sketchCurve != null)
				return sketchCurve.GetBoundingBox(Matrix.Identity);
			IDatumLine iDatumLine = obj as IDatumLine;
			if (iDatumLine != null)
				return view.GetDatumLineBox(iDatumLine, Matrix.Identity);
			IDatum iDatum = obj as IDatum;
			if (iDatum != null)
				return view.GetDatumBox(iDatum, Matrix.Identity);
			return Box.Empty;
		}
        

		/// <summary>
		/// Divides the zoom level proj.A33 by scale and clamps the result to a range. The lower
		/// limit is 1E-08 when debugging or when the units use a small length scale, and 1E-05
		/// otherwise; the upper limit is 100000. When the zoom is clamped, scale is recomputed so
		/// it reaches the limit exactly. For example, A33 = 1E-4 with scale 20 gives 5E-6, which is
		/// clamped to 1E-05, so scale becomes 10.
		/// </summary>
		public static void ZoomView(double scale, GraphicsScene scene, Point3D downScreenPoint, Point3D downModelPoint, Matrix proj)
		{
			bool clamped = false;
			double zoom = proj.A33 / scale;
			double minZoom;
			double maxZoom = 100000.0;
			if (debugZoom || scene.hostWindow.RootContext.Units.IsLengthScaleSmall)
			{
				minZoom = 1E-08;
			}
			else
			{
				minZoom = 1E-05;
			}
			if (zoom <= minZoom)
			{
				zoom = minZoom;
				clamped = true;
			}
			if (zoom >= maxZoom)
			{
				zoom = maxZoom;
				clamped = true;
			}
			if (clamped)
			{
				scale = proj.A33 / zoom;
			}
			// After scaling, the model point now under the pressed screen point is read back. The
			// projection is then translated by its offset from downModelPoint, so the point
			// grabbed at mouse-down stays under the cursor.
			scene.SetProjectionInternal(proj * Matrix.CreateScale(scale), true, false, true, false);
			Point3D modelPoint = scene.GetModelPoint(downScreenPoint);
			Session.Current.AviController.SkipNextFrame = true;
			scene.Projection = scene.Projection * Matrix.CreateTranslation(modelPoint - downModelPoint);
		}
        
		/// <summary>
		/// Acts only when the sketch has display cleaners: they are added to displayCleaners and a
		/// line-style key is recorded in keysInUse. DCM containers and non-drafting sketches are
		/// keyed by the visual overrides alone. Drafting sketches are also keyed by the view, the
		/// sketch, the detail-settings item and uniqueView.
		/// </summary>
		public void CheckSketchDisplayGraphics(ISketchCurveContainer sketch, IAbstractView view, IEvaluation evalForDetailSettings, 
		                                       IHasVisualOverride visualOverrides, Set<Action<Set<LineStyleRenderingKey>>> displayCleaners, 
		                                       Set<LineStyleRenderingKey> keysInUse, bool uniqueView = false)
		{
			ICollection<Action<Set<LineStyleRenderingKey>>> set = RenderSketchItem.GetDisplayCleaner(sketch);
			if (set != null)
			{
				displayCleaners.AddRange<Action<Set<LineStyleRenderingKey>>>(set);
				if (sketch is IDCMSketchCurveContainer || !sketch.IsDraftingSketch)
				{
					keysInUse.Add(new LineStyleRenderingKey(visualOverrides));
				}
				else
				{
					keysInUse.Add(new LineStyleRenderingKey(view, sketch, evalForDetailSettings, visualOverrides, uniqueView));
				}
			}
		}

		/// <summary>
		/// Projects the point to screen coordinates and tests it against the closed rectangle from
		/// 0 to Width and 0 to Height; depth is not checked.
		/// </summary>
		public bool IsPointVisible(Point3D point)
		{
			Point3D temp = point;
			Project(ref temp);
			return temp.X >= 0 && temp.X <= Width && temp.Y >= 0 && temp.Y <= Height;
		}

		/// <summary>
		/// The base implementation does nothing; derived scenes can override it to update their
		/// projection from another scene.
		/// </summary>
		public virtual void UpdateProjection(GraphicsScene scene)
		{
		}
	}
}
