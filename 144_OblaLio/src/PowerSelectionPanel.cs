/*
 * Lists the design objects related to the current selection and turns picks in that list into the
 * window's selection. A user selection change reaches SelectionChanged, which stores it in
 * NewSelection; Update then runs CalculateListItems, either on the RelationSearchThread or
 * synchronously. CalculateListItems calls GetListItems, which fills groupItems, and RebuildTree
 * moves those into items and rebuilds the tree on the UI thread. Choosing tree nodes through the
 * And or Or commands runs advTree_JournalSelect. It writes the window selection while
 * ignoreSelection is set, so that change does not start a new search.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Components;
using OblaLio.Inference;
using OblaLio.Journal;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UIFoundation;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio
{
	/// <summary>
	/// Panel that lists objects related to the current selection, grouped by relation, and selects them on demand.
	/// </summary>
	public class PowerSelectionPanel : BasePanel, INotifyDisposed, ISupportLanguageChange
	{
		#region Power Select Commands

		/// <summary>
		/// Journal action that carries the chosen relation category as one integer string. It is
		/// created and registered with the JournalActionManager in InitializeCommands, and
		/// SelectionType_Execute raises it.
		/// </summary>
		private JournalExecutableAction selectionTypeAction;

		/// <summary>
		/// Binds each panel item to a named UI command with its execute and update handlers. The
		/// final true attaches the handlers, and UninitializeCommands passes false with the same
		/// names to detach them. The constructor calls this after InitializeComponent because the
		/// items it binds must already exist.
		/// </summary>
		private void InitializeCommands()
		{
			UICommandHelper.SetCommandHandlers(UICommandManager.Instance.SetUICommand(calculateButtonItem, "CalculatePowerSelection"), new UICommandEventHandler(CalculatePowerSelection_Execute), new EventHandler(CalculatePowerSelection_Update), null, true);

			UICommand uiCommand1 = UICommandManager.Instance.GetUICommand("SelectionTypes");
			// SelectionTypes also gets a ComponentAdded handler, and that handler fills the combo
			// the first time a component is bound to the command.
			UICommandHelper.SetCommandHandlers(uiCommand1, new UICommandEventHandler(SelectionType_Execute), new EventHandler(SelectionType_Update), new UICommandEventHandler(SelectionType_ComponentAdded), true);
			UICommandManager.Instance.SetUICommand(selectionTypeComboBoxItem, uiCommand1);

			UICommandHelper.SetCommandHandlers("CreatePattern", new UICommandEventHandler(CreatePattern_Execute), new EventHandler(CreatePattern_Update), true);

			this.selectionTypeAction = new JournalExecutableAction("PowerSelectionTypeAction", false);
			this.selectionTypeAction.Execute += new JournalActionEventHandler(selectionTypeAction_Execute);
			JournalManager.Instance.JournalActionManager.Add(this.selectionTypeAction);

			UICommandHelper.SetCommandHandlers(UICommandManager.Instance.SetUICommand(allBodiesCheckBoxItem, "PowerSelectionSearchAllBodies"), new UICommandEventHandler(PowerSelectionSearchAllBodies_Execute), new EventHandler(PowerSelectionSearchAllBodies_Update), null, true);

			UICommandHelper.SetCommandHandlers(UICommandManager.Instance.SetUICommand(multipleOrButtonItem, "PowerSelectionMultipleOr"), new UICommandEventHandler(PowerSelectionMultipleOr_Execute), new EventHandler(PowerSelectionMultipleOr_Update), null, true);
			UICommandHelper.SetCommandHandlers(UICommandManager.Instance.SetUICommand(multipleAndButtonItem, "PowerSelectionMultipleAnd"), new UICommandEventHandler(PowerSelectionMultipleAnd_Execute), new EventHandler(PowerSelectionMultipleAnd_Update), null, true);
		}

		/// <summary>
		/// Mirrors InitializeCommands with false for every command name, then unhooks the journal
		/// action's Execute handler. The null check covers a call made before InitializeCommands
		/// has run.
		/// </summary>
		public void UninitializeCommands()
		{
			UICommandHelper.SetCommandHandlers("CalculatePowerSelection", new UICommandEventHandler(this.CalculatePowerSelection_Execute), new EventHandler(this.CalculatePowerSelection_Update), null, false);
			UICommandHelper.SetCommandHandlers("SelectionTypes", new UICommandEventHandler(this.SelectionType_Execute), new EventHandler(SelectionType_Update), new UICommandEventHandler(this.SelectionType_ComponentAdded), false);
			UICommandHelper.SetCommandHandlers("CreatePattern", new UICommandEventHandler(this.CreatePattern_Execute), new EventHandler(CreatePattern_Update), false);

			UICommandHelper.SetCommandHandlers("PowerSelectionSearchAllBodies", new UICommandEventHandler(this.PowerSelectionSearchAllBodies_Execute), new EventHandler(this.PowerSelectionSearchAllBodies_Update), null, false);

			UICommandHelper.SetCommandHandlers("PowerSelectionMultipleOr", new UICommandEventHandler(this.PowerSelectionMultipleOr_Execute), new EventHandler(this.PowerSelectionMultipleOr_Update), null, false);
			UICommandHelper.SetCommandHandlers("PowerSelectionMultipleAnd", new UICommandEventHandler(this.PowerSelectionMultipleAnd_Execute), new EventHandler(this.PowerSelectionMultipleAnd_Update), null, false);
			if (this.selectionTypeAction != null)
				this.selectionTypeAction.Execute -= new JournalActionEventHandler(selectionTypeAction_Execute);
		}

		/// <summary>
		/// Applies a category that arrives through the journal action. Anything other than exactly
		/// one parameter is ignored, and so is a parameter that does not parse as an int. The
		/// number is cast to the enum of the active behaviour branch, and the combo entry whose Tag
		/// equals it is selected. If no entry matches, relationCategory is still set but the combo
		/// keeps its previous selection.
		/// </summary>
		void selectionTypeAction_Execute(object sender, JournalActionEventArgs e)
		{
			if (e.Parameters.Length != 1)
				return;
			int type;
			try
			{
				// int.Parse throws on text such as "abc" and on values beyond the int range. The
				// catch below turns both cases into a silent no-op.
				type = int.Parse(e.Parameters[0]);
			}
			catch (System.Exception)
			{
				return;
			}
			if (LegacyBehavior.IsCurrent(1.232))
			{
				var category = (RelationCategory)type;
				this.relationCategory = new RelationCategoryWrapper(category);
				// PopulateSelectionTypeComboBox fills the combo from the same behaviour branch, so
				// each Tag unboxes to the enum type this loop expects.
				foreach (DevComponents.DotNetBar.LabelItem obj in this.selectionTypeComboBoxItem.ComboBoxEx.Items)
				{
					if ((RelationCategory)obj.Tag == category)
					{
						this.selectionTypeComboBoxItem.SelectedItem = obj;
						break;
					}
				}
			}
			else
			{
				var legacyCategory = (LegacyRelationCategory) type;
				this.relationCategory = new RelationCategoryWrapper(legacyCategory);
				foreach (DevComponents.DotNetBar.LabelItem obj in this.selectionTypeComboBoxItem.ComboBoxEx.Items)
				{
					if ((LegacyRelationCategory)obj.Tag == legacyCategory)
					{
						this.selectionTypeComboBoxItem.SelectedItem = obj;
						break;
					}
				}
			}
			// Without automatic calculation the category only changes here, and the list is
			// recalculated when the calculate command runs.
			if (UserSettings.Default.AutoCalculatePowerSelection)
				this.Update();
		}

		/// <summary>
		/// Works only when the selected tree node holds an item whose relation is a
		/// PatternFaceRelation; any other node returns without effect. The command is built from
		/// that relation's body and features and runs in the active window's session.
		/// </summary>
		private void CreatePattern_Execute(object sender, UICommandEventArgs e)
		{
			var selectedNode = this.advTree.SelectedNode as IPowerSelectionNode;
			if (selectedNode == null) return;
			var selectedItem = selectedNode.Item;
			if (selectedItem == null) return;
			var recognizedPatternRelation = selectedItem.InferredRelation as PatternFaceRelation;
			if (recognizedPatternRelation == null) return;
			var command = new CreateRecognizedPatternCommand(recognizedPatternRelation.NomBody, recognizedPatternRelation.Features);
			InteractionWindow.ActiveWindow.Session.ExecuteCommand(command);
		}

		/// <summary>
		/// Always enabled. CreatePattern_Execute does its own checks on the selected node.
		/// </summary>
		private static void CreatePattern_Update(object sender, EventArgs e)
		{
			(sender as UICommand).Enabled = true;
		}

		/// <summary>
		/// Passes the selected entry's Tag as a string through the journal action rather than
		/// applying it here, so selectionTypeAction_Execute is the one place a category is applied.
		/// A typed entry that matches no list item gives no LabelItem, and the method returns.
		/// </summary>
		private void SelectionType_Execute(object sender, UICommandEventArgs e)
		{
			var labelItem = this.selectionTypeComboBoxItem.SelectedItem as DevComponents.DotNetBar.LabelItem;
			if (labelItem == null) return;
			if (this.selectionTypeAction == null) return;
			var categoryType = (int)labelItem.Tag;
			selectionTypeAction.OnExecute(new [] {categoryType.ToString()});
		}

		/// <summary>
		/// The category combo is usable only while the power selection user setting is on.
		/// </summary>
		private static void SelectionType_Update(object sender, EventArgs e)
		{
			(sender as UICommand).Enabled = UserSettings.Default.PowerSelection;
		}

		/// <summary>
		/// Fills the combo only while it is empty, so binding the command to another component adds
		/// no duplicate entries. Index 0 selects the first category the populate step added.
		/// </summary>
		private void SelectionType_ComponentAdded(object sender, UICommandEventArgs e)
		{
			if (this.selectionTypeComboBoxItem.Items.Count != 0)
				return;
			this.PopulateSelectionTypeComboBox();
			this.selectionTypeComboBoxItem.SelectedIndex = 0;
			this.selectionTypeComboBoxItem.ComboBoxEx.KeyUp += new KeyEventHandler(this.ComboBoxEx_KeyUp);
			// Removes the KeyUp handler when the combo is disposed, pairing it with the
			// subscription just above.
			this.selectionTypeComboBoxItem.ComboBoxEx.Disposed += (EventHandler)((s, args) => this.selectionTypeComboBoxItem.ComboBoxEx.KeyUp -= new KeyEventHandler(this.ComboBoxEx_KeyUp));
		}

		/// <summary>
		/// The current branch offers only categories that pass IsAllowed, and the legacy branch
		/// offers every legacy category. Entries keep the order the wrapper returns, with First as
		/// the enum value and Second as the display text.
		/// </summary>
		private void PopulateSelectionTypeComboBox()
		{
			if (LegacyBehavior.IsCurrent(1.232))
			{
				foreach (var pair in OblaLio.Inference.RelationCategoryWrapper.GetCategoryItems())
				{
					if (IsAllowed(pair.First))
					{
						AddComboBoxItem(pair.Second, pair.First);
					}
				}
			}
			else
			{
				foreach (var legacyPair in OblaLio.Inference.RelationCategoryWrapper.GetLegacyCategoryItems())
				{
						AddComboBoxItem(legacyPair.Second, legacyPair.First);
				}
			}
		}

		/// <summary>
		/// Eight listed categories depend on the incubator option; every other category is always
		/// offered.
		/// </summary>
		private bool IsAllowed(RelationCategory category)
		{
			if (category == RelationCategory.Strongest ||
				category == RelationCategory.RecognizedPattern ||
				category == RelationCategory.Fillet ||
				category == RelationCategory.Chamfer ||
				category == RelationCategory.Hole ||
				category == RelationCategory.Boss ||
				category == RelationCategory.ThinFace ||
				category == RelationCategory.SharedFace)
			{
				// These categories are only offered with the meshing integration.
				return IncubatorOptions.MelmedexMeshingIntegration;
			}
            
			return true;
		}

		/// <summary>
		/// Runs on every key release so that typed text moves the panel into name-search mode as
		/// soon as it stops matching an entry. Enter also starts the calculation. For example,
		/// typing a wildcard pattern and pressing Enter searches captions by that pattern.
		/// </summary>
		private void ComboBoxEx_KeyUp(object sender, KeyEventArgs e)
		{
			this.ComboBoxEx_Changed(sender, (EventArgs)e);
			if (e.KeyCode != Keys.Return)
				return;
			this.CalculatePowerSelection_Execute(sender, UICommandEventArgs.Empty);
		}

		/// <summary>
		/// If the combo text equals the text of any entry, a category is in use and nothing
		/// changes. Otherwise relationCategory is set to null, which switches GetListItems to
		/// FindItems with searchText. For example, typing "Ho" when no entry is named "Ho" clears
		/// the category and sets searchText to "Ho".
		/// </summary>
		private void ComboBoxEx_Changed(object sender, EventArgs e)
		{
			var control = sender as DevComponents.DotNetBar.Controls.ComboBoxEx;
			foreach (object obj in control.Items)
			{
				if (((DevComponents.DotNetBar.LabelItem)obj).Text == control.Text)
					return;
			}
			this.relationCategory = (OblaLio.Inference.RelationCategoryWrapper)null;
			this.selectedText.Text = control.Text;
			this.searchText = control.Text;
			this.selectionRibbonBar.Refresh();
		}

		/// <summary>
		/// The two overloads differ only in the enum type boxed into Tag. The unboxing casts
		/// elsewhere depend on that type matching.
		/// </summary>
		private void AddComboBoxItem(string name, LegacyRelationCategory relationType)
		{
			DevComponents.DotNetBar.LabelItem comboBoxItem = new DevComponents.DotNetBar.LabelItem();
			comboBoxItem.Tag = (object)relationType;
			comboBoxItem.Text = name;
			this.selectionTypeComboBoxItem.Items.Add((object)comboBoxItem);
		}

		private void AddComboBoxItem(string name, RelationCategory relationType)
		{
			DevComponents.DotNetBar.LabelItem comboBoxItem = new DevComponents.DotNetBar.LabelItem();
			comboBoxItem.Tag = (object)relationType;
			comboBoxItem.Text = name;
			this.selectionTypeComboBoxItem.Items.Add((object)comboBoxItem);
		}

		/// <summary>
		/// Public entry point that ComboBoxEx_KeyUp also calls, passing UICommandEventArgs.Empty.
		/// </summary>
		public void CalculatePowerSelection_Execute(object sender, UICommandEventArgs e)
		{
			this.Update();
		}

		/// <summary>
		/// Enabled whenever the combo has any text, whether that is a category entry or a typed
		/// search pattern.
		/// </summary>
		private void CalculatePowerSelection_Update(object sender, EventArgs e)
		{
			(sender as UICommand).Enabled = UserSettings.Default.PowerSelection && !string.IsNullOrEmpty(this.selectionTypeComboBoxItem.ComboBoxEx.Text);
		}

		/// <summary>
		/// Toggles the search scope and recalculates at once, whether or not automatic calculation
		/// is on, because Update always runs UpdateTree.
		/// </summary>
		public void PowerSelectionSearchAllBodies_Execute(object sender, UICommandEventArgs e)
		{
			this.searchAllBodies = !this.searchAllBodies;
			this.Update();
		}

		private void PowerSelectionSearchAllBodies_Update(object sender, EventArgs e)
		{
			(sender as UICommand).Enabled = true;
			(sender as UICommand).Checked = this.searchAllBodies;
		}

		/// <summary>
		/// Decides how several selected tree nodes combine in advTree_JournalSelect: And keeps only
		/// objects common to every node, and Or adds the objects of every node.
		/// </summary>
		public enum MultipleSelectionMode
		{
			And,
			Or,
		}


		/// <summary>
		/// Set only while the panel writes the window selection itself. IgnoreUpdate tests it, so
		/// the resulting selection event does not restart the search and replace the tree.
		/// </summary>
		Flag ignoreSelection = new Flag();

		/// <summary>
		/// Switches the mode, then re-applies the current tree selection at once. The handler
		/// ignores its sender and mouse arguments, so placeholder values are passed.
		/// </summary>
		public void PowerSelectionMultipleOr_Execute(object sender, UICommandEventArgs e)
		{
			this.multipleSelectionMode = MultipleSelectionMode.Or;
			advTree_JournalSelect(null, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 0, 0, 0, 0));
		}

		/// <summary>
		/// The Or and And buttons are shown only when the licence flag allows; when shown, they are
		/// always enabled.
		/// </summary>
		private void PowerSelectionMultipleOr_Update(object sender, EventArgs e)
		{
			(sender as UICommand).Enabled = true;
			(sender as UICommand).Checked = this.multipleSelectionMode == MultipleSelectionMode.Or;
			(sender as UICommand).Visible = License.Instance.IsTRUMPF;
		}

		public void PowerSelectionMultipleAnd_Execute(object sender, UICommandEventArgs e)
		{
			this.multipleSelectionMode = MultipleSelectionMode.And;
			advTree_JournalSelect(null, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 0, 0, 0, 0));
		}

		private void PowerSelectionMultipleAnd_Update(object sender, EventArgs e)
		{
			(sender as UICommand).Enabled = true;
			(sender as UICommand).Checked = this.multipleSelectionMode == MultipleSelectionMode.And;
			(sender as UICommand).Visible = License.Instance.IsTRUMPF;
		}
		#endregion

		private MultipleSelectionMode multipleSelectionMode = MultipleSelectionMode.And;

		/// <summary>
		/// Typed combo text that matches no category. It is used only when relationCategory is
		/// null.
		/// </summary>
		private string searchText = string.Empty;

		private bool searchAllBodies;

		/// <summary>
		/// InitializeComponent runs first because the subscriptions and command bindings below use
		/// its controls. The search thread receives ShowMessage and CalculateListItems as
		/// callbacks. Each event subscribed here is removed in Dispose, and the thread is stopped
		/// when the main form closes.
		/// </summary>
		public PowerSelectionPanel(ISession session)
		{
			InitializeComponent();
			this.session = session;
			this._ribbonPresentation = Unity.UnityContainerExtensions.Resolve<IRibbonPresentation>(OblaLio.IoC.ContainerRepository.RootContainer);
			this.powerSelectionPanelThread = new RelationSearchThread(ShowMessage, CalculateListItems);
			this.watchSelection = new WatchSelection(WatchSelection_Changed);
			this.advTree.ProcessSelectionChange += ProcessSelectionChanged;
			this._ribbonPresentation.PresentationChanged += OnRibbonPresentationChanged;
			session.Updated += session_Updated;
			Application.Instance.ApplicationForm.FormClosed += ApplicationForm_FormClosed;
			InitializeCommands();
		}

		/// <summary>
		/// Reports selection changes to WatchSelection_Changed; it is disposed with the panel.
		/// </summary>
		private readonly WatchSelection watchSelection;
		/// <summary>
		/// The chosen relation category. Null means name-search mode using searchText.
		/// </summary>
		private RelationCategoryWrapper relationCategory;
		private readonly ISession session;


        /// <summary>
        /// Objects the last relation search started from. GetListItems and ClearTree empty it, and
        /// advTree_JournalSelect re-selects these objects when no tree node is selected.
        /// </summary>
        private Collections.Set<IEvaluation> seedItems = new Collections.Set<IEvaluation>();
        private readonly RelationSearchThread powerSelectionPanelThread;
        /// <summary>
        /// items holds what the tree shows. groupItems receives each search result and is handed
        /// over to items by SetList.
        /// </summary>
        private List<InferredGroupItem> items = new List<InferredGroupItem>();
        private List<InferredGroupItem> groupItems = new List<InferredGroupItem>();
		/// <summary>
		/// Pending selection captured by ProcessSelectionChanged; the NewSelection getter consumes
		/// it.
		/// </summary>
		private List<IEvaluation> newSelection;
		private IRibbonPresentation _ribbonPresentation;

		private bool IsAborted
		{
			get { return this.powerSelectionPanelThread.IsAborted; }
		}

		/// <summary>
		/// Runs the search and publishes the result, and may be called on the UI thread or
		/// elsewhere. It returns at once if the panel is disposed or the search was aborted. With
		/// no active context the tree is simply cleared. Any exception empties groupItems, and
		/// RebuildTree then shows an empty tree, which also removes the "Calculating" message.
		/// </summary>
		private void CalculateListItems()
		{
			if (this.IsDisposed || this.IsAborted)
				return;

			if (ActiveContext == null)
			{
				// The clear is marshalled to the UI thread only when called from another thread.
				// On the UI thread the tree is cleared directly.
				if (this.InvokeRequired)
					this.BeginInvoke(new MethodInvoker(this.ClearTree));
				else
					this.ClearTree();
				return;
			}

			try
			{
				this.GetListItems(this.relationCategory, this.seedItems, this.searchAllBodies, this.powerSelectionPanelThread.RelationSyncEvents, this.searchText, () => this.IsAborted);
				this.RebuildTree();
			}
			catch (Exception)
			{
				this.groupItems.Clear();
				this.RebuildTree();
			}
		}

		/// <summary>
		/// Fills groupItems in one of two modes. With a null category it does a wildcard caption
		/// search, sorted with InferredGroupItemComparer. Otherwise it seeds from the pending
		/// selection and asks RelationSearchHelper for related items. Abort is checked before the
		/// search starts and again before the main call. A SearchAbortedException leaves both
		/// seedItems and groupItems empty, and any other exception propagates to
		/// CalculateListItems.
		/// </summary>
		public void GetListItems(RelationCategoryWrapper relationCategory, Collections.Set<IEvaluation> seedItems, bool searchAllBodies, RelationSyncEvents relationalSyncEvents, string searchText, Func<bool> IsAborted)
		{
			// Clearing first means an early return never leaves seeds from an earlier search.
			seedItems.Clear();
			if (IsAborted != null && IsAborted())
			{
				this.groupItems.Clear();
				return;
			}

			// In name mode seedItems stays empty, so advTree_JournalSelect with no node selected
			// clears the window selection.
			if (relationCategory == null)
			{
				this.groupItems = FindItems(searchText);
				this.groupItems.Sort(InferredGroupItemComparer.Default);
				return;
			}

			// Read once and materialised, because the getter consumes the pending selection.
			var pendingSelection = this.NewSelection.ToList();
			seedItems.AddRange(pendingSelection);
			this.groupItems.Clear();
			try
			{
				var seedRelations = new MultiValueDictionary<IEvaluation, InferredGroupItem>();
				seedItems.Clear();
				// The selection read at the top of this block is reused, because reading
				// NewSelection again would return the window's root selection.
				seedItems.AddRange(pendingSelection);

				bool findPattern = LegacyBehavior.IsCurrent(1.232)
					? relationCategory.Applies(RelationCategory.Pattern)
					: relationCategory.StrictlyApplies(LegacyRelationCategory.Pattern);

				Collections.Set<IEvaluation> activeSelections = null;
				// The pattern search starts from the selected faces. If no faces are selected, it
				// uses every face of the selected holes; for example, two selected holes
				// contribute all of their faces.
				if (findPattern)
				{
					ICollection<INominalFace> nomFaces = ActiveContext.FilterSelection<INominalFace>();
					if (!nomFaces.Any())
					{
						ICollection<INominalHole> nomHoles = ActiveContext.FilterSelection<INominalHole>();
						if (nomHoles.Any())
							nomFaces = nomHoles.SelectMany(nomHole => nomHole.Faces).ToList();
					}

					// Returns null when there are no faces. It throws SearchAbortedException when
					// aborted, and the catch below handles that.
					var patternRelation = FindRecognizedPatternRelation(nomFaces, ActiveContext.SecondarySelection, relationCategory, relationalSyncEvents, IsAborted);
					if (patternRelation != null)
					{
						var patternItem = new InferredGroupItem(patternRelation, nomFaces.GetFirstMember());
						// The pattern is offered only if its seed still exists and not all of its
						// objects are already selected. AllSelected builds activeSelections once
						// through ref, and the same set is passed on to the helper.
						if (!patternItem.SeedItem.IsDeleted && !AllSelected(ref activeSelections, patternItem))
							seedRelations.Add(patternItem.SeedItem, patternItem);
					}
				}

				// bodies stays empty unless the whole part is searched or a body is among the
				// seeds. In those cases it holds the part's visible bodies, and without a current
				// part it remains empty.
				ICollection<INominalBody> bodies = EmptyCollection<INominalBody>.Default;
				IHasVisualOverride visualOverrides = null;
				IPart part = null;
				var window = InteractionWindow.ActiveWindow;
				if (window != null)
				{
					visualOverrides = window.VisualOverrides;
					var designContext = window.GetActiveContext<IDesignContext>();
					if (designContext != null)
						part = designContext.CurrentPart;
				}

				if (searchAllBodies || seedItems.OfType<INominalBody>().Any())
				{
					if (part != null)
					{
						bodies = new List<INominalBody>();
						foreach (INominalBody nomBody in part.WalkAllBodies)
						{
							// part is non-null only when window is non-null, so window is safe to
							// dereference here.
							if (AppearanceHelper.IsVisible(nomBody, window.VisualOverrides))
								bodies.Add(nomBody);
						}
					}
				}

				if (IsAborted != null && IsAborted())
					throw new SearchAbortedException();

				// A section plane is passed only in Section mode, so the search can take the cut
				// into account; otherwise it is null.
				Geometry.IPlane sectionPlane = InteractionWindow.ActiveWindow.SectionMode == SectionMode.Section ? InteractionWindow.ActiveWindow.SectionPlane : null;

				// The helper receives callbacks instead of precomputed data. These cover custom
				// handler relations, a fresh snapshot of the context selection, all visible bodies
				// and the abort test. Its result replaces groupItems.
				this.groupItems = RelationSearchHelper.GetListItems(relationCategory, seedItems, searchAllBodies, relationalSyncEvents, searchText, seedRelations, activeSelections, bodies,
					GetCustomRelations, part, visualOverrides, () => new Collections.Set<IEvaluation>(ActiveContext.Selection), GetAllBodies, IsAborted, sectionPlane, (ICollection<INominalBody>)null);
			}
			catch (SearchAbortedException)
			{
				seedItems.Clear();
				this.groupItems.Clear();
			}
		}

		/// <summary>
		/// Returns the visible bodies of the current part, or an empty collection when there is no
		/// window or design context.
		/// </summary>
		private static ICollection<INominalBody> GetAllBodies()
		{
			var window = InteractionWindow.ActiveWindow;
			if (window != null)
			{
				var designContext = window.GetActiveContext<IDesignContext>();
				if (designContext != null)
					return designContext.CurrentPart.WalkAllBodies.Where(nomBody => AppearanceHelper.IsVisible(nomBody, window.VisualOverrides)).ToList();
			}

			return EmptyCollection<INominalBody>.Default;
		}

		/// <summary>
		/// Asks every registered custom selection handler that accepts this evaluation for its
		/// results. Each result becomes one CustomInferredRelation with its label and items, and
		/// with no matching handler the list is empty.
		/// </summary>
		private static LazyList<IInferredRelation> GetCustomRelations(IEvaluation eval)
		{
			var relations = new LazyList<IInferredRelation>();
			foreach (ICustomSelectionHandler handler in ApplicationManager.Application.CustomSelectionHandlers)
			{
				if (handler.HandlesType(eval))
				{
					foreach (SelectionResultInternal result in handler.CreateSelectionResults(eval))
						relations.Add(new CustomInferredRelation(result.Label, eval, result.Items));
				}
			}

			return relations;
		}

		/// <summary>
		/// SetList runs on the calling thread, and the tree itself is rebuilt on the UI thread. Off
		/// the UI thread the post is skipped once the panel is disposed or the search thread is
		/// stopped, since posting to a disposed control would fail.
		/// </summary>
		private void RebuildTree()
		{
			this.SetList();
			if (this.InvokeRequired)
			{
				if (!this.IsDisposed && !this.powerSelectionPanelThread.IsStopped)
					this.BeginInvoke(new MethodInvoker(this.RefreshTree));
			}
			else
				this.RefreshTree();
		}

		/// <summary>
		/// Throws SearchAbortedException when aborted and returns null for no faces. The search
		/// form is that of the master body owning the first face, so all faces are treated as
		/// belonging to that body.
		/// </summary>
		private static IInferredRelation FindRecognizedPatternRelation(ICollection<INominalFace> nomFaces, ICollection<IEvaluation> secondarySelection, RelationCategoryWrapper relationCategory, RelationSyncEvents relationSyncEvents, Func<bool> isAborted = null)
		{
			if (isAborted != null && isAborted())
				throw new SearchAbortedException();

			if (nomFaces.Count == 0)
				return null;

			INominalForm form = Occurrence.GetMaster<INominalBody>(nomFaces.GetFirstMember().Parent).Form;
			return new RelationSearch(relationSyncEvents).FindRecognizedPatternRelation(form, nomFaces, secondarySelection, relationCategory);
		}

		/// <summary>
		/// The third row spans the client width minus 10, and 3b gets what remains after 3a so the
		/// Or and And buttons sit at the right. For example, a width of 300 with 3a at 120 gives
		/// 290 and 170.
		/// </summary>
		protected override void OnClientSizeChanged(EventArgs e)
		{
			var panelWidth = this.ClientSize.Width - 10;
			this.itemContainer3.FixedSize = new Size(panelWidth, 0);
			this.itemContainer3b.FixedSize = new Size(panelWidth - this.itemContainer3a.WidthInternal, 0);
			base.OnClientSizeChanged(e);
		}

		private void OnRibbonPresentationChanged(object sender, EventArgs e)
		{
			UpdateAdvTreeColors(_ribbonPresentation.Style, advTree);
		}

		/// <summary>
		/// The tree takes the colours of the ribbon's colour table: the form colours, on white for the light
		/// and inverse styles, as the explorer bars of the panels do.
		/// </summary>
		private static void UpdateAdvTreeColors(RibbonStyle style, AdvTree tree)
		{
			var colorTable = ((DevComponents.DotNetBar.Rendering.Office2007Renderer)DevComponents.DotNetBar.Rendering.GlobalManager.Renderer).ColorTable;
			bool light = style == RibbonStyle.SeparateLight || style == RibbonStyle.InverseSeparate || style == RibbonStyle.InverseTogether;
			Color backColor = light ? Color.White : colorTable.Form.BackColor;
			tree.BackgroundStyle.BackColor = backColor;
			tree.BackgroundStyle.BackColor2 = backColor;
			tree.BackgroundStyle.TextColor = colorTable.Form.TextColor;
			tree.Invalidate();
		}

		/// <summary>
		/// Turns the selected tree nodes into the window selection. With no node selected, the
		/// seeds are re-selected as plain points. Each item node gives a SingleInferredRelation and
		/// each container node a ContainerInferredRelation over all its items. And intersects and
		/// Or unites: for nodes holding {f1,f2,f3} and {f2,f3,f4}, And leaves f2 and f3, while Or
		/// adds the points of both. Errors are traced and not rethrown.
		/// </summary>
		private void advTree_JournalSelect(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				var context = InteractionWindow.ActiveWindow.RootContext;

				var selectionPoints = new Collections.Set<SelectionPoint>();
				var selectionItems = new List<IScriptedPowerSelection>();
				var inferredRelations = new List<IInferredRelationGroup>();

				if (advTree.SelectedNodes.Count == 0)
				{
                    selectionPoints.AddRange(this.seedItems.Select(s => new SelectionPoint(s)));
                }
				else
				{
					foreach (Node node in this.advTree.SelectedNodes)
					{
						IInferredRelationGroup inferredRelation = null;
						var relations = new List<IInferredRelation>();
						var powerSelectionNode = node as IPowerSelectionNode;
						if (powerSelectionNode.Item != null)
						{
							var relation = powerSelectionNode.Item.InferredRelation;
							inferredRelation =
								new SingleInferredRelation
								{
									Relation = relation,
									SearchAllBodies = this.searchAllBodies,
								};
						}
						else if (powerSelectionNode is ItemContainerNode)
						{
							var containerNode = powerSelectionNode as ItemContainerNode;
							relations.AddRange(new ConvertingCollection<InferredGroupItem, IInferredRelation>(
								x => x.InferredRelation, null, containerNode.Items));
							inferredRelation =
								new ContainerInferredRelation
								{
									Relations = relations,
									SeedInfo = containerNode.SeedInfo,
									SearchAllBodies = this.searchAllBodies,
								};
						}

						if (inferredRelation != null)
						{
							inferredRelations.Add(inferredRelation);
						}

						var selectionInfo = new SelectionInfo(inferredRelation, powerSelectionNode.Selection);

						switch (this.multipleSelectionMode)
						{
							case MultipleSelectionMode.And:
							{
								// The first node in And mode fills the empty set. Each later node
								// can only remove points from it.
								if (selectionPoints.IsEmpty())
								{
									selectionItems.Add(inferredRelation);
									selectionPoints.AddRange(powerSelectionNode.Selection.Select(s => new SelectionPoint(s, selectionInfo)));
								}
								else
								{
									var powerNodes = powerSelectionNode.Selection;

									selectionItems.Clear();

									// Removals go through the modifier while the set is being
									// enumerated.
									using (var modifier = selectionPoints.GetModifier())
									{
										foreach (var oldCurrentSelection in selectionPoints)
										{
											if (!powerNodes.Contains(oldCurrentSelection.Target))
											{
												modifier.Remove(oldCurrentSelection);
											}
										}
									}
								}
							}
								break;
							case MultipleSelectionMode.Or:
							{
								selectionItems.Add(inferredRelation);
								selectionPoints.AddRange(powerSelectionNode.Selection.Select(s => new SelectionPoint(s, selectionInfo)));
							}
								break;
						}
					}
				}

				// The scripting recorder is notified only when at least one relation was collected
				// into selectionItems.
				if (selectionItems.Count > 0)
				{
					Session.Current.ScriptingContext.ScriptRecordManager.OnPowerSelection(selectionPoints.Cast<ISelectionPoint>());
				}

				// The flag is on only for this assignment, so the selection event it raises is
				// ignored by IgnoreUpdate. Dispose of SetFlag puts the old value back.
				using (new SetFlag(this.ignoreSelection, true))
				{
					context.SelectionPoints = selectionPoints;
				}

				context.PowerSelections = inferredRelations;
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
			}
		}

		private void advTree_JournalHyperlinkClick(object sender, JournalAdvTreeHyperlinkClickEventArgs e)
		{
			IPowerSelectionNode node = e.Node as IPowerSelectionNode;
			var relation = node.Item.InferredRelation as IParameterizedRelation;
			if (relation == null)
				return;
			var originalObjects = node.Item.DesignObjects;
			if (!relation.TrySetValue(
				this.powerSelectionPanelThread.RelationSyncEvents, e.HyperlinkName, e.Value))
				return;
			node.Update(true);
			var window = InteractionWindow.ActiveWindow;
			if (!e.Node.IsSelected)
				return;

			var list = new Collections.Set<SelectionPoint>(window.RootContext.SelectionPoints)
				.Where(p => !originalObjects.Contains(p.Target)).ToList();
			list.AddRange(node.Item.DesignObjects.Select(item =>
			{
				var selectionPoints = window.RootContext.SelectionPoints.Where(p => p.Target.Equals(item));
				if (selectionPoints.Count() != 1)
				{
					return new SelectionPoint(item);
				}

				selectionPoints.First().SelectionInfo.FullSelection = node.Item.DesignObjects;
				return selectionPoints.First();
			}));

			using (new SetFlag(this.ignoreSelection, true))
			{
				window.RootContext.SelectionPoints = list;
			}
		}

		private void advTree_JournalMouseHover(object sender, JournalAdvTreeEventArgs e)
		{
			var node = e.Node as IPowerSelectionNode;
			if (node == null)
			{
				CancelHover();
				return;
			}

			var window = InteractionWindow.ActiveWindow;
			node.Highlight(window.RootContext, window.EvalContext);
		}

		private void advTree_NodeMouseLeave(object sender, TreeNodeMouseEventArgs e)
		{
			CancelHover();
		}

		private void advTree_NodeMouseHover(object sender, TreeNodeMouseEventArgs e)
		{
		}

        /// <summary>
        /// Null when no window is active; callers check for null before using it.
        /// </summary>
        private static IInteractionContext ActiveContext
        {
            get
            {
                var window = InteractionWindow.ActiveWindow;
                return window != null ? window.GetActiveContext<IInteractionContext>() : null;
            }
        }

        private void CancelHover( )
        {
            var window = InteractionWindow.ActiveWindow;
            if ( window != null )
                window.RootContext.ClearHighlight( );
        }

        /// <summary>
        /// Stops any running search and redraws the tree from the current items without
        /// recalculating.
        /// </summary>
        private void session_Updated( object sender, EventArgs e )
        {
            if ( this.IgnoreUpdate )
                return;
            this.powerSelectionPanelThread.StopProcessing();
            this.RefreshTree();
        }

        private void session_BeforeExecuteCommand(object sender, EventArgs e)
        {
            if (!Visible && !Session.Current.IsJournalRunning) return;
            if (UserSettings.Default.AutoCalculatePowerSelection && 
				((OblaLio.SessionCore.ISessionCore)OblaLio.UserInterface.Session.Current).CurrentCommand != null && ((OblaLio.SessionCore.ISessionCore)OblaLio.UserInterface.Session.Current).NestingLevel == 0)
            {
				if ((Attribute.GetCustomAttribute<CommandAttribute>(((object)((OblaLio.SessionCore.ISessionCore)OblaLio.UserInterface.Session.Current).CurrentCommand).GetType()) ?? CommandAttribute.Default).ModifiesDocument)
				{
					this.powerSelectionPanelThread.StopProcessing();
					this.ClearTree();
				}
			}
            
        }

        private void ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs args)
        {
            if (!args.WindowChanged)
                return;
            // Results from the previous window are discarded before the new search starts.
            this.items.Clear();
            if (UserSettings.Default.AutoCalculatePowerSelection)
            {
                SelectionChanged();
            }
            else
            {
                ClearTree();
            }
        }

        /// <summary>
        /// Stops the search thread when the main form closes.
        /// </summary>
        private void ApplicationForm_FormClosed( object sender, FormClosedEventArgs e )
        {
            this.powerSelectionPanelThread.StopThread();
        }

        /// <summary>
        /// The combo width follows the descaled panel width minus a margin, which is larger in
        /// minimal mode. For example, a descaled width of 300 gives 245 in minimal mode and 260
        /// otherwise.
        /// </summary>
        protected override void OnSizeChanged( EventArgs e )
        {
            base.OnSizeChanged( e );
			if (MinimalHelper.Instance.IsMinimalSr)
			{
				this.selectionTypeComboBoxItem.ComboWidth = base.Size.Width.DescaleWidth() - 55;
			}
			else
			{
				this.selectionTypeComboBoxItem.ComboWidth = base.Size.Width.DescaleWidth() - 40;
			}
        }

        /// <summary>
        /// True when there is no active window, the panel is hidden and no journal is running, the
        /// panel is writing the selection itself, or power selection is off. It is also true while
        /// the active tool's handler or the tool itself is dragging; with no active tool it is
        /// false.
        /// </summary>
        private bool IgnoreUpdate
        {
            get
            {
                if ( InteractionWindow.ActiveWindow == null )
                    return true;
                if ( !Visible && !Session.Current.IsJournalRunning )
                    return true;
                if ( ignoreSelection )
                    return true;
                if ( UserSettings.Default.PowerSelection == false )
                    return true;

                var activeTool = InteractionWindow.ActiveWindow.ActiveTool;

                if ( activeTool == null )
                    return false;

				var drag = ((OblaLio.UserInterface.IHandleSite)activeTool).InteractionHandler;
                if ( drag != null && drag.IsDragging )
                    return true;

                var activeToolDrag = activeTool as OblaLio.UserInterface.IDrag;
                if ( activeToolDrag != null && activeToolDrag.IsDragging )
                    return true;

                return false;
            }
        }

        /// <summary>
        /// During journal playback the handler is only re-subscribed. Removing before adding keeps
        /// exactly one subscription, and the selection is not processed now. Outside playback the
        /// root selection is processed at once.
        /// </summary>
        private void SelectionChanged()
        {
            if (this.IgnoreUpdate)
                return;

            if (Session.Current.IsJournalRunning)
            {
                this.advTree.ProcessSelectionChange -= ProcessSelectionChanged;
                this.advTree.ProcessSelectionChange += ProcessSelectionChanged;
            }
            else
                this.ProcessSelectionChanged(InteractionWindow.ActiveWindow.RootContext.Selection);
        }

        private IEnumerable<IEvaluation> NewSelection
        {
            get
            {
                var tempSelection = this.newSelection ?? InteractionWindow.ActiveWindow.RootContext.Selection;
                this.newSelection = null;
                // Reading this property consumes the pending selection: the stored list is
                // cleared, so a second read falls back to the window's current root selection.
                // Evaluations that are no longer alive are left out.
                return tempSelection.Where(e => NominalHelper.IsAlive(e));
            }
            set
            {
                // The setter copies the sequence into a new list, so later changes to the caller's
                // collection do not reach the pending selection.
                this.newSelection = value == null
                                        ? null
                                        : new List<IEvaluation>(value);
            }
        }

        /// <summary>
        /// Stores the selection and relabels the panel. It recalculates only when a category is
        /// chosen and automatic calculation is on, so name-search results are not rerun on a
        /// selection change.
        /// </summary>
        private void ProcessSelectionChanged(IEnumerable<IEvaluation> selection)
        {
            this.NewSelection = selection;
            UpdateSelectedLabel();
            if (this.relationCategory != null && UserSettings.Default.AutoCalculatePowerSelection)
                this.Update();
        }

        /// <summary>
        /// Runs only in category mode, so in name mode the typed text stays shown. A single object
        /// shows its own label, several objects show face and edge counts, and an empty result
        /// shows the None resource.
        /// </summary>
        private void UpdateSelectedLabel()
        {
            if (this.relationCategory != null)
            {
                IEvaluation evaluation = null;
                var context = ActiveContext;
                if (context == null)
                    return;
                if (context.Selection.Count > 0)
                {
                    evaluation = context.Selection.GetLastMember();
                }

                string powerSelectionText = string.Empty;
                if (evaluation != null)
                {
                    if (context.Selection.Count == 1)
                    {
                        var extension = NameMethods.Manager.GetExtension(evaluation);
                        if (extension != null)
                            powerSelectionText = extension.GetLabel(false);
                    }
                    else if (context.Selection.Count > 1)
                    {
                        powerSelectionText = GetMultipleObjectText(context.Selection);
                    }
                }

                if (string.IsNullOrEmpty(powerSelectionText))
                {
                    powerSelectionText = Properties.Resources.None;
                }

                selectedText.Text = powerSelectionText;
                selectionRibbonBar.Refresh();
            }
        }

        /// <summary>
        /// IgnoreUpdate skips selection changes while the panel is hidden, so the selection is
        /// re-read when the panel becomes visible.
        /// </summary>
        private void NewPowerSelectionControl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
                SelectionChanged();
        }

        /// <summary>
        /// Returns a new list on each read, leaving out items whose seed object has been deleted.
        /// </summary>
        public IList<InferredGroupItem> FilteredItems
        {
            get
            {
                var filteredItems = new List<InferredGroupItem>();

                foreach (var item in this.items)
                {
                    if (!item.SeedItem.IsDeleted)
                    {
                        filteredItems.Add(item);
                    }
                }

                return filteredItems;
            }
        }


        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        private void Update( )
        {
            CancelHover( );
            this.UpdateTree();
            this.Invalidate( );
        }

        new public void Invalidate( )
        {
            base.Invalidate();
        }

        /// <summary>
        /// Automatic calculation outside journal playback stops the previous background search,
        /// shows "Calculating" and starts a new one. Otherwise the search runs synchronously under
        /// a wait cursor, which includes playback even when automatic calculation is on.
        /// </summary>
        private void UpdateTree( )
        {
            bool isProcessingDeferred = UserSettings.Default.AutoCalculatePowerSelection && !Session.Current.IsJournalRunning;

            // Discard the items we have calculated previously
            this.items.Clear( );

            if ( isProcessingDeferred )
            {
                this.powerSelectionPanelThread.StopProcessing();
                this.ShowMessage( Properties.Resources.Calculating );
                this.powerSelectionPanelThread.StartProcessing();
            }
            else
            {
                this.ShowMessage( Properties.Resources.Calculating );
                using ( new SetWaitCursor( false ) )
                    this.CalculateListItems( );
            }
        }

        /// <summary>
        /// Replaces the whole tree with one text node. Refresh paints at once, so the message is
        /// visible during a synchronous search.
        /// </summary>
        private void ShowMessage( string message )
        {
            this.advTree.Clear( );
            Node node = new Node( );
            node.Text = message;
            this.advTree.Nodes.Add( node );

            this.Refresh( );
        }

        /// <summary>
        /// Moves groupItems into items and leaves groupItems empty. When the search found nothing,
        /// items ends up empty.
        /// </summary>
        private void SetList( )
        {
            this.items.Clear( );
            if ( this.groupItems.Any( ) )
            {
                this.items.AddRange( this.groupItems );
                this.groupItems.Clear( );
            }
        }

        /// <summary>
        /// Clears the seeds together with the nodes, so a cleared tree never re-selects old seeds.
        /// </summary>
        private void ClearTree( )
        {
            this.advTree.Clear( );
            this.seedItems.Clear( );
        }

        /// <summary>
        /// When power selection is off, the thread is stopped and the disabled message is shown; it
        /// is not redrawn if it is already the first node. Otherwise the current branch groups
        /// nodes under one folder per category, and the legacy branch lists them flat. Categories
        /// that yield no nodes get no folder.
        /// </summary>
        private void RefreshTree( )
        {
            if ( !UserSettings.Default.PowerSelection )
            {
                this.powerSelectionPanelThread.StopThread( );

                string disabledLabel = Properties.Resources.PowerSelectionDisabled;
                if ( this.advTree.Nodes.Count > 0 && this.advTree.Nodes[0].Text == disabledLabel )
                    return;

                this.ShowMessage( Properties.Resources.PowerSelectionDisabled );
                return;
            }

            this.ClearTree( );
            if ( this.items.Any( ) )
            {
                if ( LegacyBehavior.IsCurrent( 1.232 ) )
                {
                    foreach ( var itemCategory in this.SortIntoCategories( this.FilteredItems ) )
                    {
                        var nodes = this.CreateNodesFromInferredItems( itemCategory.Value );

                        if ( nodes.Count > 0 )
                        {
                            var categoryNode = new CategoryNode( RelationCategoryWrapper.GetCategoryNameFromType( itemCategory.Key ), Properties.ImageResources.FolderIcon );
                            categoryNode.Nodes.AddRange( nodes.ToArray( ) );
                            categoryNode.Update( true );

                            advTree.Nodes.Add( categoryNode );
                        }
                    }
                }
                else
                {
                    var nodes = this.CreateNodesFromInferredItems( this.FilteredItems );

                    if ( nodes.Count > 0 )
                    {
                        advTree.Nodes.AddRange( nodes.ToArray() );
                    }
                }
            }
            
            this.Invalidate( );
        }

        /// <summary>
        /// Items are bucketed by their text. A bucket of one item, or one whose relation does not
        /// support groups, yields one ItemNode per item. For example, three items with the same
        /// text and SupportsGroups give one container node holding all three seeds; without group
        /// support they give three item nodes.
        /// </summary>
        private List<Node> CreateNodesFromInferredItems( ICollection<InferredGroupItem> items )
        {
            var nodes = new List<Node>( );
            var buckets = SortIntoBuckets( items, out IMultiValueDictionary<string, IEvaluation> seedInfo );

            foreach ( var bucket in buckets )
            {
                // be safe, shouldn't happen
                if ( bucket.Value.Count == 0 )
                    continue;

                var item = bucket.Value.GetFirstMember();
                if ( bucket.Value.Count == 1 || !item.InferredRelation.SupportsGroups )
                {
                    foreach ( var nextItem in bucket.Value )
                    {
                        var itemNode = new ItemNode( nextItem );
                        itemNode.Update( true );
                        nodes.Add( itemNode );
                    }
                }
                else
                {
                    var itemGroupNode = new ItemContainerNode( bucket.Value, seedInfo.GetValues( bucket.Key ) );
                    itemGroupNode.Update( true );
                    nodes.Add( itemGroupNode );
                }
            }

            return nodes;
        }


        /// <summary>
        /// Groups items by the category of their inferred relation; RefreshTree makes one folder
        /// node per key.
        /// </summary>
        private IMultiValueDictionary<RelationCategory, InferredGroupItem> SortIntoCategories( ICollection<InferredGroupItem> items )
        {
            var table = new MultiValueDictionary<RelationCategory, InferredGroupItem>( );
            foreach ( var item in items )
                table.Add( item.InferredRelation.Category, item );
            return table;
        }

        /// <summary>
        /// Fills two tables keyed by the same item text, one holding the items and one their seeds.
        /// A container node can then list the seed of every item in its bucket.
        /// </summary>
        private static IMultiValueDictionary<string, InferredGroupItem> SortIntoBuckets( ICollection<InferredGroupItem> items, out IMultiValueDictionary<string, IEvaluation> seedInfo )
        {
            var table = new MultiValueDictionary<string, InferredGroupItem>( );
            seedInfo = new MultiValueDictionary<string, IEvaluation>( );
            foreach ( var item in items )
            {
                table.Add( item.ToString( ), item );

                // only used in this class
                seedInfo.Add( item.ToString( ), item.SeedItem );
            }
            return table;
        }

        /// <summary>
        /// Needs a design context and otherwise returns an empty list. Every caption of the master
        /// part whose name matches the wildcard pattern becomes an item built from that name and
        /// its subject.
        /// </summary>
        private static List<InferredGroupItem> FindItems( string searchText )
        {
            var items = new List<InferredGroupItem>( );

            var context = ActiveContext as OblaLio.UserInterface.IDesignContext;
            if ( context == null )
                return items;

            var presentation = Presentation.GetPresentation( context.MasterPart );
            var match = new WildcardMatch( searchText );
            foreach ( ICaption caption in presentation.CaptionTable.Values )
            {
                if ( match.IsMatch( caption.Name ) )
                    items.Add( new InferredGroupItem( caption.Name, caption.Subject ) );
            }

            return items;
        }

        /// <summary>
        /// The selection set is built on first use and handed back through ref so later calls reuse
        /// it. It returns true when every design object of the item is selected, including when the
        /// item has none.
        /// </summary>
        private static bool AllSelected( ref Collections.Set<IEvaluation> activeSelections, InferredGroupItem item )
        {
            if ( activeSelections == null )
                activeSelections = new Collections.Set<IEvaluation>( ActiveContext.Selection );

            foreach ( var designObject in item.DesignObjects )
            {
                if ( !activeSelections.Contains( designObject ) )
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Counts faces, and counts edges and sketch curves together as edges, using singular or
        /// plural resource strings. For example, three faces and one edge give the Faces text for 3
        /// and the Edge text for 1, joined by ", ". If neither kind is present the text is a run of
        /// spaces, so the None fallback in UpdateSelectedLabel is not used.
        /// </summary>
        static string GetMultipleObjectText( ICollection<IEvaluation> objects )
        {
            string powerSelectionText = string.Empty;
            int facesCount = 0;
            int edgesCount = 0;
            foreach ( var evaluation in objects )
            {
                if ( evaluation is INominalFace )
                {
                    ++facesCount;
                }
                if ( evaluation is INominalEdge || evaluation is ISketchCurve )
                {
                    ++edgesCount;
                }
            }
            if ( facesCount > 0 )
            {
                powerSelectionText += facesCount + " " + ( facesCount == 1 ? Properties.Resources.ResourceManager.GetString( "Face" ) : Properties.Resources.ResourceManager.GetString( "Faces" ) );
            }
            if ( facesCount > 0 && edgesCount > 0 )
            {
                powerSelectionText += ", ";
            }
            if ( edgesCount > 0 )
            {
                powerSelectionText += edgesCount + " " + ( edgesCount == 1 ? Properties.Resources.ResourceManager.GetString( "Edge" ) : Properties.Resources.ResourceManager.GetString( "Edges" ) );
            }
            if ( powerSelectionText.Length == 0 )
                powerSelectionText = "          ";
            return powerSelectionText;
        }

        private void MenuManager_ContextMenuOpening(object sender, MenuEventArgs e)
        {
            if (e.MenuInfo.Id != MenuId.SelectMultiple)
                return;

            var contextMenuStrip = e.MenuInfo.ContextMenu;
            if (contextMenuStrip == null)
                return;

            MenuManager.ResetMenu(contextMenuStrip);

            var selectedNode = this.advTree.SelectedNode as IPowerSelectionNode;
            if (selectedNode == null)
            {
                e.Cancel = true;
                return;
            }

            var selectedItem = selectedNode.Item;
            if (selectedItem == null)
            {
                e.Cancel = true;
                return;
            }

            int itemIndex = 0;
            e.Cancel = false;

            if (selectedItem.InferredRelation is PatternFaceRelation)
            {
                UICommandHelper.AddMenuItem(contextMenuStrip, itemIndex++, "CreatePattern");
            }

            if ( itemIndex == 0 )
                e.Cancel = true;
        }

        /// <summary>
        /// Static cache shared by every panel, holding one image per image type for the life of the
        /// process. An item without a relation uses the key -1.
        /// </summary>
        private static readonly Dictionary<ImageType, Image> imageCache = new Dictionary<ImageType, Image>();
        public static Image GetImage(InferredGroupItem item)
        {
            var inferredRelation = item.InferredRelation;
            var imageType = inferredRelation?.ImageType ?? (ImageType)(-1);
            if (imageCache.TryGetValue(imageType, out var image)) return image;
            
            // Minimal mode uses the x_ image variants. Types not listed fall back to the enclosed
            // image in both modes.
            if (MinimalHelper.Instance.IsMinimalSr)
            {
                switch (imageType)
                {
                    case ImageType.MinInferredEnclosedRelation:
                        image = Properties.ImageResources.x_PowerSelectionEnclosed;
                        break;
                    case ImageType.NormalInferredEnclosedRelation: 
                        image = Properties.ImageResources.x_PowerSelectionEnclosed;
                        break;
                    case ImageType.SameParentInferredRelation: 
                        image = Properties.ImageResources.x_PowerSelectionSameParent;
                        break;
                    case ImageType.ParallelInferredRelation:
                        image = Properties.ImageResources.x_PowerSelectionParallel;
                        break;
                    case ImageType.CoaxialInferredRelation: 
                        image = Properties.ImageResources.x_PowerSelectionCoaxial;
                        break;
                    case ImageType.Suppressed: 
                        image = Properties.ImageResources.PowerSelectionSuppressedItem;
                        break;
                    default: 
                        image = Properties.ImageResources.x_PowerSelectionEnclosed;
                        break;
                }
            }
            else
            {
                switch (imageType)
                {
                    case ImageType.MinInferredEnclosedRelation:
                        image = Properties.ImageResources.PowerSelectionEnclosed;
                        break;
                    case ImageType.NormalInferredEnclosedRelation: 
                        image = Properties.ImageResources.PowerSelectionEnclosed;
                        break;
                    case ImageType.SameParentInferredRelation: 
                        image = Properties.ImageResources.PowerSelectionSameParent;
                        break;
                    case ImageType.ParallelInferredRelation: 
                        image = Properties.ImageResources.PowerSelectionParallel;
                        break;
                    case ImageType.CoaxialInferredRelation: 
                        image = Properties.ImageResources.PowerSelectionCoaxial;
                        break;
                    case ImageType.Suppressed: 
                        image = Properties.ImageResources.PowerSelectionSuppressedItem;
                        break;
                    default: 
                        image = Properties.ImageResources.PowerSelectionEnclosed;
                        break;
                }
            }

            imageCache.Add(imageType, image);
            return image;
        }

        /// <summary>
        /// Reapplies the localized label text and refreshes the selection label. It rebuilds the
        /// combo with localized entry names and reselects the previously chosen category by its
        /// Tag. The list is not recalculated.
        /// </summary>
        void ISupportLanguageChange.UpdateLanguage()
		{
            ComponentResourceManager resources = new ComponentResourceManager(this.GetType());
            
            resources.ApplyResources(this.selectedLabel, this.selectedLabel.Name);
            UpdateSelectedLabel();

            LabelItem selected = this.selectionTypeComboBoxItem.SelectedItem as LabelItem;
            RelationCategory? selectedType = selected != null ? (RelationCategory?)(RelationCategory)selected.Tag : null;

            this.selectionTypeComboBoxItem.Items.Clear();
            // PopulateSelectionTypeComboBox populates the list
            this.PopulateSelectionTypeComboBox();

            // Now select the item that was selected before
            if (selectedType != null)
            {
                foreach ( LabelItem labelItem in this.selectionTypeComboBoxItem.Items )
                {
                    if ( labelItem != null && (RelationCategory)labelItem.Tag == selectedType )
                    {
                        this.selectionTypeComboBoxItem.SelectedItem = labelItem;
                        break;
                    }
                }
            }
		}

        /// <summary>
        /// Undoes every subscription made in the constructor and interrupts the search thread
        /// before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                this.watchSelection.Dispose();
                this.advTree.ProcessSelectionChange -= ProcessSelectionChanged;
                this._ribbonPresentation.PresentationChanged -= OnRibbonPresentationChanged;

                session.Updated -= session_Updated;
                Application.Instance.ApplicationForm.FormClosed -= ApplicationForm_FormClosed;
                this.powerSelectionPanelThread.Interrupt();
            }
            base.Dispose(disposing);
        }

        #region Designer Code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private DevComponents.DotNetBar.Bar selectionRibbonBar;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelItem selectedLabel;
        private DevComponents.DotNetBar.LabelItem selectedText;
        private DevComponents.DotNetBar.ButtonItem calculateButtonItem;
        private DevComponents.DotNetBar.ButtonItem multipleOrButtonItem;
        private DevComponents.DotNetBar.ButtonItem multipleAndButtonItem;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        private DevComponents.DotNetBar.ItemContainer itemContainer3a;
        private DevComponents.DotNetBar.ItemContainer itemContainer3b;
        private DevComponents.DotNetBar.ComboBoxItem selectionTypeComboBoxItem;
        private PowerSelectionTree advTree;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private DevComponents.DotNetBar.ElementStyle elementStyle3;
        private DevComponents.DotNetBar.ElementStyle elementStyle4;
        private DevComponents.DotNetBar.CheckBoxItem allBodiesCheckBoxItem;

        /// <summary>
        /// Creates the panel's controls and their layout. VisibleChanged is the only panel event
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerSelectionPanel));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.selectionRibbonBar = new DevComponents.DotNetBar.Bar();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.selectedLabel = new DevComponents.DotNetBar.LabelItem();
            this.selectedText = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer3a = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer3b = new DevComponents.DotNetBar.ItemContainer();
            this.selectionTypeComboBoxItem = new DevComponents.DotNetBar.ComboBoxItem();
            this.calculateButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.multipleOrButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.multipleAndButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.allBodiesCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.advTree = new PowerSelectionTree();
            this.elementStyle4 = new DevComponents.DotNetBar.ElementStyle();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle3 = new DevComponents.DotNetBar.ElementStyle();
            ((System.ComponentModel.ISupportInitialize)(this.selectionRibbonBar)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.advTree)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "PowerSelectionEnclosed.PNG");
            this.imageList1.Images.SetKeyName(1, "PowerSelectionSameParent.PNG");
            this.imageList1.Images.SetKeyName(2, "PowerSelectionParallel.PNG");
            this.imageList1.Images.SetKeyName(3, "PowerSelectionTangent.PNG");
            this.imageList1.Images.SetKeyName(4, "PowerSelectionCoaxial.PNG");
            // 
            // selectionRibbonBar
            // 
            this.selectionRibbonBar.CanUndock = false;
            resources.ApplyResources(this.selectionRibbonBar, "selectionRibbonBar");
            this.selectionRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2,
            this.itemContainer1,
            this.itemContainer3});
            this.selectionRibbonBar.ItemSpacing = 2;
            this.selectionRibbonBar.Name = "selectionRibbonBar";
            this.selectionRibbonBar.PaddingBottom = 2;
            this.selectionRibbonBar.PaddingLeft = 4;
            this.selectionRibbonBar.PaddingRight = 0;
            this.selectionRibbonBar.PaddingTop = 2;
            this.selectionRibbonBar.RoundCorners = false;
            this.selectionRibbonBar.SaveLayoutChanges = false;
            this.selectionRibbonBar.Stretch = true;
            this.selectionRibbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.selectionRibbonBar.TabStop = false;
            this.selectionRibbonBar.WrapItemsDock = true;
            // 
            // itemContainer2
            // 
            // 
            // 
            // 
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.MinimumSize = new System.Drawing.Size(70, 0);
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.selectedLabel,
            this.selectedText});
            // 
            // 
            // 
            this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // selectedLabel
            // 
            this.selectedLabel.Name = "selectedLabel";
            resources.ApplyResources(this.selectedLabel, "selectedLabel");
            // 
            // selectedText
            // 
            this.selectedText.Name = "selectedText";
            resources.ApplyResources(this.selectedText, "selectedText");
            // 
            // itemContainer1
            // 
            // 
            // 
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.selectionTypeComboBoxItem,
            this.calculateButtonItem});
            // 
            // 
            // 
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer3
            // 
            // 
            // 
            // 
            this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer3a,
            this.itemContainer3b});
            // 
            // 
            // 
            this.itemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer3a
            // 
            // 
            // 
            // 
            this.itemContainer3a.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3a.Name = "itemContainer3a";
            this.itemContainer3a.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.allBodiesCheckBoxItem});
            // 
            // 
            // 
            this.itemContainer3a.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer3b
            // 
            // 
            // 
            // 
            this.itemContainer3b.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3b.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.itemContainer3b.Name = "itemContainer3b";
            this.itemContainer3b.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.multipleOrButtonItem,
            this.multipleAndButtonItem});
            // 
            // 
            // 
            this.itemContainer3b.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // selectionTypeComboBoxItem
            // 
            this.selectionTypeComboBoxItem.ComboWidth = 120;
            this.selectionTypeComboBoxItem.DropDownHeight = 106;
            this.selectionTypeComboBoxItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.selectionTypeComboBoxItem.ItemHeight = 14;
            this.selectionTypeComboBoxItem.Name = "selectionTypeComboBoxItem";
            // 
            // calculateButtonItem
            // 
            this.calculateButtonItem.Name = "calculateButtonItem";
            resources.ApplyResources(this.calculateButtonItem, "calculateButtonItem");
            // 
            // multipleOrButtonItem
            // 
            this.multipleOrButtonItem.Name = "multipleOrButtonItem";
            resources.ApplyResources(this.multipleOrButtonItem, "multipleOrButtonItem");
            // 
            // multipleAndButtonItem
            // 
            this.multipleAndButtonItem.Name = "multipleAndButtonItem";
            resources.ApplyResources(this.multipleAndButtonItem, "multipleAndButtonItem");
            // 
            // allBodiesCheckBoxItem
            // 
            this.allBodiesCheckBoxItem.Name = "allBodiesCheckBoxItem";
            resources.ApplyResources(this.allBodiesCheckBoxItem, "allBodiesCheckBoxItem");
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.advTree);
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // advTree
            // 
            this.advTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree.AllowDrop = true;
            this.advTree.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.advTree.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.advTree.CellStyleMouseOver = this.elementStyle4;
            resources.ApplyResources(this.advTree, "advTree");
            this.advTree.ImageList = this.imageList1;
            this.advTree.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            this.advTree.MultiSelect = true;
            this.advTree.Name = "advTree";
            this.advTree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.advTree.NodesConnector = this.nodeConnector1;
            this.advTree.NodeStyle = this.elementStyle1;
            this.advTree.PathSeparator = ";";
            this.advTree.Styles.Add(this.elementStyle1);
            this.advTree.Styles.Add(this.elementStyle2);
            this.advTree.Styles.Add(this.elementStyle3);
            this.advTree.Styles.Add(this.elementStyle4);
            // 
            // elementStyle4
            // 
            this.elementStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.elementStyle4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(153)))), ((int)(((byte)(183)))));
            this.elementStyle4.BackColorGradientAngle = 90;
            this.elementStyle4.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderBottomWidth = 1;
            this.elementStyle4.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle4.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderLeftWidth = 1;
            this.elementStyle4.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderRightWidth = 1;
            this.elementStyle4.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderTopWidth = 1;
            this.elementStyle4.CornerDiameter = 4;
            this.elementStyle4.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle4.Description = "SilverMist";
            this.elementStyle4.Name = "elementStyle4";
            this.elementStyle4.PaddingBottom = 1;
            this.elementStyle4.PaddingLeft = 1;
            this.elementStyle4.PaddingRight = 1;
            this.elementStyle4.PaddingTop = 1;
            this.elementStyle4.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(86)))), ((int)(((byte)(113)))));
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            resources.ApplyResources(this.node1, "node1");
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(236)))), ((int)(((byte)(243)))));
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(155)))), ((int)(((byte)(187)))), ((int)(((byte)(210)))));
            this.elementStyle2.BackColorGradientAngle = 90;
            this.elementStyle2.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderBottomWidth = 1;
            this.elementStyle2.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle2.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderLeftWidth = 1;
            this.elementStyle2.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderRightWidth = 1;
            this.elementStyle2.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle2.BorderTopWidth = 1;
            this.elementStyle2.CornerDiameter = 4;
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Description = "Cyan";
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 1;
            this.elementStyle2.PaddingLeft = 1;
            this.elementStyle2.PaddingRight = 1;
            this.elementStyle2.PaddingTop = 1;
            this.elementStyle2.TextColor = System.Drawing.Color.Black;
            // 
            // elementStyle3
            // 
            this.elementStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(239)))), ((int)(((byte)(201)))));
            this.elementStyle3.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(210)))), ((int)(((byte)(132)))));
            this.elementStyle3.BackColorGradientAngle = 90;
            this.elementStyle3.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderBottomWidth = 1;
            this.elementStyle3.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle3.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderLeftWidth = 1;
            this.elementStyle3.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderRightWidth = 1;
            this.elementStyle3.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle3.BorderTopWidth = 1;
            this.elementStyle3.CornerDiameter = 4;
            this.elementStyle3.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle3.Description = "OrangeLight";
            this.elementStyle3.Name = "elementStyle3";
            this.elementStyle3.PaddingBottom = 1;
            this.elementStyle3.PaddingLeft = 1;
            this.elementStyle3.PaddingRight = 1;
            this.elementStyle3.PaddingTop = 1;
            this.elementStyle3.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(117)))), ((int)(((byte)(83)))), ((int)(((byte)(2)))));
            // 
            // PowerSelectionControl
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.selectionRibbonBar);
            this.Name = "PowerSelectionControl";
            this.VisibleChanged += new System.EventHandler(this.NewPowerSelectionControl_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.selectionRibbonBar)).EndInit();
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.advTree)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        bool INotifyDisposed.IsDisposed
        {
            get { return this.IsDisposed; }
        }

        /// <summary>
        /// Only selection changes made by the user start a new search; changes from other
        /// originators are ignored.
        /// </summary>
        private void WatchSelection_Changed(object sender, SelectionEventArgs e)
        {
            if (e.Originator == SelectionAction.User)
                SelectionChanged();
        }
	}
}
