/*
 * Handles hit testing, selection filtering, bounding boxes and highlighting for a drawing view
 * placed on a sheet. Sheet-space boxes, optionally cut to the view's clipping boundary and
 * enlarged by a margin, drive GetFirstHit and GetHintedViews, which intersect the cursor ray with
 * the sheet's XY plane. GetHitListOrNull combines that view hit with hits on displayed section
 * faces, and each section hit is filtered by DoRejectSelectionTest, which RejectSelection also
 * uses for selections made elsewhere. Most geometric methods save CheckUpdateIsActive, call
 * CheckUpdateAndSuspend and restore the saved flag in a finally block; several also hold a
 * Document.TraversalLock throughout. Highlight draws the select box border and the attached notes,
 * filling the note cache through UpdateAttachedNotes when it is still null.
 */
using DxWrapper;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;
using Plane = OblaLio.Geometry.Plane;

namespace OblaLio.Drawing
{
	public partial class DrawingView : TransformInstance, OblaLio.UserInterface.IAbstractView, IDeleteStateProvider, IHasVisualOverrideProvider, IDrawingView, IDeleteParent, IEvaluation, IHasMoniker<IEvaluation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IAnnotationView, IComponent, ITransformInstance, IInstance, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IComponent>, OblaLio.Geometry.IBounded, IHasMoniker<IAnnotationView>, IHasViewScale, OblaLio.UserInterface.ISpinnable, IHasMoniker<IDrawingView>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IConfigurable, OblaLio.UserInterface.ISelectable, OblaLio.UserInterface.IHighlightable, OblaLio.UserInterface.ISelectionHitComparable, IImplicitAnnotationContainerParent
	{
		#region View Updating

		/// <summary>
		/// expects to be called with checkupdate definitely not active,
		/// and definitely true on return
		/// </summary>
		/// <param name="trans">transform composed with TransformToModel</param>
		private Box DoGetSceneBox(Matrix trans)
		{
			// The flag is captured before suspending so the finally block puts back whatever state
			// the caller had, even if a box computation throws.
			bool checkUpdate = CheckUpdateIsActive;
			try
			{
				CheckUpdateAndSuspend();
				Box box = Box.Empty;
				// Views with broken cuts first try the clipped model box; an empty result falls
				// through to the unclipped path below.
				if (HasBrokenViewCuts)
				{
					box = GetClippedModelBoundingBoxInModelSpace(trans);
				}
				if (box.IsEmpty)
				{
					box = GetModelBoundingBoxInModelSpace(trans);
					Box modelClippingBoundaryBox = GetModelClippingBoundaryBox(trans);
					if (!modelClippingBoundaryBox.IsEmpty)
					{
						Box boundaryBox = Box.Intersect(box, modelClippingBoundaryBox);
						// The intersection replaces the model box only if it is non-empty, except
						// for aligned section subviews, which keep even an empty result. Example:
						// model box x in [0,10] and clipping box x in [20,30] intersect to empty,
						// so an ordinary view keeps [0,10] while a subview returns empty.
						if (!boundaryBox.IsEmpty || IsAlignedSectionSubView)
						{
							box = boundaryBox;
						}
					}
				}
				return box;
			}
			finally
			{
				RestoreCheckUpdate(checkUpdate);
			}
		}

		/// <summary>
		/// gets the bounding box in the sheet space without clipping
		/// </summary>
		public Box GetUnclippedBoundingBox(Matrix trans)
		{
			// The traversal lock covers both the cached path and the fallback computation at the
			// end.
			using (new Document.TraversalLock())
			{
				bool checkUpdate = CheckUpdateIsActive;
				try
				{
					CheckUpdateAndSuspend();
					// The cached box is stored under TransformToSheet alone, so it is reused only
					// when trans merely permutes axes; any other transform recomputes the box from
					// the geometry under trans * TransformToSheet.
					if (trans.IsAxialPermutationOf(Matrix.Identity))
					{
						if (!unclippedSheetBoundingBox.HasValue)
						{
							unclippedSheetBoundingBox = GetModelBoundingBoxInModelSpace(TransformToSheet);
						}
						return trans * unclippedSheetBoundingBox.Value;
					}
				}
				finally
				{
					RestoreCheckUpdate(checkUpdate);
				}
				// Reached only for non-permutation transforms, after the finally block has already
				// restored the check-update state.
				return GetModelBoundingBoxInModelSpace(trans * TransformToSheet);
			}
		}

		/// <summary>
		/// Ignores both arguments and always returns the identity matrix.
		/// </summary>
		public Matrix GetAutoScaleMatrix(Matrix trans, bool addMargin)
		{
			return Matrix.Identity;
		}

		/// <summary>
		/// dummy method
		/// </summary>
		public void AnimateProjectionCommand(Matrix newMatrix, bool autoscale)
		{
			throw new NotSupportedException();
		}

		public void OnStopAnimateProjection()
		{
			throw new NotSupportedException();
		}

		#endregion View Updating

		#region IGeometry Members

		/// <summary>
		/// Uses zero expansion and zero hit radius and discards the inner box, giving just the
		/// enlarged view box.
		/// </summary>
		public Box GetSelectBoundingBox(Matrix trans)
		{
			Box innerBoundingBox;
			return GetSelectBoundingBox(trans, 0.0, 0.0, out innerBoundingBox);
		}

		// Make a drawing view a little larger, so that ViewExpanders work reliably even if slightly outside the view.
		public double ViewBoundingBoxEnlargementInflation => 1E-2 * Math.Max(Parent.Height, Parent.Width);

		/// <summary>
		/// Returns the outer sensing box and, through innerBoundingBox, an inner box; the band
		/// between them is the view's selectable border. A single expander child replaces the
		/// view's own geometry, with only hitRadius added and no inner box. Otherwise the margin is
		/// ViewBoundingBoxEnlargementInflation * trans.Scale. Example: a 420 x 297 sheet gives
		/// margin 4.2; with scale 1, expansion 0 and hitRadius 1 the outer box grows by 5.2 and the
		/// inner box by 3.2.
		/// </summary>
		private Box GetSelectBoundingBox(Matrix trans, double expansion, double hitRadius, out Box innerBoundingBox)
		{
			IDrawingViewExpander activeExpander;
			if (GetChildren<IDrawingViewExpander>().TryGetSingleMember(out activeExpander))
			{
				innerBoundingBox = Box.Empty;
				return activeExpander.GetBoundingBox(trans).Inflate(hitRadius);
			}
			Box innerBox = GetBoundingBox(trans);
			// Composite aligned cross sections also cover every aligned subview, so clicks on
			// subviews still land in this view's box.
			if (IsCompositeAlignedCrossSectionView && IsCompositeCrossSectionValid)
			{
				foreach (IDrawingView subView in DrawingViewHelper.GetAllAlignedSubViews(this))
				{
					innerBox += subView.GetBoundingBox(trans);
				}
			}
			// An empty box yields an empty inner box too, so callers see no hit area at all.
			if (innerBox.IsEmpty)
			{
				innerBoundingBox = Box.Empty;
				return innerBox;
			}
			innerBoundingBox = innerBox.Inflate(ViewBoundingBoxEnlargementInflation * trans.Scale - expansion - hitRadius);
			return innerBox.Inflate(ViewBoundingBoxEnlargementInflation * trans.Scale + expansion + hitRadius);
		}

		#endregion IGeometry Members

		#region ISelectable Members

		/// <summary>
		/// Returns true when the hit should be rejected. hitPoint is in the space given by
		/// selTransformToSheet, and the three flags choose which tests run: section-step, clipping
		/// and broken-out. When brokenOutSection is non-null, bodyIntersection must be non-null as
		/// well, because its NomBody is read in the final loop.
		/// </summary>
		private bool DoRejectSelectionTest(ICrossSectionBodyIntersection bodyIntersection, Point3D hitPoint, ICursorRay rayInSelectionSpace, Matrix selTransformToSheet, IBrokenOutCrossSection brokenOutSection, bool skipBrokenOutInsideHits, bool doXsec, bool doClip)
		{
			bool checkUpdate = CheckUpdateIsActive;
			try
			{
				CheckUpdateAndSuspend();
				Matrix selTransformToModel = TransformToModel * selTransformToSheet;
				bool selTransformToModelIsIdentity = selTransformToModel.IsIdentity;
				// Skips the multiplication when the combined transform is the identity, as it is
				// for section hits from GetHitListOrNull.
				Point3D hitPointInModelSpace = selTransformToModelIsIdentity ? hitPoint : selTransformToModel * hitPoint;
				//check if hit is outside, but near, a section step, which is not actually a case of overlapping two regions
				if (doXsec && HasTotalSections)
				{
					if (!IsCompositeCrossSectionView)
					{
						// A plain section view rejects hits on the wrong side of its outer inward
						// section plane.
						if (TryGetOuterInwardSectionPlane(out IPlane innerPlane) && !SelectionHit.HitPointInsidePlane(hitPointInModelSpace, innerPlane.Origin, innerPlane.DirZ))
						{
							return true;
						}
					}
					else if (ViewRegionHelper.GetDrawingViewOverallCompositeSectionClippingBody(this, out ISolidBody overallSectionClippingSheetBody, out ISolidBody overallSectionClippingModelBody, out IPlane lateralClippingModelPlane, out bool isPerimetralLinesSketchWasNotCoherent))
					{
						//if not coherent, 2D section outer edge is the profile (a convex hull), while the composite section can be "concave"
						if (isPerimetralLinesSketchWasNotCoherent)
						{
							return true;
						}
						// The hit is projected onto the lateral clipping plane and rejected as
						// soon as any face of the overall clipping body fails to contain the
						// projection.
						Point3D hitPointProjection = lateralClippingModelPlane.ProjectPoint(hitPointInModelSpace).Point;
						foreach (IFace face in overallSectionClippingSheetBody.Faces)
						{
							if (!face.ContainsPoint(hitPointProjection))
							{
								return true;
							}
						}
					}
				}
				//clipping test

				if (doClip && GetModelClippingBoundaryBox(Matrix.Identity) is Box clippingBoundingBoxInModel && !clippingBoundingBoxInModel.IsEmpty)
				{
					ICursorRay rayInModelSpace = selTransformToModelIsIdentity ? rayInSelectionSpace : rayInSelectionSpace.CreateTransformedCopy(selTransformToModel);
					// We create a Box in the drawing view model space, covering all the graphics inside the viewing region.
					// It returns an empty box if the drawing view is not clipped.
					// We check whether the hit point is inside this box: if not, it means that the hit point was on a geometry
					// outside (hidden or partially visible) the viewing region.
					Box inflatedClippingBoundaryBox = clippingBoundingBoxInModel.Inflate(1.01 /*has to be something above 1 to avoid floating point errors in some corner case*/ * rayInModelSpace.HitRadius);
					if (!inflatedClippingBoundaryBox.Contains(hitPointInModelSpace))
					{
						return true;
					}
					if (ViewRegionHelper.GetDrawingViewClippingSheetBody(this, out ISolidBody clippingBody, out IPlane clippingModelPlane, out bool isClippingBoundarySketchWasNotCoherent))
					{
						//if not coherent, 2D boundary sketch outer edge is the profile (a convex hull),
						//like in inward section case, while the body is "concave"
						if (isClippingBoundarySketchWasNotCoherent)
						{
							return true;
						}
						// The translation moves the ray onto the hit point's projection on the
						// clipping plane while keeping its direction, so the test below asks
						// whether the projected point lies on the clipping body.
						Matrix projectionTranslation = Matrix.CreateTranslation(clippingModelPlane.ProjectPoint(hitPointInModelSpace).Point - hitPointInModelSpace);
						ICursorRay perpendicularRayToClippingModelPlane = rayInModelSpace.CreateTransformedCopy(projectionTranslation);
						// Half the ray's hit radius is used as tolerance; no hit means the point
						// is outside the clipping shape, so it is rejected.
						IList<ISelectedGeometry> faceHits = clippingBody.SelectGeometry(perpendicularRayToClippingModelPlane.Ray, 
							null, 0.5*perpendicularRayToClippingModelPlane.HitRadius, false);
						if (faceHits.Count < 1)
						{
							return true;
						}
					}
				}
				// Without an outer region there are no broken-out sections to check, so the hit is
				// accepted.
				if (!TryGetOuterRegion(out IViewRegion region))
				{
					return false;
				}
				// In this mode, hits that fall inside any broken-out section profile, either on
				// its plane or on the side its direction points to, are rejected because that
				// material is cut away there. With no such profiles, the hit is kept.
				if (skipBrokenOutInsideHits)
				{
					LazyList<Pair<ISolidBody, IPlane>> bodiesAndPlanesForOtherSections = new LazyList<Pair<ISolidBody, IPlane>>();
					foreach (ICrossSectionInfo xsi in region.BrokenOutSectionsList)
					{
						if (region.TryGetOverallBrokenOutSectionClippingSheetBody(xsi.Subject, out ISolidBody otherSectionBodyInDrawingViewSpace, out IPlane otherSectionPlaneInModelSpace, out bool isSelfIntersecting))
						{
							bodiesAndPlanesForOtherSections.Add(new Pair<ISolidBody, IPlane>(otherSectionBodyInDrawingViewSpace, otherSectionPlaneInModelSpace));
						}
					}
					if (bodiesAndPlanesForOtherSections.Count < 1)
					{
						return false;
					}
					foreach (Pair<ISolidBody, IPlane> otherSectionBodyPlanePair in bodiesAndPlanesForOtherSections)
					{
						IPlane otherSectionPlaneInModelSpace = otherSectionBodyPlanePair.Second;
						ISolidBody otherSectionBodyInDrawingViewSpace = otherSectionBodyPlanePair.First;
						Point3D hitPointProjection = otherSectionPlaneInModelSpace.ProjectPoint(hitPointInModelSpace).Point;
						// A point counts as inside only if every face of the section body contains
						// its projection.
						bool isPointContained = true;
						foreach (IFace otherFace in otherSectionBodyInDrawingViewSpace.Faces)
						{
							if (!otherFace.ContainsPoint(hitPointProjection))
							{
								isPointContained = false;
								break;
							}
						}
						if (isPointContained)
						{
							Vector perpendicularProjection = hitPointInModelSpace - hitPointProjection;
							Direction inFrontOf = perpendicularProjection.Direction;
							// A zero offset means the hit lies on the section plane itself.
							// Example: plane through z = 0 with direction +z and hit at z = 2
							// gives offset +z, which matches the direction, so the hit is
							// rejected.
							if (inFrontOf.IsZero)
							{
								return true;
							}
							if (inFrontOf.IsSameAs(otherSectionPlaneInModelSpace.Direction))
							{
								return true;
							}
						}
					}
					return false;
				}
				// For a hit on a broken-out section face, the hit must project inside that
				// section's own profile, or it is rejected.
				if (brokenOutSection != null && region.TryGetOverallBrokenOutSectionClippingSheetBody(brokenOutSection, out ISolidBody thisSectionBodyInDrawingViewSpace, out IPlane thisSectionPlaneInModelSpace, out bool isSelfIntersecting2))
				{
					Point3D hitPointProjection = thisSectionPlaneInModelSpace.ProjectPoint(hitPointInModelSpace).Point;
					bool isPointContained = true;
					foreach (IFace face in thisSectionBodyInDrawingViewSpace.Faces)
					{
						face.GetGeometry<IPlane>();
						if (!face.ContainsPoint(hitPointProjection))
						{
							isPointContained = false;
							break;
						}
					}
					if (!isPointContained)
					{
						return true;
					}
					// The hit is also rejected when another broken-out section that does not
					// exclude this body covers it. This is tested by casting a line from the
					// projected point against that section's -DirZ and looking for any face hit at
					// length accuracy.
					foreach (ICrossSectionInfo xsi in region.BrokenOutSectionsList)
					{
						if (xsi.Subject != brokenOutSection)
						{
							IViewCrossSectionInfo info = GetViewCrossSectionInfo(xsi);
							if (info != null && !info.ExcludeBodyFromSectioning(bodyIntersection.NomBody) && region.TryGetOverallBrokenOutSectionClippingSheetBody(xsi.Subject, out ISolidBody otherSectionBodyInDrawingViewSpace, out IPlane otherSectionPlaneInModelSpace, out isSelfIntersecting2))
							{
								ILine perpendicularLineToClippingModelPlane = new Line(hitPointProjection, -otherSectionPlaneInModelSpace.DirZ);
								IList<ISelectedGeometry> faceHits = otherSectionBodyInDrawingViewSpace.SelectGeometry(perpendicularLineToClippingModelPlane,
									null, Accuracy.LengthAccuracy, false);
								if (faceHits != null && faceHits.Count >= 1)
								{
									return true;
								}
							}
						}
					}
				}
				return false;
			}
			finally
			{
				RestoreCheckUpdate(checkUpdate);
			}
		}

		// override general hit test, because of possible sections
		private bool QuickRejectSectionInModelSpace(IDesignBody desBody, Box box)
		{
			// Rejects only when at least one section exists and every section quick-rejects the
			// body. Example: with three sections where two reject, the body is kept; an empty
			// table never rejects.
			int numberOfSectionsExcludingBody = 0;
			foreach (IViewCrossSectionInfo info in CrossSectionInfoTable.Values)
			{
				if (info.QuickReject(desBody, box))
				{
					numberOfSectionsExcludingBody++;
				}
			}
			if (numberOfSectionsExcludingBody > 0 && numberOfSectionsExcludingBody == CrossSectionInfoTable.Count)
			{
				return true;
			}
			return false;
		}

		// override general hit test, because of possible clipping
		private bool QuickRejectClippingInModelSpace(Box box)
		{
			// No outer region means no clipping to test, so nothing is rejected here.
			if (TryGetOuterRegion(out IViewRegion outerView) && outerView.QuickRejectInModelSpace(box))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Rejects null bodies, bodies with no display in this view and empty displays. The
		/// bounding box is built and tested against sections only when sections exist; this method
		/// runs no clipping test.
		/// </summary>
		public bool QuickReject(IDesignBody desBody)
		{
			if (desBody == null)
			{
				return true;
			}
			if (!DrawingViewRenderingHelper.GetBodyDisplay(desBody, this, out IBodyDisplay displayBodyItem, out IDesignBody master, out IDesignBody findMaster))
			{
				return true;
			}
			if (displayBodyItem.IsEmpty)
			{
				return true;
			}
			if (CrossSectionInfoTable.Count > 0)
			{
				// The display box is moved into the view's model space by the occurrence transform
				// from the master body.
				Box boxInModelSpace = TransformOcc.GetTransformFromMaster(master) * displayBodyItem.BoundingBox;
				if (boxInModelSpace.IsEmpty)
				{
					return true;
				}
				if (QuickRejectSectionInModelSpace(desBody, boxInModelSpace))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Cheapest checks come first: empty box, then sections with no body, then the outer
		/// region's clipping.
		/// </summary>
		public bool QuickRejectInModelSpace(Box box)
		{
			if (box.IsEmpty)
			{
				return true;
			}
			if (QuickRejectSectionInModelSpace(null, box))
			{
				return true;
			}
			if (QuickRejectClippingInModelSpace(box))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Decides whether an externally made selection is hidden by this view's clipping or
		/// sections; true means reject. Null is rejected, while selections that are not clipped or
		/// do not belong to this view's root part are kept.
		/// </summary>
		public bool RejectSelection(IEvaluation selection, Point3D hitPoint, ICursorRay rayInSelectionSpace)
		{
			try
			{
				if (selection == null)
				{
					return true;
				}
				if (!DrawMethods.RenderingIsClipped(selection))
				{
					return false;
				}
				IList<IInstance> pathToSelection;
				IPart selectionModel = Part.GetModelSpace(DrawingViewHelper.ConvertToModelSpace(selection, out pathToSelection));
				if (selectionModel == null)
				{
					return false;
				}
				if (selectionModel != RootPartMaster)
				{
					return false;
				}
				Matrix selTransformToSheet;
				// When the path is just this view, the hit is already in sheet space; otherwise
				// the inverse path transform takes it back before TransformToSheet is applied.
				if (pathToSelection != null && pathToSelection.Count == 1 && pathToSelection[0] == this)
				{
					selTransformToSheet = Matrix.Identity;
				}
				else
				{
					selTransformToSheet = TransformToSheet * TransformInstance.GetInstancePathTransform(pathToSelection).Inverse;
				}
				// Runs every test: broken-out interior skipping, section steps and clipping, with
				// no body intersection or specific broken-out section.
				return DoRejectSelectionTest(null, hitPoint, rayInSelectionSpace, selTransformToSheet, null, true, true, true);
			}
			catch (Exception ex)
			{
				// Any exception during the test results in the selection being kept.
				return false;
			}
		}
		#endregion

		#region Attached Notes

		/// <summary>
		/// Rebuilds the cache from scratch with the sheet's live, defined notes whose evaluated
		/// frame is relative to a view that resolves to this view; notes with other frame types are
		/// left out.
		/// </summary>
		public void UpdateAttachedNotes()
		{
			attachedNotes = new List<INote>();
			foreach (INote note in Parent.GetChildren<INote>())
			{
				if (note.IsAlive() && note.Definition != null)
				{
					IEvaluatedAnnotationFrameRelativeToView frameInView = ((IAnnotationDef)note.Definition).EvaluatedFrame as IEvaluatedAnnotationFrameRelativeToView;
					if (frameInView != null && frameInView.GetView(note) == this)
					{
						attachedNotes.Add(note);
					}
				}
			}
		}

		#endregion Attached Notes

		#region CADINTERACT0
		/// <summary>
		/// Never returns null; an empty list stands for no hits.
		/// </summary>
		public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
		{
			return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
		}

		/// <summary>
		/// Returns null when nothing is hit. The cheap whole-view hit is added first; section faces
		/// are walked only when sections exist and the ray passes the enlarged view box.
		/// </summary>
		public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
		{
			//first check the view hit place, because computing the nominals for each section is the most expensive thing
			using (new Document.TraversalLock())
			{
				bool checkUpdate = CheckUpdateIsActive;
				try
				{
					CheckUpdateAndSuspend();
					SelectionHitList selectionHitList = null;
					DrawingScene drawingScene = renderer as DrawingScene;
					// A drawing scene can turn off section selection for this view, which
					// suppresses even the plain view hit.
					if (drawingScene != null && !drawingScene.IsDrawingViewSectionGeometrySelectable(this))
					{
						return selectionHitList;
					}
					SelectionHit firstViewHit = GetFirstHit(renderer, cursorRay);
					if (!firstViewHit.IsEmpty)
					{
						SelectionHitList.AddHit(ref selectionHitList, firstViewHit);
					}
					try
					{
						GraphicsScene graphicsScene = renderer as GraphicsScene;

						if (CrossSectionInfoTable.Count > 0)
						{
							Box boundingBoxInDrawingViewSpace = GetBoundingBox(new RenderListBuildData(this, graphicsScene.HostWindow), Matrix.Identity);
							if (!boundingBoxInDrawingViewSpace.IsEmpty)
							{
								boundingBoxInDrawingViewSpace = boundingBoxInDrawingViewSpace.Inflate(ViewBoundingBoxEnlargementInflation);
								if (!cursorRay.QuickReject(boundingBoxInDrawingViewSpace))
								{
									// Section intersection is done in model space, so the ray is
									// transformed once outside the loop.
									ICursorRay selRayInModelSpace = cursorRay.CreateTransformedCopy(TransformToModel);
									foreach (Pair<DrawingBodySection, Color> drawnSectionPair in WalkDisplayedBodySectionsAndColor(new RenderListBuildData(this, graphicsScene.HostWindow), null, true, false))
									{
										DrawingBodySection dbs = drawnSectionPair.First;
										if (!dbs.IsEmpty && dbs.TrySelectEntireIntersection(selRayInModelSpace, out Point3D sectionHitPointInModelSpace))
										{
											ICrossSection section = dbs.CrossSection;
											if (CrossSectionInfoTable.TryGetValue(section, out IViewCrossSectionInfo xsInfo))
											{
												xsInfo.TryGetCrossSectionBodyIntersection(dbs.Body, out ICrossSectionBodyIntersection bodyIntersection);
												if (bodyIntersection != null)
												{
													// The hit is brought back to drawing-view space,
													// which is why DoRejectSelectionTest receives an
													// identity transform and the untransformed cursor
													// ray.
													Point3D sectionHitPointInDrawingViewSpace = TransformToSheet * sectionHitPointInModelSpace;
													IBrokenOutCrossSection brokenOutSection = section as IBrokenOutCrossSection;
													// Broken-out section hits are checked against their
													// own profile, while all other section hits run the
													// broken-out interior skip test instead.
													if (!DoRejectSelectionTest(bodyIntersection, sectionHitPointInDrawingViewSpace, cursorRay, Matrix.Identity, brokenOutSection, brokenOutSection is null, brokenOutSection != null, true))
													{
														// The hit distance is the parameter of the hit point
														// projected onto the cursor ray.
														SelectionHitList.AddHit(ref selectionHitList, new SelectionHit(bodyIntersection, sectionHitPointInDrawingViewSpace, cursorRay.Ray.ProjectPoint(sectionHitPointInDrawingViewSpace).Param));
													}
												}
											}
										}
									}
								}
							}
						}
					}
					catch (Exception ex)
					{
						//eat any internal exceptions so that view selection won't crash the application
					}
					return selectionHitList;
				}
				finally
				{
					RestoreCheckUpdate(checkUpdate);
				}
			}
		}

		/// <summary>
		/// Delegates with zero expansion; a null ray gives an empty hit.
		/// </summary>
		public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
		{
			if (cursorRay == null)
			{
				return SelectionHit.Empty;
			}
			return GetFirstHit(renderer, cursorRay, 0.0);
		}

		//return only visible hinted views, if none is present return the empty enumerable.
		public static IEnumerable<IEvaluation> GetHintedViews(IDrawingSheet sheet, ICursorRay cursorRay, double expansion)
		{
			if (sheet != null)
			{
				if (cursorRay == null)
				{
					yield break;
				}
				foreach (IDrawingView view in sheet.Views)
				{
					if (AppearanceHelper.IsVisible(view, sheet) && !view.IsAlignedSectionSubView)
					{
						DrawingView dv = (DrawingView)view;
						Box innerSensingHitTestBox;
						Box outerSensingHitTestBox = dv.GetSelectBoundingBox(Matrix.Identity, expansion, cursorRay.HitRadius, out innerSensingHitTestBox);
						if ((!outerSensingHitTestBox.IsEmpty) && RayIntersectPlane(cursorRay.Ray, Plane.PlaneXY, out double viewParam, out Point3D viewHitPoint) && outerSensingHitTestBox.Contains2D(viewHitPoint))
						{
							yield return view;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns a hit at the point where the ray meets the sheet plane, with distance 0.0.
		/// Hidden views, aligned subviews, empty boxes and rays parallel to the plane give an empty
		/// hit.
		/// </summary>
		public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay, double expansion)
		{
			if (cursorRay == null)
			{
				return SelectionHit.Empty;
			}
			if (!AppearanceHelper.IsVisible(this, Parent))
			{
				return SelectionHit.Empty;
			}
			if (IsAlignedSectionSubView)
			{
				return SelectionHit.Empty;
			}
			Box innerSensingHitTestBox;
			Box outerSensingHitTestBox = GetSelectBoundingBox(Matrix.Identity, expansion, cursorRay.HitRadius, out innerSensingHitTestBox);
			if (outerSensingHitTestBox.IsEmpty)
			{
				return SelectionHit.Empty;
			}
			if (!RayIntersectPlane(cursorRay.Ray, Plane.PlaneXY, out double viewParam, out Point3D viewHitPoint))
			{
				return SelectionHit.Empty;
			}
			DrawingScene drawingScene = renderer as DrawingScene;
			bool selectionAllowed = drawingScene != null;
			if (selectionAllowed)
			{
				selectionAllowed = drawingScene.IsSelectionAllowed(CustomSelectionType.IrregularViewShape).GetValueOrDefault();
			}
			// The point must lie in the outer box. When the drawing scene allows irregular view
			// shape selection and legacy behavior is off, it must also be outside the inner box,
			// so only the border band selects the view.
			if (outerSensingHitTestBox.Contains2D(viewHitPoint) && (!selectionAllowed || LegacyBehavior.IsLegacy(1.271) || !innerSensingHitTestBox.Contains2D(viewHitPoint)))
			{
				return new SelectionHit(this, viewHitPoint, 0.0);
			}

			return SelectionHit.Empty;
		}

		/// <summary>
		/// Solves dot(n, origin + t*dir - planeOrigin) = 0 for t. Example: ray from (5,5,10) along
		/// (0,0,-1) against the XY plane gives dot -1, t = -10 / -1 = 10 and hit (5,5,0).
		/// </summary>
		private static bool RayIntersectPlane(ILine ray, IPlane plane, out double param, out Point3D hitPoint)
		{
			double normalRayScalarProduct = Vector.Dot(plane.DirZ, ray.Direction);
			// A parallel ray counts as a hit only when its origin exactly equals the plane origin.
			if (Accuracy.EqualAngles(normalRayScalarProduct, 0.0))
			{
				param = 0.0;
				if (ray.Origin == plane.Origin)
				{
					hitPoint = ray.Origin;
					return true;
				}
				hitPoint = Point3D.Origin;
				return false;
			}
			param = Vector.Dot(plane.DirZ, plane.Origin - ray.Origin) / normalRayScalarProduct;
			hitPoint = ray.Origin + param * ray.Direction;
			return true;
		}

		/// <summary>
		/// Recomputes the view hit for the new ray while keeping the original hit's identity; hits
		/// that target other objects are not updated.
		/// </summary>
		public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
		{
			if (hit == null || hit.TargetEvaluation != this || cursorRay == null)
			{
				return SelectionHit.Empty;
			}
			SelectionHit resultingHit = GetFirstHit(renderer, cursorRay);
			return resultingHit.IsEmpty ? SelectionHit.Empty : new SelectionHit(hit, resultingHit.ApproximatePoint, resultingHit.DistanceAlong);
		}
		#endregion
		#region Highlight

		/// <summary>
		/// Draws only in the drawing window whose object is this view's sheet, and nothing is drawn
		/// when the select box is empty.
		/// </summary>
		public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle)
		{
			Box boundingBox = GetSelectBoundingBox(Matrix.Identity);
			if (boundingBox.IsEmpty)
			{
				return;
			}
			DrawingScene drawingScene = graphicsScene as DrawingScene;
			if (drawingScene == null)
			{
				return;
			}
			if (drawingScene.HostWindow.Object != Parent)
			{
				return;
			}
			// Five points close the rectangle by repeating the first corner, in the sheet plane at
			// z = 0.
			Vector3[] borderPoints = new Vector3[5]
			{
				new Vector3(boundingBox.Minimum[0], boundingBox.Minimum[1], 0.0),
				new Vector3(boundingBox.Minimum[0], boundingBox.Maximum[1], 0.0),
				new Vector3(boundingBox.Maximum[0], boundingBox.Maximum[1], 0.0),
				new Vector3(boundingBox.Maximum[0], boundingBox.Minimum[1], 0.0),
				new Vector3(boundingBox.Minimum[0], boundingBox.Minimum[1], 0.0)
			};
			ICustomLine customLine = graphicsScene.CustomLine;
			if (attachedNotes == null)
			{
				UpdateAttachedNotes();
			}
			// The previous depth and blend states are kept and restored after the border and notes
			// are drawn.
			int depthNum = DxWrapper.Gx.Device.SetDepthState(Device.DepthState0);
			int blendNum = DxWrapper.Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			if (selectionStyle.IsCustom)
			{
				// Locked views use LockedViewColor in place of the style color.
				var color = Locked ? LockedViewColor : selectionStyle.Color;
				using (var selectionPen = new CustomLine.Pen(customLine, -0.75f, 0x55555555, 3, false))
				{
					customLine.Draw(borderPoints, color);
				}
				if (!Locked)
				{
					// Inverting the whole ARGB value also flips alpha, so the next line puts back
					// the original alpha. This second pass uses the complemented pattern and is
					// skipped for locked views.
					var grayishColor = Color.FromArgb(~color.ToArgb());
					grayishColor = Color.FromArgb(color.A, grayishColor);
					using (var selectionPen = new CustomLine.Pen(customLine, -0.75f, ~0x55555555, 3, false))
					{
						customLine.Draw(borderPoints, grayishColor);
					}
				}
			}
			else
			{
				using (var selectionPen = new CustomLine.Pen(customLine, BorderSelectionWidth(selectionStyle), 0x5F5F5F5F, 3, false))
				{
					customLine.Draw(borderPoints, (Locked ? LockedViewColor : BorderColor));
				}
			}
			// Dead notes stay in the cache and are skipped here until UpdateAttachedNotes rebuilds
			// it.
			foreach (INote note in attachedNotes)
			{
				if (note.IsAlive())
				{
					NoteDrawMethods.DrawNote(note, graphicsScene, null, selectionStyle);
				}
			}
			DxWrapper.Gx.Device.SetDepthState(depthNum);
			DxWrapper.Gx.Device.SetBlendState(blendNum);
		}

		#endregion Highlight

		#region IDrawingView Members

		/// <summary>
		/// Always false for the view itself.
		/// </summary>
		public bool RenderingIsClipped => false;

		/// <summary>
		/// Gives the absolute distances from the hit point to the box's x-min, x-max, y-min and
		/// y-max edges, sorted ascending so index 0 is the nearest edge.
		/// </summary>
		private static double[] BoundaryDistances(Box box, Point3D hitPoint)
		{
			double[] distances = new double[4]
			{
			System.Math.Abs(hitPoint[0] - box.Minimum[0]),
			System.Math.Abs(hitPoint[0] - box.Maximum[0]),
			System.Math.Abs(hitPoint[1] - box.Minimum[1]),
			System.Math.Abs(hitPoint[1] - box.Maximum[1])
			};
			Array.Sort(distances);
			return distances;
		}

		#endregion IDrawingView Members
	}
}
