/*
 * Shows a dropdown ribbon button that lists layers as LayerListItem rows inside a scrolling
 * ItemPanel. The list is rebuilt from UpdateLayerList when the session reports an update outside a
 * nested operation, or when the current part changes. Each row's property events are routed to
 * journal actions that act on that row's first layer, named by its layer name. Clicking a row
 * either makes its layer the active one or, when objects are selected, moves them onto that layer.
 */
using DevComponents.DotNetBar;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using UpdatedEventHandler = OblaLio.SessionCore.UpdatedEventHandler;

namespace OblaLio
{
	public sealed class LayerComboBox 
		: ButtonItem
		, INotifyDisposed
		, IHasLayerList
	{

        /// <summary>
        /// Its callback rebuilds the layer list whenever the current part changes.
        /// </summary>
        private WatchCurrentPart watchPart;
		#region Members

		private ControlContainerItem layerList;
		private LayerListItem selected;
		/// <summary>
		/// Rows created through IHasLayerList.AddListItem; a forced update empties it so rows are
		/// built again.
		/// </summary>
		private readonly List<LayerListItem> itemCache;

		private ShowLayerJournalExecutableAction showLayerAction;
		private SetLayerColorJournalExecutableAction setLayerColorCommand;
		private SetLayerLineWeightJournalExecutableAction setLayerLineWeightCommand;
		private SetLayerLineStyleJournalExecutableAction setLayerLineStyleCommand;
		private MakeActiveLayerJournalExecutableAction makeActiveLayerAction;
		private MoveToLayerJournalExecutableAction moveToLayerCommand;

		private JournalExecutableAction lockLayerAction;

		#endregion

		#region Initialization

		/// <summary>
		/// Update state from the last completed rebuild, passed back in so an unchanged layer
		/// collection can be skipped; a forced update resets it to Empty.
		/// </summary>
		private LayerCollectionUpdateState formerLayerEditorUpdateStates;
        #endregion

        #region Layer methods

        /// <summary>
        /// A null row is ignored; only the row's first layer is shown or hidden.
        /// </summary>
        private void ShowLayer(LayerListItem active, bool show)
		{
			if (active == null) return;
			showLayerAction.OnExecute(CollectionHelper.Collection(active.Layers[0].Name), show);
		}

		private void LockLayer(LayerListItem active, bool locked)
		{
			if (active == null) return;
			// The lock action takes its arguments as strings: the layer name and "true" or
			// "false".
			lockLayerAction.OnExecute(new string[] { active.Layers[0].Name, locked ? "true" : "false" });
		}

		#endregion

		#region Handle events

		private void layerItem_VisibilityChanged(object sender, LayerStateChangedEventArgs e)
		{
			// Each row handler sets Expanded first, so the dropdown stays open while a row's
			// property buttons are used.
			Expanded = true;
			LayerListItem item = sender as LayerListItem;
			ShowLayer(item, e.State == LayerPropertyButton.PropertyState.Yes);
		}

		private void layerItem_LockingChanged(object sender, LayerStateChangedEventArgs e)
		{
			Expanded = true;
			LayerListItem item = sender as LayerListItem;
			// PropertyState.No is passed as locked = true, while for visibility PropertyState.Yes
			// means shown.
			LockLayer(item, e.State == LayerPropertyButton.PropertyState.No);
		}

		private void layerItem_LineWeightPickedEvent(object sender, ItemPickedEventArgs<LineWeight> e)
		{
			Expanded = true;
			LayerListItem item = sender as LayerListItem;
			if (item == null) return;
			setLayerLineWeightCommand.OnExecute(CollectionHelper.Collection(item.Layers[0].Name), e.ItemValue);
		}

		private void layerItem_LineStylePickedEvent(object sender, ItemPickedEventArgs<ILineStyle> e)
		{
			Expanded = true;
			LayerListItem item = sender as LayerListItem;
			if (item == null) return;
			var style = e.ItemValue;
			// A null line style is dropped and no command runs.
			if (style == null) return;
			setLayerLineStyleCommand.OnExecute(CollectionHelper.Collection(item.Layers[0].Name), style);
		}

		/// <summary>
		/// Rows use this delegate to learn which layers an edit targets; it always returns just the
		/// row's own first layer.
		/// </summary>
		private ICollection<string> layerItem_GetSelectedLayers(LayerListItem item)
		{
			return CollectionHelper.Collection(item.Layers[0].Name);
		}

		private void layerItem_ColorPicked(object sender, ColorPickedEventArgs e)
		{
			Expanded = true;
			LayerListItem item = sender as LayerListItem;
			if (item == null) return;
			setLayerColorCommand.OnExecute(CollectionHelper.Collection(item.Layers[0].Name), e.Color, true);
		}

		private void layerItem_CustomColor(object sender, LayerColorEventsArgs e)
		{
			Expanded = true;
			LayerListItem item = sender as LayerListItem;
			if (item == null) return;
			// The row's current ARGB values seed the dialog; only OK applies a colour, and Cancel
			// leaves the layer unchanged.
			int A = e.A; int R = e.R; int G = e.G; int B = e.B;
			using (ColorPicker dlg = new ColorPicker(A, R, G, B, null, summaryPage: false, allowTransparency: true))
			{
				if (dlg.ShowDialog(Application.Instance.ApplicationForm) == DialogResult.OK)
				{
					Color color = dlg.Color;
					setLayerColorCommand.OnExecute(CollectionHelper.Collection(item.Layers[0].Name), color, true);
				}
			}
		}

		private void layerItem_UpdateText(object sender, EventArgs e)
		{
		}

		#endregion

		#region Initialize

		#region Overrides

		/// <summary>
		/// Returning true makes a click on the button open the layer dropdown.
		/// </summary>
		protected override bool ShouldAutoExpandOnClick
		{
			get
			{
				return true;
			}
		}

		#endregion

		internal void UpdateRibbonStyle(RibbonStyle ribbonStyle)
		{
			// Only rows currently placed in the panel are restyled, not rows held only in the
			// cache.
			foreach (LayerListItem llItem in ((ItemPanel)layerList.Control).Items.OfType<LayerListItem>())
			{
				llItem.UpdateRibbonStyle(ribbonStyle);
			}
		}

		private static ControlContainerItem MakeLayerList()
		{
			ControlContainerItem item = new ControlContainerItem();
			item.CanCustomize = false;
			item.Name = "layerComboBoxControlContainerItem";
			ItemPanel layerListPanel = new ItemPanel();
			layerListPanel.AutoScroll = true;
			layerListPanel.Name = "layerComboBoxItemPanel";
			layerListPanel.LayoutOrientation = eOrientation.Vertical;
			layerListPanel.Dock = DockStyle.Fill;
			// This starting size is replaced by the computed size on every completed
			// UpdateLayerList.
			layerListPanel.Size = new Size(359, 550);
			layerListPanel.Margin = new Padding(0, 0, 0, 0);
			layerListPanel.Padding = new Padding(0, 0, 0, 0);
			item.Control = layerListPanel;
			return item;
		}

		private void InitializeComponents()
		{
			Session.Current.HandleUpdated(this, new UpdatedEventHandler((a, b) =>
			{
				// While NestingLevel is above zero the rebuild is skipped, so it runs only for
				// updates at the outermost level.
				if (Session.Current.NestingLevel > 0) return;
				UpdateLayerList();
			}));

            watchPart = new WatchCurrentPart((a, b) =>
            {
                UpdateLayerList();
            });

			// The row handlers read these fields, so they must be set before any row raises an
			// event.
			setLayerColorCommand = SetLayerColorJournalExecutableAction.Demand();
			setLayerLineWeightCommand = SetLayerLineWeightJournalExecutableAction.Demand();
			setLayerLineStyleCommand = SetLayerLineStyleJournalExecutableAction.Demand();
			makeActiveLayerAction = MakeActiveLayerJournalExecutableAction.Demand();
			showLayerAction = ShowLayerJournalExecutableAction.Demand();
			lockLayerAction = JournalManager.Instance.JournalActionManager.FindName("LockLayerCommand") as JournalExecutableAction;
			moveToLayerCommand = MoveToLayerJournalExecutableAction.Demand();

			layerList = MakeLayerList();
			SubItems.Add(layerList);

			this.FixedSize = new Size(190, 22);

			UpdateLayerList();
		}

		#endregion;

		#region Selection

		/// <summary>
		/// Does nothing for the row already selected; item must not be null, because it is
		/// dereferenced after being stored.
		/// </summary>
		private void SelectItem(LayerListItem item)
		{
			if (selected == item)
			{
				return;
			}

			if (selected != null)
			{
				selected.IsCurrent = false;
			}
			this.selected = item;
			this.selected.IsCurrent = true;
		}
		#endregion

		#region Event handling

		private void layerItem_Selected(object sender, EventArgs e)
		{
			LayerListItem item = sender as LayerListItem;
			// Assumes the active interaction window implements IHasRootContext.
			IInteractionContext context = ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext;
			// If there's a selection, move it to the new layer.
			if (context.Selection.Count == 0)
			{
				makeActiveLayerAction.OnExecute(item.Layers[0].Name);
				// The row is highlighted only if the context confirms the layer became current;
				// otherwise the previous highlight stays.
				if (context.CurrentLayer == item.Layers[0])
				{
					SelectItem(item);
				}
			}
			else
			{
                // With a selection, the objects move and the current layer and highlight are left
                // as they are.
                moveToLayerCommand.OnExecute(item.Layers[0].Name);
			}

			ClosePopup();
		}

		#endregion

		List<LayerListItem> IHasLayerList.ItemCache
		{
			get
			{
				return this.itemCache;
			}
		}

		/// <summary>
		/// Builds a row whose name cannot be edited, wires every row event to this control's
		/// handlers, and records it in itemCache.
		/// </summary>
		LayerListItem IHasLayerList.AddListItem(ILayer layer)
		{
			LayerListItem item = new LayerListItem(layer);
			item.AllowEditName = false;
			item.GetSelectedLayers = this.layerItem_GetSelectedLayers;
			item.ColorPickedEvent += this.layerItem_ColorPicked;
			item.CustomColorEvent += this.layerItem_CustomColor;
			item.LineWeightPickedEvent += this.layerItem_LineWeightPickedEvent;
			item.LineStylePickedEvent += this.layerItem_LineStylePickedEvent;
			item.VisibilityChanged += this.layerItem_VisibilityChanged;
			item.LockingChanged += this.layerItem_LockingChanged;
			item.UpdateText += this.layerItem_UpdateText;
			item.Selected += this.layerItem_Selected;
			itemCache.Add(item);
			return item;
		}

		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
				// Repaints the button so the new text appears at once.
				this.Refresh();
			}
		}

		public override bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		public void UpdateLayerList()
		{
			UpdateLayerList(false);
		}

		/// <summary>
		/// Rows that leave the panel have their layers cleared, and the panel is refilled in the
		/// order given. The row whose first layer name matches the current, undeleted layer is
		/// selected. The size uses the widest row (at least 210) and the tallest row times one more
		/// than the shown count, capped at 10. For example, 15 rows 24 high give 24 × 11 = 264, and
		/// 3 rows give 24 × 4 = 96.
		/// </summary>
		public void UpdateLayerList(bool force)
		{
			if (force)
			{
				itemCache.Clear();
				formerLayerEditorUpdateStates = LayerCollectionUpdateState.Empty;
			}
			IList<LayerListItem> layers;
			LayerCollectionUpdateState newLayerCollectionEditorState;
			if (!LayerListItem.TryGetCompleteLayerListAndUpdateStates(this,
			                                                          formerLayerEditorUpdateStates,
			                                                          out layers,
			                                                          out newLayerCollectionEditorState)) return; // nothing to do this round
			if (layers == null) return;
			// An empty list drops the reference to the selected row.
			if (layers.Count == 0) selected = null;
			if (!(layerList.Control is ItemPanel layerListPanel)) return;
			layerListPanel.BeginUpdate();

			HashSet<LayerListItem> retainItems = new HashSet<LayerListItem>(layers);
			// The new list is put into a HashSet first, so each old row is checked for membership
			// in constant time.
			foreach (LayerListItem item in layerListPanel.Items.OfType<LayerListItem>())
			{
				if (!retainItems.Contains(item))
				{
					item.ClearLayers();
				}
			}

			layerListPanel.Items.Clear();
			int width = 210;
			int height = 0;
			int maxVisibleItems = layers.Count > 10 ? 10 : layers.Count;
			ILayer currentLayer = LayerListItem.GetCurrentLayer(InteractionWindow.ActiveWindow);

			foreach (LayerListItem item in layers)
			{
				layerListPanel.Items.Add(item);
				item.RecalcSize();
				if (currentLayer != null && !currentLayer.IsDeleted &&
					item.Layers.First().Name == currentLayer.Name)
				{
					SelectItem(item);
				}
				if (width < item.Size.Width) width = item.Size.Width;
				if (height < item.Size.Height) height = item.Size.Height;
			}
			layerListPanel.EndUpdate();
			layerListPanel.Size = new Size(width, height * (1 + maxVisibleItems));
			layerList.Size = new Size(width, height * (1 + maxVisibleItems));
			// The state is stored only after a full rebuild, so any early return keeps the
			// previous state for the next comparison.
			formerLayerEditorUpdateStates = newLayerCollectionEditorState;
		}

		#region INotifyDisposed Members

		bool INotifyDisposed.IsDisposed
		{
			get
			{
				// Reports the base item's IsDisposed through the interface.
				return this.IsDisposed;
			}
		}

		#endregion
	}
}
