/*
 * Merges blocking vertices, faces or bodies by running merge commands in the current session,
 * driven by clicks, tool-guide buttons and key presses. A mode field decides which picks IsValid
 * accepts and what StartClick does: in Vertex mode the first picked vertex becomes a target and
 * the tool moves to VertexSource, where further picks go to the secondary selection as sources. A
 * merge runs on a second click, on the Complete command, or when the Control key is released in
 * VertexSource mode. The nested options group supplies the tolerance and two toggles read when
 * building each merge command; it is created and disposed through InitializeToolOptions. The
 * vertex list, scmBlk and the key flags are shared by the click, key and command handlers.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UICommands;

#endregion

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Implements IKeyboardHandler so that key-down and key-up events reach ProcessKeyDown and
	/// ProcessKeyUp, which drive the source-merge flow.
	/// </summary>
	internal class MergeBlockVerticesToolHandler : BaseToolHandler, IKeyboardHandler
	{

		#region Toolbox Handling
		/// <summary>
		/// Null until InitializeToolOptions runs with enable true. UpdateOptionPanel checks for
		/// null, but StartClick, DoMergeVertices, IsToolCompleteEnabled, VertexMerge and
		/// UpdateDefaultTolerance expect the group to exist already.
		/// </summary>
		MergeBlockVerticesOptions MergeBlockVerticesOptionsGroup = null;

		public sealed class MergeBlockVerticesOptions : DynamicToolOptionsPanelGroupBuilder
		{
			#region Private Members
			private readonly MergeBlockVerticesToolHandler handler;
			/// <summary>
			/// Toggled by the check box commands and read by DoMergeVertices and VertexMerge each
			/// time a merge command is built.
			/// </summary>
			private bool mergeToAverage = false;
			private bool propagateMerge = false;

			#endregion

			static MergeBlockVerticesOptions()
			{
				MergeBlockVerticesCommands();
			}

			/// <summary>
			/// The merge tolerance (used in box mode) and the merge-to-average and propagate check
			/// boxes, whose commands this group serves until it is disposed.
			/// </summary>
			public MergeBlockVerticesOptions(IDynamicToolOptionsPanel panel, MergeBlockVerticesToolHandler handler)
				: base(panel)
			{
				this.handler = handler;
				int index = 0;
				// The tolerance input is the first sub-item, at index 0, typed as a length. The
				// two check boxes are bound by command name to the handlers that
				// SetGeneralCommandHandlers registers.
				this.MergeTolerance = this.CreateTextInputWithDefault(this.SubItems, OptionValueType.Length, () => Properties.Resources.MergeBlockVerticesOptionsToleranceLabel, handler, index++);
				this.SubItems.Add(this.CreateCheckBox("Blk.MergeBlockVerticesToAverage"));
				this.SubItems.Add(this.CreateCheckBox("Blk.MergeBlockVerticesPropagate"));
				// Dispose calls the same method with false, so every handler registered here is
				// removed again when the group goes away.
				this.SetGeneralCommandHandlers(true);
			}

			protected override void Dispose(bool disposing)
			{
				this.SetGeneralCommandHandlers(false);
				base.Dispose(disposing);
			}

			// Logic: do something when an option value is changed
			public override void OnValueChanged(IOption source)
			{
				// Changes arriving after disposal or while the undo manager is rolling are
				// ignored, so only interactive edits mark the tolerance as user modified.
				if (!this.IsDisposed && !UndoManagerBase.Instance.IsRolling)
				{
					if (source == this.MergeTolerance)
					{
						// Once this is set, UpdateDefaultTolerance stops overwriting the value
						// with a computed default.
						this.MergeTolerance.IsUserModified = true; // tolerance has been manual changed
					}
				}
			}

			#region Option Display Properties
			protected override string HeaderText
			{
				get { return Properties.Resources.MergeBlockVerticesOptionsGroupHeader; }
			}

			protected override System.Drawing.Image HeaderImage
			{
				get { return Properties.ImageResources.ToolOptionsHeader16; }
			}
			#endregion

			#region Property Accessors
			public INumericInputOptionWithDefault MergeTolerance { get; set; }

			public bool MergeToAverage
			{
				get { return this.mergeToAverage; }
				set { this.mergeToAverage = value; }
			}

			public bool PropagateMerge
			{
				get { return this.propagateMerge; }
				set { this.propagateMerge = value; }
			}
			#endregion

			#region Handlers
			private static void MergeBlockVerticesCommands()
			{
			}

			private void SetGeneralCommandHandlers(bool add)
			{
				UICommandHelper.SetCommandHandlers("Blk.MergeBlockVerticesToAverage",
					new UICommandEventHandler(this.MergeBlockVerticesToAverage_Execute),
					new EventHandler(this.MergeBlockVerticesToAverage_Update), add);
				UICommandHelper.SetCommandHandlers("Blk.MergeBlockVerticesPropagate",
					new UICommandEventHandler(this.MergeBlockVerticesPropagate_Execute),
					new EventHandler(this.MergeBlockVerticesPropagate_Update), add);
			}

			/// <summary>
			/// Flips the flag only while the tool is active. The check mark follows on the next
			/// Update call.
			/// </summary>
			private void MergeBlockVerticesToAverage_Execute(object sender, UICommands.UICommandEventArgs e)
			{
				if (!this.handler.IsActive)
				{
					return;
				}
				mergeToAverage = !mergeToAverage;
			}

			/// <summary>
			/// Mirrors the flag as the check state. The box is enabled and visible only when Mode
			/// reports Vertex or VertexSource, which includes Vertex mode while the window's
			/// NextSelectionAlt is set.
			/// </summary>
			private void MergeBlockVerticesToAverage_Update(object sender, EventArgs e)
			{
				if (!this.handler.IsActive)
				{
					return;
				}
				UICommand uiCommand = (UICommand)sender;
				uiCommand.Checked = this.mergeToAverage;
				uiCommand.Enabled = this.EnableMergeOption();
				uiCommand.Visible = this.handler.Mode == ToolMode.Vertex ||
				                    this.handler.Mode == ToolMode.VertexSource ? true : false; ;
			}

			private void MergeBlockVerticesPropagate_Execute(object sender, UICommands.UICommandEventArgs e)
			{
				if (!this.handler.IsActive)
				{
					return;
				}
				propagateMerge = !propagateMerge;
			}

			private void MergeBlockVerticesPropagate_Update(object sender, EventArgs e)
			{
				if (!this.handler.IsActive)
				{
					return;
				}
				UICommand uiCommand = (UICommand)sender;
				uiCommand.Checked = this.propagateMerge;
				uiCommand.Enabled = this.EnableMergeOption();
				uiCommand.Visible = this.handler.Mode == ToolMode.Vertex ||
				                    this.handler.Mode == ToolMode.VertexSource ? true : false; ;
			}
			#endregion

			#region Public Methods
			/// <summary>
			/// Reads the raw mode field, so alternate selection has no effect here. Outside
			/// BlockBox the tolerance is hidden and reset to 0.0. For example, leaving box mode
			/// with 0.5 entered makes later vertex merges receive 0.0, and it also stops
			/// StartClick's box-mode early return from applying.
			/// </summary>
			public bool EnableTolerance()
			{
				if (this.handler.mode == ToolMode.BlockBox)
				{					
					this.MergeTolerance.Enabled = true;
					this.MergeTolerance.Visible = true;
				}
				else
				{
					this.MergeTolerance.Enabled = false;
					this.MergeTolerance.Value = 0.0;
					this.MergeTolerance.Visible = false;
				}
				return this.MergeTolerance.Enabled;
			}

			/// <summary>
			/// Uses the Mode property, so Vertex mode with NextSelectionAlt set also counts as
			/// VertexSource.
			/// </summary>
			public bool EnableMergeOption()
			{
				if (this.handler.Mode == ToolMode.Vertex ||
					this.handler.Mode == ToolMode.VertexSource)
				{
					return true;
				}
				return false;
			}
			#endregion
		}

		/// <summary>
		/// Enabling builds a fresh group bound to this handler. Disabling disposes the current
		/// group, which unregisters its check box commands, while the field keeps the disposed
		/// instance.
		/// </summary>
		public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			if (enable)
			{
				this.MergeBlockVerticesOptionsGroup = new MergeBlockVerticesOptions(optionsPanel, this);
			}
			else
			{
				this.MergeBlockVerticesOptionsGroup.Dispose();
			}
		}

		#endregion

		public enum ToolMode
		{
			Vertex,
			BlockBox,
			BlockBody,
			BlockFace,
			VertexSource,	
		}

		/// <summary>
		/// Backing field for Mode. Several handlers assign it directly, which skips the
		/// NextSelectionAlt update done by the Mode setter.
		/// </summary>
		ToolMode mode;

		/// <summary>
		/// The getter reports VertexSource while the raw mode is Vertex and the window's
		/// NextSelectionAlt is set. The setter syncs NextSelectionAlt on every call, even when the
		/// value is unchanged, setting it to true only for VertexSource. Example: with mode Vertex
		/// and NextSelectionAlt true, Mode returns VertexSource; assigning Vertex clears the window
		/// flag, so Mode then returns Vertex.
		/// </summary>
		public ToolMode Mode
		{
			get
			{
				if (this.Window == null)
				{
					return this.mode;
				}
				else if (this.Window.NextSelectionAlt && this.mode == ToolMode.Vertex)
				{
					return ToolMode.VertexSource;
				}
				else
				{
					return this.mode;
				}
			}
			set
			{
				if (this.mode != value)
				{
					this.mode = value;
				}

				if (this.Window == null)
				{
					return;
				}
				this.Window.NextSelectionAlt = this.mode == ToolMode.VertexSource;
			}
		}

		/// <summary>
		/// Holds the picked target vertices. In VertexSource its first item is the vertex that
		/// every source is paired with by DoMergeVertices(true).
		/// </summary>
		ICollection<IBlockVertex> vertices = new List<IBlockVertex>();
		ICollection<IBlockFace> faces = new List<IBlockFace>();
		ICollection<IBlockVolume> bodies = new List<IBlockVolume>();
		/// <summary>
		/// Parent of the first picked vertex. It is set by StartClick or UpdateDefaultTolerance and
		/// is not reset by ClearSelections.
		/// </summary>
		IBlocking scmBlk;
		/// <summary>
		/// Set on key-down only in the source, body, face and box modes, and cleared on Control
		/// key-up. It switches clicks and pickbox picks from replacing the selection to adding to
		/// it.
		/// </summary>
		bool isControlKeyPressed = false;
		/// <summary>
		/// Passed to every MergeBlockVerticesCommand. HandlePickboxOrKeyboardSelection clears it
		/// for vertex picks, and the Complete command restores it.
		/// </summary>
		bool doCollapse = true; // turns off collapse during selection
		/// <summary>
		/// Set when Z or Y is released, so the next Control release skips the source merge and then
		/// clears the flag.
		/// </summary>
		bool onUndoRedo = false; // holds the state stage of an undo/redo operation
		
		//Toolhandler methods
		public ICollection<IEvaluation> SelectedObjects => CurrentContext.Selection;

		public MergeBlockVerticesToolHandler(IInteractionWindow window) : base(window)
		{
			mode = ToolMode.Vertex;
		}

		/// <summary>
		/// Repeated assignments of the same value return early, so handlers are never attached
		/// twice. On enable, the start mode follows the existing selection: bodies win over faces
		/// and faces over vertices. For example, a selection holding both a face and a body starts
		/// in BlockBody.
		/// </summary>
		public override bool IsEnabled
		{
			set
			{
				if (value == IsEnabled)
					return;

				base.IsEnabled = value;
				SetCommandHandlers(value);

				if (value)
				{
					Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
				}
				else
				{
					Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
				}

				if (value)
				{
					if (SelectedObjects.OfType<IBlockVolume>().Any())
					{
						Mode = ToolMode.BlockBody;
					}
					else if (SelectedObjects.OfType<IBlockFace>().Any())
					{
						Mode = ToolMode.BlockFace;
					}
					else
					{
						Mode = ToolMode.Vertex;
					}

					UpdateOptionPanel();
				}
			}
		}

		void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e) { }

		/// <summary>
		/// Uses the raw mode field. In Vertex mode, once one vertex is held, a vertex whose Parent
		/// differs from scmBlk is rejected; if either parent is null, the vertex is accepted. The
		/// other modes accept only their own object type, and BlockBox and VertexSource accept any
		/// vertex.
		/// </summary>
		public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
		{
			if (this.mode == ToolMode.Vertex && target is IBlockVertex)
			{
				if (this.vertices.Count == 1)
				{
					IBlocking blk = (target as IBlockVertex).Parent;
					if (blk != null && this.scmBlk != null)
						if (blk != this.scmBlk)
							return false;
				}
				return true;
			}
			if (this.mode == ToolMode.BlockBox && target is IBlockVertex)
			{
				return true;
			}
			if (this.mode == ToolMode.BlockBody && target is IBlockVolume)
			{
				return true;
			}
			if (this.mode == ToolMode.BlockFace && target is IBlockFace)
			{
				return true;
			}
			if (this.mode == ToolMode.VertexSource && target is IBlockVertex)
			{
				return true;
			}
			return false;
		}
            
		public override void StartClick(Geometry.ILine cursorRay)
		{
			// Clicks with nothing preselected clear the tool's selections when the cursor is over
			// no object, and they drop source mode back to Vertex.
			if (CurrentContext.Preselection == null)
			{
				if (!IsOverObject())
				{
					ClearSelections();
					UpdateOptionPanel();
				}
					
				if (this.Mode == ToolMode.VertexSource)
				{
					this.Mode = ToolMode.Vertex;
				}
			}

			// only allow the first vertex select for a block box at the start or if source keys are selected
			if (!isControlKeyPressed && this.Mode == ToolMode.BlockBox && MergeBlockVerticesOptionsGroup.MergeTolerance.Value > 0.0)
			{
				return;
			}
			
			// A Control-click in box mode toggles the vertex under the cursor: a vertex already
			// held is removed and the selection is rebuilt from the remaining list, otherwise the
			// window's selection handling adds it. A Control-click never goes further than this
			// block.
			if (this.Mode == ToolMode.BlockBox && isControlKeyPressed)
			{
				IBlockVertex preSelection = CurrentContext.Preselection as IBlockVertex;
				if (preSelection != null)
				{
					if (Window.RootContext.Selection.Any() && this.vertices.Contains(preSelection))
					{
						vertices.Remove(preSelection);
						Window.RootContext.Selection = (from u in vertices select (IEvaluation)u).ToList();
						return;
					}
					else
					{
						Window.HandleSelection();
					}
				}
				return;
			}

			// Vertex mode empties the list so each plain click starts a new target. The merge
			// helpers return true when they consumed the click. BlockBox without Control reaches
			// here only when the tolerance is 0.0 or less.
			bool mergeSources = false; // whether or not the block face are currently being merged
			switch (this.Mode)
			{
				case ToolMode.Vertex:
					this.vertices.Clear();
					break;
				case ToolMode.VertexSource:
					mergeSources = VertexMerge();
					break;
				case ToolMode.BlockFace:
					mergeSources = FaceMerge();
					break;
				case ToolMode.BlockBody:
					mergeSources = BodyMerge();
					break;
			}

			if (mergeSources)
				return;

			// After normal selection, the vertex list is rebuilt from the selection. Exactly one
			// vertex switches the raw mode to VertexSource. Example: clicking vertex A in Vertex
			// mode clears the list, selects A, records A's parent, and routes the next click to
			// VertexMerge.
			Window.HandleSelection();
			this.vertices = Window.RootContext.Selection.OfType<IBlockVertex>().ToList();
			if (this.vertices.Count == 1)
			{
				this.scmBlk = this.vertices.FirstOrDefault().Parent;
				this.mode = ToolMode.VertexSource;
				Window.UpdateScenes();
			}
		}

		/// <summary>
		/// Only acts in VertexSource. Without Control, the new secondary selection holds just the
		/// given items; with Control, the existing secondary items are kept and the new ones added.
		/// </summary>
		private void UpdateSecondarySelection(IEnumerable<IEvaluation> selectedEvaluations)
		{
			if (this.Mode != ToolMode.VertexSource)
			{
				return;
			}

			var secondSel = CurrentContext.SecondarySelection;
			var curSelection = this.isControlKeyPressed
			                   ? new List<IEvaluation>(CurrentContext.SecondarySelection)
			                   : new List<IEvaluation>();
			
			foreach (var eval in selectedEvaluations)
				curSelection.AddUnique(eval);

			if (this.isControlKeyPressed)
			{
				if (secondSel.Any())
				{					
					foreach (var eval in secondSel)
					{
						curSelection.AddUnique(eval); // merge any secondary selection already present
					}
				}
			}
			CurrentContext.ClearSecondarySelection();
			CurrentContext.SecondarySelection = curSelection;
		}

		/// <summary>
		/// Empty input is ignored. Without Control, the tool's selections are cleared first. Bodies
		/// win over faces and faces over vertices; the body and face branches replace the primary
		/// selection outright. For example, picks with two faces and three vertices select only the
		/// two faces.
		/// </summary>
		public void HandlePickboxOrKeyboardSelection(ICollection<IEvaluation> selections)
		{
			if (!selections.Any())
			{
				return;
			}
			if (!this.isControlKeyPressed)
			{
				ClearSelections();
			}
			if (selections.OfType<IBlockVolume>().Any())
			{
				CurrentContext.Selection = selections.OfType<IBlockVolume>().Cast<IEvaluation>().ToList();
			}
			else if (selections.OfType<IBlockFace>().Any())
			{
				CurrentContext.Selection = selections.OfType<IBlockFace>().Cast<IEvaluation>().ToList();
			}
			else
			{
				// Vertices accumulate in the list because it is only cleared when Control is not
				// held. They then drive the default tolerance and turn off collapse until
				// Complete.
				foreach (var evaluation in selections)
				{
					if (evaluation is IBlockVertex)
					{
						vertices.AddUnique(evaluation as IBlockVertex);
					}
				}
				CurrentContext.Selection = vertices.Cast<IEvaluation>().ToList();
				UpdateDefaultTolerance(vertices);
				this.doCollapse = false;
			}
		}    

		/// <summary>
		/// Four mode buttons are grouped at the top, followed by the source and complete buttons.
		/// Every command name here has handlers attached in SetCommandHandlers.
		/// </summary>
		public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
			dialog.AddButtonGroup(
				new UICommand[]
				{
				UICommandManager.Instance.GetUICommand("ToolGuideMergeBlockVerticesAddSelectVertices"),
				UICommandManager.Instance.GetUICommand("ToolGuideMergeBlockVerticeBoxSelect"),
				UICommandManager.Instance.GetUICommand("ToolGuideMergeBlockFacesSelectFaces"),
				UICommandManager.Instance.GetUICommand("ToolGuideMergeBlocksAddSelectBodies")
				},
				ButtonGroupAlignment.Top
				);
			dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMergeBlockVerticesSources"));
			dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMergeBlockVerticesComplete"));
		}

		#region Handlers

		/// <summary>
		/// Attached and detached from the IsEnabled setter, so these handlers are live only while
		/// the tool is enabled.
		/// </summary>
		private void SetCommandHandlers(bool add)
		{
			//ToolGuide mode
			UICommandHelper.SetCommandHandlers("ToolGuideMergeBlockVerticesAddSelectVertices", ToolGuideMergeBlockVerticesAddSelectVertices_Execute, ToolGuideMergeBlockVerticesAddSelectVertices_Update, add);
			UICommandHelper.SetCommandHandlers("ToolGuideMergeBlocksAddSelectBodies", ToolGuideMergeBlocksAddSelectBodies_Execute, ToolGuideMergeBlocksAddSelectBodies_Update, add);
			UICommandHelper.SetCommandHandlers("ToolGuideMergeBlockFacesSelectFaces", ToolGuideMergeBlockFacesSelectFaces_Execute, ToolGuideMergeBlockFacesSelectFaces_Update, add);
			UICommandHelper.SetCommandHandlers("ToolGuideMergeBlockVerticesComplete", ToolGuideMergeBlockVerticesComplete_Execute, ToolGuideMergeBlockVerticesComplete_Update, add);
			UICommandHelper.SetCommandHandlers("ToolGuideMergeBlockVerticeBoxSelect", ToolGuideMergeBlockVerticeBoxSelect_Execute, ToolGuideMergeBlockVerticeBoxSelect_Update, add);
			UICommandHelper.SetCommandHandlers("ToolGuideMergeBlockVerticesSources", ToolGuideMergeBlockVerticesSources_Execute, ToolGuideMergeBlockVerticesSources_Update, add);
		}

		/// <summary>
		/// Goes through the Mode property, which also resets NextSelectionAlt. It then refreshes
		/// the options so the tolerance input becomes visible.
		/// </summary>
		private void ToolGuideMergeBlockVerticeBoxSelect_Execute(object sender, UICommands.UICommandEventArgs e)
		{
			if (!IsActive) return;
			this.Mode = ToolMode.BlockBox;
			this.ClearSelections();
			this.UpdateOptionPanel();
		}

		private void ToolGuideMergeBlockVerticeBoxSelect_Update(object sender, EventArgs e)
		{
			if (!IsActive) return;
			UICommand command = (UICommand)sender;
			command.Checked = this.Mode == ToolMode.BlockBox;
			command.Enabled = true;
		}

		/// <summary>
		/// Sets the raw field without clearing the selection. EnableTolerance then hides the
		/// tolerance and zeroes it.
		/// </summary>
		private void ToolGuideMergeBlockVerticesSources_Execute(object sender, UICommands.UICommandEventArgs e)
		{
			if (!IsActive) return;
			this.mode = ToolMode.VertexSource;
			MergeBlockVerticesOptionsGroup.EnableTolerance();
		}

		private void ToolGuideMergeBlockVerticesSources_Update(object sender, EventArgs e)
		{
			if (!IsActive) return;
			UICommand command = (UICommand)sender;
			command.Checked = this.mode == ToolMode.VertexSource;
			// Enabled only while exactly one target vertex is held.
			command.Enabled = this.vertices.Count == 1;
		}

		/// <summary>
		/// Sets the raw field, drops the current picks and refreshes the options, which hides and
		/// zeroes the tolerance.
		/// </summary>
		private void ToolGuideMergeBlocksAddSelectBodies_Execute(object sender, UICommands.UICommandEventArgs e)
		{
			if (!IsActive) return;
			this.mode = ToolMode.BlockBody;
			this.ClearSelections();
			this.UpdateOptionPanel();
		}

		private void ToolGuideMergeBlocksAddSelectBodies_Update(object sender, EventArgs e)
		{
			if (!IsActive) return;
			UICommand command = (UICommand)sender;
			command.Checked = this.Mode == ToolMode.BlockBody;
			command.Enabled = true;
		}

		private void ToolGuideMergeBlockFacesSelectFaces_Execute(object sender, UICommands.UICommandEventArgs e)
		{
			if (!IsActive) return;
			this.mode = ToolMode.BlockFace;
			this.ClearSelections();
			this.UpdateOptionPanel();
		}

		private void ToolGuideMergeBlockFacesSelectFaces_Update(object sender, EventArgs e)
		{
			if (!IsActive) return;
			UICommand command = (UICommand)sender;
			command.Checked = this.Mode == ToolMode.BlockFace;
			command.Enabled = true;
		}

		private void ToolGuideMergeBlockVerticesAddSelectVertices_Execute(object sender, UICommands.UICommandEventArgs e)
		{
			if (!IsActive) return;
			this.mode = ToolMode.Vertex;
			this.ClearSelections();
			this.UpdateOptionPanel();
		}

		private void ToolGuideMergeBlockVerticesAddSelectVertices_Update(object sender, EventArgs e)
		{
			if (!IsActive) return;
			UICommand command = (UICommand)sender;
			command.Enabled = true;
			command.Checked = this.mode == ToolMode.Vertex;
		}

		/// <summary>
		/// Box mode merges the held vertex list with the tolerance. Face and body modes merge the
		/// matching objects from the root selection, read once at the start. Afterwards collapse is
		/// re-enabled and source mode falls back to Vertex.
		/// </summary>
		private void ToolGuideMergeBlockVerticesComplete_Execute(object sender, UICommands.UICommandEventArgs e)
		{
			if (!IsActive) return;

			var selection = this.Window.RootContext.Selection;
			if (this.mode == ToolMode.BlockBox)
			{
				this.DoMergeVertices();
			}
			if (this.mode == ToolMode.BlockFace)
			{
				DoMergeFaces(selection.OfType<IBlockFace>().ToList());
			}
			if (this.mode == ToolMode.BlockBody)
			{
				DoMergeBodies(selection.OfType<IBlockVolume>().ToList());
			}
			this.doCollapse = true;
			if (this.Mode == ToolMode.VertexSource)
			{
				this.Mode = ToolMode.Vertex;
			}
		}

		private void ToolGuideMergeBlockVerticesComplete_Update(object sender, EventArgs e)
		{
			if (!IsActive) return;
			UICommand command = (UICommand)sender;
			command.Enabled = this.IsToolCompleteEnabled();
		}
		#endregion

		#region Keyboard Commands
		/// <summary>
		/// The flag is set only for the tested key value and only in the source, body, face and box
		/// modes. Every path returns false.
		/// </summary>
		bool IKeyboardHandler.ProcessKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyValue == 17)
			{
				if(this.Mode == ToolMode.VertexSource || this.Mode == ToolMode.BlockBody || this.Mode == ToolMode.BlockFace || this.Mode == ToolMode.BlockBox)
				{
					this.isControlKeyPressed = true;
					this.Window.UpdateScenes();
				}
			}
			return false;
		}

		bool IKeyboardHandler.ProcessKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			return false;
		}

		/// <summary>
		/// Releasing Control in VertexSource runs one merge per source unless Z or Y was released
		/// since the last Control release. Example: target A is held, Control is held while
		/// clicking B and C, and releasing Control executes the pairs (A,B) and (A,C) as a single
		/// command. Escape clears the selection and leaves source mode.
		/// </summary>
		bool IKeyboardHandler.ProcessKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case System.Windows.Forms.Keys.ControlKey:
					if (this.Mode == ToolMode.VertexSource && !this.onUndoRedo)
					{
						this.DoMergeVertices(true);
					}
					this.onUndoRedo = false;
					this.isControlKeyPressed = false;
					this.Window.UpdateScenes();
					break;
				case System.Windows.Forms.Keys.Escape:
					if (this.CurrentContext.Selection.Any())
					{
						this.ClearSelections();
					}
					if (this.Mode == ToolMode.VertexSource)
					{
						this.Mode = ToolMode.Vertex;
					}
					break;
				case System.Windows.Forms.Keys.Z:
				case System.Windows.Forms.Keys.Y:
					this.onUndoRedo = true;
					break;
			}
			return false;
		}
		#endregion
		#region Methods
		/// <summary>
		/// Acts only when a body is hovered, Control is up and exactly one item is selected.
		/// Clicking the already selected body gives a one-item list, so nothing merges but true
		/// still ends the click. A false result lets StartClick select normally, which is how
		/// Control builds multi-body selections for Complete.
		/// </summary>
		private bool BodyMerge()
		{
			IBlockVolume hovering = CurrentContext.Preselection as IBlockVolume;
			if (hovering != null)
			{
				ICollection<IEvaluation> selection = CurrentContext.Selection;
				if (!this.isControlKeyPressed && selection.Count == 1)
				{
					List<IBlockVolume> bodyEvals = new List<IBlockVolume>();
					bodyEvals.AddRange(selection.OfType<IBlockVolume>().ToList());
					bodyEvals.AddUnique(hovering);
					if (bodyEvals.Count == 2)
					{
						this.DoMergeBodies(bodyEvals);
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Fewer than two bodies run no command.
		/// </summary>
		private void DoMergeBodies(ICollection<IBlockVolume> blocks)
		{
			if (blocks.Count > 1)
			{
				Session.Current.ExecuteCommand(new MergeBlocksCommand(this.Window, blocks));
			}
		}

		/// <summary>
		/// Same rules as BodyMerge, applied to block faces.
		/// </summary>
		private bool FaceMerge()
		{
			IBlockFace hovering = CurrentContext.Preselection as IBlockFace;
			if (hovering != null)
			{
				ICollection<IEvaluation> selection = CurrentContext.Selection;
				if (!this.isControlKeyPressed && selection.Count == 1)
				{
					List<IBlockFace> faceEvals = new List<IBlockFace>();
					faceEvals.AddRange(selection.OfType<IBlockFace>().ToList());
					faceEvals.AddUnique(hovering);
					if (faceEvals.Count == 2)
					{
						this.DoMergeFaces(faceEvals);
					}
					return true;
				}
			}
			return false;
		}

		private void DoMergeFaces(ICollection<IBlockFace> faces)
		{
			if (faces.Count > 1)
			{
				Session.Current.ExecuteCommand(new MergeBlockFacesCommand(this.Window, faces));
			}
		}

		/// <summary>
		/// Always returns true, so StartClick never runs its own selection path in source mode. The
		/// hovered vertex becomes a secondary source.
		/// </summary>
		private bool VertexMerge()
		{
			// determines if the source commands should be checked for completion
			IBlockVertex hoveringVert = CurrentContext.Preselection as IBlockVertex;
			ICollection<IEvaluation> selection = CurrentContext.Selection;

			Window.NextSelectionAlt = true;
			Window.HandleSelection(CurrentContext, false, true); // redo kill shift key from selecting
			if (hoveringVert != null)
			{
				UpdateSecondarySelection(new List<IBlockVertex> { hoveringVert });
			}
			// Commits at once when there is no Control, one target and one source. With
			// MergeToAverage the raw mode returns to Vertex; otherwise the primary selection
			// captured at the start of the click is reassigned.
			if (!this.isControlKeyPressed && this.vertices.Count == 1 && Window.RootContext.SecondarySelection.Count == 1)
			{
				// do commit
				DoMergeVertices();
				// Return to vertex mode
				if (this.MergeBlockVerticesOptionsGroup.MergeToAverage)
				{
					this.mode = ToolMode.Vertex;
				}
				else
				{
					CurrentContext.Selection = selection;
				}
			}
			return true;
		}

		/// <summary>
		/// The combined list contains the non-null held vertices followed by the vertex items of
		/// the secondary selection. Example: target [A] with secondary [B] gives [A,B] and one
		/// command. With fewer than two vertices, nothing runs.
		/// </summary>
		private void DoMergeVertices(bool sourceKeyUp = false)
		{
			ICollection<IEvaluation> secondSel = Window.RootContext.SecondarySelection;
			List<IEvaluation> selection = new List<IEvaluation>();

			foreach (var blkVar in vertices)
			{
				if (blkVar != null)
				{
					selection.Add(blkVar as IEvaluation);
				}
			}

			foreach (IEvaluation eval in secondSel)
			{
				IBlockVertex blkVar = eval as IBlockVertex;
				if (blkVar != null)
				{
					selection.Add(eval);
				}
			}

			bool mtoAverage = MergeBlockVerticesOptionsGroup.MergeToAverage;
			bool pAverage = MergeBlockVerticesOptionsGroup.PropagateMerge;
			// When source keys are used, the same first vertex is always the source
			if (sourceKeyUp)
			{
				List<ICommand> commands = new List<ICommand>();
				foreach (IBlockVertex item in secondSel)
				{
					//Last stage is merging the last key up sources. This method will be call for every source merge
					ICollection<IEvaluation> mergePair = new List<IEvaluation>();
					mergePair.Add(this.vertices.FirstOrDefault());
					mergePair.Add(item);
					commands.Add(new MergeBlockVerticesCommand(this.Window, mergePair, MergeBlockVerticesOptionsGroup.MergeTolerance.Value, mtoAverage, false, doCollapse, pAverage));
				}

				if (commands.Any())
				{
					Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commands[0].Name));
				}
			}
			// This is the first command to happen when there are sources
			else if (selection != null && selection.Count > 1)
			{
				Session.Current.ExecuteCommand(new MergeBlockVerticesCommand(this.Window, selection, MergeBlockVerticesOptionsGroup.MergeTolerance.Value, mtoAverage, false, doCollapse, pAverage));
			}
		}

		/// <summary>
		/// Box mode needs more than one selected vertex or body plus a tolerance above 0.0; for
		/// example, three vertices with tolerance 0.0 give false. Body and face modes need Control
		/// held or more than one object of their type. The vertex modes never enable Complete here.
		/// </summary>
		private bool IsToolCompleteEnabled()
		{
			int selectedCount = this.Window.RootContext.Selection.OfType<IBlockVertex>().Count() +
								this.Window.RootContext.Selection.OfType<IBlockVolume>().Count();

			if (this.Mode == ToolMode.BlockBox &&

				selectedCount > 1 &&
				this.MergeBlockVerticesOptionsGroup.MergeTolerance != null &&
				this.MergeBlockVerticesOptionsGroup.MergeTolerance.Value > 0.0)
			{
				return true;
			}
			if (this.Mode == ToolMode.BlockBody && (this.isControlKeyPressed || this.Window.RootContext.Selection.OfType<IBlockVolume>().Count() > 1))
			{
				return true;
			}
			if (this.Mode == ToolMode.BlockFace && (this.isControlKeyPressed || this.Window.RootContext.Selection.OfType<IBlockFace>().Count() > 1))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Works on copies, so the filtering never touches the live collections. Items of other
		/// types stay selected. Results are written through CurrentContext even though they are
		/// read from Window.RootContext.
		/// </summary>
		private void ClearSelections()
		{
			this.vertices.Clear();
			ICollection<IEvaluation> selection = new List<IEvaluation>(Window.RootContext.Selection);
			if (selection.Any())
			{
				CollectionHelper.RemoveItems(selection, eval => eval is IBlockVertex);
				CollectionHelper.RemoveItems(selection, eval => eval is IBlockFace);
				CollectionHelper.RemoveItems(selection, eval => eval is IBlockVolume);
				CurrentContext.Selection = selection;
			}
			ICollection<IEvaluation> secondSel = new List<IEvaluation>(Window.RootContext.SecondarySelection);
			if (secondSel.Any())
			{
				CollectionHelper.RemoveItems(secondSel, eval => eval is IBlockVertex);
				CurrentContext.SecondarySelection = secondSel;
			}
			Window.UpdateScenes(default(UpdateSceneType), false, true);
		}

		/// <summary>
		/// Does nothing until the options group exists.
		/// </summary>
		private void UpdateOptionPanel()
		{
			if (this.MergeBlockVerticesOptionsGroup == null)
			{
				return;
			}
			MergeBlockVerticesOptionsGroup.EnableTolerance();
			MergeBlockVerticesOptionsGroup.EnableMergeOption();
		}

		/// <summary>
		/// Records the parent of the first held vertex when none is stored yet. A value from
		/// BlockingHelper then replaces the tolerance unless the user has edited it.
		/// </summary>
		private void UpdateDefaultTolerance(ICollection<IBlockVertex> selections)
		{
			// get the parent solid
			if (this.scmBlk == null && this.vertices.Any())
			{
				this.scmBlk = this.vertices.FirstOrDefault().Parent;
			}
			// if there is a solid and the tolerance has not been manually edited, try to get a default tolerance
			if (this.scmBlk != null && !MergeBlockVerticesOptionsGroup.MergeTolerance.IsUserModified)
			{
				// try an approximation
				MergeBlockVerticesOptionsGroup.MergeTolerance.Value = BlockingHelper.GetDefeaturingToleranceForMerge(this.scmBlk, true);
			}
		}
		#endregion
	}
}
