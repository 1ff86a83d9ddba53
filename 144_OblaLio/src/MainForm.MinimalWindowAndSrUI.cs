/*
 * Restyles the main form and its ribbon for a minimal dark look, and adds an IsMinimalSr variant
 * that goes further. SetupMinimalColorScheme edits the renderer's shared Office2007ColorTable in
 * place, recolours menus and labels, and walks every ribbon item; in IsMinimalSr mode it also
 * swaps in check box and combo box tables from the reused srCustomColorTable field. Other methods
 * collapse the ribbon, style document tabs, and hide or show ribbon tabs by command name.
 * SetupCockpit registers a shortcut whose handler creates the floating tool options bar on first
 * use and toggles it after that. UpdateHud refreshes heads-up elements only while the Minimal view
 * model exists and is visible.
 */
using RalvoLio.ViewModels;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using OblaLio.AddInLibrary;
using OblaLio.Controls;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.Ribbon;
using OblaLio.Tools;
using OblaLio.UICommands;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;

namespace OblaLio
{
	public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, IDisposable, OblaLio.UserInterface.ILoupe, OblaLio.UserInterface.IScreenKeys, IRadialMenu, IMainForm
	{
		/// <summary>
		/// Picks a ribbon style, then overwrites colours in the renderer's color table; most edits
		/// go into that shared table rather than into this form's controls, so they reach every
		/// control drawn by that renderer. If the color table or the default tab colour entry is
		/// null, the method returns early and skips all later steps, including the IsMinimalSr
		/// block.
		/// </summary>
		private void SetupMinimalColorScheme()
		{
			// Chooses the path for the rest of the method: Metro colour parameters and tab text
			// colours, or Office 2007 ribbon bar gradients and borders.
			bool useMetro = true;
			// On the Metro path no ribbon bar background is passed (null); the Office 2007 path
			// passes MinimalColors.RibbonBarBackground.
			SetRibbonStyleAndColorScheme((useMetro ? new RibbonStyle?(RibbonStyle.Metro) : new RibbonStyle?(RibbonStyle.Office2007)), RibbonColorScheme.Black, (!useMetro ? new System.Drawing.Color?(MinimalColors.RibbonBarBackground) : null), null, false);
			if (useMetro)
			{
				System.Drawing.Color metroCanvas = MinimalColors.MetroCanvas;
				System.Drawing.Color metroBase = MinimalColors.MetroBase;
				DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters metroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(metroCanvas, metroBase);
				styleManager1.MetroColorParameters = metroColorParameters;
			}
			// This is a direct cast, so it throws if the global renderer is not an
			// Office2007Renderer; the null check below only covers a missing table.
			Office2007ColorTable colorTable = ((Office2007Renderer)GlobalManager.Renderer).ColorTable;
			if (colorTable == null)
			{
				return;
			}
			System.Drawing.Color panelTop = MinimalColors.PanelTop;
			System.Drawing.Color panelBottom = MinimalColors.PanelBottom;
			if (useMetro)
			{
				// The tab colour table is looked up by the string name of eRibbonTabColor.Default,
				// not by the enum value.
				Office2007RibbonTabItemColorTable office2007RibbonTabItemColorTable = colorTable.RibbonTabItemColors[Enum.GetName(typeof(eRibbonTabColor), eRibbonTabColor.Default)];
				if (office2007RibbonTabItemColorTable == null)
				{
					return;
				}
				// Tab text uses RibbonTabText only in the plain default state; mouse over,
				// selected and selected mouse over all share RibbonMouseOverTabText.
				office2007RibbonTabItemColorTable.Default.Text = MinimalColors.RibbonTabText;
				office2007RibbonTabItemColorTable.MouseOver.Text = MinimalColors.RibbonMouseOverTabText;
				office2007RibbonTabItemColorTable.Selected.Text = MinimalColors.RibbonMouseOverTabText;
				office2007RibbonTabItemColorTable.SelectedMouseOver.Text = MinimalColors.RibbonMouseOverTabText;
				colorTable.Form.Active.CaptionText = MinimalColors.RibbonBarDefaultTitleText;
				colorTable.Form.Inactive.CaptionText = MinimalColors.RibbonBarDefaultTitleText;
				// In IsMinimalSr mode the form border tells active from inactive windows: active
				// uses OblaLioBlue, inactive uses MetroBase.
				if (MinimalHelper.Instance.IsMinimalSr)
				{
					colorTable.Form.Active.BorderColors = new System.Drawing.Color[]
					{
						MinimalColors.OblaLioBlue
					};
					colorTable.Form.Inactive.BorderColors = new System.Drawing.Color[]
					{
						MinimalColors.MetroBase
					};
				}
			}
			else
			{
				// Default and mouse-over states get the same PanelTop to PanelBottom gradient, so
				// ribbon bar tops do not change on hover; only the borders and title text differ
				// between the two states.
				colorTable.RibbonBar.Default.TopBackground.Start = panelTop;
				colorTable.RibbonBar.Default.TopBackground.End = panelBottom;
				colorTable.RibbonBar.MouseOver.TopBackground.Start = panelTop;
				colorTable.RibbonBar.MouseOver.TopBackground.End = panelBottom;
				colorTable.RibbonControl.PanelTopBackground.Start = panelTop;
				colorTable.RibbonControl.PanelTopBackground.End = panelBottom;
				colorTable.RibbonBar.Default.InnerBorder.Start = MinimalColors.RibbonBarDefaultInnerBorderStart;
				colorTable.RibbonBar.Default.InnerBorder.End = MinimalColors.RibbonBarDefaultInnerBorderEnd;
				colorTable.RibbonBar.Default.OuterBorder.Start = MinimalColors.RibbonBarDefaultOuterBorderStart;
				colorTable.RibbonBar.Default.OuterBorder.End = MinimalColors.RibbonBarDefaultOuterBorderEnd;
				colorTable.RibbonBar.MouseOver.InnerBorder.Start = MinimalColors.RibbonBarMouseOverInnerBorderStart;
				colorTable.RibbonBar.MouseOver.InnerBorder.End = MinimalColors.RibbonBarMouseOverInnerBorderEnd;
				colorTable.RibbonBar.MouseOver.OuterBorder.Start = MinimalColors.RibbonBarMouseOverOuterBorderStart;
				colorTable.RibbonBar.MouseOver.OuterBorder.End = MinimalColors.RibbonBarMouseOverOuterBorderEnd;
				colorTable.RibbonBar.Default.TitleText = MinimalColors.RibbonBarDefaultTitleText;
				colorTable.RibbonBar.MouseOver.TitleText = MinimalColors.RibbonBarMouseOverTitleText;
			}
			System.Drawing.Color menuBackground = MinimalColors.MenuBackground;
			System.Drawing.Color controlText = MinimalColors.ControlText;
			System.Drawing.Color menuBorder = MinimalColors.MenuBorder;
			colorTable.Menu.Background.Start = menuBackground;
			colorTable.Menu.Side.Start = MinimalColors.MenuSideStart;
			// The four application menu containers all share one background and one border colour.
			this.menuFileContainer.BackgroundStyle.BackColor = menuBackground;
			this.menuFileContainer.BackgroundStyle.BorderColor = menuBorder;
			this.mruItemContainer.BackgroundStyle.BackColor = menuBackground;
			this.mruItemContainer.BackgroundStyle.BorderColor = menuBorder;
			this.menuFileTwoColumnContainer.BackgroundStyle.BackColor = menuBackground;
			this.menuFileTwoColumnContainer.BackgroundStyle.BorderColor = menuBorder;
			this.menuFileItemsContainer.BackgroundStyle.BackColor = menuBackground;
			this.menuFileItemsContainer.BackgroundStyle.BorderColor = menuBorder;
			LabelItem newLabelForeItem = this.fileNewLabelItem;
			LabelItem saveAsLabelForeItem = this.fileSaveAsLabelItem;
			LabelItem saveLabelForeItem = this.saveLabelItem;
			System.Drawing.Color controlText2;
			// Chained assignments carry controlText to labelItem1 and then to filePrintLabelItem,
			// saveLabelItem, fileSaveAsLabelItem and fileNewLabelItem, so all five labels end up
			// with the same fore colour.
			this.filePrintLabelItem.ForeColor = (controlText2 = this.labelItem1.ForeColor = controlText);
			System.Drawing.Color foreColor = (saveLabelForeItem.ForeColor = controlText2);
			System.Drawing.Color foreColor2 = (saveAsLabelForeItem.ForeColor = foreColor);
			newLabelForeItem.ForeColor = foreColor2;
			LabelItem newLabelBackItem = this.fileNewLabelItem;
			LabelItem saveAsLabelBackItem = this.fileSaveAsLabelItem;
			LabelItem saveLabelBackItem = this.saveLabelItem;
			System.Drawing.Color formBackground;
			// Same chain as above for back colour: all five labels receive
			// MinimalColors.FormBackground.
			this.filePrintLabelItem.BackColor = (formBackground = this.labelItem1.BackColor = MinimalColors.FormBackground);
			System.Drawing.Color backColor = (saveLabelBackItem.BackColor = formBackground);
			System.Drawing.Color backColor2 = (saveAsLabelBackItem.BackColor = backColor);
			newLabelBackItem.BackColor = backColor2;
			this.mruHeaderLabelItem.Font = base.Font;
			this.mruHeaderLabelItem.ForeColor = controlText;
			colorTable.ButtonItemColors[buttonItemColorTableKey].Default.Text = controlText;
			// linearGradientColorTable holds the same Background object that the next line edits,
			// so setting Start there and End here gives a solid ControlBackground fill.
			LinearGradientColorTable linearGradientColorTable = colorTable.ButtonItemColors["OrangeWithBackground"].Default.Background;
			System.Drawing.Color background;
			colorTable.ButtonItemColors["OrangeWithBackground"].Default.Background.Start = (background = MinimalColors.ControlBackground);
			linearGradientColorTable.End = background;
			// Walks tabs, then the RibbonBar controls on each tab's panel, then every nested item
			// of each bar; check boxes and labels get controlText, while combo boxes get the
			// system ControlText colour instead.
			IList ribbonItems = this.ribbonControl1.Items;
			foreach (object ribbonItem in ribbonItems)
			{
				RibbonTabItem ribbonTabItem = ribbonItem as RibbonTabItem;
				if (ribbonTabItem != null)
				{
					foreach (object panelControl in ribbonTabItem.Panel.Controls)
					{
						RibbonBar ribbonBar = panelControl as RibbonBar;
						if (ribbonBar != null)
						{
							foreach (BaseItem barItem in ribbonBar.Items)
							{
								// GetAllSubItems returns the descendants of barItem but not
								// barItem itself, so only items nested under a bar's top-level
								// items are recoloured here.
								foreach (BaseItem baseItem in this.GetAllSubItems(barItem))
								{
									CheckBoxItem checkBoxItem = baseItem as CheckBoxItem;
									if (checkBoxItem != null)
									{
										checkBoxItem.TextColor = controlText;
									}
									LabelItem labelItem = baseItem as LabelItem;
									if (labelItem != null)
									{
										labelItem.ForeColor = controlText;
									}
									ComboBoxItem comboBoxItem = baseItem as ComboBoxItem;
									if (comboBoxItem != null)
									{
										comboBoxItem.ComboBoxEx.ForeColor = System.Drawing.SystemColors.ControlText;
									}
								}
							}
						}
					}
				}
			}
			// Bar captions use the menu background whether active or inactive.
			colorTable.LegacyColors.BarCaptionBackground = menuBackground;
			colorTable.LegacyColors.BarCaptionInactiveBackground = menuBackground;
			// Everything below runs only in IsMinimalSr mode.
			if (!MinimalHelper.Instance.IsMinimalSr)
			{
				return;
			}
			// The custom table is built once and kept in the field; later calls edit the same
			// object, whose CheckBoxItem and ComboBox tables were already placed into the shared
			// table below.
			if (this.srCustomColorTable == null)
			{
				this.srCustomColorTable = new Office2007ColorTable(eOffice2007ColorScheme.Black, System.Drawing.Color.Black);
			}
			// color is white for check backgrounds and inner borders; color3 sets the default
			// check border and sign, and color2 replaces both on mouse over.
			System.Drawing.Color color = System.Drawing.Color.White;
			System.Drawing.Color color2 = System.Drawing.Color.FromArgb(0, 120, 215);
			System.Drawing.Color color3 = System.Drawing.Color.FromArgb(50, 50, 50);
			this.srCustomColorTable.CheckBoxItem.Default.CheckBorder = color3;
			this.srCustomColorTable.CheckBoxItem.Default.CheckSign = new LinearGradientColorTable(color3);
			this.srCustomColorTable.CheckBoxItem.Default.CheckInnerBorder = color;
			this.srCustomColorTable.CheckBoxItem.Default.CheckInnerBackground = new LinearGradientColorTable(color);
			this.srCustomColorTable.CheckBoxItem.MouseOver.CheckBorder = color2;
			this.srCustomColorTable.CheckBoxItem.MouseOver.CheckSign = new LinearGradientColorTable(color2);
			this.srCustomColorTable.CheckBoxItem.MouseOver.CheckInnerBorder = color;
			this.srCustomColorTable.CheckBoxItem.MouseOver.CheckInnerBackground = new LinearGradientColorTable(color);
			this.srCustomColorTable.CheckBoxItem.Disabled.CheckInnerBorder = color;
			this.srCustomColorTable.CheckBoxItem.Disabled.CheckInnerBackground = new LinearGradientColorTable(color);
			Office2007ComboBoxStateColorTable office2007ComboBoxStateColorTable = this.srCustomColorTable.ComboBox.Default;
			// color is reused: this chain makes the Default and DefaultStandalone combo
			// backgrounds white, and the next one makes both borders black.
			this.srCustomColorTable.ComboBox.DefaultStandalone.Background = (color = System.Drawing.Color.White);
			office2007ComboBoxStateColorTable.Background = color;
			Office2007ComboBoxStateColorTable office2007ComboBoxStateColorTable2 = this.srCustomColorTable.ComboBox.Default;
			this.srCustomColorTable.ComboBox.DefaultStandalone.Border = (color = System.Drawing.Color.Black);
			office2007ComboBoxStateColorTable2.Border = color;
			Office2007ComboBoxStateColorTable office2007ComboBoxStateColorTable3 = this.srCustomColorTable.ComboBox.Default;
			Office2007ComboBoxStateColorTable office2007ComboBoxStateColorTable4 = this.srCustomColorTable.ComboBox.DefaultStandalone;
			// Expand text is white in three states: MouseOver, DefaultStandalone and Default.
			this.srCustomColorTable.ComboBox.MouseOver.ExpandText = (color = System.Drawing.Color.White);
			office2007ComboBoxStateColorTable4.ExpandText = (color = color);
			office2007ComboBoxStateColorTable3.ExpandText = color;
			// One LinearGradientColorTable instance is assigned to both Default and
			// DefaultStandalone, so a later change to it shows in both states; the same holds for
			// the two border tables below.
			this.srCustomColorTable.ComboBox.Default.ExpandBackground = (this.srCustomColorTable.ComboBox.DefaultStandalone.ExpandBackground = new LinearGradientColorTable(System.Drawing.Color.DimGray));
			// Alpha 0 makes the inner expand border fully transparent.
			this.srCustomColorTable.ComboBox.Default.ExpandBorderInner = (this.srCustomColorTable.ComboBox.DefaultStandalone.ExpandBorderInner = new LinearGradientColorTable(System.Drawing.Color.FromArgb(0, 0, 0, 0)));
			this.srCustomColorTable.ComboBox.Default.ExpandBorderOuter = (this.srCustomColorTable.ComboBox.DefaultStandalone.ExpandBorderOuter = new LinearGradientColorTable(System.Drawing.Color.Black));
			// These state tables are assigned by reference from the shared table, so both tables
			// then point at the same state objects; only Default.Text is set separately, to the
			// system ControlText colour.
			this.srCustomColorTable.ButtonItemColors[buttonItemColorTableKey].Disabled = colorTable.ButtonItemColors[buttonItemColorTableKey].Disabled;
			this.srCustomColorTable.ButtonItemColors[buttonItemColorTableKey].Checked = colorTable.ButtonItemColors[buttonItemColorTableKey].Checked;
			this.srCustomColorTable.ButtonItemColors[buttonItemColorTableKey].MouseOver = colorTable.ButtonItemColors[buttonItemColorTableKey].MouseOver;
			this.srCustomColorTable.ButtonItemColors[buttonItemColorTableKey].MouseOverSplitInactive = colorTable.ButtonItemColors[buttonItemColorTableKey].MouseOverSplitInactive;
			this.srCustomColorTable.ButtonItemColors[buttonItemColorTableKey].Pressed = colorTable.ButtonItemColors[buttonItemColorTableKey].Pressed;
			this.srCustomColorTable.ButtonItemColors[buttonItemColorTableKey].Expanded = colorTable.ButtonItemColors[buttonItemColorTableKey].Expanded;
			this.srCustomColorTable.ButtonItemColors[buttonItemColorTableKey].Default.Text = System.Drawing.SystemColors.ControlText;
			System.Drawing.Color color4 = System.Drawing.Color.Black;
			// Slider colours are written straight into the shared table: black in the default
			// state and DarkOrange on mouse over, for the track part and the slider itself.
			colorTable.Slider.TrackPart.Default.TrackLineColor = color4;
			colorTable.Slider.TrackPart.Default.SliderLabelColor = color4;
			colorTable.Slider.TrackPart.Default.LabelColor = color4;
			colorTable.Slider.TrackPart.Default.PartForeColor = color4;
			colorTable.Slider.TrackPart.Default.PartBackground = new GradientColorTable(color4);
			colorTable.Slider.TrackPart.Default.PartBorderColor = color4;
			colorTable.Slider.TrackPart.Default.PartForeLightColor = color4;
			System.Drawing.Color dark = System.Drawing.Color.DarkOrange;
			colorTable.Slider.TrackPart.MouseOver.TrackLineColor = dark;
			colorTable.Slider.TrackPart.MouseOver.SliderLabelColor = dark;
			colorTable.Slider.TrackPart.MouseOver.LabelColor = dark;
			colorTable.Slider.TrackPart.MouseOver.PartForeColor = dark;
			colorTable.Slider.TrackPart.MouseOver.PartBackground = new GradientColorTable(dark);
			colorTable.Slider.TrackPart.MouseOver.PartBorderColor = dark;
			colorTable.Slider.TrackPart.MouseOver.PartForeLightColor = dark;
			colorTable.Slider.Default.PartForeColor = color4;
			colorTable.Slider.MouseOver.PartForeColor = dark;
			// Replaces the shared table's whole check box and combo box tables with the custom
			// ones built above.
			colorTable.CheckBoxItem = this.srCustomColorTable.CheckBoxItem;
			colorTable.ComboBox = this.srCustomColorTable.ComboBox;
			// Scroll bars are refreshed last, after every colour for this mode has been set.
			MinimalHelper.Instance.UpdateScrollBars();
		}

		/// <summary>
		/// Recursively collects all descendants of item, excluding item itself, deepest levels
		/// first and direct children last. Example: A has children B and D, and B has child C;
		/// GetAllSubItems(B) is [C], so GetAllSubItems(A) is [C] followed by [B, D], giving [C, B,
		/// D]. An item with no sub items yields an empty sequence. The LINQ chain is lazy, so the
		/// tree is read when the result is enumerated.
		/// </summary>
		private IEnumerable<BaseItem> GetAllSubItems(BaseItem item)
		{
			IEnumerable<BaseItem> first = item.SubItems.Cast<BaseItem>();
			return first.SelectMany(delegate(BaseItem i)
			{
				return this.GetAllSubItems(i);
			}).Concat(first);
		}

		/// <summary>
		/// Registers a temporary command bound to Ctrl+Shift+Space whose handler toggles the
		/// floating tool options bar; the bar itself is not created here.
		/// </summary>
		public void SetupCockpit()
		{
			UICommand uICommand = UICommandHelper.CreateTemporaryCommand("ShowFloatingOptions", "Show Floating Options", null, null, null);
			uICommand.Shortcuts.Add(Keys.Space | (Keys.Control | Keys.Shift));
			UICommandHelper.SetCommandHandlers(uICommand, new UICommandEventHandler(this.ShowFloatingOptions_Execute), null, true);
		}

		/// <summary>
		/// Builds a dock bar with every docking target and floating maximise turned off, so it can
		/// only float. The 250 by 250 bar is placed relative to the form's right and bottom edges:
		/// for Right 1600 and Bottom 900 it sits at (1325, 550) and reaches (1575, 800), leaving 25
		/// pixels to the right and 100 below. It starts hidden.
		/// </summary>
		private void CreateFloatingOptionDockBar()
		{
			this.floatingToolOptionsBar = MainFormManager.DockingManager.CreateDockingBar("toolOptionsSideBar", Resources.DockingBarToolOptionsTitle, eLayoutType.DockContainer, eDockSide.None);
			this.floatingToolOptionsBar.CanDockTop = false;
			this.floatingToolOptionsBar.CanDockBottom = false;
			this.floatingToolOptionsBar.CanDockLeft = false;
			this.floatingToolOptionsBar.CanDockRight = false;
			this.floatingToolOptionsBar.CanDockTab = false;
			this.floatingToolOptionsBar.CanDockDocument = false;
			this.floatingToolOptionsBar.CanMaximizeFloating = false;
			this.floatingToolOptionsBar.DockSide = eDockSide.None;
			this.floatingToolOptionsBar.LayoutType = eLayoutType.DockContainer;
			this.floatingToolOptionsBar.BarType = eBarType.DockWindow;
			this.toolOptionsDockItem = new ToolOptionsDockItem();
			this.toolOptionsDockItem.Initialize();
			this.floatingToolOptionsBar.Items.Add(this.toolOptionsDockItem);
			this.floatingToolOptionsBar.Location = new System.Drawing.Point(base.Right - 275, base.Bottom - 350);
			this.floatingToolOptionsBar.Size = new System.Drawing.Size(250, 250);
			this.floatingToolOptionsBar.Visible = false;
		}

		/// <summary>
		/// The bar is created on the first call only, tracked by floatingToolOptionsBarInitialized.
		/// Because creation leaves it hidden, the toggle on the first press makes it visible; each
		/// later press flips its visibility.
		/// </summary>
		private void ShowFloatingOptions_Execute(object sender, UICommandEventArgs e)
		{
			if (!this.floatingToolOptionsBarInitialized)
			{
				this.CreateFloatingOptionDockBar();
				this.floatingToolOptionsBarInitialized = true;
			}
			this.floatingToolOptionsBar.Visible = !this.floatingToolOptionsBar.Visible;
		}

		private void SetupMinimalWindow()
		{
			// Collapses the ribbon so only its tab strip shows.
			this.ribbonControl1.Expanded = false;
		}

		private void SetupMinimalFileButton()
		{
			Office2007ColorTable colorTable = ((Office2007Renderer)GlobalManager.Renderer).ColorTable;
		}

		/// <summary>
		/// Styles each visible bar docked as a document. A break ends the whole loop, not just the
		/// current bar: when the renderer is not an Office2007Renderer, a bar has no tab control,
		/// or the color table or tab scheme is null, the remaining bars are left unstyled, though
		/// the current bar has already received its back colour.
		/// </summary>
		private void SetupMinimalDocumentTabs()
		{
			IEnumerator enumerator = DotNetBarManager.Bars.GetEnumerator();
			{
				while (enumerator.MoveNext())
				{
					Bar bar = (Bar)enumerator.Current;
					if (bar.DockSide == eDockSide.Document && bar.Visible)
					{
						bar.BackColor = MinimalColors.DocumentWindowBorder;
						Office2007Renderer office2007Renderer = GlobalManager.Renderer as Office2007Renderer;
						if (office2007Renderer == null)
						{
							break;
						}
						TabStrip dockTabControl = bar.DockTabControl;
						if (dockTabControl == null)
						{
							break;
						}
						if (MinimalHelper.Instance.IsMinimalSr)
						{
							// In IsMinimalSr mode the document tabs are hidden rather than
							// restyled.
							bar.DockTabVisible = false;
						}
						else
						{
							dockTabControl.Style = eTabStripStyle.Metro;
							if (office2007Renderer.ColorTable == null)
							{
								break;
							}
							TabColorScheme colorScheme = dockTabControl.ColorScheme;
							if (colorScheme == null)
							{
								break;
							}
							colorScheme.TabBackground = System.Drawing.Color.Black;
							colorScheme.TabItemBackground = System.Drawing.Color.Black;
							colorScheme.TabItemBorder = MinimalColors.DocumentTabBorder;
							colorScheme.TabItemBorderDark = MinimalColors.DocumentTabBorderDark;
							colorScheme.TabItemBorderLight = MinimalColors.DocumentTabBorderLight;
							colorScheme.TabItemBackground = MinimalColors.DocumentTabBackground;
							colorScheme.TabItemBackground2 = MinimalColors.DocumentTabBackground2;
							// Each blend is cleared before stops are added, so repeated calls do
							// not pile up stops; the two transparent stops at 0 and 1 give
							// unselected tabs no gradient.
							colorScheme.TabItemBackgroundColorBlend.Clear();
							colorScheme.TabItemBackgroundGradientAngle = 90;
							colorScheme.TabItemBackgroundColorBlend.Add(new BackgroundColorBlend(System.Drawing.Color.Transparent, 0f));
							colorScheme.TabItemBackgroundColorBlend.Add(new BackgroundColorBlend(System.Drawing.Color.Transparent, 1f));
							colorScheme.TabItemText = MinimalColors.DocumentTabText;
							colorScheme.TabItemSelectedBorder = MinimalColors.DocumentTabSelectedBorder;
							colorScheme.TabItemSelectedBorderDark = MinimalColors.DocumentTabSelectedBorderDark;
							colorScheme.TabItemSelectedBorderLight = MinimalColors.DocumentTabSelectedBorderLight;
							colorScheme.TabItemSelectedText = MinimalColors.DocumentTabSelectedText;
							colorScheme.TabItemSelectedBackgroundColorBlend.Clear();
							colorScheme.TabItemSelectedBackgroundGradientAngle = 90;
							// Selected tabs run vertically (angle 90) from a dark edge through a
							// lighter middle at 0.5 and back to dark: RGB 30, then 50, then 30.
							colorScheme.TabItemSelectedBackgroundColorBlend.Add(new BackgroundColorBlend(System.Drawing.Color.FromArgb(30, 30, 30), 0f));
							colorScheme.TabItemSelectedBackgroundColorBlend.Add(new BackgroundColorBlend(System.Drawing.Color.FromArgb(50, 50, 50), 0.5f));
							colorScheme.TabItemSelectedBackgroundColorBlend.Add(new BackgroundColorBlend(System.Drawing.Color.FromArgb(30, 30, 30), 1f));
							colorScheme.TabItemHotBackground = System.Drawing.Color.Black;
							colorScheme.TabItemHotBorder = MinimalColors.DocumentTabHotBorder;
							colorScheme.TabItemHotBorderDark = MinimalColors.DocumentTabHotBorderDark;
							colorScheme.TabItemHotBorderLight = MinimalColors.DocumentTabHotBorderLight;
							colorScheme.TabItemHotBackgroundColorBlend.Clear();
							colorScheme.TabItemHotBackgroundGradientAngle = 90;
							// Hot tabs use the same three-stop shape with a darker range: RGB 10,
							// then 40, then 10.
							colorScheme.TabItemHotBackgroundColorBlend.Add(new BackgroundColorBlend(System.Drawing.Color.FromArgb(10, 10, 10), 0f));
							colorScheme.TabItemHotBackgroundColorBlend.Add(new BackgroundColorBlend(System.Drawing.Color.FromArgb(40, 40, 40), 0.5f));
							colorScheme.TabItemHotBackgroundColorBlend.Add(new BackgroundColorBlend(System.Drawing.Color.FromArgb(10, 10, 10), 1f));
							colorScheme.TabItemHotText = MinimalColors.DocumentTabHotText;
						}
					}
				}
			}
		}

		/// <summary>
		/// Hides top-level ribbon tabs; it never shows any. With SpecialResultsTab set, only a tab
		/// whose command name is in rejectedNames is hidden. Otherwise rejectedNames2 is an allow
		/// list: every tab whose command name is not one of its four names is hidden, so a tab
		/// whose command is "ViewRibbonTab" stays and any other name goes.
		/// </summary>
		private void HideRibbonTabs()
		{
			ICollection<string> rejectedNames = null;
			ICollection<string> rejectedNames2;
			if (IncubatorOptions.SpecialResultsTab)
			{
				rejectedNames2 = null;
				rejectedNames = new string[]
				{
					"KeyShotRibbonTab"
				};
			}
			else
			{
				rejectedNames2 = new string[]
				{
					"DesignRibbonTab",
					"InsertRibbonTab",
					"ViewRibbonTab",
					"AdditiveMfgRibbonTab"
				};
			}
			IEnumerator enumerator = RibbonManager.Instance.RibbonControl.Items.GetEnumerator();
			{
				while (enumerator.MoveNext())
				{
					RibbonTabItem ribbonTabItem = enumerator.Current as RibbonTabItem;
					// Tabs that belong to a group are skipped, as are tabs with no registered
					// command (EmptyCommand).
					if (ribbonTabItem != null && ribbonTabItem.Group == null)
					{
						UICommand uICommand = UICommandManager.Instance.GetUICommand(ribbonTabItem);
						if (uICommand != UICommandCollection.EmptyCommand && ((rejectedNames2 != null && !rejectedNames2.Contains(uICommand.CommandName)) || (rejectedNames != null && rejectedNames.Contains(uICommand.CommandName))))
						{
							RibbonManager.Instance.SetRibbonTabVisibility(uICommand, false, false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Shows or hides the file button, four named commands and a fixed set of ribbon tabs
		/// together. The tab set depends on SpecialResultsTab: with it, SpecialResultsRibbonTab is
		/// used in place of InsertRibbonTab. Commands or tabs that resolve to EmptyCommand are
		/// skipped.
		/// </summary>
		private void ShowAllRibbonTabs(bool show)
		{
			string[] commandNames = new string[]
			{
				"ApplicationMenu",
				"ShowDebugMenu",
				"Help",
				"RibbonMinimizeExpand"
			};
			this.fileButtonItem.Visible = show;
			for (int i = 0; i < commandNames.Length; i++)
			{
				string commandName = commandNames[i];
				UICommand uICommand = UICommandManager.Instance.GetUICommand(commandName);
				if (uICommand != UICommandCollection.EmptyCommand)
				{
					uICommand.Visible = show;
				}
			}
			ICollection<string> collection;
			if (IncubatorOptions.SpecialResultsTab)
			{
				collection = new string[]
				{
					"DesignRibbonTab",
					"ViewRibbonTab",
					"SpecialResultsRibbonTab",
					"AdditiveMfgRibbonTab"
				};
			}
			else
			{
				collection = new string[]
				{
					"DesignRibbonTab",
					"InsertRibbonTab",
					"ViewRibbonTab",
					"AdditiveMfgRibbonTab"
				};
			}
			IEnumerator enumerator = RibbonManager.Instance.RibbonControl.Items.GetEnumerator();
			{
				while (enumerator.MoveNext())
				{
					RibbonTabItem ribbonTabItem = enumerator.Current as RibbonTabItem;
					if (ribbonTabItem != null && ribbonTabItem.Group == null)
					{
						UICommand uICommand2 = UICommandManager.Instance.GetUICommand(ribbonTabItem);
						if (uICommand2 != UICommandCollection.EmptyCommand && collection.Contains(uICommand2.CommandName))
						{
							RibbonManager.Instance.SetRibbonTabVisibility(uICommand2, show, false);
						}
					}
				}
			}
			// The AdditiveMfgRibbonTab entry is removed first so the Add below never meets an
			// existing key; after showing there is no entry, and after hiding it holds "False".
			if (UserSettings.Default.CustomizedRibbonTabs.Keys.Contains("AdditiveMfgRibbonTab"))
			{
				UserSettings.Default.CustomizedRibbonTabs.Remove("AdditiveMfgRibbonTab");
			}
			if (!show)
			{
				UserSettings.Default.CustomizedRibbonTabs.Add("AdditiveMfgRibbonTab", "False");
			}
			// Layout is recalculated once after all visibility changes, then each interaction
			// window's scenes are cleared.
			this.ribbonControl1.RecalcLayout();
			foreach (OblaLio.UserInterface.IInteractionWindow item in InteractionWindows)
			{
				item.UpdateScenes(OblaLio.UserInterface.UpdateSceneType.Clear, false, false);
			}
		}

		/// <summary>
		/// Runs only in IsMinimalSr mode: changes user settings for guide positions and the welcome
		/// screen, trims the ribbon, builds toolbars and the legend, re-parents the welcome overlay
		/// onto the dock site when it exists, and resets the section dialog of the active window,
		/// if any.
		/// </summary>
		private void SetupSpecialResultsUI()
		{
			if (!MinimalHelper.Instance.IsMinimalSr)
			{
				return;
			}
			UserSettings.Default.ToolGuidePosition = ToolGuidePosition.LowerLeftCorner;
			UserSettings.Default.GridGuidePosition = GridGuidePosition.LowerRightCorner;
			UserSettings.Default.ShowWelcomeScreen = false;
			this.UpdateSpecialResultsDetailRibbon();
			this.windowRibbonBar.Visible = false;
			this.InitializeSrToolBars();
			this.ViewModels.SpecialResults.Legend.Initialize();
			this.SetupWelcomeScreenCommands();
			if (this.Views.SrWelcomeOverlay != null)
			{
				this.Views.SrWelcomeOverlay.Parent = this.DockSite;
			}
			OblaLio.UserInterface.IInteractionWindow activeWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
			if (activeWindow != null && activeWindow.SectionDialog != null)
			{
				activeWindow.SectionDialog.ResetLocation(true);
			}
		}

		/// <summary>
		/// Turns the note leader button into a large image-over-text button and hides every sibling
		/// container in annotationSecondaryContainer except the one holding that button. If the
		/// button's parent is not an ItemContainer, itemContainer is null and every sub container
		/// is hidden.
		/// </summary>
		private void UpdateSpecialResultsDetailRibbon()
		{
			commandContainer.toplevelNoteLeaderCommand.Image = ImageResources.NoteLeader32;
			this.LightenDarkImages();
			this.noteLeaderButtonItem.ButtonStyle = eButtonStyle.ImageAndText;
			this.noteLeaderButtonItem.ImagePosition = eImagePosition.Top;
			this.noteLeaderButtonItem.BeginGroup = false;
			ItemContainer itemContainer = this.noteLeaderButtonItem.Parent as ItemContainer;
			this.annotationSecondaryContainer.VerticalItemAlignment = eVerticalItemsAlignment.Top;
			this.annotationSecondaryContainer.ItemSpacing = 0;
			foreach (ItemContainer itemContainer2 in this.annotationSecondaryContainer.SubItems)
			{
				if (itemContainer2 != itemContainer)
				{
					itemContainer2.Visible = false;
				}
			}
			// The font combo box keeps its own item colours when ComboBoxItemTextColorTable is
			// null.
			Office2007ButtonItemColorTable comboBoxItemTextColorTable = this.ComboBoxItemTextColorTable;
			if (comboBoxItemTextColorTable != null)
			{
				this.fontComboBoxItem.ComboBoxEx.ComboItemColors = comboBoxItemTextColorTable;
			}
			BaseItem[] array = new BaseItem[]
			{
				this.spacer2ButtonItem,
				this.spacerLabelItem
			};
			for (int i = 0; i < array.Length; i++)
			{
				BaseItem baseItem = array[i];
				baseItem.Visible = false;
			}
			// Also hides the annotate bar's dialog launcher and renames the sheet setup group to
			// Resources.Scale.
			this.annotateRibbonBar.DialogLauncherVisible = false;
			commandContainer.sheetSetupRibbonGroupCommand.Text = Resources.Scale;
		}

		/// <summary>
		/// Event handler that does nothing unless the Minimal view model exists and is visible;
		/// tool guides are updated before the mini toolbar.
		/// </summary>
		private void UpdateHud(object sender, EventArgs e)
		{
			if (this.ViewModels.Minimal == null)
			{
				return;
			}
			if (!this.ViewModels.Minimal.Visible)
			{
				return;
			}
			this.HudUpdateToolguides();
			this.HudUpdateMiniToolbar();
		}
	}
}
