/*
 * Tree nodes for the structure view that show datum planes, drawings and drawing sheets, plus a
 * settable holder for the delegate that moves drawing views between sheets. Each node's UpdateCore
 * refreshes its label, tooltip, font and check state from its evaluation and the interaction
 * windows. Then, unless child updates are off, it builds the child evaluations and passes them to
 * UpdateNodes. DatumNode shows notes, barcode labels and sketch curves either directly or inside
 * folders that it keeps in fields between updates. Drops become commands: DatumNode runs
 * MoveOrCopyObjectCommand with DoDrop, and DrawingSheetNode calls the delegate held by
 * MoveDrawingViewToSheetCommandDelegateInstance, which must be set before a drop can succeed.
 */
using DevComponents.DotNetBar;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Annotations;
using OblaLio.Sketch;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio
{
	/// <summary>
	/// Node for a datum. The three folder fields persist across updates so the folder helpers
	/// receive the previous folder by ref. They are set to null whenever a child kind is listed
	/// directly or the datum is always invisible.
	/// </summary>
	internal class DatumNode : PartiallyExpandableEvaluationNode<IDatum>
	{
		private INoteFolder noteFolder;
		private IDatumCurveFolder curveFolder;
		private IBarCodeFolder barCodeFolder;

		public DatumNode(StructureTreeView treeView, IDatum datum)
			: base(treeView, datum)
		{
		}

		/// <summary>
		/// Stored by UpdateCore from GetVisibilityOrLayerVisibility and read by GetImage to choose
		/// the normal, dimmed or dimmed-by-layer icon family; State holds the separately collected
		/// visibility statistics.
		/// </summary>
		public CustomTreeNode.CheckState IconState { get; set; }

		/// <summary>
		/// Returns the datum itself first, then, only when CanHaveChildren is true, its sketch
		/// curves, notes and barcode labels in that order. Unlike UpdateCore, it uses no folders
		/// and no expansion limits.
		/// </summary>
		public override ICollection<IEvaluation> GetChildren()
		{
			List<IEvaluation> result = new List<IEvaluation>();

			result.Add(Evaluation);
			if (CanHaveChildren)
			{
				ISketch sketch = SketchHelper.GetSketch(Evaluation);
				if (sketch is not null)
				{
					result.AddRange(sketch.SketchCurves.ToList());
				}
				result.AddRange(Evaluation.GetChildren<INote>());
				result.AddRange(Evaluation.GetChildren<IBarcodeLabel>());
			}
			return result;
		}

		/// <summary>
		/// True when the datum has at least one note, at least one barcode label, or a sketch with
		/// curves. Notes and labels are checked first, so the sketch is looked up only when both
		/// are empty.
		/// </summary>
		public override bool CanHaveChildren
		{
			get
			{
				if (Evaluation.GetChildren<INote>().Count > 0)
				{
					return true;
				}
				if (Evaluation.GetChildren<IBarcodeLabel>().Count > 0)
				{
					return true;
				}
				ISketch sketch = SketchHelper.GetSketch(Evaluation);
				return sketch is not null && sketch.HasAnySketchCurves;
			}
		}

		/// <summary>
		/// Each inserted item advances index so the next goes below it. Cancel is set when index
		/// ends at zero, which, with a starting index of zero, means no item was added.
		/// </summary>
		public override void MenuOpening(MenuEventArgs e, int index)
		{
			// Dimension items appear only while a drawing sheet context is active.
			if (StructureViewPanel.GetActiveContext<IDrawingSheetContext>() != null)
			{
				e.InsertMenuItem(index++, "ShowDimension");
				e.InsertMenuItem(index++, "ShowAllDimensions");
			}

			IDatumPlanarBase evaluation = Evaluation;
			// Geometric sketch planes get none of the clipping or sketch items below.
			if (evaluation is not null && evaluation.Type != DatumType.GeometricSketchPlane)
			{
				IList<IInstance> pathToMaster = Occurrence.GetPathToMaster(evaluation);
				// The clip submenu is offered unless the first instance on the path to the master
				// is a drawing view; a datum with an empty path still gets it.
				if (pathToMaster.Count == 0 || pathToMaster[0] is not IDrawingView)
				{
					e.AppendSubMenu(UICommandHelper.MakeSubMenu("ClipWithPlaneSubMenu",
																"ClipWithDatumPlane",
																"ClipPlaneFlipDirection",
																"ClipPlaneUnitePlanes",
																"ClipPlaneExtractGeometry"));
					// AppendSubMenu does not take index, so index is raised by hand to count the
					// submenu for the Cancel test.
					++index;
				}

				// The upgrade item needs both the license flag and at least one sketch curve
				// container.
				if (License.Instance.IsSuperSketcherEnabled && evaluation.GetChildren<ISketchCurveContainer>().Any())
				{
					e.InsertMenuItem(index++, "AdvSk_UpgradeDatum");
				}

				if (evaluation.GetChildren<ISketchCurveContainer>().Any((curveContainer) => curveContainer.IsDraftingSketch))
				{
					e.InsertMenuItem(index++, "AddLayoutCurves");
				}
			}

			NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);

			((System.ComponentModel.CancelEventArgs)(e)).Cancel = index == 0;
		}

		/// <summary>
		/// Returns false, leaving text, font and children as they were, when the datum holds any
		/// IDCMSketchCurveContainer; every other path returns true.
		/// </summary>
		protected override bool UpdateCore(UpdateChildren updateChildren, IDatum datum, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, datum, nativeContext);

			if (datum.GetChildren<IDCMSketchCurveContainer>().Any())
			{
				return false;
			}

			ICaption caption = CaptionHelper.GetCaption(datum);
			Text = caption.Name;
			ToolTipText = caption.Description;
			IInteractionWindow window = InteractionWindow.ActiveWindow;
			bool isActiveDatum = window is not null && window.ActiveDatum == datum;
			bool isSketchPlaneActiveDatum = window is not null && window.ActiveDatumForSketching == datum;
			// Active datum gives bold, the datum active for sketching gives italic, both give bold
			// italic, and neither gives regular.
			if (isActiveDatum)
			{
				NodeFont = isSketchPlaneActiveDatum
					? StructureViewPanel.BoldItalicFont
					: StructureViewPanel.BoldFont;
			}
			else
			{
				NodeFont = isSketchPlaneActiveDatum
					? StructureViewPanel.ItalicFont
					: StructureViewPanel.RegularFont;
			}

			State = TreeView.CollectDatumVisibilityStatistics(datum);
			IconState = TreeView.GetVisibilityOrLayerVisibility(datum);

			// Without a child update, only the expansion states are reset; UpdateNodes is not
			// called, so existing child nodes are not rebuilt.
			if (updateChildren == UpdateChildren.No)
			{
				ResetExpansionStates();
				return true;
			}
			// An always-invisible datum drops all three folders and hands UpdateNodes an empty
			// child list.
			if (IsAlwaysInvisible)
			{
				noteFolder = null;
				curveFolder = null;
				barCodeFolder = null;
				UpdateNodes(TreeView, this, nativeContext, Nodes, EmptyCollection<IEvaluation>.Default, updateChildren == UpdateChildren.Yes);
				return true;
			}

			List<ExpansionNode> expansionNodes = new List<ExpansionNode>();
			ICollection<INote> notes = datum.GetChildren<INote>();
			ICollection<IBarcodeLabel> barcodeLabels = datum.GetChildren<IBarcodeLabel>();
			ICollection<IEvaluation> children;
			// Curves are listed directly only when the datum has neither notes nor labels;
			// otherwise they go in a curve folder. Example: 3 curves and nothing else lists the 3
			// curves; 3 curves and 1 note gives the curve folder.
			if (notes.Count == 0 && barcodeLabels.Count == 0)
			{
				ISketch sketch = SketchHelper.GetSketch(datum);
				ICollection<ISketchCurve> curves = sketch?.SketchCurves ?? EmptyCollection<ISketchCurve>.Default;
				if (curves.Count == 0)
				{
					children = EmptyCollection<IEvaluation>.Default;
				}
				else
				{
					SketchCurveChildList wrapper = new SketchCurveChildList(new CollectionConverter<ISketchCurve, IEvaluation>(curves), false);
					int curveChildCount = wrapper.Count;
					// GetExpandedChildren can return fewer items than wrapper.Count, depending on
					// ExpansionStates. When it does, the wrapper's expansion node is added as
					// well. Example: 50 curves with 20 returned adds one expansion node.
					children = wrapper.GetExpandedChildren(ExpansionStates);
					int visibleChildCount = children.Count;
					if (curveChildCount > visibleChildCount)
					{
						expansionNodes.Add(wrapper.GetExpansionNode<IDatum>(TreeView, ExpansionStates));
					}
				}

				// Clearing all three here does not stop the note and barcode steps below; when
				// they take their folder path, they fetch their folder again by ref, starting from
				// null.
				noteFolder = null;
				curveFolder = null;
				barCodeFolder = null;
			}
			else
			{
				ObjectId selectionGroup = ObjectId.Empty;
				// Passing the field by ref lets the helper reuse or replace the folder kept from
				// the last update and store the result back.
				DatumCurveFolder.GetDatumCurveFolder(datum, ref curveFolder, ref selectionGroup);
				children = CollectionHelper.CreateNonNull(new IEvaluation[] { curveFolder });
			}

			ICollection<IEvaluation> noteChildren;
			// Notes are listed directly only when the curve step produced no children and there
			// are no labels. When notes exist, the curve step took its folder path, so this
			// depends on the size of the collection built around the curve folder.
			if (children.Count == 0 && barcodeLabels.Count == 0)
			{
				if (notes.Count == 0)
				{
					noteChildren = EmptyCollection<IEvaluation>.Default;
				}
				else
				{
					NoteChildList wrapper = new NoteChildList(notes, false);
					int noteChildCount = wrapper.Count;
					noteChildren = wrapper.GetExpandedChildren(ExpansionStates);
					int visibleChildCount = noteChildren.Count;
					if (noteChildCount > visibleChildCount)
					{
						expansionNodes.Add(wrapper.GetExpansionNode<IDatum>(TreeView, ExpansionStates));
					}
				}

				noteFolder = null;
				curveFolder = null;
				barCodeFolder = null;
			}
			else
			{
				ObjectId selectionGroup = ObjectId.Empty;
				NoteFolder.GetNoteFolder(datum, ref noteFolder, ref selectionGroup);
				noteChildren = CollectionHelper.CreateNonNull(new IEvaluation[] { noteFolder });
			}

			ICollection<IEvaluation> barcodeLabelChildren;
			// Labels are listed directly only when the curve step produced no children and there
			// are no notes. The expansion-node rule matches the curve and note steps.
			if (children.Count == 0 && notes.Count == 0)
			{
				if (barcodeLabels.Count == 0)
				{
					barcodeLabelChildren = EmptyCollection<IEvaluation>.Default;
				}
				else
				{
					BarCodeChildList wrapper = new BarCodeChildList(barcodeLabels, false);
					barcodeLabelChildren = wrapper.GetExpandedChildren(ExpansionStates);
					if (wrapper.Count > barcodeLabelChildren.Count)
					{
						expansionNodes.Add(wrapper.GetExpansionNode<IDatum>(TreeView, ExpansionStates));
					}
				}

				noteFolder = null;
				curveFolder = null;
				barCodeFolder = null;
			}
			else
			{
				ObjectId selectionGroup = ObjectId.Empty;
				BarCodeFolder.GetBarCodeFolder(datum, ref barCodeFolder, ref selectionGroup);
				barcodeLabelChildren = CollectionHelper.CreateNonNull(new IEvaluation[] { barCodeFolder });
			}

			// Children are shown as notes, then labels, then curves, whichever form each step
			// produced.
			ICollection<IEvaluation> children1 = CompoundCollection<IEvaluation>.Create(new ICollection<IEvaluation>[]
			{
				noteChildren,
				barcodeLabelChildren,
				children
			});

			// With curve groups enabled, curves that belong to a group are removed from the
			// top-level list and the groups are placed in front of it.
			if (IncubatorOptions.CurveGroups)
			{
				IEnumerable<ISketchCurveGroup> groups =
					Evaluation.GetChildren<ISketchCurveContainer>()
						.SelectMany((container) => container.GetChildren<ISketchCurveGroup>());

				var allCurvesInGroups = new Set<ISketchCurve>();
				// Only alive curves are collected. A group whose curves are all dead contributes
				// nothing to the filter, but the group itself still becomes a child.
				foreach (ISketchCurveGroup group in groups)
				{
					List<ISketchCurve> alive = group.SketchCurves.Where((curve) => curve.IsAlive()).ToList();
					if (alive.Any())
					{
						allCurvesInGroups.AddRange(alive);
					}
				}

				// Each child is compared by reference with every grouped curve, so only curves
				// listed directly can be removed; a curve folder is a different object and stays.
				children1 = children1
					.Where((curve) => !allCurvesInGroups.Any((groupCurve) => curve == groupCurve))
					.ToList();
				// groups is a deferred LINQ query, so it is enumerated again by Any and by Concat.
				if (groups.Any())
				{
					children1 = groups.Concat(children1).ToList();
				}
			}

			UpdateNodes(TreeView, this, nativeContext, Nodes, children1, expansionNodes, updateChildren == UpdateChildren.Yes);
			return true;
		}

		private bool IsPinned(IDatum datum)
		{
			return datum.Pinned;
		}

		/// <summary>
		/// Picks an icon family from IconState: dimmed for No, Mixed and MixedByLayer;
		/// dimmed-by-layer for NoByLayer and NoAndNoByLayer; normal otherwise. Within a family,
		/// content outranks clip plane, which outranks pinned, which outranks plain. Example:
		/// IconState Yes, no content, clipped with Inverse true gives ClipPlaneInverse. A null or
		/// deleted datum returns -1.
		/// </summary>
		public override int GetImage(out int overlayIndex)
		{
			int imageIndex = -1;
			overlayIndex = -1;
			IDatum datum = Evaluation;
			if (datum is not null && !datum.IsDeleted)
			{
				// The pin overlay is set independently of the chosen image, so a pinned datum with
				// content still shows it.
				if (IsPinned(datum))
				{
					overlayIndex = StructureViewImages.PinOverlay;
				}
				switch (IconState)
				{
					case CustomTreeNode.CheckState.No:
					case CustomTreeNode.CheckState.Mixed:
					case CustomTreeNode.CheckState.MixedByLayer:
						if (datum.HasContent())
						{
							imageIndex = StructureViewImages.PlaneWithContentDimmed;
						}
						else if (InteractionWindow.ActiveWindow is not null
						         && InteractionWindow.ActiveWindow.ClipDatums.TryGetValue(datum, out ClipInfo clipInfo))
						{
							imageIndex = clipInfo.Inverse
								? StructureViewImages.ClipPlaneInverseDimmed
								: StructureViewImages.ClipPlaneDimmed;
						}
						else if (IsPinned(datum))
						{
							imageIndex = StructureViewImages.PinnedPlaneDimmed;
						}
						else
						{
							imageIndex = StructureViewImages.PlaneDimmed;
						}

						break;
					case CustomTreeNode.CheckState.NoByLayer:
					case CustomTreeNode.CheckState.NoAndNoByLayer:
						if (datum.HasContent())
						{
							imageIndex = StructureViewImages.PlaneWithContentDimmedByLayer;
						}
						else if (InteractionWindow.ActiveWindow is not null
						         && InteractionWindow.ActiveWindow.ClipDatums.TryGetValue(datum, out ClipInfo clipInfo))
						{
							imageIndex = clipInfo.Inverse
								? StructureViewImages.ClipPlaneInverseDimmedByLayer
								: StructureViewImages.ClipPlaneDimmedByLayer;
						}
						else if (IsPinned(datum))
						{
							imageIndex = StructureViewImages.PinnedPlaneDimmedByLayer;
						}
						else
						{
							imageIndex = StructureViewImages.PlaneDimmedByLayer;
						}

						break;
					default:
						if (datum.HasContent())
						{
							imageIndex = StructureViewImages.PlaneWithContent;
						}
						else if (InteractionWindow.ActiveWindow is not null
						         && InteractionWindow.ActiveWindow.ClipDatums.TryGetValue(datum, out ClipInfo clipInfo))
						{
							imageIndex = clipInfo.Inverse ? StructureViewImages.ClipPlaneInverse : StructureViewImages.ClipPlane;
						}
						else if (IsPinned(datum))
						{
							imageIndex = StructureViewImages.PinnedPlane;
						}
						else
						{
							imageIndex = StructureViewImages.Plane;
						}

						break;
				}
			}
			// Reached on every path, including a null or deleted datum.
			AddSuppressOverlay(ref overlayIndex);
			return imageIndex;
		}

		/// <summary>
		/// Returns false when the target datum is not alive or the selected nodes yield no
		/// evaluations. Otherwise it executes the command, which copies when Control is held and
		/// passes DoDrop as its action. It returns true whatever DoDrop returns.
		/// </summary>
		public override bool Drop(TreeNode draggedNode, ICollection<TreeNode> selectedNodes, Point? targetPoint)
		{
			IDatum datumTarget = Evaluation;
			if (!datumTarget.IsAlive())
			{
				return false;
			}

			IEvaluation[] evalsToTarget = Walk.Filter<EvaluationNodeBase>(selectedNodes)
													   .SelectMany((n) => n.GetEvaluationsForDragDrop())
													   .ToArray();
			if (evalsToTarget.Length == 0)
			{
				return false;
			}

			Session.Current.ExecuteCommand(new MoveOrCopyObjectCommand(evalsToTarget,
																	   datumTarget,
																	   ModifierKeyHelper.IsPressed(Keys.Control),
																	   DoDrop));
			return true;
		}

		/// <summary>
		/// A copy duplicates the annotations onto the target; a move has the target's master adopt
		/// the masters of the dragged evaluations. Both paths report true.
		/// </summary>
		private static bool DoDrop(ICollection<IEvaluation> evals, IEvaluation targetEval, bool copy)
		{
			if (copy)
			{
				OblaLio.Annotations.AnnotationHelper.CopyAnnotations(evals, targetEval);
			}
			else
			{
				Occurrence.GetMaster(targetEval).AdoptChildren(Occurrence.GetMasters(evals));
			}
			return true;
		}
	}

	/// <summary>
	/// Node for a drawing: UpdateCore gives it the drawing's sheets as child nodes, while
	/// GetChildren reports none.
	/// </summary>
	internal class DrawingNode : EvaluationNode<IDrawing>
	{
		public DrawingNode(StructureTreeView treeView, IDrawing obj)
			: base(treeView, obj)
		{
		}

		public override ICollection<IEvaluation> GetChildren() => EmptyCollection<IEvaluation>.Default;

		/// <summary>
		/// NewDrawingSheet2 is always added, so the menu is never cancelled.
		/// </summary>
		public override void MenuOpening(MenuEventArgs e, int index)
		{
			e.InsertMenuItem(index++, "NewDrawingSheet2");

			// Offered only while the active window shows a drawing sheet.
			if (DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow) != null)
			{
				e.InsertMenuItem(index++, "OpenRootPartWindow");
			}
			NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);

			((System.ComponentModel.CancelEventArgs)(e)).Cancel = false;
		}

		/// <summary>
		/// Adds no commands and ignores its arguments; it only refreshes this node.
		/// </summary>
		public override void GetNodeVisibilityCommand(List<ICommand> visibilityCommands,
													  List<StructureNode> nodes,
													  bool showSpecificDesignNodes)
		{
			Update();
		}
		
		protected override bool UpdateCore(UpdateChildren updateChildren, IDrawing evaluation, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, evaluation, nativeContext);
			IDrawing drawing = evaluation;
			if (drawing is null)
			{
				return false;
			}
			var design = drawing.DefaultDesign;
			Text = drawing.Name;
			IDocument document = drawing.Context.Document;
			string docName = DocManager.Instance.GetDocumentName(document);
			ToolTipText = string.Format(Properties.Resources.AllDrawingSheetsInFile, docName);

			// Scans the document's windows for one showing a sheet whose parent is this drawing.
			// State becomes No when one is found and Yes otherwise; check boxes are turned off.
			bool sheetInWindow = false;
			foreach (IInteractionWindow window in InteractionWindow.WalkDocumentWindows(drawing.Context.Document))
			{
				IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(window);
				if (sheet is not null)
				{
					if (sheet.Parent == drawing)
					{
						sheetInWindow = true;
						break;
					}
				}
			}
			CheckBoxes = false;
			State = sheetInWindow ? CustomTreeNode.CheckState.No : CustomTreeNode.CheckState.Yes;

			if (updateChildren == UpdateChildren.No)
			{
				return true;
			}

			// Children are the drawing's sheets, in the order Sheets yields them.
			UpdateNodes(TreeView,
						this,
						nativeContext,
						Nodes,
						CollectionHelper.Create(drawing.Sheets.Cast<IEvaluation>()),
						updateChildren == UpdateChildren.Yes);
			return true;
		}

		public override int GetImage(out int overlayIndex)
		{
			overlayIndex = -1;
			return StructureViewImages.Drawing;
		}
	}

	/// <summary>
	/// Node for a drawing sheet. Its children are views, evaluation patterns, custom objects and
	/// the curve, note, barcode and image folders, which are kept in fields between updates.
	/// </summary>
	internal class DrawingSheetNode : PartiallyExpandableEvaluationNode<IDrawingSheet>
	{
		private ICurveFolder curveFolder;
		private INoteFolder noteFolder;
		private IBarCodeFolder barCodeFolder;
		private IImageFolder multiMediaFolder;

		public DrawingSheetNode(StructureTreeView treeView, IDrawingSheet obj)
			: base(treeView, obj)
		{
		}

		/// <summary>
		/// Reports the paper-space sketch curves, not the views and folders that UpdateCore shows;
		/// a sheet that is not alive gives an empty collection.
		/// </summary>
		public override ICollection<IEvaluation> GetChildren()
		{
			IDrawingSheet sheet = Evaluation;
			if (!sheet.IsAlive())
			{
				return EmptyCollection<IEvaluation>.Default;
			}
			return new SketchCurveChildList(new CollectionConverter<ISketchCurve, IEvaluation>(sheet.PaperSpaceSketch.SketchCurves), false);
		}

		public override bool CanHaveChildren { get { return true; } }

		public override void MenuOpening(MenuEventArgs e, int index)
		{
			e.InsertMenuItem(index++, "OpenDrawingSheetWindow");
			NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);

			((System.ComponentModel.CancelEventArgs)(e)).Cancel = false;
		}

		public override void GetNodeVisibilityCommand(List<ICommand> visibilityCommands,
													  List<StructureNode> nodes,
													  bool showSpecificDesignNodes)
		{
			Update();
		}

		protected override bool UpdateCore(UpdateChildren updateChildren, IDrawingSheet sheet, IInteractionContext nativeContext)
		{
			base.UpdateCore(updateChildren, sheet, nativeContext);
			if (sheet is null)
			{
				return false;
			}
			Text = sheet.Label;
			CheckBoxes = false;
			// Bold only when the active window shows this sheet. State is No when the sheet is
			// active or any interaction window shows it, and Yes otherwise.
			IDrawingSheet activeSheet = DrawingWindowHelper.TryGetSheet(InteractionWindow.ActiveWindow);
			NodeFont = activeSheet == sheet ? StructureViewPanel.BoldFont : StructureViewPanel.RegularFont;
			bool windowOpen = activeSheet == sheet;
			windowOpen = windowOpen || !CollectionHelper.IsEmpty(InteractionWindow.WalkInteractionWindows(sheet));
			State = windowOpen ? CustomTreeNode.CheckState.No : CustomTreeNode.CheckState.Yes;

			ICollection<IPart> rootPartMasters = sheet.RootPartMasters;
			// The tooltip depends on the root part count: none or null uses the no-model text, one
			// names that part, and more join all the names with StringHelper.CreateList.
			if (rootPartMasters is null || rootPartMasters.Count == 0)
			{
				ToolTipText = Properties.Resources.SheetNoModelPrefix;
			}
			else if (rootPartMasters.Count == 1)
			{
				ToolTipText = string.Format(Properties.Resources.SheetSingleModelPrefix, Part.GetPartName(rootPartMasters.GetFirstMember()));
			}
			else
			{
				string[] words = rootPartMasters.Select(Part.GetPartName).ToArray();
				ToolTipText = string.Format(Properties.Resources.SheetMultipleModelPrefix, StringHelper.CreateList(words));
			}

			// Unlike DatumNode, this does not end the update; when children are updated, the
			// folder helpers below start again from null.
			if (IsAlwaysInvisible)
			{
				curveFolder = null;
				noteFolder = null;
				barCodeFolder = null;
				multiMediaFolder = null;
			}

			if (updateChildren == UpdateChildren.No)
			{
				ResetExpansionStates();
				return true;
			}

			// All four helpers share one selectionGroup passed by ref, so a value set by one is
			// seen by the next. They run in the order curves, notes, barcodes, images.
			ObjectId selectionGroup = ObjectId.Empty;
			CurveFolder.GetCurveFolder(sheet, ref curveFolder, ref selectionGroup);
			NoteFolder.GetNoteFolder(sheet, ref noteFolder, ref selectionGroup);
			BarCodeFolder.GetBarCodeFolder(sheet, ref barCodeFolder, ref selectionGroup);
			ImageFolder.GetImageFolder(sheet, ref multiMediaFolder, ref selectionGroup);

			// The patterned evaluations are passed to GetCustomObjects.
			ICollection<IEvaluation> evaluations = PartNode.GetPatternedEvaluations(sheet);

			// Children are shown as views, then patterns, then custom objects, then the folders.
			ICollection<IEvaluation> children = CompoundCollection<IEvaluation>.Create(new ICollection<IEvaluation>[]
			{
				new List<IEvaluation>(sheet.Views),
				new CollectionConverter<IEvaluationPattern, IEvaluation>(((IEvaluation)sheet).GetChildren<IEvaluationPattern>()),
				PartNode.GetCustomObjects(sheet, evaluations),
				CollectionHelper.CreateNonNull(new IEvaluation[] {curveFolder, noteFolder, barCodeFolder, multiMediaFolder })
			});

			UpdateNodes(TreeView, this, null, Nodes, children, updateChildren == UpdateChildren.Yes);
			return true;
		}

		public override int GetImage(out int overlayIndex)
		{
			overlayIndex = -1;
			return StructureViewImages.DrawingSheet;
		}

		/// <summary>
		/// Accepts only a dragged drawing view, onto a sheet that is not null, not deleted and
		/// allowed by DrawingViewHelper as the view's new sheet.
		/// </summary>
		public override bool AllowDrop(TreeNode draggedNode, Point? targetPoint)
		{
			IDrawingView view = EvaluationNodeBase.GetEvalFromNode(draggedNode) as IDrawingView;
			if (view is null)
			{
				return false;
			}
			IDrawingSheet sheet = Evaluation;
			if (sheet is null || sheet.IsDeleted)
			{
				return false;
			}
			if (!DrawingViewHelper.CanSetSheetOfView(view, sheet))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Views come from the selected nodes rather than draggedNode, skipping null or deleted
		/// ones. The array is passed to the delegate even when it is empty. Returns false when no
		/// delegate is registered and the delegate's result otherwise.
		/// </summary>
		public override bool Drop(TreeNode draggedNode, ICollection<TreeNode> selectedNodes, Point? targetPoint)
		{
			if (selectedNodes is null)
			{
				return false;
			}

			IDrawingSheet sheetTarget = Evaluation;
			if (sheetTarget is null || sheetTarget.IsDeleted)
			{
				return false;
			}

			IDrawingView[] evalsToTarget = selectedNodes.OfType<EvaluationNode<IDrawingView>>()
														.Select((node) => node.Evaluation)
														.Where((view) => view is not null && !view.IsDeleted)
														.ToArray();
			MoveDrawingViewToSheetCommandDelegate command = MoveDrawingViewToSheetCommandDelegateInstance.Instance;
			if (command is null)
			{
				return false;
			}
			return command(sheetTarget, evalsToTarget);
		}

		/// <summary>
		/// On read, an empty text is filled from the sheet label before being returned; on write,
		/// the text changes only when the value differs.
		/// </summary>
		public override string Text
		{
			get
			{
				if (string.IsNullOrEmpty(base.Text))
				{
					base.Text = Evaluation.Label;
				}
				return base.Text;
			}
			set
			{
				if (value != base.Text)
				{
					base.Text = value;
				}
			}
		}

		/// <summary>
		/// Runs the same UI command as the menu's OpenDrawingSheetWindow item.
		/// </summary>
		public override void DoubleClick()
		{
			UICommandManager.Instance.ExecuteUICommand("OpenDrawingSheetWindow");
		}
	}

	/// <summary>
	/// Static holder for the delegate that DrawingSheetNode.Drop uses to move views to a sheet;
	/// until it is set, drops onto sheets return false.
	/// </summary>
	public static class MoveDrawingViewToSheetCommandDelegateInstance
	{
		private static MoveDrawingViewToSheetCommandDelegate instance;

		public static MoveDrawingViewToSheetCommandDelegate Instance
		{
			get
			{
				return instance;
			}
			// Once a delegate is stored, a different non-null one is ignored; null clears it, and
			// then any delegate can be stored. Example: set A, then B keeps A; set null, then B
			// stores B.
			set
			{
				if (instance != null && value != null && value != instance)
				{
					return;
				}
				instance = value;
			}
		}
	}
}
