/*
 * Finds the notes, dimension-text notes and geometric tolerances that a pick box hits, for both 2D
 * and 3D picking. Both entry points first check that at least one of the three annotation filters
 * is on. They then send a drawing-sheet context to the sheet walk and any other context to a walk
 * of the part's datums. Each walk gathers visible annotations, notes under valid dimension
 * presentations and notes inside block instances, and passes every candidate to SelectAnnotation.
 * That method rechecks the filter for the candidate's kind before testing its plane box against
 * the pick box.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	internal class AnnotationSelector : AbstractPickBoxSelector
	{
		public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
		{
			var ret = new LazyList<IEvaluation>();

			// The three filters are checked together so that no walk runs when no annotation kind
			// can be picked; the exact kind is rechecked for each annotation in SelectAnnotation.
			if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Note) ||
				IsAllowed(pickBoxInfo.Filter, PickBoxFilter.DimensionNote) ||
				IsAllowed(pickBoxInfo.Filter, PickBoxFilter.GeometricTolerance))
			{
				var drawingSheetContext = pickBoxInfo.Context as IDrawingSheetContext;
				if (drawingSheetContext != null)
				{
					var drawingSheet = drawingSheetContext.Object as IDrawingSheet;
					// In 2D a sheet's annotations are only picked when the sheet plane coincides
					// with the current sketching plane; otherwise a drawing-sheet context yields
					// nothing.
					if (drawingSheet != null &&
						GeometryComparisonHelper.CoincidentForms(drawingSheet.Plane, pickBoxInfo.Context.SketchingPlane))
					{
						ret.AddRange(SelectAnnotationsForDrawingSheet(pickBoxInfo, drawingSheet));
					}
				}
				else
				{
					// Passing the sketching plane limits the part walk to datums whose plane
					// coincides with it.
					ret.AddRange(SelectAnnotationsForPart(pickBoxInfo, pickBoxInfo.Context.SketchingPlane));
				}
			}

			return ret.List;
		}

		public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
		{
			var ret = new LazyList<IEvaluation>();

			if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Note) ||
				IsAllowed(pickBoxInfo.Filter, PickBoxFilter.DimensionNote) ||
				IsAllowed(pickBoxInfo.Filter, PickBoxFilter.GeometricTolerance))
			{
				var drawingSheetContext = pickBoxInfo.Context as IDrawingSheetContext;
				if (drawingSheetContext != null)
				{
					var drawingSheet = drawingSheetContext.Object as IDrawingSheet;
					// Unlike Select2D, the 3D path picks on the sheet without comparing planes.
					if (drawingSheet != null)
					{
						ret.AddRange(SelectAnnotationsForDrawingSheet(pickBoxInfo, drawingSheet));
					}
				}
				else
				{
					// A null plane makes SelectAnnotationsForPart search every datum in the part.
					ret.AddRange(SelectAnnotationsForPart(pickBoxInfo, null));
				}
			}

			return ret.List;
		}

		private ICollection<IEvaluation> SelectAnnotationsForPart(PickBoxInfo pickBoxInfo, IPlane sketchingPlane)
		{
			var ret = new LazyList<IEvaluation>();

			if (pickBoxInfo.Part != null)
			{
				foreach (var component in pickBoxInfo.Part.WalkChildren<IDatum>())
				{
					// Annotations are enumerated on the master datum; for a transformed occurrence
					// they are mapped back to the occurrence below, so the occurrence itself, not
					// the master, is what gets selected.
					var master = Occurrence.GetMaster<IDatum>(component);
					var masterAsTransform = component as ITransformOcc;
					// The block instances of the datum are tested before its annotations.
					if (sketchingPlane == null ||
						GeometryComparisonHelper.CoincidentForms(component.Plane, sketchingPlane))
					{
						ret.AddRange(TryAddBlockInstanceSelections(component.GetChildren<IBlockInstance>(),
							pickBoxInfo));

						foreach (IAnnotation annotation in master.GetChildren<IAnnotation>())
						{
							IAnnotation annotationOccurrence = annotation;
							if (masterAsTransform != null)
							{
								// From a transformed occurrence only view-space annotations are
								// offered; any other cosmetic space is skipped for that
								// occurrence.
								if (annotation.CosmeticSpace != CosmeticSpaceType.ViewSpace)
								{
									continue;
								}

								annotationOccurrence = Occurrence.GetEquivalentOccurrence<IAnnotation>(masterAsTransform,
									annotation);
							}

							if (AppearanceHelper.IsVisible(annotationOccurrence,
									InteractionWindow.ActiveWindow.VisualOverrides) && SelectAnnotation(pickBoxInfo,
									annotationOccurrence))
							{
								ret.Add(annotationOccurrence);
							}
						}

						//Attached notes are not handled by TransformOcc
						if (masterAsTransform == null)
						{
							foreach (var dimensionPresentation in master.GetChildren<IDimensionPresentation>())
							{
								// Invalid dimension presentations are skipped, so their notes can
								// never be picked.
								if (!dimensionPresentation.IsValid)
								{
									continue;
								}

								foreach (INote note in dimensionPresentation.GetChildren<INote>())
								{
									if (AppearanceHelper.IsVisible(note,
											InteractionWindow.ActiveWindow.VisualOverrides) &&
										SelectAnnotation(pickBoxInfo, note))
									{
										ret.Add(note);
									}
								}
							}
						}
					}
				}
			}

			return SelectionHelper.CompressSelection(ret.List);
		}

		/// <summary>
		/// Walks the sheet in three passes: its direct annotations, then the notes of its valid
		/// dimension presentations, then the notes of its block instances. There is no plane filter
		/// here, because the callers have already chosen the sheet.
		/// </summary>
		private ICollection<IEvaluation> SelectAnnotationsForDrawingSheet(PickBoxInfo pickBoxInfo,
			IDrawingSheet drawingSheet)
		{
			var ret = new LazyList<IEvaluation>();

			foreach (IAnnotation annotation in drawingSheet.GetChildren<IAnnotation>())
			{
				if (AppearanceHelper.IsVisible(annotation, InteractionWindow.ActiveWindow.VisualOverrides) &&
					SelectAnnotation(pickBoxInfo, annotation))
				{
					ret.Add(annotation);
				}
			}

			foreach (var dimensionPresentation in drawingSheet.GetChildren<IDimensionPresentation>())
			{
				if (!dimensionPresentation.IsValid)
				{
					continue;
				}

				foreach (INote note in dimensionPresentation.GetChildren<INote>())
				{
					if (AppearanceHelper.IsVisible(note, InteractionWindow.ActiveWindow.VisualOverrides) &&
						SelectAnnotation(pickBoxInfo, note))
					{
						ret.Add(note);
					}
				}
			}

			ret.AddRange(
				TryAddBlockInstanceSelections(drawingSheet.GetChildren<IBlockInstance>(), pickBoxInfo));

			return SelectionHelper.CompressSelection(ret.List);
		}

		/// <summary>
		/// For each block instance, tests its own notes except those listed in its block
		/// occurrence's VariableNoteOriginals. The list comes back uncompressed; both callers add
		/// it to their own list and compress that.
		/// </summary>
		private static IList<IEvaluation> TryAddBlockInstanceSelections(
			ICollection<IBlockInstance> blockInstances, PickBoxInfo pickBoxInfo)
		{
			var ret = new LazyList<IEvaluation>();

			IBlockInstance editedBlockInstance =
				RenderBlockInstanceSubItem.GetEditedBlockInstanceOccurrence(pickBoxInfo.Context);

			foreach (var blockInstance in blockInstances)
			{
				foreach (INote note in blockInstance.GetChildren<INote>())
				{
					if (!blockInstance.BlockOccurrence.VariableNoteOriginals.Contains(note) &&
						AppearanceHelper.IsVisible(note, InteractionWindow.ActiveWindow.VisualOverrides) &&
						SelectAnnotation(pickBoxInfo, note))
					{
						ret.Add(note);
					}
				}

				//If the blockInstance was edited, variable and constant notes on occurrence were activated to select, combine those with the notes which were selected from the blockInstance above.
				if (editedBlockInstance != null && editedBlockInstance == blockInstance)
				{
					// Only the instance currently being edited in the context also offers the
					// block occurrence's notes, under the same exclusion.
					foreach (INote note in blockInstance.BlockOccurrence.GetChildren<INote>())
					{
						if (!blockInstance.BlockOccurrence.VariableNoteOriginals.Contains(note) &&
							AppearanceHelper.IsVisible(note, InteractionWindow.ActiveWindow.VisualOverrides) &&
							SelectAnnotation(pickBoxInfo, note))
						{
							ret.Add(note);
						}
					}
				}
			}

			return ret.List;
		}

		/// <summary>
		/// Classifies the annotation as exactly one kind: dimension-text note first, then any other
		/// Note, and everything else counts as a geometric tolerance. The pick test runs only if
		/// that kind's filter is allowed. For example, a dimension-text note with only the Note
		/// filter on returns false.
		/// </summary>
		private static bool SelectAnnotation(PickBoxInfo pickBoxInfo, IAnnotation annotation)
		{
			bool isDimensionTextNote = DimensionTextHelper.IsDimensionTextNote(annotation);
			bool isNote = annotation is Note && !isDimensionTextNote;
			bool isGeometricTolerance = !(isNote || isDimensionTextNote);

			if (isDimensionTextNote && IsAllowed(pickBoxInfo.Filter, PickBoxFilter.DimensionNote))
			{
				return SelectEnabledAnnotation(pickBoxInfo, annotation);
			}

			if (isNote && IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Note))
			{
				return SelectEnabledAnnotation(pickBoxInfo, annotation);
			}

			if (isGeometricTolerance && IsAllowed(pickBoxInfo.Filter, PickBoxFilter.GeometricTolerance))
			{
				return SelectEnabledAnnotation(pickBoxInfo, annotation);
			}

			return false;
		}

		private static bool SelectEnabledAnnotation(PickBoxInfo pickBoxInfo, IAnnotation annotation)
		{
			// An empty plane box has no outline to hit, so such an annotation is never picked.
			var box = annotation.PlaneBox;
			if (box.IsEmpty)
			{
				return false;
			}

			// The box corners at parameters (0,0), (1,0), (1,1) and (0,1) are mapped through a
			// plane built from the annotation frame, giving four world points that form the
			// outline tested against the pick box.
			var plane = new Plane(annotation.Frame.Origin, annotation.Frame.DirX, annotation.Frame.DirY);
			var points = new[]
			{
				plane.Evaluate(box[0.0, 0.0]).Point,
				plane.Evaluate(box[1.0, 0.0]).Point,
				plane.Evaluate(box[1.0, 1.0]).Point,
				plane.Evaluate(box[0.0, 1.0]).Point,
			};

			var ret = PickBoxHelper.SelectByOutline(pickBoxInfo, points);
			var rectangularPickBox = pickBoxInfo.PickBox as RectanglePickBox;
			// When the outline test misses, a partial select with a rectangle pick box gets a
			// second test. Each of the first four polyline points is cast along the pick plane's
			// normal onto the annotation plane. The annotation is hit if the projected parameter
			// of any of them lies inside the box, which covers a pick rectangle that lies within
			// the annotation.
			if (rectangularPickBox != null && !ret && pickBoxInfo.PartialSelect)
			{
				var polyLine = rectangularPickBox.GetPolyline();
				for (int i = 0; i < 4; i++)
				{
					var line =
						new Line(polyLine[i], pickBoxInfo.Plane.DirZ);
					Point3D pointOnPlane;
					if (plane.TryGetPointInPlane(line, out pointOnPlane) &&
						box.Contains(plane.ProjectPoint(pointOnPlane).Param))
					{
						ret = true;
						break;
					}
				}
			}

			return ret;
		}
	}
}
