/*
 * Shows groups of design objects that are related to the current selection, and lets the user
 * select or highlight a group from the list. A combo box sets the mode: a relation category
 * searches relations from each selected object, while free text matches caption names with
 * wildcards. Update only sets a flag and invalidates; the next paint runs UpdateList, which fills
 * groupItems through CalculateListItems, copies them into items with SetList and rebuilds the rows
 * with RefreshList. A worker thread driven by syncEvents can run the same calculation, and
 * relationSyncEvents is handed to every RelationSearch so its StopEvent can cut a search short.
 * Clicks and mouse moves are written as journal steps and replayed through the
 * JournalMethod-tagged methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Journal;
using OblaLio.Properties;
using System.Diagnostics;
using OblaLio.UICommands;
using System.Threading;
using OblaLio.Inference;
using OblaLio.Commands;
using OblaLio.UIFoundation;
using OblaLio.Collections;
using System.Text.RegularExpressions;
using OblaLio.Components;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace OblaLio
{
	public class OldPowerSelectionPanel : BasePanel, INotifyDisposed
	{
		/// <summary>
		/// The single worker thread; null when none is running, and StopThread always resets it so
		/// a later start creates a fresh one.
		/// </summary>
		Thread thread;
		/// <summary>
		/// Its StopEvent is the cancel signal shared with each RelationSearch, and it is checked
		/// again before results are marshalled to the UI thread.
		/// </summary>
		RelationSyncEvents relationSyncEvents;
		/// <summary>
		/// Start, exit and completion events that coordinate the worker loop with the UI thread.
		/// </summary>
		PowerSelectionSyncEvents syncEvents;
		/// <summary>
		/// Bound to the calculate button; its Tag carries the category as an int so journal
		/// playback can restore the combo choice.
		/// </summary>
		UICommand calculatePowerSelectionCommand;
		/// <summary>
		/// Looked up by name before being created, so an action already registered in the journal
		/// manager is reused; its Execute handler is attached only when this panel creates it.
		/// </summary>
		JournalExecutableAction createPatternAction;

		/// <summary>
		/// Creates the events and the thread lazily. ExitThreadEvent is reset first so an exit
		/// signal left by an earlier StopThread does not end the new loop at once.
		/// </summary>
		private void StartThread()
		{
			// Setup thread and events.
			if (relationSyncEvents == null)
				relationSyncEvents = new RelationSyncEvents();
			if (syncEvents == null)
				syncEvents = new PowerSelectionSyncEvents();

			syncEvents.ExitThreadEvent.Reset();

			// Make new thread.
			if (this.thread == null)
			{
				this.thread = new Thread(new ThreadStart(PowerSelectionThread));
				this.thread.Priority = ThreadPriority.BelowNormal;
				this.thread.Name = "PowerSelection";
				// A background thread does not keep the process alive when the application exits.
				this.thread.IsBackground = true;
				this.thread.Start();
			}
		}

		/// <summary>
		/// Order matters: StopProcessing cancels and waits for any running pass, the exit event
		/// then ends the WaitAny loop, and Join waits for the thread. The finally block clears the
		/// field even if Join throws.
		/// </summary>
		private void StopThread()
		{
			try
			{
				if (this.thread != null)
				{
					StopProcessing();
					syncEvents.ExitThreadEvent.Set();
					//In the case that StopProcessing above doesn't close the thread, this is needed
					thread.Join();
				}
			}
			finally
			{
				thread = null;
			}
		}

		/// <summary>
		/// Sets StopEvent so a running search can end early. A zero-timeout poll of
		/// ProcessingCompletedEvent shows whether a pass is still running; if so, a stopping
		/// message is shown and the call blocks with no timeout. StopEvent is reset afterwards so
		/// the next pass is not cancelled immediately.
		/// </summary>
		private void StopProcessing()
		{
			if (thread != null)
			{
				relationSyncEvents.StopEvent.Set();
				if (!syncEvents.ProcessingCompletedEvent.WaitOne(0, true))
				{
					ShowMessage(Resources.Stopping);
					syncEvents.ProcessingCompletedEvent.WaitOne(-1, true);
					//Wait for it to complete
				}
				relationSyncEvents.StopEvent.Reset();
			}
		}

		/// <summary>
		/// Starts the worker on first use, then signals it to run one calculation pass.
		/// </summary>
		private void StartProcessing()
		{
			if (this.thread == null)
				StartThread();
			syncEvents.StartProcessingEvent.Set();
		}

		/// <summary>
		/// WaitAny blocks until a handle in EventArray is signalled and returns its index; index 1
		/// ends the loop, and any other index runs one pass. ProcessingCompletedEvent is reset for
		/// the length of the pass so StopProcessing can tell whether work is in progress.
		/// </summary>
		void PowerSelectionThread()
		{
			while (WaitHandle.WaitAny(syncEvents.EventArray) != 1)
			{
				syncEvents.ProcessingCompletedEvent.Reset();
				CalculateListItems();
				syncEvents.ProcessingCompletedEvent.Set();
			}
		}

		/// <summary>
		/// Binds the calculate button, the category combo and the CreatePattern command to their
		/// execute and update handlers. ComponentAddedSelectionType fills the combo once it is
		/// attached.
		/// </summary>
		void InitializeCommands()
		{
			calculatePowerSelectionCommand = UICommandManager.Instance.SetUICommand(this.calculateButtonItem,"CalculatePowerSelection");
			calculatePowerSelectionCommand.SetCommandHandlers(ExecuteCalculatePowerSelection, UpdateCalculatePowerSelection, null, true);

			UICommand selectionTypes = UICommandManager.Instance.GetUICommand("SelectionTypes");
			selectionTypes.SetCommandHandlers(ExecuteSelectionType, UpdateSelectionType,
				ComponentAddedSelectionType, true);
			UICommandManager.Instance.SetUICommand(this.selectionTypeComboBoxItem, selectionTypes);

			UICommandHelper.SetCommandHandlers("CreatePattern", ExecuteCreatePattern, UpdateCreatePattern, true);
			this.createPatternAction = JournalManager.Instance.JournalActionManager.FindName("createPatternAction") as JournalExecutableAction;
			if (this.createPatternAction == null)
			{
				this.createPatternAction = new JournalExecutableAction("createPatternAction", false);
				this.createPatternAction.Execute += createPatternAction_Execute;
				JournalManager.Instance.JournalActionManager.Add(this.createPatternAction);
			}
		}

		void ExecuteCreatePattern(object sender, UICommandEventArgs e)
		{
			// Needs an active window and one remembered selected row.
			if (InteractionWindow.ActiveWindow== null || lastSelectedItem== null)
				return;

			// The row index is sent as a string parameter so the journal can record and replay the
			// action.
			this.createPatternAction.OnExecute(new string[] { lastSelectedItem.Index.ToString() });
		}

		/// <summary>
		/// Replays by row index: only a row whose tag is a group item holding a PatternFaceRelation
		/// produces a CreateRecognizedPatternCommand, and any other row stops silently. Any count
		/// of parameters other than one throws, and int.Parse throws on non-numeric text.
		/// </summary>
		public void createPatternAction_Execute(object sender, JournalActionEventArgs e)
		{
			if (e.Parameters.Length != 1) 
				throw new System.ArgumentException("recognize pattern: wrong argument count");
			int index = int.Parse(e.Parameters[0]);
			foreach (ListViewItem item in this.selectionListView.Items)
			{
				if (item.Index != index)
					continue;
				InferredGroupItem inferredGroupItem = item.Tag as InferredGroupItem;
				if (inferredGroupItem == null) 
					break;
				PatternFaceRelation relation = inferredGroupItem.InferredRelation as PatternFaceRelation;
				if (relation == null)
					break;
				var creator = new CreateRecognizedPatternCommand(relation.NomBody, relation.Features);
				InteractionWindow.ActiveWindow.Session.ExecuteCommand(creator);
				break;
			}
		}

		static void UpdateCreatePattern(object sender, EventArgs e)
		{
			(sender as UICommand).Enabled = true;
		}

		void ExecuteSelectionType(object sender, UICommandEventArgs e)
		{
			// A missing selection or a non-label item leaves the current category unchanged.
			LabelItem item = this.selectionTypeComboBoxItem.SelectedItem as LabelItem;
			if (item == null)
				return;

			// The Tag holds the category stored by AddComboBoxItem; it is mirrored as an int into
			// the calculate command's Tag for journal playback.
			this.relationCategory = (LegacyRelationCategory)(int)item.Tag;
			this.calculatePowerSelectionCommand.Tag = (int)this.relationCategory;
		}

		/// <summary>
		/// The combo is enabled only while the power selection setting is on.
		/// </summary>
		static void UpdateSelectionType(object sender, EventArgs e)
		{
			(sender as UICommand).Enabled = UserSettings.Default.PowerSelection;
		}

		void ComponentAddedSelectionType(object sender, UICommandEventArgs e)
		{
			// The combo is filled only while it is empty, so a repeated add event does not
			// duplicate entries. The KeyUp handler is detached when the inner combo box is
			// disposed.
			if (this.selectionTypeComboBoxItem.Items.Count == 0)
			{
				foreach (Pair<OblaLio.Inference.LegacyRelationCategory, string> pair in RelationCategoryWrapper.GetLegacyCategoryItems())
				{
					AddComboBoxItem(pair.Second, pair.First);
				}
				this.selectionTypeComboBoxItem.SelectedIndex = 0;
				this.selectionTypeComboBoxItem.ComboBoxEx.KeyUp += ComboBoxEx_KeyUp;
				this.selectionTypeComboBoxItem.ComboBoxEx.Disposed += delegate
				{
					this.selectionTypeComboBoxItem.ComboBoxEx.KeyUp -= ComboBoxEx_KeyUp;
				};
			}
		}
		/// <summary>
		/// Every key release rechecks the typed text; Enter runs the calculation straight away,
		/// with the combo box as sender.
		/// </summary>
		void ComboBoxEx_KeyUp(object sender, KeyEventArgs e)
		{
			ComboBoxEx_Changed(sender, e);
			if (e.KeyCode == Keys.Return)
				ExecuteCalculatePowerSelection(sender, UICommandEventArgs.Empty);
		}
		/// <summary>
		/// Text equal to a category label changes nothing. Any other text clears relationCategory,
		/// switching CalculateListItems to caption search; for example, typing Hole* leads to
		/// FindItems("Hole*"). The text is also echoed in selectedText.
		/// </summary>
		void ComboBoxEx_Changed(object sender, EventArgs e)
		{
			ComboBoxEx combo = sender as ComboBoxEx;

			foreach (LabelItem item in combo.Items)
			{
				if (item.Text == combo.Text)
					return;
			}
			this.relationCategory = null;
			this.selectedText.Text = combo.Text;
			this.selectionRibbonBar.Refresh();
		}


		private void AddComboBoxItem(string name, OblaLio.Inference.LegacyRelationCategory relationType)
		{
			LabelItem labelItem = new LabelItem();
			labelItem.Tag = relationType;
			labelItem.Text = name;
			this.selectionTypeComboBoxItem.Items.Add(labelItem);
		}

		/// <summary>
		/// The Tag is read back only during journal playback. It restores the category and selects
		/// the matching combo entry; then Update schedules a rebuild for the next paint instead of
		/// calculating now.
		/// </summary>
		public void ExecuteCalculatePowerSelection(object sender, UICommandEventArgs e)
		{
			// hack to implement for the automation api
			var uiCmd = sender as UICommand;
			if (Session.Current.IsJournalRunning)
			{
				if (uiCmd.Tag != null)
				{
					// do not remove - required for running command in journal scripts
					try
					{
						// Accepts the boxed int set by ExecuteSelectionType or numeric text from a
						// script. Non-numeric text throws FormatException, which is ignored and
						// leaves the previous category in place.
						var category = Convert.ToInt32(uiCmd.Tag);
						this.relationCategory= (LegacyRelationCategory)category;

						// need to update combo box item
						foreach (LabelItem labelItem in this.selectionTypeComboBoxItem.ComboBoxEx.Items)
						{
							if ((LegacyRelationCategory)labelItem.Tag == this.relationCategory)
							{
								this.selectionTypeComboBoxItem.SelectedItem = labelItem;   
								break;
							}
						}
					}
					catch(FormatException){}
				}
			}

			this.Update();
		}

		/// <summary>
		/// The button is enabled only when the setting is on and the combo has text.
		/// </summary>
		void UpdateCalculatePowerSelection(object sender, EventArgs e)
		{
			(sender as UICommand).Enabled = UserSettings.Default.PowerSelection && !string.IsNullOrEmpty(this.selectionTypeComboBoxItem.ComboBoxEx.Text);
		}

		/// <summary>
		/// In category mode, a recognized-pattern relation over the selected faces comes first,
		/// seeded with the first face. Relations found upward (Traversal.Superior) from each
		/// selected object follow. Items whose seed is deleted, or whose objects are all selected
		/// already, are dropped. Exceptions are traced and swallowed, leaving whatever the list
		/// last showed.
		/// </summary>
		private void CalculateListItems()
		{
			try
			{
				if (!this.IsDisposed && ActiveContext != null)
				{
					this.groupItems = new List<InferredGroupItem>();
					if (this.relationCategory.HasValue)
					{
						if (this.relationCategory.Value == LegacyRelationCategory.RecognizedPattern)
						{
							var nomFaces = ActiveContext.FilterSelection<INominalFace>();
							var secondaryNomFaces = ActiveContext.FilterSecondarySelection<INominalFace>();

							IInferredRelation relation = FindRecognizedPatternRelation(nomFaces, secondaryNomFaces, new RelationCategoryWrapper(this.relationCategory.Value));
							if (relation != null)
							{
								InferredGroupItem item = new InferredGroupItem(relation, CollectionHelper.GetFirstMember(nomFaces));
								if (!item.SeedItem.IsDeleted && !AllSelected(item))
									this.groupItems.Add(item);
							}
						}

						// One cache is shared by every selected object in this pass; only face
						// searches use it.
						RelationSearchCache cache = new RelationSearchCache();
						foreach (IEvaluation eval in ActiveContext.Selection)
						{
							foreach (IInferredRelation relation in FindRelations(eval, Traversal.Superior, this.relationCategory.Value, cache))
							{
								InferredGroupItem item = new InferredGroupItem(relation, eval);
								if (!item.SeedItem.IsDeleted && !AllSelected(item))
									this.groupItems.Add(item);
							}
						}
					}
					else
					{
						this.groupItems = FindItems(this.selectionTypeComboBoxItem.ComboBoxEx.Text);
					}


					SetList();
					// On the worker thread, the rebuild is posted to the UI thread unless the
					// panel is disposed or the search was cancelled; missing events count as
					// cancelled.
					if (this.InvokeRequired)
					{
						bool exit = this.relationSyncEvents == null || this.relationSyncEvents.StopEvent.WaitOne(0, true);
						if (!IsDisposed && !exit)
							BeginInvoke((MethodInvoker)(delegate
							{
								this.RefreshList();
							}));
					}
					else
					{
						this.RefreshList();
					}
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}
		}

		/// <summary>
		/// Dispatches on the kind of object. Bodies and edges are searched on their master
		/// occurrence. Faces get both their own relations and those of their parent body. Any other
		/// kind yields an empty collection.
		/// </summary>
		private ICollection<IInferredRelation> FindRelations(IEvaluation eval, Traversal searchType, LegacyRelationCategory relationCategory, RelationSearchCache cache)
		{
			INominalBody nomBody = eval as INominalBody;
			if (nomBody != null)
			{
				List<IInferredRelation> selection = new List<IInferredRelation>();
				RelationSearch search = new RelationSearch(this.relationSyncEvents);
				selection.AddRange(search.FindBodyRelations(Occurrence.GetMaster(nomBody), false, SearchInfo.CreateLegacy(searchType), new RelationCategoryWrapper(relationCategory), false));
				return selection;
			}
			INominalEdge nomEdge = eval as INominalEdge;
			if (nomEdge != null)
			{
				List<IInferredRelation> selection = new List<IInferredRelation>();

				RelationSearch search = new RelationSearch(this.relationSyncEvents);
				selection.AddRange(search.FindEdgeRelations(Occurrence.GetMaster(nomEdge), SearchInfo.CreateLegacy(searchType), new RelationCategoryWrapper(relationCategory)));

				return selection;
			}
			INominalFace nomFace = eval as INominalFace;
			if (nomFace != null)
			{
				List<IInferredRelation> selection = new List<IInferredRelation>();
				RelationSearch relationSearch = new RelationSearch(this.relationSyncEvents);
				selection.AddRange(relationSearch.FindFaceRelations(nomFace, SearchInfo.CreateLegacy(searchType), new RelationCategoryWrapper(relationCategory), cache, false));
				selection.AddRange(relationSearch.FindBodyRelations(nomFace.Parent, false, SearchInfo.CreateLegacy(searchType), new RelationCategoryWrapper(relationCategory), false));
				return selection;
			}

			return EmptyCollection<IInferredRelation>.Default;
		}


		/// <summary>
		/// Returns null when no face is selected. The form searched is that of the master of the
		/// first face's parent body, and the secondary faces are passed as an array of evaluations.
		/// </summary>
		private IInferredRelation FindRecognizedPatternRelation(ICollection<INominalFace> nomFaces, ICollection<INominalFace> secondaryNomFaces, RelationCategoryWrapper relationCategory)
		{
			if (nomFaces.Count == 0)
				return null;

			INominalForm nominalForm = Occurrence.GetMaster(CollectionHelper.GetFirstMember(nomFaces).Parent).Form;

			RelationSearch search = new RelationSearch(this.relationSyncEvents);
			return search.FindRecognizedPatternRelation(nominalForm, nomFaces, secondaryNomFaces.Cast<IEvaluation>().ToArray<IEvaluation>(), relationCategory);
		}

		/// <summary>
		/// Null when no window is active, which makes CalculateListItems do nothing.
		/// </summary>
		static IInteractionContext ActiveContext
		{
			get
			{
				IInteractionWindow window = InteractionWindow.ActiveWindow;
				if (window == null)
					return null;
				return window.GetActiveContext<IInteractionContext>();
			}
		}

		public ICollection<InferredGroupItem> Items
		{
			get
			{
				return this.items;
			}
			set
			{
				this.items = value;
			}
		}

		/// <summary>
		/// The list of inferred relations retrieved through updating the panel.
		/// </summary>
		ICollection<InferredGroupItem> items;

		/// <summary>
		/// Group list.
		/// </summary>
		IList<InferredGroupItem> groupItems;

		/// <summary>
		/// Set while the panel changes the selection itself, so IgnoreUpdate suppresses the panel's
		/// reaction to its own change.
		/// </summary>
		bool ignoreSelectionEvent;
		/// <summary>
		/// Row under the mouse whose highlight is waiting on the timer.
		/// </summary>
		ListViewItem hoverItem;
		/// <summary>
		/// A pending rebuild request consumed by DoOnPaint; many Update calls before a paint
		/// collapse into one calculation.
		/// </summary>
		bool needsRebuilding = false;
		/// <summary>
		/// Created on the first hover and used with its default interval, so a highlight fires only
		/// after the pointer rests on a row.
		/// </summary>
		System.Windows.Forms.Timer timer;
		readonly WatchSelection watchSelection;
		/// <summary>
		/// Null means free-text caption search mode.
		/// </summary>
		private LegacyRelationCategory? relationCategory;

		/// <summary>
		/// Redraws the rows from the existing items without recalculating.
		/// </summary>
		void session_Updated(object sender, EventArgs e)
		{
			if (this.IgnoreUpdate)
				return;
			RefreshList();
		}

		/// <summary>
		/// The initializer value is overwritten by the constructor argument.
		/// </summary>
		private readonly ISession session = UserInterface.Session.Current;
		void ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs args)
		{
			// Only a real change of window clears the rows and the stored items.
			if (!args.WindowChanged)
				return;
			this.selectionListView.Items.Clear();
			this.items = null;
		}

		void OnRibbonPresentationChanged(object sender, EventArgs e)
		{
			Ribbon.RibbonManager.ResetRibbonBarStyle(this.selectionRibbonBar);
		}

		private void ApplicationForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			StopThread();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// The combo tracks the panel width less 40 pixels, and the single column spans the
			// full width.
			this.selectionTypeComboBoxItem.ComboWidth = this.Size.Width - 40;
			if (this.selectionListView.Columns.Count > 0)
				this.selectionListView.Columns[0].Width = this.Size.Width;
		}

		/// <summary>
		/// True when no window is active, when the panel is hidden outside journal playback, during
		/// the panel's own selection change, when the setting is off, or while the active tool or
		/// its handler is dragging.
		/// </summary>
		bool IgnoreUpdate
		{
			get
			{
				if(InteractionWindow.ActiveWindow == null)
					return true;

				if (!Visible && !Session.Current.IsJournalRunning)
					return true;
				if (this.ignoreSelectionEvent)
					return true;
				if (!UserSettings.Default.PowerSelection)
					return true;
				IInteractionTool tool = InteractionWindow.ActiveWindow.ActiveTool;
				if (tool == null)
					return false;
				IDrag drag = tool.InteractionHandler;
				if (drag != null && drag.IsDragging)
					return true;
				drag = tool as IDrag;
				if (drag != null && drag.IsDragging)
					return true;
				return false;
			}
		}

		/// <summary>
		/// Only in category mode does the selected-objects label change. One object shows its name
		/// label, several show counts, and an empty result falls back to Resources.None; in text
		/// mode the typed text stays shown.
		/// </summary>
		private void SelectionChanged()
		{
			if (this.IgnoreUpdate)
				return;

			// only if we are in find mode we want to update the selection comboboxitem
			if (this.relationCategory.HasValue)
			{
				IEvaluation eval = null;
				if (ActiveContext == null)
					return;
				if (ActiveContext.Selection.Count > 0)
					eval = CollectionHelper.GetLastMember(ActiveContext.Selection);
				string text = string.Empty;
				if (eval != null)
				{
					if (ActiveContext.Selection.Count == 1)
					{
						INameMethods nameMethods = NameMethods.Manager.GetExtension(eval);
						if (nameMethods != null)
							text = nameMethods.GetLabel(false);
					}
					else if (ActiveContext.Selection.Count > 1)
						text = GetMultipleObjectText(ActiveContext.Selection);
				}
				if (string.IsNullOrEmpty(text))
					text = Resources.None;
				this.selectedText.Text = text;
				this.selectionRibbonBar.Refresh();
			}
		}

		/// <summary>
		/// Builds a new list each call that leaves out items whose seed is deleted; items must not
		/// be null.
		/// </summary>
		public IList<InferredGroupItem> FilteredItems
		{
			get
			{
				IList<InferredGroupItem> list = new List<InferredGroupItem>();
				foreach (InferredGroupItem item in this.items)
				{
					if (!item.SeedItem.IsDeleted)
						list.Add(item);
				}
				return list;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DoOnPaint();
			base.OnPaint(e);
		}

		/// <summary>
		/// The flag is cleared before DoUpdate because ShowMessage calls Refresh, which paints
		/// again synchronously; with the flag already cleared, that nested paint does not start a
		/// second rebuild. Nothing runs in the designer or after an assertion failure.
		/// </summary>
		private void DoOnPaint()
		{
			if (this.needsRebuilding && !DesignMode && !Debug.AssertFailed)
			{
				this.needsRebuilding = false;
				CancelHover();
				DoUpdate();
			}
		}

		/// <summary>
		/// Hides Control.Update. An already pending request returns early, so repeated calls
		/// invalidate only once.
		/// </summary>
		private void Update()
		{
			if (this.needsRebuilding)
				return;
			this.needsRebuilding = true;
			Invalidate();
		}

		public new void Invalidate()
		{
			// A hidden panel gets no paint during journal playback, so DoOnPaint is queued
			// directly to make sure the rebuild still runs.
			if (Session.Current.IsJournalRunning && !Visible)
				BeginInvoke((MethodInvoker)(() => this.DoOnPaint()));
			base.Invalidate();
		}

		public void DoUpdate()
		{
			UpdateList();
		}

		readonly static System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OldPowerSelectionPanel));

		/// <summary>
		/// Indexed by relation ImageType through GetImageIndex, so the enum value must stay below
		/// this array's four entries.
		/// </summary>
		private readonly static string[] iconResources = new string[]
		{
			"enclosedToolStripButton.Image",
			"sameParentToolStripButton.Image",
			"tangentToolStripButton.Image",
			"coaxialToolStripButton.Image"
		};

		/// <summary>
		/// Items is cleared first so nothing stale is shown. With threading off, the calculation
		/// runs on the UI thread; the other branch cancels any running pass and wakes the worker.
		/// </summary>
		private void UpdateList()
		{
			bool threading = false;
			this.Items = null;

			if (threading)
			{
				StopProcessing();
				ShowMessage(Resources.Calculating);
				StartProcessing();
			}
			else
			{
				ShowMessage(Resources.Calculating);
				CalculateListItems();
			}
		}

		/// <summary>
		/// Replaces all rows with one message row, and Refresh paints it at once so it shows before
		/// a long calculation blocks.
		/// </summary>
		void ShowMessage(string message)
		{
			this.selectionListView.Items.Clear();
			ListViewItem item = new ListViewItem(message);
			this.selectionListView.Items.Add(item);
			this.Refresh();
		}

		/// <summary>
		/// Hands a copy of the results to Items and drops the working list.
		/// </summary>
		private void SetList()
		{
			this.Items = CollectionHelper.Copy(this.groupItems);
			this.groupItems = null;
		}

		/// <summary>
		/// With the setting off, the worker stops and the disabled message is shown once; the
		/// first-row check avoids clearing and repainting on every call. Otherwise each remaining
		/// item becomes a row tagged with its group and iconned by relation type.
		/// </summary>
		private void RefreshList()
		{
			if (!UserSettings.Default.PowerSelection)
			{
				StopThread();
				string powerSelectionDisabled = Resources.PowerSelectionDisabled;
				if (this.selectionListView.Items.Count> 0 && this.selectionListView.Items[0].Text == powerSelectionDisabled)
					return;
				ShowMessage(Resources.PowerSelectionDisabled);
			}
			else
			{
				this.selectionListView.Items.Clear();
				if (this.items != null)
				{
					foreach (InferredGroupItem item in this.FilteredItems)
					{
						ListViewItem listItem = new ListViewItem(item.ToString(), GetImageIndex(item));
						listItem.Tag = item;
						this.selectionListView.Items.Add(listItem);
					}
				}
			}
		}

		/// <summary>
		/// Caption matches carry no relation and get image 0.
		/// </summary>
		private static int GetImageIndex(InferredGroupItem item)
		{
			IInferredRelation relation = item.InferredRelation;
			if (relation != null)
				return (int)relation.ImageType;
			return 0;
		}

		public static Image GetImage(InferredGroupItem item)
		{
			string resourceName = iconResources[GetImageIndex(item)];
			return (Image)(resources.GetObject(resourceName));
		}

		/// <summary>
		/// Matches every caption name in the master part's presentation against the wildcard text,
		/// and turns each match into a group item built from the caption's name and subject. The
		/// active context is used as an IDesignContext.
		/// </summary>
		private static List<InferredGroupItem> FindItems(string searchText)
		{
			List<InferredGroupItem> list = new List<InferredGroupItem>();

			IPresentation presentation = Presentation.GetPresentation((ActiveContext as IDesignContext).MasterPart);

			WildcardMatch match = new WildcardMatch(searchText);
			foreach (ICaption caption in presentation.CaptionTable.Values)
			{
				if (match.IsMatch(caption.Name))
				{
					list.Add(new InferredGroupItem(caption.Name, caption.Subject));
				}
			}
			return list;
		}

		/// <summary>
		/// Builds an anchored regex; for example, a*b? escapes to a\*b\? and becomes ^a.*b.$.
		/// </summary>
		private static string WildcardToRegex(string pattern)
		{
			return "^" + Regex.Escape(pattern).
			Replace(@"\*", ".*").
			Replace(@"\?", ".")
			 + "$";
		}

		/// <summary>
		/// True when every design object of the item is already in the active selection, and also
		/// when the item has none.
		/// </summary>
		static bool AllSelected(InferredGroupItem item)
		{
			List<IEvaluation> selection = new List<IEvaluation>(ActiveContext.Selection);
			foreach (IEvaluation designObject in item.DesignObjects)
			{
				if (!selection.Contains(designObject))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Fires when mouse is clicked to select the item
		/// </summary>
		private void selectionListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With one row selected, clicking the remembered row again forgets it; any other row
			// becomes the one used by the context menu and CreatePattern. A multiple selection
			// forgets it. The loop stops at the first row whose journal step returns false.
			foreach (ListViewItem item in this.selectionListView.SelectedItems)
			{
				if (this.selectionListView.SelectedItems.Count == 1)
				{
					if (item == this.lastSelectedItem)
						this.lastSelectedItem = null;
					else
						this.lastSelectedItem = item;
				}
				else
					this.lastSelectedItem = null;

				int index = item.Index;
				if (!OnJournalStepSelectedIndexChanged(index))
				{
					break;
				}
			}
		}
		private ListViewItem lastSelectedItem;

		/// <summary>
		/// Writes the click as a journal step, then selects the row's group in the root context
		/// with ignoreSelectionEvent raised. Returns false for rows without a group, such as
		/// message rows; other failures are traced and still return true.
		/// </summary>
		[JournalMethod("SelectedIndexChanged")]
		private bool OnJournalStepSelectedIndexChanged(int index)
		{

			try
			{
				// Set the calling window name
				string windowName = this.GetType().Name;
				Session.ChangeWindowName(ref windowName);
				// Journal step for clicking an item 
				JournalManager.Instance.WriteJournalStepLine("",
					JournalKeyNames.WC + "=" + windowName + "," +
					"CLICK=" + JournalKeyValues.SIC,
					index);

				IInteractionContext context = InteractionWindow.ActiveWindow.RootContext;
				foreach (ListViewItem item in this.selectionListView.Items)
				{
					if (item.Index != index)
						continue;
					InferredGroupItem inferredGroupItem = item.Tag as InferredGroupItem;
					if (inferredGroupItem == null)
						return false;
					this.ignoreSelectionEvent = true;
					InferredSelectionHelper.Select(context, CollectionHelper.Create(inferredGroupItem));
					this.ignoreSelectionEvent = false;
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
			}

			return true;
		}

		/// <summary>
		/// Every move is journaled with its coordinates. Live input handles the hover at once,
		/// while during playback the journal calls the tagged method itself.
		/// </summary>
		private void selectionListView_MouseMove(object sender, MouseEventArgs e)
		{
			// Set the calling window name
			string windowName = this.GetType().Name;
			Session.ChangeWindowName(ref windowName);
			// Journal step for moving the mouse over an item in the list.
			JournalManager.Instance.WriteJournalStepLine("",
				JournalKeyNames.WC + "=" + windowName + "," +
				"CLICK=" + JournalKeyValues.ISMM,
				e.X, e.Y, "None"); // x, y, item text

			// Call a method to process the hover
			if (!Session.Current.IsJournalRunning)
				OnJournalStepInferredSelectionMouseMove(e.X, e.Y);
		}

		/// <summary>
		/// Moving onto a different row restarts the timer, staying on the same row keeps the
		/// pending highlight, and leaving all rows cancels it. Pending messages are pumped first
		/// when a message loop is running.
		/// </summary>
		[JournalMethod("InferredSelectionMouseMove")]
		void OnJournalStepInferredSelectionMouseMove(int x, int y)
		{
			try
			{
				if (System.Windows.Forms.Application.MessageLoop)
					System.Windows.Forms.Application.DoEvents();
				ListViewItem item = this.selectionListView.GetItemAt(x, y);
				if ((item != null))
				{
					if (item != this.hoverItem)
					{
						this.hoverItem = item;
						if (this.timer == null)
						{
							this.timer = new System.Windows.Forms.Timer();
							this.timer.Tick += timer_Tick;
						}
						this.timer.Start();
					}
				} else
				{
					CancelHover();
				}
			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// One-shot: stops the timer, then highlights the hovered group in the window's root and
		/// evaluation contexts.
		/// </summary>
		void timer_Tick(object sender, EventArgs e)
		{
			this.timer.Stop();
			InferredGroupItem groupItem = this.hoverItem.Tag as InferredGroupItem;

			IInteractionWindow window = InteractionWindow.ActiveWindow;
			InferredSelectionHelper.Highlight(window.RootContext, window.EvalContext, CollectionHelper.Create(groupItem));
		}

		private void CancelHover()
		{
			if (this.timer != null)
				this.timer.Stop();
			this.hoverItem = null;
		}

		/// <summary>
		/// Counts faces, and edges together with sketch curves; other kinds are ignored. For
		/// example, 2 faces and 1 edge give 2, the Faces string, a comma, 1 and the Edge string.
		/// When nothing counts, a blank run of spaces is returned.
		/// </summary>
		static string GetMultipleObjectText(ICollection<IEvaluation> objects)
		{
			string text = string.Empty;

			int count1 = 0;
			int count2 = 0;
			foreach (IEvaluation eval in objects)
			{
				if (eval is INominalFace)
					count1++;
				if (eval is INominalEdge || eval is OblaLio.Sketch.ISketchCurve)
					count2++;
			}

			if (count1 > 0)
			{
				string unit = (count1 == 1 ? Resources.ResourceManager.GetString("Face") : Resources.ResourceManager.GetString("Faces"));
				text = text + count1 + " " + unit;
			}
			if (count1 > 0 && count2 > 0)
				text += ", ";
			if (count2 > 0)
			{
				String unit = (count2 == 1 ? Resources.ResourceManager.GetString("Edge") : Resources.ResourceManager.GetString("Edges"));
				text += count2 + " " + unit;
			}

			if (text.Length == 0)
				text = "          ";

			return text;
		}

		/// <summary>
		/// Only the inferred-selection menu is handled. It is cancelled by default and allowed only
		/// when the remembered row holds a PatternFaceRelation, which adds CreatePattern as the
		/// first item.
		/// </summary>
		void MenuManager__ContextMenuOpening(object sender, MenuEventArgs e)
		{
			if (e.MenuInfo.Id != MenuId.InferredSelection)
				return;

			e.Cancel = true;
			ContextMenuStrip menu = e.MenuInfo.ContextMenu;
			MenuManager.ResetMenu(menu);

			if (lastSelectedItem == null || lastSelectedItem.Index < 0)
				return;
			var item = lastSelectedItem.Tag as InferredGroupItem;

			if (item == null)
				return;

			int count = 0;
			if (item.InferredRelation is PatternFaceRelation)
			{
				menu.AddMenuItem(count++, "CreatePattern", null);
				e.Cancel = false;
			}
		}

		static void MenuManager_ContextMenuClosing(object sender, MenuEventArgs e)
		{
			switch (e.MenuInfo.Id)
			{
				case MenuId.InferredSelection:
					break;
			}
		}

		/// <summary>
		/// Detaches from the session, ribbon and application form events and disposes the selection
		/// watcher and timer. The worker is interrupted rather than joined.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
				this.watchSelection.Dispose();
				this.session.Updated -= this.session_Updated;
				this._ribbonPresentation.PresentationChanged -= this.OnRibbonPresentationChanged;
				Application.Instance.ApplicationForm.FormClosed -= this.ApplicationForm_FormClosed;
				if (this.timer != null)
				{
					this.timer.Tick -= timer_Tick;
					this.timer.Dispose();
					this.timer = null;
				}
				if (this.thread != null)
				{
					this.thread.Interrupt();
					this.thread = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// InitializeComponent must run first, because the handlers and the command bindings in
		/// InitializeCommands refer to the controls it creates.
		/// </summary>
		public OldPowerSelectionPanel(ISession session, IRibbonPresentation ribbonPresentation)
		{
			InitializeComponent();
			this.session = session;
			this._ribbonPresentation = ribbonPresentation;
			this.watchSelection = new WatchSelection(watchSelection_SelectionChanged);
			this.session.Updated += this.session_Updated;
			this._ribbonPresentation.PresentationChanged += this.OnRibbonPresentationChanged;
			Application.Instance.ApplicationForm.FormClosed += this.ApplicationForm_FormClosed;
			InitializeCommands();
		}

		IRibbonPresentation _ribbonPresentation;
		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private DevComponents.DotNetBar.RibbonBar selectionRibbonBar;
		private DevComponents.DotNetBar.ItemContainer itemContainer2;
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private System.Windows.Forms.ListView selectionListView;
		private DevComponents.DotNetBar.LabelItem selectedLabel;
		private DevComponents.DotNetBar.LabelItem selectedText;
		private DevComponents.DotNetBar.ButtonItem calculateButtonItem;
		private DevComponents.DotNetBar.ItemContainer itemContainer1;
		private DevComponents.DotNetBar.ComboBoxItem selectionTypeComboBoxItem;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OldPowerSelectionPanel));
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.selectionRibbonBar = new DevComponents.DotNetBar.RibbonBar();
			this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
			this.selectedLabel = new DevComponents.DotNetBar.LabelItem();
			this.selectedText = new DevComponents.DotNetBar.LabelItem();
			this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
			this.selectionTypeComboBoxItem = new DevComponents.DotNetBar.ComboBoxItem();
			this.calculateButtonItem = new DevComponents.DotNetBar.ButtonItem();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.selectionListView = new System.Windows.Forms.ListView();
			this.panelEx1.SuspendLayout();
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
			this.selectionRibbonBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.selectionRibbonBar.AutoOverflowEnabled = true;
			this.selectionRibbonBar.BackgroundMouseOverStyle.BackColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(241)))), ((int)(((byte)(255))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(241)))), ((int)(((byte)(253))))), 15F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(236)))), ((int)(((byte)(253))))), 15F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(234)))), ((int)(((byte)(250))))), 1F)});
			this.selectionRibbonBar.BackgroundMouseOverStyle.BackColorGradientAngle = 90;
			this.selectionRibbonBar.BackgroundMouseOverStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(199)))), ((int)(((byte)(224)))));
			this.selectionRibbonBar.BackgroundMouseOverStyle.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(126)))), ((int)(((byte)(173)))), ((int)(((byte)(211)))));
			this.selectionRibbonBar.BackgroundMouseOverStyle.BorderColorLight = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255))))); 
			this.selectionRibbonBar.BackgroundStyle.BackColor = System.Drawing.SystemColors.Control; 
			this.selectionRibbonBar.BackgroundStyle.BackColorBlend.AddRange(new DevComponents.DotNetBar.BackgroundColorBlend[] {
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(232)))), ((int)(((byte)(245))))), 0F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(223)))), ((int)(((byte)(240))))), 15F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237))))), 15F),
            new DevComponents.DotNetBar.BackgroundColorBlend(System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(255))))), 1F)});
			this.selectionRibbonBar.BackgroundStyle.BackColorGradientAngle = 90;
			this.selectionRibbonBar.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Double;
			this.selectionRibbonBar.BackgroundStyle.BorderBottomWidth = 1;
			this.selectionRibbonBar.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(210)))), ((int)(((byte)(223)))));
			this.selectionRibbonBar.BackgroundStyle.BorderColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(159)))), ((int)(((byte)(193)))), ((int)(((byte)(219)))));
			this.selectionRibbonBar.BackgroundStyle.BorderColorLight = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
			this.selectionRibbonBar.BackgroundStyle.BorderColorLight2 = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
			this.selectionRibbonBar.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Double;
			this.selectionRibbonBar.BackgroundStyle.BorderLeftWidth = 1;
			this.selectionRibbonBar.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Double;
			this.selectionRibbonBar.BackgroundStyle.BorderRightWidth = 1;
			this.selectionRibbonBar.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Double;
			this.selectionRibbonBar.BackgroundStyle.BorderTopWidth = 1;
			this.selectionRibbonBar.BackgroundStyle.CornerDiameter = 3;
			this.selectionRibbonBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
			resources.ApplyResources(this.selectionRibbonBar, "selectionRibbonBar");
			this.selectionRibbonBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2,
            this.itemContainer1});
			this.selectionRibbonBar.ItemSpacing = 5;
			this.selectionRibbonBar.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.selectionRibbonBar.LicenseKey = "00000000-0000-0000-0000-000000000000";
			this.selectionRibbonBar.Name = "selectionRibbonBar";
			this.selectionRibbonBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.selectionRibbonBar.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
			this.selectionRibbonBar.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(217)))), ((int)(((byte)(240)))));
			this.selectionRibbonBar.TitleStyle.BackColorGradientAngle = 90;
			this.selectionRibbonBar.TitleStyle.PaddingBottom = 1;
			this.selectionRibbonBar.TitleStyle.PaddingTop = 1;
			this.selectionRibbonBar.TitleStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
			this.selectionRibbonBar.TitleStyleMouseOver.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
			this.selectionRibbonBar.TitleStyleMouseOver.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(237)))), ((int)(((byte)(255)))));
			this.selectionRibbonBar.TitleStyleMouseOver.BackColorGradientAngle = 90;
			this.selectionRibbonBar.TitleStyleMouseOver.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(106)))), ((int)(((byte)(170)))));
			this.itemContainer2.MinimumSize = new System.Drawing.Size(70, 0);
			this.itemContainer2.Name = "itemContainer2";
			this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.selectedLabel,
            this.selectedText});
			this.selectedLabel.Name = "selectedLabel";
			resources.ApplyResources(this.selectedLabel, "selectedLabel");
			this.selectedText.Name = "selectedText";
			resources.ApplyResources(this.selectedText, "selectedText");
			this.itemContainer1.Name = "itemContainer1";
			this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.selectionTypeComboBoxItem,
            this.calculateButtonItem});
			this.itemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			this.selectionTypeComboBoxItem.ComboWidth = 120;
			this.selectionTypeComboBoxItem.DropDownHeight = 106;
			this.selectionTypeComboBoxItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.selectionTypeComboBoxItem.ItemHeight = 14;
			this.selectionTypeComboBoxItem.Name = "selectionTypeComboBoxItem";
			this.calculateButtonItem.ImagePaddingHorizontal = 8;
			this.calculateButtonItem.Name = "calculateButtonItem";
			resources.ApplyResources(this.calculateButtonItem, "calculateButtonItem");
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.Controls.Add(this.selectionListView);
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
			// selectionListView
			// 
			this.selectionListView.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.selectionListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.selectionListView, "selectionListView");
			this.selectionListView.Name = "selectionListView";
			this.selectionListView.SmallImageList = this.imageList1;
			this.selectionListView.UseCompatibleStateImageBehavior = false;
			this.selectionListView.View = System.Windows.Forms.View.Details;
			this.selectionListView.SelectedIndexChanged += new System.EventHandler(this.selectionListView_SelectedIndexChanged);
			this.selectionListView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.selectionListView_MouseMove);
			// 
			// PowerSelectionControl
			// 
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelEx1);
			this.Controls.Add(this.selectionRibbonBar);
			this.Name = "PowerSelectionControl";
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Exposes Control.IsDisposed through the interface.
		/// </summary>
		bool INotifyDisposed.IsDisposed
		{
			get
			{
				return this.IsDisposed;
			}
		}

		private void watchSelection_SelectionChanged(object sender, SelectionEventArgs e)
		{
			SelectionChanged();
		}

	}
}
