/*
 * Provides a base for annotation editing tools, plus the static handlers behind the ribbon and
 * mini-toolbar font, paragraph, spacing and offset commands. Most commands pair an Execute handler
 * with an Update handler. The Execute handler parses a control's text or the command name and
 * forwards the value to an OblaLio.Commands setter. The Update handler reads the selection's
 * merged properties and sets the control's Enabled, Checked or Text. Merged properties come from
 * the active edit tool's interaction handler when one is active, and otherwise from
 * TryGetSelectionFontProperties or TryGetSelectionParagraphProperties, which keep a value only
 * where all selected items agree. Static caches are cleared on window changes, selection changes
 * and at the start of each UICommandManager update pass, and a DisabledFontCommands scope makes
 * many handlers return early.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Fonts;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// The instance side owns an interaction handler, enables it together with the tool, and
	/// registers the tool as a selection post filter while enabled. Clipboard calls and the
	/// Selection* properties are delegated to that handler, and each Selection* setter sends its
	/// value to the matching OblaLio.Commands setter.
	/// </summary>
	abstract class AnnotationsEditTool : DynamicDatumTool, ICustomCursor, ICustomClipboard, IMessageFilter, IAnnotationsEditTool, IAnnotationsTool, IMiniToolbar, ISelectionPostFilter
	{
		#region Fields

		/// <summary>
		/// Supplied by the derived tool through the constructor. CancelInteraction tolerates null,
		/// but the clipboard members and the Selection* getters dereference it directly, so they
		/// need a handler.
		/// </summary>
		AnnotationsEditInteractionHandler handler;

		/// <summary>
		/// Starts false in the constructor and is read and written only through
		/// AllowActiveViewPreselection.
		/// </summary>
		bool activeViewPreselectionAllowed;

		/// <summary>
		/// Nesting counter: each DisabledFontCommands instance raises it by one and lowers it by
		/// one on dispose, never going below zero. For example, two nested scopes give 2, and after
		/// the inner one is disposed it is 1, so FontCommandsDisabled is still true.
		/// </summary>
		static int fontCommandsDisabled;

		#region Related to the Font group Commands

		/// <summary>
		/// The one window whose SelectionChanged event is subscribed;
		/// InteractionWindow_ActiveWindowChanged moves the subscription so at most one window is
		/// hooked by this class.
		/// </summary>
		static IInteractionWindow activeWindow = null;
		/// <summary>
		/// Lazily built set of the annotations selected in the active window, with implicit
		/// evaluations replaced by their parent annotation. Null means "rebuild on next read";
		/// SelectionChanged and window changes reset it.
		/// </summary>
		static HashSet<IEvaluation> selectedAnnoationsInActiveWindow = null;

		/// <summary>
		/// Font name taken from the dropdown's selected item by FontComboBoxDropDownChange.
		/// FontCommandExecute consumes it and empties it, and the Enter key path also empties it.
		/// </summary>
		static string selectedFontFace = string.Empty;
		/// <summary>
		/// Mirrors whether a font dropdown list is open; while true FontCommandUpdate leaves the
		/// combo's text and selection alone so an open list is not rewritten under the user.
		/// </summary>
		static bool fontComboBoxDropDownExpanded = false;
		/// <summary>
		/// Set when a font combo loses focus; FontCommandExecute applies selectedFontFace only
		/// while this is true, then resets it.
		/// </summary>
		static bool processFontCommand = false;

		/// <summary>
		/// True only while the default size list is being assigned as DataSource;
		/// FontSizeCommandExecute ignores any call arriving in that window.
		/// </summary>
		static bool fontSizeCommandComponentAddingInProgress = false;

		/// <summary>
		/// Same guard as the font size flag, for FontWidthFactorCommandExecute while the width
		/// factor list is assigned.
		/// </summary>
		static bool widthFactorCommandComponentAddingInProgress = false;

		/// <summary>
		/// Tracks update passes while a width factor list is open: 0 means closed, 1 means the
		/// first pass after opening, and 2 means any later pass.
		/// </summary>
		static int updateWhileDroppedDown = 0;

		/// <summary>
		/// Text of the custom vertical offset box, captured by VerticalTextOffsetCommandUpdate
		/// while the box has focus and consumed (then emptied) by the VerticalTextOffsetCustom case
		/// of VerticalTextOffsetCommandExecute.
		/// </summary>
		static string userValueString = string.Empty;
		#endregion

		#region Content related to the _BeginUpdate callback (in place to update the cached objects used through the Font commands group)
		/// <summary>
		/// Merged font properties of the current selection; null means they must be recomputed. The
		/// value is kept only until the next BeginUpdate pass.
		/// </summary>
		static IFontProperties allSelectedNotesFontProperties = null;
		/// <summary>
		/// Result of the last computation, returned together with the cached object on a cache hit.
		/// </summary>
		static bool allSelectedNotesFontPropertiesNotEmpty = false;

		/// <summary>
		/// Paragraph counterpart of the font cache, with the same null-means-recompute rule and the
		/// same reset point.
		/// </summary>
		static IParagraphProperties allSelectedNotesParagraphProperties = null;
		static bool allSelectedNotesParagraphPropertiesNotEmpty = false;
		#endregion

		#region Constants related to Character spacing
		// Some constants: Units are in meters (no scale factor)
		// **************************
		// * VeryTight (-0.2)       *
		// * Tight (-0.1)           *
		// * Normal (0)             *
		// * Loose (0.2)            *
		// * VeryLoose (0.4)        *
		// **************************
		const double veryTightCharacterSpacing = -0.2;
		/// <summary>
		/// CharacterSpacingCommandUpdate compares the selection's spacing to these constants with
		/// exact equality, so a preset shows as checked only when the stored value equals the
		/// constant exactly.
		/// </summary>
		const double tightCharacterSpacing = -0.1;
		const double normalCharacterSpacing = 0.0;
		const double looseCharacterSpacing = 0.2;
		const double veryLooseCharacterSpacing = 0.4;
		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// Runs once, the first time the type is used, and hooks the static handlers that keep the
		/// caches below in step with UI update passes and the active window.
		/// </summary>
		static AnnotationsEditTool()
		{
			UICommandManager.Instance.BeginUpdate += new EventHandler(UICommandManager_BeginUpdate);

			InteractionWindow.ActiveWindowChanged += new EventHandler<ActiveWindowChangedEventArgs>(InteractionWindow_ActiveWindowChanged);
		}

		/// <summary>
		/// Called when the _BeginUpdate starts an update pass of the UI commands, we reset the local cache 
		/// (to improve performance)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		static private void UICommandManager_BeginUpdate(Object sender, EventArgs e)
		{
			// Reset the cache for Font commands group objects
			allSelectedNotesFontProperties = null;
			// After this reset, the first TryGet call in a pass recomputes from the selection, and
			// every later Update handler in the same pass reuses that result.
			allSelectedNotesFontPropertiesNotEmpty = false;

			allSelectedNotesParagraphProperties = null;
			allSelectedNotesParagraphPropertiesNotEmpty = false;
		}

		/// <summary>
		/// On a real window change this drops the annotation set, unhooks SelectionChanged from the
		/// previous window, and hooks the new active window, so the next TryGet rebuilds from the
		/// new selection.
		/// </summary>
		static private void InteractionWindow_ActiveWindowChanged(Object sender, ActiveWindowChangedEventArgs e)
		{
			if (e.WindowChanged)
			{
				selectedAnnoationsInActiveWindow = null;

				// A disposed window is not unhooked; only a live one has the handler removed.
				if ((activeWindow != null) && !activeWindow.IsDisposed)
				{
					activeWindow.SelectionChanged -= SelectionChanged;
				}
				activeWindow = null;

				IInteractionWindow curActiveWindow = InteractionWindow.ActiveWindow;
				// A disposed new active window is treated the same as having no active window.
				if ((curActiveWindow != null) && !curActiveWindow.IsDisposed)
				{
					activeWindow = curActiveWindow;
				}

				if (activeWindow != null)
				{
					activeWindow.SelectionChanged += new SelectionEventHandler(SelectionChanged);
				}
			}
		}

		/// <summary>
		/// Only the annotation set is invalidated here; the merged property caches are cleared
		/// separately at the next BeginUpdate.
		/// </summary>
		static private void SelectionChanged(Object sender, SelectionEventArgs e)
		{
			selectedAnnoationsInActiveWindow = null;
		}

		/// <summary>
		/// Preselection of the active view starts disallowed; derived tools or callers switch it on
		/// through AllowActiveViewPreselection.
		/// </summary>
		protected AnnotationsEditTool(IInteractionWindow interactionWindow, AnnotationsEditInteractionHandler handler)
			: base(interactionWindow)
		{
			this.handler = handler;
			activeViewPreselectionAllowed = false;
		}
		#endregion

		#region Properties

		/// <summary>
		/// The setter returns early on an unchanged value, so the handler enable call and the
		/// filter push or pop run once per real transition.
		/// </summary>
		public override bool IsEnabled
		{
			get { return base.IsEnabled; }
			set
			{
				if (value == IsEnabled)
				{
					return;
				}
				base.IsEnabled = value;

				// The handler is switched after the base state, so it follows the tool's enabled
				// state.
				base.EnableHandler(this.handler, value);

				if (value)
				{
					// The post filter is pushed or popped only when both an active window and this
					// tool's window exist.
					if ((InteractionWindow.ActiveWindow != null) && (base.Window != null))
					{
						base.Window.PushSelectionPostFilter(this);
					}
				}
				else
				{
					if ((InteractionWindow.ActiveWindow != null) && (base.Window != null))
					{
						base.Window.PopSelectionPostFilter(this);
					}
				}
			}
		}

		#endregion

		#region Interaction callbacks

		/// <summary>
		/// Returns false when there is no handler; otherwise returns whatever ProcessEscape
		/// reports.
		/// </summary>
		public override bool CancelInteraction()
		{
			return (this.handler != null) && this.handler.ProcessEscape();
		}

		/// <summary>
		/// Every datum gets the same default annotation plane name, whatever datum is passed.
		/// </summary>
		protected override string GenerateOptionalDatumName(IDatum datum)
		{
			return Annotations.AnnotationHelper.AnnotationPlaneDefaultName;
		}
		#endregion

		#region Overridden code

		#region IAnnotationTool
		/// <summary>
		/// IAnnotationTool.InteractionHandler
		/// </summary>
		public IAnnotationsEditInteractionHandler InteractionHandler
		{
			get { return handler; }
		}


		/// <summary>
		/// Font name to set. Empty string if a font is not set.
		/// SelectionFontFace property is used by FontComboboxBase.
		/// </summary>
		public string SelectionFontFace
		{
			// A null FontName, which the merge uses for mixed or unset fonts, is reported as an
			// empty string.
			get
			{
				IFontProperties fontProps = InteractionHandler.SelectionFontProperties;
				if (fontProps.FontName == null)
				{
					return string.Empty;
				}
				return fontProps.FontName;
			}
			set
			{
				OblaLio.Commands.SetFontFaceCommand.Execute(value);
			}
		}

		public double SelectionFontSizeInPoints
		{
			// Returns -1 when the selection has no single size; otherwise the stored size is
			// converted from meters to points.
			get
			{
				IFontProperties fontProps = InteractionHandler.SelectionFontProperties;
				if (fontProps.FontSize == null)
				{
					return -1;
				}
				return TextRunProperties.ConvertMetersToPoints((double)fontProps.FontSize);
			}
			set
			{
				OblaLio.Commands.SetFontSizeCommand.Execute(TextRunProperties.ConvertPointsToMeters(value));
			}
		}

		public double SelectionFontWidthFactor
		{
			// Falls back to 1.0 when the width factor is mixed or unset, unlike
			// GetSelectionWidthFactor below, which reports -1 for a mixed value.
			get
			{
				IFontProperties fontProps = InteractionHandler.SelectionFontProperties;
				if (fontProps.WidthFactor == null)
				{
					return 1.0;
				}
				return (double)fontProps.WidthFactor;
			}
			set
			{
				OblaLio.Commands.SetFontWidthFactorCommand.Execute(value);
			}
		}

		public bool SelectionBold
		{
			// A null Bold, meaning mixed or unset, reads as false. The Italic, Underline and
			// Strikethrough properties below follow the same pattern.
			get
			{
				IFontProperties fontProperties = InteractionHandler.SelectionFontProperties;
				if (fontProperties.Bold == null)
				{
					return false;
				}
				return (bool)fontProperties.Bold;
			}
			set
			{
				OblaLio.Commands.SetFontBoldCommand.Execute(value);
			}
		}

		public bool SelectionItalic
		{
			get
			{
				IFontProperties fontProperties = InteractionHandler.SelectionFontProperties;
				if (fontProperties.Italic == null)
				{
					return false;
				}
				return (bool)fontProperties.Italic;
			}
			set
			{
				OblaLio.Commands.SetFontItalicCommand.Execute(value);
			}
		}

		public bool SelectionUnderline
		{
			get
			{
				IFontProperties fontProperties = InteractionHandler.SelectionFontProperties;
				if (fontProperties.Underline == null)
				{
					return false;
				}
				return (bool)fontProperties.Underline;
			}
			set
			{
				OblaLio.Commands.SetFontUnderlineCommand.Execute(value);
			}
		}

		public bool SelectionStrikethrough
		{
			get
			{
				IFontProperties fontProperties = InteractionHandler.SelectionFontProperties;
				if (fontProperties.Strikethrough == null)
				{
					return false;
				}
				return (bool)fontProperties.Strikethrough;
			}
			set
			{
				OblaLio.Commands.SetFontStrikethroughCommand.Execute(value);
			}
		}

		public TextAlignType? SelectionHorizontalAlignment
		{
			// Null means the selected paragraphs disagree on alignment; the setter ignores null so
			// nothing is applied.
			get
			{
				return InteractionHandler.SelectionParagraphProperties.TextAlign;
			}
			set
			{
				if (value != null)
				{
					OblaLio.Commands.SetHorizontalAlignmentCommand.Execute((TextAlignType)value);
				}
			}
		}

		public bool? SelectionTextDirectionRightToLeft
		{
			// Null means mixed direction; assigning null does nothing.
			get
			{
				return InteractionHandler.SelectionParagraphProperties.RightToLeft;
			}
			set
			{
				if (value != null)
				{
					OblaLio.Commands.SetTextDirectionCommand.Execute((bool)value);
				}
			}
		}

		/// <summary>
		/// IAnnotationTool.AllowActiveViewPreselection
		/// </summary>
		public bool AllowActiveViewPreselection
		{
			get { return activeViewPreselectionAllowed; }
			set { activeViewPreselectionAllowed = value; }
		}
		#endregion

		#region ICustomClipboard Members

		bool ICustomClipboard.HasSelection
		{
			// The five clipboard members forward directly to the handler.
			get { return this.handler.HasSelection; }
		}

		bool ICustomClipboard.HasClipboard
		{
			get { return this.handler.HasClipboard; }
		}

		void ICustomClipboard.CopyToClipboard()
		{
			this.handler.CopyToClipboard();
		}

		void ICustomClipboard.CutToClipboard()
		{
			this.handler.CutToClipboard();
		}

		void ICustomClipboard.PasteFromClipboard()
		{
			this.handler.PasteFromClipboard();
		}
		#endregion

		#region Font group static properties

		public static bool FontCommandsDisabled
		{
			// True while at least one DisabledFontCommands scope is open.
			get { return fontCommandsDisabled > 0; }
		}

		// Overridable
		public virtual bool FontCommandsUIDisabled
		{
			// When an override returns true, the Update handlers disable their command instead of
			// refreshing it.
			get { return false; }
		}

		// Overridable
		public virtual bool UseDefaultParagraphProperties
		{
			// With the default true, the Update handlers show the application default text and
			// paragraph properties instead of the edit tool's selection; a tool must override this
			// to false to show its selection.
			get { return true; }
		}
		#endregion

		#endregion

		#region Public code

		#region IAnnotationTool
		/// <summary>
		/// IAnnotationTool.SelectAll
		/// </summary>
		/// <param name="window">IInteractionWindow</param>
		/// <param name="context">IInteractionContext</param>
		/// <param name="selection">ICollection<IEvaluation></param>
		public virtual void SelectAll(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> selection)
		{
		}
		#endregion

		#region Font commands group -- Static public methods

		/// <summary>
		/// Applies a font picked from a dropdown. The name waits in selectedFontFace until a
		/// lost-focus event sets processFontCommand, and it is applied once, then both are reset.
		/// Typed names pressed with Enter go through FontKeyPressEventHandler instead.
		/// </summary>
		public static void FontCommandExecute(object sender, UICommandEventArgs eventArgs, IInteractionWindow interactionWindow)
		{
			if (FontCommandsDisabled)
			{
				return;
			}

			UICommand command = sender as UICommand;
			ComboBoxItem fontComboBox;

			// In embedded, non-Disco mode the name is read from the combo control's current text;
			// the component is cast and used without a null check on this path.
			if (ApplicationHelper.Instance.IsEmbedded && !ApplicationHelper.Instance.IsDisco)
			{
				// This code path happens when an EMBEDDED app is using a popup list from the Font combobox group.
				fontComboBox = eventArgs.Component as ComboBoxItem;
				selectedFontFace = (fontComboBox.ComboBoxEx as Control).Text;
			}
			else
			{
				// This code path happens when an ELECTRON app is using a popup list from the Font combobox group. 
				// Non _MiniToolbar_ font combobox is used when some action is done on the ribbon.
				// OR
				// This code path happens when an EMBEDDED app is using a non popup list from the Font combobox group.
				fontComboBox = eventArgs.Component as ComboBoxItem;
			}

			if (command != null && fontComboBox != null)
			{
				if (!command.Enabled)
				{
					return;
				}

				// Both a prior lost focus and a captured name are needed. For example, opening and
				// closing the list without picking leaves selectedFontFace empty, so nothing is
				// applied.
				if (processFontCommand && !string.IsNullOrEmpty(selectedFontFace))
				{
					OblaLio.Commands.SetFontFaceCommand.Execute(selectedFontFace);

					// Empty out the selectedFontFace because the item has been used already
					selectedFontFace = string.Empty;
					processFontCommand = false;
				}
			}
		}

		/// <summary>
		/// Brings every live font combo of the command in line with the selection's font name and
		/// sets the command's enabled state.
		/// </summary>
		public static void FontCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
		{
			UICommand command = sender as UICommand;
			if (interactionWindow == null)
			{
				// Without a window the command is disabled and no combo is touched.
				command.Enabled = false;
				return;
			}

			// While disabled, the controls keep whatever state they already show.
			if (FontCommandsDisabled)
			{
				return;
			}

			IAnnotationsEditTool annotationsEditTool = interactionWindow.ActiveTool as IAnnotationsEditTool;

			if (annotationsEditTool != null && annotationsEditTool.FontCommandsUIDisabled)
			{
				command.Enabled = false;
				return;
			}

			if (command != null)
			{
				string fontName;
				bool enableCommand = true;
				foreach (var component in command.Components)
				{
					ComboBoxItem fontComboBox = component as ComboBoxItem;

					if (fontComboBox != null && !fontComboBox.ComboBoxEx.IsDisposed)
					{
						// With no edit tool active, the name comes from the merged selection, and
						// the command is enabled according to IsEnabledBasedOnSelection.
						if (annotationsEditTool == null)
						{
							IFontProperties textRunProperties;
							if (TryGetSelectionFontProperties(interactionWindow, out textRunProperties))
							{
								fontName = textRunProperties.FontName ?? string.Empty;
							}
							else
							{
								// Used when no selected item yields font properties.
								fontName = TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontName;
							}

							enableCommand = IsEnabledBasedOnSelection(interactionWindow.RootContext.Selection);
						}
						else
						{
							// With an edit tool active, enableCommand stays true, and the name
							// comes from defaults or from the tool's selection depending on
							// UseDefaultParagraphProperties.
							if (annotationsEditTool.UseDefaultParagraphProperties)
							{
								fontName = TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontName;
							}
							else
							{
								fontName = annotationsEditTool.SelectionFontFace;
							}
						}

						// An open list is not rewritten, so the item under the cursor stays
						// selected.
						if (!fontComboBoxDropDownExpanded)
						{
							if (string.IsNullOrEmpty(fontName))
							{
								// An empty name, as for mixed fonts, clears the selection and
								// shows no font.
								fontComboBox.SelectedIndex = -1;
							}
							else
							{
								if (fontComboBox.SelectedIndex == -1)
								{
									fontComboBox.Text = fontName;
								}
								else
								{
									// Text is assigned only when it differs, so an unchanged name
									// is not written again on every pass.
									if (fontComboBox.Text != fontName)
									{
										fontComboBox.Text = fontName;
									}
								}
							}
						}

						// Enabled is assigned only on change.
						if (command.Enabled != enableCommand)
						{
							command.Enabled = enableCommand;
						}
					}
				}
			}
		}

		/// <summary>
		/// Prepares a newly added font combo: appends the PostScript and stroke fonts, hooks the
		/// key, focus and dropdown events, and arranges their removal when the control is disposed.
		/// </summary>
		public static void FontCommandComponentAdded(object sender, UICommandEventArgs e, IInteractionWindow interactionWindow)
		{
			ComboBoxItem fontComboBox = e.Component as ComboBoxItem;
			if (fontComboBox != null)
			{
				// We have to add these separately so they stay at the end of the list
				AddStrokeFonts(fontComboBox.ComboBoxEx);

				fontComboBox.ComboBoxEx.KeyPress += FontKeyPressEventHandler;
				fontComboBox.ComboBoxEx.LostFocus += FontLostFocusEventHandler;
				fontComboBox.ComboBoxEx.DropDownChange += FontComboBoxDropDownChange;
				// The anonymous handler unhooks the three events when the control is disposed.
				fontComboBox.ComboBoxEx.Disposed += delegate(object a, EventArgs b)
				{
					fontComboBox.ComboBoxEx.KeyPress -= FontKeyPressEventHandler;
					fontComboBox.ComboBoxEx.LostFocus -= FontLostFocusEventHandler;
					fontComboBox.ComboBoxEx.DropDownChange -= FontComboBoxDropDownChange;
				};

				// If necessary, change the ComboBoxItem color table to use MainForm's TextColorTable property.
				if (GraphicsSceneContext.SpecialResultsActive && !ApplicationHelper.Instance.IsDisco)
				{
					// The color table is replaced only when special results are active outside
					// Disco, and only if MainForm supplies one.
					var overrideColorTable = MainForm.Instance.ComboBoxItemTextColorTable;
					if (overrideColorTable != null)
					{
						fontComboBox.ComboBoxEx.ComboItemColors = overrideColorTable;
					}
				}
			}
		}

		/// <summary>
		/// Enter applies the typed text at once and clears the pending dropdown state. The
		/// lost-focus event that follows sets processFontCommand again, but selectedFontFace is
		/// then empty, so FontCommandExecute does not apply the font a second time.
		/// </summary>
		private static void FontKeyPressEventHandler(Object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				// Text is read through Control; the sender is assumed to be a ComboBoxEx.
				Control comboBoxEx = sender as ComboBoxEx;

				OblaLio.Commands.SetFontFaceCommand.Execute(comboBoxEx.Text);

				// Empty out the selectedFontFace because the textitem has been used already
				selectedFontFace = string.Empty;
				processFontCommand = false;
			}
		}

		private static void FontLostFocusEventHandler(object sender, EventArgs e)
		{
			// Set flag to process the command.
			// This flag helps FontCommandExecute to avoid executing action against _DropDownChange_ event.
			processFontCommand = true;
		}

		/// <summary>
		/// Raised on both opening and closing. Each time it records the selected item's FontName
		/// and the expanded state, so a pick made in the list is ready for FontCommandExecute after
		/// focus leaves.
		/// </summary>
		private static void FontComboBoxDropDownChange(object sender, bool expanded)
		{
			ComboBoxEx fontComboBox = sender as ComboBoxEx;
			if (fontComboBox == null)
			{
				return;
			}

			// With no selected item, as when the name was typed, selectedFontFace keeps its
			// previous value.
			if (fontComboBox.SelectedIndex > -1)
			{
				ComboItem combo = fontComboBox.SelectedItem as ComboItem;
				if (combo != null)
				{
					if (combo.FontName != selectedFontFace)
					{
						selectedFontFace = combo.FontName;
					}
				}
			}

			fontComboBoxDropDownExpanded = expanded;
		}

		/// <summary>
		/// Fills the combo in two groups: PostScript fonts in sorted order, then stroke fonts in
		/// the order FontCache returns them.
		/// </summary>
		public static void AddStrokeFonts(ComboBoxEx comboBoxEx)
		{
			string[] fontNames = FontCache.GetPostScriptFontNames();
			foreach (string fontName in fontNames)
			{
				ComboItem item = new ComboItem(fontName);
				item.FontName = fontName;
				comboBoxEx.Items.Add(item);
			}
			// Switching Sorted on sorts the items already present, and switching it off again lets
			// the stroke fonts added next stay appended after them rather than being sorted in.
			comboBoxEx.Sorted = true;
			comboBoxEx.Sorted = false;

			foreach (string fontName in FontCache.GetStrokeFontNames())
			{
				ComboItem item = new ComboItem(fontName);
				// Stroke entries carry StrokeFontTag and centered text, unlike the PostScript
				// entries above.
				item.Tag = FontCache.StrokeFontTag;
				item.FontName = fontName;
				item.TextAlignment = StringAlignment.Center;
				comboBoxEx.Items.Add(item);
			}
		}

		/// <summary>
		/// Common method used as the handler for all the ComboBox-base elements used from the Font combobox group
		/// </summary>
		public static void FontSizeCommandExecute(string fontSizeText, IInteractionWindow interactionWindow)
		{
			// Parses the text as a number in the document's text height units, converts it to
			// meters and applies it. For example, "3.5 " parses as 3.5 because double.TryParse
			// accepts trailing white space, which matters since FontSizeCommandUpdate writes a
			// trailing space. Unparseable text is ignored.
			if (interactionWindow == null || interactionWindow.Object == null)
			{
				return;
			}

			if (FontCommandsDisabled)
			{
				return;
			}

			TextHeightUnits units = interactionWindow.Object.GetUnits().TextHeightUnits;

			// Empty text, or a call made while the default list is being assigned, is dropped.
			if (!string.IsNullOrEmpty(fontSizeText) && !fontSizeCommandComponentAddingInProgress)
			{
				double fontSize = -1;
				if (double.TryParse(fontSizeText, out fontSize))
				{
					fontSize = TextRunProperties.ConvertTextHeightUnitsToMeters(fontSize, units);

					OblaLio.Commands.SetFontSizeCommand.Execute(fontSize);
				}
			}
		}

		/// <summary>
		/// Common method for the FontSizeCommandComponentAdded and MiniToolbarFontSizeCommandComponentAdded
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public static void FontSizeCommandComponentAdded(object sender, UICommandEventArgs e, IInteractionWindow interactionWindow)
		{
			// Only an empty combo is initialized, so adding the same filled component again does
			// not hook its events twice.
			ComboBoxItem fontSizeComboBox = e.Component as ComboBoxItem;
			if (fontSizeComboBox != null)
			{
				if (fontSizeComboBox.Items.Count == 0)
				{
					fontSizeComboBox.DropDownStyle = ComboBoxStyle.DropDown;

					// A width of 40 is scaled for the current DPI.
					fontSizeComboBox.ComboWidth = ApplicationHelper.Instance.ScaleDpiValue(40);
					// Fill the drop down list on first action injection
					fontSizeCommandComponentAddingInProgress = true;

					// Always show default sizes until we are inside of an _evaluation_
					fontSizeComboBox.ComboBoxEx.DataSource = OblaLio.Annotations.AnnotationHelper.DefaultFontSizes(null);

					// The guard is lowered before the event handlers are attached.
					fontSizeCommandComponentAddingInProgress = false;

					fontSizeComboBox.ComboBoxEx.KeyPress += FontSizeComboBoxKeyPressEventHandler;
					fontSizeComboBox.ComboBoxEx.LostFocus += FontSizeComboBoxLostFocusEventHandler;
					fontSizeComboBox.ComboBoxEx.Disposed += delegate(object a, EventArgs b)
					{
						fontSizeComboBox.ComboBoxEx.KeyPress -= FontSizeComboBoxKeyPressEventHandler;
						fontSizeComboBox.ComboBoxEx.LostFocus -= FontSizeComboBoxLostFocusEventHandler;
					};

					// With no window, the application default paragraph properties take their text
					// height and font from the user's detail settings.
					if (interactionWindow == null)
					{
						// Default the height to the application default
						TextParagraphProperties.ApplicationDefaultParagraphProperties.TextProperties.FontSize = OblaLio.UserSettings.Default.DetailSettings.DefaultTextHeight;
						TextParagraphProperties.ApplicationDefaultParagraphProperties.TextProperties.FontName = DetailSettingsHelper.DefaultFontFromDefaultGtolFont(OblaLio.UserSettings.Default.DetailSettings.DefaultGtolFontName);
					}					
				}
			}
		}

		/// <summary>
		/// Enter applies the typed size to the current active window.
		/// </summary>
		private static void FontSizeComboBoxKeyPressEventHandler(Object a, KeyPressEventArgs b)
		{
			if (b.KeyChar == '\r')
			{
				Control comboBox = a as ComboBoxEx;
				FontSizeCommandExecute(comboBox.Text, InteractionWindow.ActiveWindow);
			}
		}

		/// <summary>
		/// Leaving the size box applies its value unless focus moved into a MiniToolbarBase window,
		/// in which case nothing is applied here. In embedded mode a selected list value takes
		/// precedence over the text.
		/// </summary>
		private static void FontSizeComboBoxLostFocusEventHandler(Object sender, EventArgs eventArgs)
		{
			// GetFocus returns the handle of the focused window on this thread, or zero when none.
			IntPtr hWndFocus = Win32.UnsafeNativeMethods.GetFocus();
			ComboBoxEx comboBoxEx;
			if (hWndFocus != IntPtr.Zero)
			{
				Control control = Control.FromHandle(hWndFocus);
				if (control != null)
				{
					Control parent = control.TopLevelControl;
					if (parent != null && parent as MiniToolbarBase != null)
					{
						return;
					}
				}
			}
			comboBoxEx = sender as ComboBoxEx;
			if (ApplicationHelper.Instance.IsEmbedded)
			{
				// SelectedValue is null when no list item is selected, so the typed text is used
				// instead.
				double? value = comboBoxEx.SelectedValue as double?;
				FontSizeCommandExecute(value.HasValue ? value.Value.ToString() : comboBoxEx.Text, InteractionWindow.ActiveWindow);
			}
			else
			{
				FontSizeCommandExecute(comboBoxEx.Text, InteractionWindow.ActiveWindow);
			}
		}

		/// <summary>
		/// Refreshes each live size combo from the selection, converted into the document's text
		/// height units, and enables the command.
		/// </summary>
		public static void FontSizeCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
		{
			UICommand command = sender as UICommand;

			if (interactionWindow == null || interactionWindow.Object == null)
			{
				command.Enabled = false;
				return;
			}

			if (FontCommandsDisabled)
			{
				return;
			}

			TextHeightUnits units = interactionWindow.Object.GetUnits().TextHeightUnits;
			// The window is cast to IHostWindow here, unlike the font name handler, which reads
			// ActiveTool directly.
			IAnnotationsEditTool annotationsEditTool = ((IHostWindow)interactionWindow).ActiveTool as IAnnotationsEditTool;

			if (annotationsEditTool != null && annotationsEditTool.FontCommandsUIDisabled)
			{
				command.Enabled = false;
				return;
			}

			if (command != null)
			{
				foreach (var component in command.Components)
				{
					ComboBoxItem fontSizeComboBox = component as ComboBoxItem;

					if (fontSizeComboBox != null)
					{
						if (fontSizeComboBox.ComboBoxEx.IsDisposed)
						{
							continue;
						}

						// we want this control to show font sizes set by evaluations by default.
						// We check if the evaluation has changed since last repetition and provide it with the expected set of hardcoded fonts
						double[] source = fontSizeComboBox.ComboBoxEx.DataSource as double[];
						// Only the first entry is compared. When the document's default sizes
						// start with a different value, the whole list is replaced. A DataSource
						// that is not a double array is left alone.
						if (source != null && source[0] != OblaLio.Annotations.AnnotationHelper.DefaultFontSizes(interactionWindow.Object)[0])
						{
							fontSizeComboBox.ComboBoxEx.DataSource = OblaLio.Annotations.AnnotationHelper.DefaultFontSizes(interactionWindow.Object);
						}

						// the method to get the SelectionFontPropeProperties while running MiniToolbar is different
						if (!fontSizeComboBox.ComboBoxEx.ContainsFocus)
						{
							double fontSize = -1;
							if (annotationsEditTool == null)
							{
								IFontProperties textRunProperties;
								if (TryGetSelectionFontProperties(interactionWindow, out textRunProperties))
								{
									// A mixed size comes back as null, becomes -1, and leads to
									// the combo being cleared below.
									fontSize = textRunProperties.FontSize ?? -1;
									if (fontSize > 0)
									{
										fontSize = TextRunProperties.ConvertMetersToTextHeightUnits(fontSize, units);
									}
								}
								else
								{
									// Update in case of 0 length of rchitems collection
									fontSize = TextRunProperties.ConvertMetersToTextHeightUnits(TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize, units);
								}
							}
							else
							{
								if (annotationsEditTool.UseDefaultParagraphProperties)
								{
									fontSize = TextRunProperties.ConvertMetersToTextHeightUnits(TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize, units);
								}
								else
								{
									fontSize = annotationsEditTool.InteractionHandler.SelectionFontProperties.FontSize ?? -1;
									if (fontSize > 0)
									{
										fontSize = TextRunProperties.ConvertMetersToTextHeightUnits(fontSize, units);
									}
								}
							}

							// Combo text is rounded before comparing: to 0 decimals for Ansi, 1
							// for Iso and 2 for Metric. For example, with Iso units, text "3.5 "
							// and a size of 3.5, the values are equal and the text is left alone.
							if (fontSize > 0)
							{
								double currentComboBoxTextSize;
								// If parsing fails the value stays 0, which differs from any
								// positive size, so the text is rewritten.
								double.TryParse(fontSizeComboBox.Text, out currentComboBoxTextSize);
								if (units == TextHeightUnits.Ansi)
								{
									currentComboBoxTextSize = Math.Round(currentComboBoxTextSize, 0);
								}
								else if (units == TextHeightUnits.Iso)
								{
									currentComboBoxTextSize = Math.Round(currentComboBoxTextSize, 1);
								}
								else if (units == TextHeightUnits.Metric)
								{
									currentComboBoxTextSize = Math.Round(currentComboBoxTextSize, 2);
								}
								if (!Accuracy.EqualDoubles(fontSize, currentComboBoxTextSize))
								{
									// The appended space is accepted by double.TryParse when the
									// text is read back.
									fontSizeComboBox.Text = fontSize.ToString() + " ";
								}

							}
							else
							{
								// A mixed or unknown size clears both the text and the selected
								// item.
								if (!string.IsNullOrEmpty(fontSizeComboBox.Text))
								{
									fontSizeComboBox.Text = string.Empty;
									// Reset the dropdown combobox selected item. Run with e.g. PageSetup
									fontSizeComboBox.SelectedIndex = -1;
								}
							}
						}
						// The command is enabled once any live size combo is found.
						command.Enabled = true;
					}
				}
			}
		}

		/// <summary>
		/// Method for the FontWidthFactorCommandComponentAdded and MiniToolbarFontWidthFactorCommandComponentAdded
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public static void WidthFactorCommandComponentAdded(object sender, UICommandEventArgs e, IInteractionWindow interactionWindow)
		{
			// Same one-time setup as the font size combo, filled from DefaultWidthFactors.
			ComboBoxItem widthFactorComboBox = e.Component as ComboBoxItem;
			if (widthFactorComboBox != null)
			{
				if (widthFactorComboBox.Items.Count == 0)
				{
					widthFactorComboBox.DropDownStyle = ComboBoxStyle.DropDown;
					// Fill the drop down list on first action injection
					widthFactorCommandComponentAddingInProgress = true;
					widthFactorComboBox.ComboBoxEx.DataSource = OblaLio.Annotations.AnnotationHelper.DefaultWidthFactors();
					widthFactorCommandComponentAddingInProgress = false;

					widthFactorComboBox.ComboBoxEx.KeyPress += WidthFactorComboBoxKeyPressEventHandler;
					widthFactorComboBox.ComboBoxEx.LostFocus += WidthFactorComboBoxLostFocusEventHandler;
					widthFactorComboBox.ComboBoxEx.Disposed += delegate(object a, EventArgs b)
					{
						widthFactorComboBox.ComboBoxEx.KeyPress -= WidthFactorComboBoxKeyPressEventHandler;
						widthFactorComboBox.ComboBoxEx.LostFocus -= WidthFactorComboBoxLostFocusEventHandler;
					};
				}
			}
		}

		/// <summary>
		/// Enter applies the typed width factor to the active window.
		/// </summary>
		private static void WidthFactorComboBoxKeyPressEventHandler(Object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				Control comboBoxEx = sender as ComboBoxEx;
				FontWidthFactorCommandExecute(comboBoxEx.Text, InteractionWindow.ActiveWindow);
			}
		}

		/// <summary>
		/// Applies the typed factor on lost focus unless focus moved into a mini-toolbar. An active
		/// edit tool is required. When the current factor is known, the text is applied only if it
		/// differs after rounding to 2 decimals; for example, factor 1.0 and text "1.00" apply
		/// nothing, while "1.2" applies 1.2.
		/// </summary>
		private static void WidthFactorComboBoxLostFocusEventHandler(Object sender, EventArgs eventArgs)
		{
			IntPtr hWndFocus = Win32.UnsafeNativeMethods.GetFocus();
			ComboBoxEx comboBoxEx;
			if (hWndFocus != IntPtr.Zero)
			{
				Control control = Control.FromHandle(hWndFocus);
				if (control != null)
				{
					Control parent = control.TopLevelControl;
					if (parent != null && parent as MiniToolbarBase != null)
					{
						return;
					}
				}
			}

			comboBoxEx = sender as ComboBoxEx;
			string widthFactorText = comboBoxEx.Text;

			IInteractionWindow interactionWindow = InteractionWindow.ActiveWindow;
			if (interactionWindow == null)
			{
				return;
			}
			IAnnotationsEditTool annotationsEditTool = ((IHostWindow)interactionWindow).ActiveTool as IAnnotationsEditTool;
			// Without an edit tool, or with its font UI disabled, nothing is applied.
			if (annotationsEditTool == null || annotationsEditTool.FontCommandsUIDisabled)
			{
				return;
			}

			// A value of -1 here means the selection's width factors are mixed.
			double widthFactor = GetSelectionWidthFactor(annotationsEditTool, interactionWindow);

			if (widthFactor > 0)
			{
				double currentComboBoxTextSize;
				if (!double.TryParse(comboBoxEx.Text, out currentComboBoxTextSize))
				{
					return;
				}
				currentComboBoxTextSize = Math.Round(currentComboBoxTextSize, 2);

				if (!Accuracy.EqualDoubles(widthFactor, currentComboBoxTextSize))
				{
					FontWidthFactorCommandExecute(widthFactorText, interactionWindow);
				}
			}
			else
			{
				// With no single current factor the text is passed on as is, and
				// FontWidthFactorCommandExecute drops it if it does not parse.
				FontWidthFactorCommandExecute(widthFactorText, interactionWindow);
			}
		}

		/// <summary>
		/// Common method for the FontWidthFactorCommandExecute and MiniToolbarFontWidthFactorCommandExecute
		/// </summary>
		public static void FontWidthFactorCommandExecute(string fontWidthFactorText, IInteractionWindow interactionWindow)
		{
			// Unlike the font size path, an empty selection also stops the command.
			if (interactionWindow == null || interactionWindow.Object == null || interactionWindow.RootContext.Selection.Count == 0)
			{
				return;
			}

			if (FontCommandsDisabled)
			{
				return;
			}

			if (!string.IsNullOrEmpty(fontWidthFactorText) && !widthFactorCommandComponentAddingInProgress)
			{
				double widthFactor = -1;
				if (double.TryParse(fontWidthFactorText, out widthFactor))
				{
					OblaLio.Commands.SetFontWidthFactorCommand.Execute(widthFactor);
				}
			}
		}

		/// <summary>
		/// Refreshes each live width factor combo from the selection; the selected item is set only
		/// when the value appears in the list.
		/// </summary>
		public static void FontWidthFactorCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
		{
			UICommand command = sender as UICommand;

			if (interactionWindow == null || interactionWindow.Object == null)
			{
				command.Enabled = false;
				return;
			}

			if (FontCommandsDisabled)
			{
				return;
			}

			IAnnotationsEditTool annotationsEditTool = ((IHostWindow)interactionWindow).ActiveTool as IAnnotationsEditTool;

			if (annotationsEditTool != null && annotationsEditTool.FontCommandsUIDisabled)
			{
				command.Enabled = false;
				return;
			}

			if (command != null)
			{
				foreach (var component in command.Components)
				{
					ComboBoxItem widthFactoreComboBox = component as ComboBoxItem;

					if (widthFactoreComboBox != null)
					{
						if (widthFactoreComboBox.ComboBoxEx.IsDisposed)
						{
							continue;
						}

						// fix issue when the combobox getting updating cleares up editbox while drop-down list is open
						if (!widthFactoreComboBox.ComboBoxEx.DroppedDown)
						{
							// While a list stays open, only the first pass (state 1) may refresh a
							// focused combo; later passes (state 2) leave its text alone.
							updateWhileDroppedDown = 0;
						}
						else if (updateWhileDroppedDown == 0)
						{
							updateWhileDroppedDown = 1;
						}
						else
						{
							updateWhileDroppedDown = 2;
						}

						// the method to get the SelectionFontPropeProperties while running MiniToolbar is different
						if (!widthFactoreComboBox.ComboBoxEx.ContainsFocus || updateWhileDroppedDown == 1)
						{
							// The double result is widened to double?, so the comparison with zero
							// works on the nullable form.
							double? widthFactor = GetSelectionWidthFactor(annotationsEditTool, interactionWindow);
							if (widthFactor > 0)
							{
								// Rounded to 2 decimals for display, so 1.234 shows as 1.23.
								widthFactor = Math.Round((double)widthFactor, 2);
								double currentComboBoxTextSize;
								if (!double.TryParse(widthFactoreComboBox.Text, out currentComboBoxTextSize))
								{
									// Text that does not parse is replaced with the current
									// factor.
									widthFactoreComboBox.Text = widthFactor.ToString();
								}
								else
								{
									currentComboBoxTextSize = Math.Round(currentComboBoxTextSize, 2);
									widthFactoreComboBox.Text = widthFactor.ToString();
									// DataSource must be an IList<double>. IndexOf needs an exact
									// match, so 1.23 with no such list entry leaves SelectedIndex
									// at -1 and the value stays only in the text.
									if ((widthFactoreComboBox.ComboBoxEx.DataSource as IList<double>).IndexOf((double)widthFactor) > -1)
									{
										widthFactoreComboBox.SelectedItem = widthFactor;
									}
									else
									{
										widthFactoreComboBox.SelectedIndex = -1;
									}
								}
							}
							else
							{
								if (!string.IsNullOrEmpty(widthFactoreComboBox.Text))
								{
									widthFactoreComboBox.Text = string.Empty;
									// Reset the dropdown combobox selected item. Run with e.g. PageSetup
									widthFactoreComboBox.SelectedIndex = -1;
								}
							}
						}

						// The command is enabled once any live width factor combo is found.
						command.Enabled = true;
					}
				}
			}
		}

		/// <summary>
		/// Steps the width factor by the given amount through the command. Without a window or
		/// document, or while font commands are disabled, it does nothing.
		/// </summary>
		public static void IncrementFontWidthFactorCommandExecute(IInteractionWindow interactionWindow, double increment)
		{
			if (interactionWindow == null || interactionWindow.Object == null)
			{
				return;
			}
			// When every Window is closed command.Execute can be called by shortcut.
			// Check explicitly whether there is no open window and not to run keyboard shortcut.
			if (FontCommandsDisabled)
			{
				return;
			}

			OblaLio.Commands.SetFontWidthFactorCommand.Increment(increment);
		}

		/// <summary>
		/// Common method for the FontWidthFactorCommandUpdate and MiniToolbarFontWidthFactorCommandUpdate
		/// </summary>
		/// <returns></returns>
		private static double GetSelectionWidthFactor(IAnnotationsEditTool annotationsEditTool, IInteractionWindow interactionWindow)
		{
			//Default values
			double widthFactor = 1.0;
			// Returns 1.0 when nothing provides properties, or -1 when the properties exist but
			// the width factor is mixed. With an edit tool the handler's properties are used;
			// otherwise the merged selection is used.
			if (annotationsEditTool == null)
			{
				IFontProperties textRunProperties;
				if (TryGetSelectionFontProperties(interactionWindow, out textRunProperties))
				{
					widthFactor = textRunProperties.WidthFactor ?? -1;
				}
			}
			else
			{
				IFontProperties textRunProperties = annotationsEditTool.InteractionHandler.SelectionFontProperties;
				if (textRunProperties != null)
				{
					widthFactor = textRunProperties.WidthFactor ?? -1;
				}
			}

			return widthFactor;
		}

		/// <summary>
		/// Toggles bold: it applies the opposite of Checked, which the Update handler set from the
		/// selection. A mixed selection shows unchecked, so the click makes everything bold.
		/// </summary>
		public static void BoldCommandExecute(object sender, UICommandEventArgs e, IInteractionWindow interactionWindow)
		{
			if (FontCommandsDisabled)
			{
				return;
			}

			UICommand igCommand = sender as UICommand;
			if (igCommand != null)
			{
				if (!igCommand.Enabled)
				{
					return;
				}

				OblaLio.Commands.SetFontBoldCommand.Execute(!igCommand.Checked);
			}
		}

		/// <summary>
		/// Returns false only when every selected item is a block instance with no
		/// IBlockInstanceNote children. An empty selection, or any non-block item or block instance
		/// with notes, returns true; for example, two bare block instances give false, and adding
		/// one note gives true.
		/// </summary>
		public static bool IsEnabledBasedOnSelection(ICollection<IEvaluation> selection)
		{
			if (selection == null || selection.Count < 1)
			{
				return true;
			}

			foreach (IEvaluation evaluation in selection)
			{
				IBlockInstance blockInstance = evaluation as IBlockInstance;
				if (blockInstance == null)
				{
					return true;
				}

				if (blockInstance.GetChildren<IBlockInstanceNote>().Count > 0)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// True for an empty selection or when at least one selected item is not an IBlockInstance.
		/// </summary>
		public static bool SelectionIsEmptyOrNotBlockInstancesOnly(ICollection<IEvaluation> selection)
		{
			if (selection == null || selection.Count < 1)
			{
				return true;
			}

			foreach (IEvaluation evaluation in selection)
			{
				if (!(evaluation is IBlockInstance))
				{
					return true;
				}
			}

			return false;
		}
		/// <summary>
		/// Sets Checked from the selection's bold state and the enabled state from
		/// IsEnabledBasedOnSelection. Italic, Underline and Strikethrough below repeat this
		/// pattern.
		/// </summary>
		public static void BoldCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
		{
			UICommand command = sender as UICommand;
			if (interactionWindow == null)
			{
				command.Enabled = false;
				return;
			}

			if (FontCommandsDisabled)
			{
				return;
			}

			IAnnotationsEditTool annotationsEditTool = interactionWindow.ActiveTool as IAnnotationsEditTool;

			if (annotationsEditTool != null && annotationsEditTool.FontCommandsUIDisabled)
			{
				command.Enabled = false;
				return;
			}

			if (command != null)
			{
				bool enableCommand = true;

				if (annotationsEditTool == null)
				{
					IFontProperties textRunProperties;
					if (TryGetSelectionFontProperties(interactionWindow, out textRunProperties))
					{
						// A mixed value (null) shows as unchecked.
						command.Checked = textRunProperties.Bold.GetValueOrDefault();
					}
					else
					{
						// if one selects the default block instance, then this property will have no value.
						// then instead of getting content from that parent, revert back to application default values
						command.Checked = TextParagraphProperties.DefaultParagraphProperties.TextProperties.Bold;
					}

					enableCommand = IsEnabledBasedOnSelection(interactionWindow.RootContext.Selection);
				}
				else
				{
					if (annotationsEditTool.UseDefaultParagraphProperties)
					{
						command.Checked = TextParagraphProperties.DefaultParagraphProperties.TextProperties.Bold;
					}
					else
					{
						command.Checked = annotationsEditTool.SelectionBold;
					}
				}

				// On the edit tool path enableCommand stays true.
				if (command.Enabled != enableCommand)
				{
					command.Enabled = enableCommand;
				}
			}
		}

		/// <summary>
		/// Same toggle logic as BoldCommandExecute, for italic.
		/// </summary>
		public static void ItalicCommandExecute(object sender, UICommandEventArgs e, IInteractionWindow interactionWindow)
		{
			if (FontCommandsDisabled)
			{
				return;
			}

			UICommand igCommand = sender as UICommand;
			if (igCommand != null)
			{
				if (!igCommand.Enabled)
				{
					return;
				}

				OblaLio.Commands.SetFontItalicCommand.Execute(!igCommand.Checked);
			}
		}

		/// <summary>
		/// Same as BoldCommandUpdate, reading Italic.
		/// </summary>
		public static void ItalicCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
		{
			UICommand command = sender as UICommand;
			if (interactionWindow == null)
			{
				command.Enabled = false;
				return;
			}

			if (FontCommandsDisabled)
			{
				return;
			}

			IAnnotationsEditTool annotationsEditTool = interactionWindow.ActiveTool as IAnnotationsEditTool;

			if (annotationsEditTool != null && annotationsEditTool.FontCommandsUIDisabled)
			{
				command.Enabled = false;
				return;
			}

			if (command != null)
			{
				bool enableCommand = true;

				if (annotationsEditTool == null)
				{
					IFontProperties textRunProperties;
					if (TryGetSelectionFontProperties(interactionWindow, out textRunProperties))
					{
						command.Checked = textRunProperties.Italic.GetValueOrDefault();
					}
					else
					{
						// if one selects the default block instance, then this property will have no value.
						// then instead of getting content from that parent, revert back to application default values
						command.Checked = TextParagraphProperties.DefaultParagraphProperties.TextProperties.Italic;
					}

					enableCommand = IsEnabledBasedOnSelection(interactionWindow.RootContext.Selection);
				}
				else
				{
					if (annotationsEditTool.UseDefaultParagraphProperties)
					{
						command.Checked = TextParagraphProperties.DefaultParagraphProperties.TextProperties.Italic;
					}
					else
					{
						command.Checked = annotationsEditTool.SelectionItalic;
					}
				}

				if (command.Enabled != enableCommand)
				{
					command.Enabled = enableCommand;
				}
			}
		}

		/// <summary>
		/// Same toggle logic as BoldCommandExecute, for underline.
		/// </summary>
		public static void UnderlineCommandExecute(object sender, UICommandEventArgs e, IInteractionWindow interactionWindow)
		{
			if (FontCommandsDisabled)
			{
				return;
			}

			UICommand igCommand = sender as UICommand;
			if (igCommand != null)
			{
				if (!igCommand.Enabled)
				{
					return;
				}

				OblaLio.Commands.SetFontUnderlineCommand.Execute(!igCommand.Checked);
			}
		}

		/// <summary>
		/// Same as BoldCommandUpdate, reading Underline.
		/// </summary>
		public static void UnderlineCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
		{
			UICommand command = sender as UICommand;
			if (interactionWindow == null)
			{
				command.Enabled = false;
				return;
			}

			if (FontCommandsDisabled)
			{
				return;
			}

			IAnnotationsEditTool annotationsEditTool = interactionWindow.ActiveTool as IAnnotationsEditTool;

			if (annotationsEditTool != null && annotationsEditTool.FontCommandsUIDisabled)
			{
				command.Enabled = false;
				return;
			}

			if (command != null)
			{
				bool enableCommand = true;

				if (annotationsEditTool == null)
				{
					IFontProperties textRunProperties;
					if (TryGetSelectionFontProperties(interactionWindow, out textRunProperties))
					{
						command.Checked = textRunProperties.Underline.GetValueOrDefault();
					}
					else
					{
						// if one selects the default block instance, then this property will have no value.
						// then instead of getting content from that parent, revert back to application default values
						command.Checked = TextParagraphProperties.DefaultParagraphProperties.TextProperties.Underline;
					}

					enableCommand = IsEnabledBasedOnSelection(interactionWindow.RootContext.Selection);
				}
				else
				{
					if (annotationsEditTool.UseDefaultParagraphProperties)
					{
						command.Checked = TextParagraphProperties.DefaultParagraphProperties.TextProperties.Underline;
					}
					else
					{
						command.Checked = annotationsEditTool.SelectionUnderline;
					}
				}

				if (command.Enabled != enableCommand)
				{
					command.Enabled = enableCommand;
				}
			}
		}

		/// <summary>
		/// Same toggle logic as BoldCommandExecute, for strikethrough.
		/// </summary>
		public static void StrikethroughCommandExecute(object sender, UICommandEventArgs e, IInteractionWindow interactionWindow)
		{
			if (FontCommandsDisabled)
			{
				return;
			}

			UICommand igCommand = sender as UICommand;
			if (igCommand != null)
			{
				if (!igCommand.Enabled)
				{
					return;
				}

				OblaLio.Commands.SetFontStrikethroughCommand.Execute(!igCommand.Checked);
			}
		}

		/// <summary>
		/// Same as BoldCommandUpdate, reading Strikethrough.
		/// </summary>
		public static void StrikethroughCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
		{
			UICommand command = sender as UICommand;
			if (interactionWindow == null)
			{
				command.Enabled = false;
				return;
			}

			if (FontCommandsDisabled)
			{
				return;
			}

			IAnnotationsEditTool annotationsEditTool = interactionWindow.ActiveTool as IAnnotationsEditTool;

			if (annotationsEditTool != null && annotationsEditTool.FontCommandsUIDisabled)
			{
				command.Enabled = false;
				return;
			}

			if (command != null)
			{
				bool enableCommand = true;

				if (annotationsEditTool == null)
				{
					IFontProperties textRunProperties;
					if (TryGetSelectionFontProperties(interactionWindow, out textRunProperties))
					{
						command.Checked = textRunProperties.Strikethrough.GetValueOrDefault();
					}
					else
					{
						// if one selects the default block instance, then this property will have no value.
						// then instead of getting content from that parent, revert back to application default values
						command.Checked = TextParagraphProperties.DefaultParagraphProperties.TextProperties.Strikethrough;
					}

					enableCommand = IsEnabledBasedOnSelection(interactionWindow.RootContext.Selection);
				}
				else
				{
					if (annotationsEditTool.UseDefaultParagraphProperties)
					{
						command.Checked = TextParagraphProperties.DefaultParagraphProperties.TextProperties.Strikethrough;
					}
					else
					{
						command.Checked = annotationsEditTool.SelectionStrikethrough;
					}
				}

				if (command.Enabled != enableCommand)
				{
					command.Enabled = enableCommand;
				}
			}
		}

		/// <summary>
		/// The command name selects the alignment; a name not listed leaves the initial Left.
		/// </summary>
		public static void HorizontalAlignmentCommandExecute(object sender, UICommandEventArgs e, IInteractionWindow interactionWindow)
		{
			if (FontCommandsDisabled)
			{
				return;
			}

			UICommand command = sender as UICommand;
			if (command != null)
			{
				if (!command.Enabled)
				{
					return;
				}

				TextAlignType textAlign = TextAlignType.Left;
				switch (command.CommandName)
				{
					case "AlignTextLeft":
						textAlign = TextAlignType.Left;
						break;

					case "AlignTextCenter":
						textAlign = TextAlignType.Center;
						break;

					case "AlignTextRight":
						textAlign = TextAlignType.Right;
						break;
				}

				OblaLio.Commands.SetHorizontalAlignmentCommand.Execute(textAlign);
			}
		}

		/// <summary>
		/// Each alignment has its own command, and a command is checked only when the selection's
		/// alignment matches its name.
		/// </summary>
		public static void HorizontalAlignmentCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
		{
			UICommand command = sender as UICommand;

			if (interactionWindow == null)
			{
				command.Enabled = false;
				return;
			}

			if (FontCommandsDisabled)
			{
				return;
			}

			IAnnotationsEditTool annotationsEditTool = interactionWindow.ActiveTool as IAnnotationsEditTool;

			if (annotationsEditTool != null && annotationsEditTool.FontCommandsUIDisabled)
			{
				command.Enabled = false;
				return;
			}

			if (command != null)
			{
				TextAlignType? textAlign;
				if (annotationsEditTool == null)
				{
					IParagraphProperties paragraphProperties;
					if (TryGetSelectionParagraphProperties(interactionWindow, out paragraphProperties))
					{
						textAlign = paragraphProperties.TextAlign;
					}
					else
					{
						textAlign = TextParagraphProperties.DefaultParagraphProperties.TextAlign;
					}
				}
				else
				{
					if (annotationsEditTool.UseDefaultParagraphProperties)
					{
						textAlign = TextParagraphProperties.DefaultParagraphProperties.TextAlign;
					}
					else
					{
						textAlign = annotationsEditTool.SelectionHorizontalAlignment;
					}
				}

				// Mixed alignment unchecks every alignment command and returns before the Enabled
				// assignment below, so the enabled state stays as it was.
				if (textAlign == null)
				{
					command.Checked = false;
					return;
				}
				switch (((TextAlignType)textAlign))
				{
					case TextAlignType.Left:
						command.Checked = (command.CommandName == "AlignTextLeft");
						break;
					case TextAlignType.Center:
						command.Checked = (command.CommandName == "AlignTextCenter");
						break;
					case TextAlignType.Right:
						command.Checked = (command.CommandName == "AlignTextRight");
						break;
					default:
						command.Checked = false;
						break;
				}

				command.Enabled = true;
			}
		}

		/// <summary>
		/// The command name selects the direction; a name not listed leaves left to right.
		/// </summary>
		public static void TextDirectionCommandExecute(object sender, UICommandEventArgs e, IInteractionWindow interactionWindow)
		{
			if (FontCommandsDisabled)
			{
				return;
			}

			UICommand command = sender as UICommand;
			if (command != null)
			{
				if (!command.Enabled)
				{
					return;
				}

				bool rightToLeft = false;
				switch (command.CommandName)
				{
					case "LeftToRightTextDirection":
						rightToLeft = false;
						break;

					case "RightToLeftTextDirection":
						rightToLeft = true;
						break;
				}

				OblaLio.Commands.SetTextDirectionCommand.Execute(rightToLeft);
			}
		}

		/// <summary>
		/// Here the command is enabled before the properties are read, so a mixed direction still
		/// leaves it enabled but unchecked.
		/// </summary>
		public static void TextDirectionCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
		{
			UICommand command = sender as UICommand;

			if (interactionWindow == null)
			{
				command.Enabled = false;
				return;
			}

			if (FontCommandsDisabled)
			{
				return;
			}

			IAnnotationsEditTool annotationsEditTool = interactionWindow.ActiveTool as IAnnotationsEditTool;

			if (annotationsEditTool != null && annotationsEditTool.FontCommandsUIDisabled)
			{
				command.Enabled = false;
				return;
			}

			command.Enabled = true;

			bool? rightToLeft;
			if (annotationsEditTool == null)
			{
				IParagraphProperties paragraphProperties;
				if (TryGetSelectionParagraphProperties(interactionWindow, out paragraphProperties)	)
				{
					rightToLeft = paragraphProperties.RightToLeft;
				}
				else
				{
					rightToLeft = TextParagraphProperties.DefaultParagraphProperties.RightToLeft;
				}
			}
			else
			{
				if (annotationsEditTool.UseDefaultParagraphProperties)
				{
					rightToLeft = TextParagraphProperties.DefaultParagraphProperties.RightToLeft;
				}
				else
				{
					rightToLeft = annotationsEditTool.SelectionTextDirectionRightToLeft;
				}
			}

			if (rightToLeft == null)
			{
				command.Checked = false;
				return;
			}
			if ((bool)rightToLeft)
			{
				command.Checked = (command.CommandName == "RightToLeftTextDirection");
			}
			else
			{
				command.Checked = (command.CommandName == "LeftToRightTextDirection");
			}
		}

		/// <summary>
		/// Offsets are fractions: the presets map to plus or minus 0.5 and 0.25, or 0. The custom
		/// case reads the text captured by the Update handler, strips "%" and divides by 100; for
		/// example, "30%" gives 0.3. Unparseable text applies nothing, and the captured text is
		/// emptied either way.
		/// </summary>
		public static void VerticalTextOffsetCommandExecute(object sender, UICommandEventArgs e, IInteractionWindow interactionWindow)
		{
			if (interactionWindow == null)
			{
				return;
			}

			if (FontCommandsDisabled)
			{
				return;
			}

			UICommand command = sender as UICommand;
			if (command != null)
			{
				if (!command.Enabled)
				{
					return;
				}

				// Some data validation first
				bool processCommand = true;
				double offsetValue = 0;
				double userOffsetValue;
				switch (command.CommandName)
				{
					case "VerticalTextOffsetPlus50":
						offsetValue = 0.50;
						break;

					case "VerticalTextOffsetPlus25":
						offsetValue = 0.25;
						break;

					case "VerticalTextOffsetZero":
						offsetValue = 0;
						break;

					case "VerticalTextOffsetMinus25":
						offsetValue = -0.25;
						break;

					case "VerticalTextOffsetMinus50":
						offsetValue = -0.50;
						break;

					case "VerticalTextOffsetCustom":
						processCommand = false;

						// Applying our user-entered value
						userValueString = userValueString.Replace("%", string.Empty);
						if (double.TryParse(userValueString, out userOffsetValue))
						{
							processCommand = true;
							offsetValue = ((double)userOffsetValue / 100);
						}
						// Empty out the memory
						userValueString = string.Empty;
						break;
				}

				if (processCommand)
				{
					OblaLio.Commands.SetTextVerticalOffsetCommand.Execute(offsetValue);
				}
			}
		}

		/// <summary>
		/// Enables or disables the container two levels above the first component when that
		/// component is a TextBoxItem, then sets Checked and the custom box text from the
		/// selection's vertical offset.
		/// </summary>
		public static void VerticalTextOffsetCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
		{
			UICommand command = sender as UICommand;

			BaseItem buttonList = null;
			foreach (var component in command.Components)
			{
				// Only the first component is inspected
				var textBoxItem = component as TextBoxItem;
				if (textBoxItem == null || textBoxItem.Parent == null || textBoxItem.Parent.Parent == null)
				{
					break;
				}
				buttonList = textBoxItem.Parent.Parent;
				break;
			}

			if (interactionWindow == null)
			{
				command.Enabled = false;
				if (buttonList != null && buttonList.Enabled)
				{
					buttonList.Enabled = false;
				}
				return;
			}

			if (buttonList != null && !buttonList.Enabled)
			{
				buttonList.Enabled = true;
			}

			if (FontCommandsDisabled)
			{
				return;
			}

			AnnotationsEditTool annotationsEditTool = interactionWindow.ActiveTool as AnnotationsEditTool;

			if (annotationsEditTool != null && annotationsEditTool.FontCommandsUIDisabled)
			{
				command.Enabled = false;
				return;
			}

			// This command needs an edit tool that allows text editing; it does not fall back to
			// the merged selection like the other handlers.
			if (annotationsEditTool == null || !annotationsEditTool.IsTextEditingAllowed)
			{
				command.Enabled = false;
				command.Checked = false;
				return;
			}
			else
			{
				command.Enabled = true;
			}

			IFontProperties textRunProperties = annotationsEditTool.InteractionHandler.SelectionFontProperties;
			if (textRunProperties.VerticalOffset != null)
			{
				switch (command.CommandName)
				{
					case "VerticalTextOffsetPlus50":
						// Exact equality decides which preset is checked.
						command.Checked = (textRunProperties.VerticalOffset == 0.50);
						break;

					case "VerticalTextOffsetPlus25":
						command.Checked = (textRunProperties.VerticalOffset == 0.25);
						break;

					case "VerticalTextOffsetZero":
						command.Checked = (textRunProperties.VerticalOffset == 0);
						break;

					case "VerticalTextOffsetMinus25":
						command.Checked = (textRunProperties.VerticalOffset == -0.25);
						break;

					case "VerticalTextOffsetMinus50":
						command.Checked = (textRunProperties.VerticalOffset == -0.50);
						break;

					case "VerticalTextOffsetCustom":
						// Custom is checked only when the offset matches none of the five presets.
						if ((textRunProperties.VerticalOffset != 0.50) &&
							(textRunProperties.VerticalOffset != 0.25) &&
							(textRunProperties.VerticalOffset != 0) &&
							(textRunProperties.VerticalOffset != -0.25) &&
							(textRunProperties.VerticalOffset != -0.50))
						{
							command.Checked = true;
						}
						else
						{
							command.Checked = false;
						}

						foreach (var component in command.Components)
						{
							TextBoxItem boxItem = component as TextBoxItem;
							if (boxItem == null)
							{
								break;
							}

							// An unfocused box shows the offset times 100 in "g" format with "%",
							// so 0.3 shows as "30%". A focused box keeps the user's text, which is
							// copied into userValueString for the Execute handler.
							if (!boxItem.TextBox.Focused)
							{
								string editUserValueText = (((double)textRunProperties.VerticalOffset) * 100).ToString("g") + "%";
								string editTextValue = boxItem.TextBox.Text;

								// Update only if needed
								if (editUserValueText != editTextValue)
								{
									boxItem.TextBox.Text = editUserValueText;
								}
							}
							else
							{
								userValueString = boxItem.TextBox.Text;
							}
							break;
						}
						break;
				}
			}
			else
			{
				// A mixed offset unchecks every command and clears an unfocused custom box.
				command.Checked = false;
				if (command.CommandName == "VerticalTextOffsetCustom")
				{
					foreach (var component in command.Components)
					{
						TextBoxItem boxItem = component as TextBoxItem;
						if (boxItem == null)
						{
							break;
						}

						if (!boxItem.TextBox.Focused)
						{
							boxItem.TextBox.Text = string.Empty;
						}
						else
						{
							userValueString = boxItem.TextBox.Text;
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Builds the active window's annotation set once per invalidation. Annotations are kept as
		/// they are, and implicit evaluations are replaced by their parent annotation. The set then
		/// goes to the merging overload.
		/// </summary>
		public static bool TryGetSelectionFontProperties(IInteractionWindow interactionWindow, out IFontProperties allSelectedNotesFontProperties)
		{
			if (selectedAnnoationsInActiveWindow == null)
			{
				selectedAnnoationsInActiveWindow = new HashSet<IEvaluation>();
				foreach (IEvaluation evaluation in interactionWindow.RootContext.Selection)
				{
					// A selected annotation is added as itself and needs no parent lookup.
					if (evaluation is IAnnotation)
					{
						selectedAnnoationsInActiveWindow.Add(evaluation);
						continue;
					}

					if (evaluation != null && evaluation.IsImplicit)
					{
						var annotation = evaluation.Parent as IAnnotation;
						if (annotation != null && !selectedAnnoationsInActiveWindow.Contains(annotation))
						{
							selectedAnnoationsInActiveWindow.Add(annotation);
						}
					}
				}
			}

			return TryGetSelectionFontProperties(selectedAnnoationsInActiveWindow, out allSelectedNotesFontProperties);
		}

		/// <summary>
		/// Merges the font properties of every live selected item into one object in which a field
		/// keeps its value only when all contributors agree. The result is cached until the next
		/// BeginUpdate.
		/// </summary>
		public static bool TryGetSelectionFontProperties(ICollection<IEvaluation> selection, out IFontProperties allSelectedNotesFontProperties)
		{
			// On a cache hit the selection argument is not examined.
			if (AnnotationsEditTool.allSelectedNotesFontProperties != null)
			{
				allSelectedNotesFontProperties = AnnotationsEditTool.allSelectedNotesFontProperties;
				return allSelectedNotesFontPropertiesNotEmpty;
			}

			// An item with no properties contributes nothing, so with no contributors this empty
			// object is what is returned and cached.
			allSelectedNotesFontProperties = new FontProperties();

			bool gotAnyFontProperties = false;
			bool firstRun = true;
			foreach (IEvaluation evaluation in selection)
			{
				// Filter out dead evaluations
				if (!NominalHelper.IsAlive(evaluation))
				{
					continue;
				}

				IFontProperties fontProperties = null;

				// Check for notes & their handle placements.

				IAnnotation annotation = evaluation as IAnnotation;

				// The selected object is probably a text handle.  Get the header because that is
				// what has the font properties that we need.
				if (annotation == null && evaluation.IsImplicit)
				{
					annotation = evaluation.Parent as IAnnotation;
				}

				// Add selection font properties to set if preset
				if (NominalHelper.IsAlive(annotation) && !annotation.TryGetFontProperties(out fontProperties))
				{
					// A live annotation that yields no font properties is skipped entirely,
					// including the checks below.
					continue;
				}

				// Check for cargrid table cell handles
				ICarGridPresentationExtentsHandle table = evaluation as ICarGridPresentationExtentsHandle;
				// A table handle takes its properties from the parent table presentation, and it
				// is skipped when there is no parent or no properties.
				if (table != null)
				{
					ICarGridPresentation carGridPresentation = table.Parent;
					if (carGridPresentation == null || !carGridPresentation.TryGetFontProperties(out fontProperties))
					{
						continue;
					}
				}

				// Check for anything else
				if (fontProperties == null)
				{
					// Any other item that exposes a font name contributes only FontName.
					IHasFontName hasFontName = evaluation as IHasFontName;
					if (hasFontName != null)
					{
						fontProperties = new FontProperties();
						fontProperties.FontName = hasFontName.FontName;
					}
				}

				if (fontProperties != null)
				{
					gotAnyFontProperties = true;
					if (firstRun)
					{
						// The first contributor becomes the merged object itself.
						allSelectedNotesFontProperties = fontProperties;
						firstRun = false;
					}
					else
					{
						// Fields that differ are set to null. For example, two notes with sizes
						// 0.0035 and 0.005 leave FontSize null, while a shared font name keeps
						// FontName.
						if (allSelectedNotesFontProperties.Color != null &&
							allSelectedNotesFontProperties.Color != fontProperties.Color)
						{
							allSelectedNotesFontProperties.Color = null;
						}
						if (allSelectedNotesFontProperties.FontName != null &&
							allSelectedNotesFontProperties.FontName != fontProperties.FontName)
						{
							allSelectedNotesFontProperties.FontName = null;
						}
						if (allSelectedNotesFontProperties.FontSize != null &&
							((fontProperties.FontSize == null) ||
							!Accuracy.EqualDoubles(
								(double)allSelectedNotesFontProperties.FontSize,
								(double)fontProperties.FontSize)))
						{
							allSelectedNotesFontProperties.FontSize = null;
						}
						if (allSelectedNotesFontProperties.WidthFactor != null &&
							((fontProperties.WidthFactor == null) ||
							!Accuracy.EqualDoubles(
								(double)allSelectedNotesFontProperties.WidthFactor,
								(double)fontProperties.WidthFactor)))
						{
							allSelectedNotesFontProperties.WidthFactor = null;
						}
						// Nullable comparisons: once a field is null it stays null, because null
						// differs from any later non-null value.
						if (allSelectedNotesFontProperties.Bold != fontProperties.Bold)
						{
							allSelectedNotesFontProperties.Bold = null;
						}
						if (allSelectedNotesFontProperties.Italic != fontProperties.Italic)
						{
							allSelectedNotesFontProperties.Italic = null;
						}
						if (allSelectedNotesFontProperties.Underline != fontProperties.Underline)
						{
							allSelectedNotesFontProperties.Underline = null;
						}
						if (allSelectedNotesFontProperties.Strikethrough != fontProperties.Strikethrough)
						{
							allSelectedNotesFontProperties.Strikethrough = null;
						}
						if (allSelectedNotesFontProperties.VerticalOffsetUnits != fontProperties.VerticalOffsetUnits)
						{
							allSelectedNotesFontProperties.VerticalOffsetUnits = null;
						}
						if (allSelectedNotesFontProperties.HorizontalOffsetUnits != fontProperties.HorizontalOffsetUnits)
						{
							allSelectedNotesFontProperties.HorizontalOffsetUnits = null;
						}
						if (allSelectedNotesFontProperties.VerticalOffset != null &&
							((fontProperties.VerticalOffset == null) ||
							!Accuracy.EqualDoubles(
								(double)allSelectedNotesFontProperties.VerticalOffset,
								(double)fontProperties.VerticalOffset)))
						{
							allSelectedNotesFontProperties.VerticalOffset = null;
						}
						if (allSelectedNotesFontProperties.HorizontalOffset != null &&
							((fontProperties.HorizontalOffset == null) ||
							!Accuracy.EqualDoubles(
								(double)allSelectedNotesFontProperties.HorizontalOffset,
								(double)fontProperties.HorizontalOffset)))
						{
							allSelectedNotesFontProperties.HorizontalOffset = null;
						}
						if (allSelectedNotesFontProperties.CharacterSpace != null &&
							((fontProperties.CharacterSpace == null) ||
							!Accuracy.EqualDoubles(
								(double)allSelectedNotesFontProperties.CharacterSpace,
								(double)fontProperties.CharacterSpace)))
						{
							allSelectedNotesFontProperties.CharacterSpace = null;
						}
						// Once every field is null, more items cannot change the result.
						if (allSelectedNotesFontProperties.IsEmpty)
						{
							// This can't get any worse, get out of the loop.
							break;
						}
					}
				}
			}

			AnnotationsEditTool.allSelectedNotesFontProperties = allSelectedNotesFontProperties;
			// The result reports whether any item contributed, not whether any field still agrees.
			return allSelectedNotesFontPropertiesNotEmpty = gotAnyFontProperties;
		}

		/// <summary>
		/// Applies one set of font properties to the selection. Table presentations get size and
		/// name set directly. Annotations are passed to EditAnnotationCommand and then receive
		/// SetFontProperties. Items exposing a font name have it assigned last.
		/// </summary>
		public static void SetSelectionFontProperties(ICollection<IEvaluation> selection, IFontProperties fontProperties)
		{
			List<IAnnotation> selectedAnnotations = new List<IAnnotation>();
			List<ICarGridPresentation> selectedTables = new List<ICarGridPresentation>();
			List<IHasFontName> items = new List<IHasFontName>();

			foreach (IEvaluation evaluation in selection)
			{
				// Filter out dead evaluations
				if (!NominalHelper.IsAlive(evaluation))
				{
					continue;
				}

				IAnnotation annotation = evaluation as IAnnotation;
				if (annotation == null && evaluation.IsImplicit)
				{
					// The selected object is probably a text handle.  Get the header because that is
					// what has the font properties that we need.
					annotation = evaluation.Parent as IAnnotation;
				}
				if (NominalHelper.IsAlive(annotation))
				{
					selectedAnnotations.Add(annotation);
				}

				// check for cargrid table cell handles
				ICarGridPresentationExtentsHandle table = evaluation as ICarGridPresentationExtentsHandle;
				// Each parent table is recorded once, even when several of its handles are
				// selected.
				if (table != null && !selectedTables.Contains(table.Parent))
				{
					selectedTables.Add(table.Parent);
				}

				// Font name targets are collected only when a name is being set.
				if (fontProperties.FontName != null)
				{
					IHasFontName hasFontName = evaluation as IHasFontName;
					if (hasFontName != null)
					{
						items.Add(hasFontName);
					}
				}
			}

			// Set the a list of CarGridPresentations to share a font size
			if (selectedTables.Count > 0)
			{
				foreach (ICarGridPresentation table in selectedTables)
				{
					if (fontProperties.FontSize != null)
					{
						table.DescriptionFontSize = (double)fontProperties.FontSize;
					}

					// null or empty means use the existing font name
					if (!string.IsNullOrEmpty(fontProperties.FontName))
					{
						table.FontName = fontProperties.FontName;
					}
				}
			}

			// Tables are already updated at this point, so a selection holding only tables ends
			// here.
			if (selectedAnnotations.Count == 0 && items.Count == 0)
			{
				return;
			}

			// Runs once for the whole list before any annotation is changed.
			OblaLio.Commands.EditAnnotationCommand<IAnnotation>.Execute(selectedAnnotations);

			foreach (IAnnotation annotation in selectedAnnotations)
			{
				if (NominalHelper.IsAlive(annotation))
				{
					// Welding symbol notes keep their own specific behavior
					if (annotation is IWeldingSymbolNote)
					{
						// A welding symbol note hands the properties to its parent symbol, and
						// also to the note's text when LockText is set.
						IWeldingSymbol weldSymbol = ((IWeldingSymbolNote)annotation).Parent;

						((IAnnotation)weldSymbol).SetFontProperties(fontProperties);

						// Apply same Font properties to the edit note
						if (weldSymbol.Note.LockText)
						{
							weldSymbol.Note.NoteText.SetFontProperties(fontProperties); 
						}
					}
					else
					{
						annotation.SetFontProperties(fontProperties);
					}
				}
			}

			// Set the FontName using settings that are causing redrawing of an evaluation
			foreach (IHasFontName item in items)
			{
				item.FontName = fontProperties.FontName;
			}
		}

		/// <summary>
		/// Paragraph counterpart of the font overload, building the same annotation set when it is
		/// null.
		/// </summary>
		public static bool TryGetSelectionParagraphProperties(IInteractionWindow interactionWindow, out IParagraphProperties allSelectedNotesParagraphProperties)
		{
			if (selectedAnnoationsInActiveWindow == null)
			{
				selectedAnnoationsInActiveWindow = new HashSet<IEvaluation>();
				foreach (IEvaluation evaluation in interactionWindow.RootContext.Selection)
				{
					if (evaluation is IAnnotation)
					{
						selectedAnnoationsInActiveWindow.Add(evaluation);
						continue;
					}

					if (evaluation != null && evaluation.IsImplicit)
					{
						var annotation = evaluation.Parent as IAnnotation;
						if (annotation != null && !selectedAnnoationsInActiveWindow.Contains(annotation))
						{
							selectedAnnoationsInActiveWindow.Add(annotation);
						}
					}
				}
			}

			return TryGetSelectionParagraphProperties(selectedAnnoationsInActiveWindow, out allSelectedNotesParagraphProperties);
		}
		/// <summary>
		/// Merges paragraph properties like the font version. Block instances never contribute, and
		/// each field that differs between contributors is set to null.
		/// </summary>
		public static bool TryGetSelectionParagraphProperties(ICollection<IEvaluation> selection, out IParagraphProperties allSelectedNotesParagraphProperties)
		{
			if (AnnotationsEditTool.allSelectedNotesParagraphProperties != null)
			{
				allSelectedNotesParagraphProperties = AnnotationsEditTool.allSelectedNotesParagraphProperties;
				return allSelectedNotesParagraphPropertiesNotEmpty;
			}

			allSelectedNotesParagraphProperties = new ParagraphProperties();

			bool gotAnyParagraphProperties = false;
			bool firstRun = true;
			foreach (IEvaluation evaluation in selection)
			{
				// Filter out dead evaluations
				if (!NominalHelper.IsAlive(evaluation))
				{
					continue;
				}

				IAnnotation annotation = evaluation as IAnnotation;
				// The selected object is probably a text handle.  Get the header because that is
				// what has the Paragraph properties that we need.
				if (annotation == null && evaluation.IsImplicit)
				{
					annotation = evaluation.Parent as IAnnotation;
				}

				IParagraphProperties paragraphProperties;
				if (NominalHelper.IsAlive(annotation) && !(annotation is IBlockInstance) && annotation.TryGetParagraphProperties(out paragraphProperties))
				{
					gotAnyParagraphProperties = true;
					if (firstRun)
					{
						allSelectedNotesParagraphProperties = paragraphProperties;
						firstRun = false;
					}
					else
					{
						if (allSelectedNotesParagraphProperties.LineSpacingScaleFactor != null &&
							allSelectedNotesParagraphProperties.LineSpacingScaleFactor != paragraphProperties.LineSpacingScaleFactor)
						{
							allSelectedNotesParagraphProperties.LineSpacingScaleFactor = null;
						}

						if (allSelectedNotesParagraphProperties.LineSpacingScaleFactor != null &&
							allSelectedNotesParagraphProperties.LineSpacingScaleFactor != paragraphProperties.LineSpacingScaleFactor)
						{
							allSelectedNotesParagraphProperties.LineSpacingScaleFactor = null;
						}

						if (allSelectedNotesParagraphProperties.SpaceBefore != null &&
							allSelectedNotesParagraphProperties.SpaceBefore != paragraphProperties.SpaceBefore)
						{
							allSelectedNotesParagraphProperties.SpaceBefore = null;
						}

						if (allSelectedNotesParagraphProperties.SpaceAfter != null &&
							allSelectedNotesParagraphProperties.SpaceAfter != paragraphProperties.SpaceAfter)
						{
							allSelectedNotesParagraphProperties.SpaceAfter = null;
						}

						if (allSelectedNotesParagraphProperties.DefaultTabSize != null &&
							allSelectedNotesParagraphProperties.DefaultTabSize != paragraphProperties.DefaultTabSize)
						{
							allSelectedNotesParagraphProperties.DefaultTabSize = null;
						}

						// Tab stop lists agree only when both exist with equal counts and equal
						// entries at every index; otherwise the list is set to null.
						if (allSelectedNotesParagraphProperties.TextTabStopList != null)
						{
							if (paragraphProperties.TextTabStopList != null && allSelectedNotesParagraphProperties.TextTabStopList.Count == paragraphProperties.TextTabStopList.Count)
							{
								for (int t = 0; t < allSelectedNotesParagraphProperties.TextTabStopList.Count; t++)
								{
									if (allSelectedNotesParagraphProperties.TextTabStopList[t] != paragraphProperties.TextTabStopList[t])
									{
										// The tabs either don't exist or don't match...clear them out as no common value exists
										allSelectedNotesParagraphProperties.TextTabStopList = null;
										break;
									}
								}
							}
							else
							{
								// The tabs either don't exist or don't match...clear them out as no common value exists
								allSelectedNotesParagraphProperties.TextTabStopList = null;
							}
						}

						// TextProperties are compared as whole values with the != operator, so any
						// difference drops them.
						if ((allSelectedNotesParagraphProperties.TextProperties != null) &&
							(allSelectedNotesParagraphProperties.TextProperties != paragraphProperties.TextProperties))
						{
							allSelectedNotesParagraphProperties.TextProperties = null;
						}

						if (allSelectedNotesParagraphProperties.LeftMargin != null &&
							allSelectedNotesParagraphProperties.LeftMargin != paragraphProperties.LeftMargin)
						{
							allSelectedNotesParagraphProperties.LeftMargin = null;
						}

						if (allSelectedNotesParagraphProperties.RightMargin != null &&
							allSelectedNotesParagraphProperties.RightMargin != paragraphProperties.RightMargin)
						{
							allSelectedNotesParagraphProperties.RightMargin = null;
						}

						if (allSelectedNotesParagraphProperties.TextIndentLevel != null &&
							allSelectedNotesParagraphProperties.TextIndentLevel != paragraphProperties.TextIndentLevel)
						{
							allSelectedNotesParagraphProperties.TextIndentLevel = null;
						}

						if (allSelectedNotesParagraphProperties.Indent != null &&
							allSelectedNotesParagraphProperties.Indent != paragraphProperties.Indent)
						{
							allSelectedNotesParagraphProperties.Indent = null;
						}

						if (allSelectedNotesParagraphProperties.TextAlign != null &&
							allSelectedNotesParagraphProperties.TextAlign != paragraphProperties.TextAlign)
						{
							allSelectedNotesParagraphProperties.TextAlign = null;
						}

						if (allSelectedNotesParagraphProperties.RightToLeft != null &&
							allSelectedNotesParagraphProperties.RightToLeft != paragraphProperties.RightToLeft)
						{
							allSelectedNotesParagraphProperties.RightToLeft = null;
						}
					}
				}
			}

			AnnotationsEditTool.allSelectedNotesParagraphProperties = allSelectedNotesParagraphProperties;
			// Reports whether any annotation contributed paragraph properties.
			return allSelectedNotesParagraphPropertiesNotEmpty = gotAnyParagraphProperties;
		}

		/// <summary>
		/// Resolves handles to their annotations, passes the list to EditAnnotationCommand, then
		/// sets the paragraph properties on each annotation still alive.
		/// </summary>
		public static void SetSelectionParagraphProperties(ICollection<IEvaluation> selection, IParagraphProperties paragraphProperties)
		{
			List<IAnnotation> selectedAnnotations = new List<IAnnotation>();

			foreach (IEvaluation evaluation in selection)
			{
				// Filter out dead evaluations
				if (!NominalHelper.IsAlive(evaluation))
				{
					continue;
				}

				IAnnotation annotation = evaluation as IAnnotation;
				if (annotation == null && evaluation.IsImplicit)
				{
					// The selected object is probably a text handle.  Get the header because that is
					// what has the Paragraph properties that we need.
					annotation = evaluation.Parent as IAnnotation;
				}
				if (NominalHelper.IsAlive(annotation))
				{
					selectedAnnotations.Add(annotation);
				}
			}

			if (selectedAnnotations.Count == 0)
			{
				return;
			}

			OblaLio.Commands.EditAnnotationCommand<IAnnotation>.Execute(selectedAnnotations);

			foreach (IAnnotation annotation in selectedAnnotations)
			{
				if (NominalHelper.IsAlive(annotation))
				{
					annotation.SetParagraphProperties(paragraphProperties);
				}
			}
		}

		/// <summary>
		/// Same collection and command step as SetSelectionParagraphProperties, then steps each
		/// annotation's width factor by the increment.
		/// </summary>
		public static void IncrementSelectionWidthFactor(ICollection<IEvaluation> selection, double increment)
		{
			List<IAnnotation> selectedAnnotations = new List<IAnnotation>();

			foreach (IEvaluation evaluation in selection)
			{
				// Filter out dead evaluations
				if (!NominalHelper.IsAlive(evaluation))
				{
					continue;
				}

				IAnnotation annotation = evaluation as IAnnotation;
				if (annotation == null && evaluation.IsImplicit)
				{
					// The selected object is probably a text handle.  Get the header because that is
					// what has the Paragraph properties that we need.
					annotation = evaluation.Parent as IAnnotation;
				}
				if (NominalHelper.IsAlive(annotation))
				{
					selectedAnnotations.Add(annotation);
				}
			}

			if (selectedAnnotations.Count == 0)
			{
				return;
			}

			OblaLio.Commands.EditAnnotationCommand<IAnnotation>.Execute(selectedAnnotations);

			foreach (IAnnotation annotation in selectedAnnotations)
			{
				if (NominalHelper.IsAlive(annotation))
				{
					annotation.IncrementWidthFactor(increment);
				}
			}
		}

		/// <summary>
		/// Does nothing while a journal is running. Preset names map to the spacing constants, and
		/// CustomCharacterSpacing itself applies nothing. The text box case parses the first
		/// component with "%" removed and divides by 100; for example, "15%" gives 0.15. A first
		/// component that is not a parseable text box applies nothing.
		/// </summary>
		public static void CharacterSpacingCommandExecute(object sender, UICommandEventArgs e, IInteractionWindow interactionWindow)
		{
			if (interactionWindow == null || FontCommandsDisabled)
			{
				return;
			}

			UICommand igCommand = sender as UICommand;
			if (igCommand == null || !igCommand.Enabled || Journal.JournalManager.Instance.IsJournalRunning)
			{
				return;
			}

			bool executeCommand = true;
			// Some data validation first
			double characterSpacing = normalCharacterSpacing;
			switch (igCommand.CommandName)
			{
				case "VeryTightCharacterSpacing":
					characterSpacing = veryTightCharacterSpacing;
					break;

				case "TightCharacterSpacing":
					characterSpacing = tightCharacterSpacing;
					break;

				case "NormalCharacterSpacing":
					characterSpacing = normalCharacterSpacing;
					break;

				case "LooseCharacterSpacing":
					characterSpacing = looseCharacterSpacing;
					break;

				case "VeryLooseCharacterSpacing":
					characterSpacing = veryLooseCharacterSpacing;
					break;

				case "CustomCharacterSpacing":
					executeCommand = false;
					break;

				case "CustomTextBoxCharacterSpacing":
					foreach (var component in igCommand.Components)
					{
						TextBoxItem textBoxItem = component as TextBoxItem;
						if (textBoxItem != null && double.TryParse(textBoxItem.Text.Replace("%", string.Empty), out characterSpacing))
						{
							characterSpacing = characterSpacing / 100;
							break;
						}

						executeCommand = false;
						break;
					}
					break;
			}

			if (executeCommand)
			{
				OblaLio.Commands.SetCharacterSpacingCommand.Execute(characterSpacing);
			}
		}

		/// <summary>
		/// Enables the command when merged or edit tool font properties exist, checks the preset
		/// matching the spacing, and keeps the custom text box in sync.
		/// </summary>
		public static void CharacterSpacingCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
		{
			UICommand command = sender as UICommand;
			if (command == null)
			{
				return;
			}

			if (interactionWindow == null)
			{
				command.Enabled = false;
				return;
			}

			if (FontCommandsDisabled)
			{
				return;
			}

			AnnotationsEditTool annotationsEditTool = interactionWindow.ActiveTool as AnnotationsEditTool;

			if (annotationsEditTool != null && annotationsEditTool.FontCommandsUIDisabled)
			{
				command.Enabled = false;
				return;
			}

			IFontProperties textFontProperties = null;
			if (annotationsEditTool == null)
			{
				IFontProperties allSelectedTextRunProperties;
				TryGetSelectionFontProperties(interactionWindow, out allSelectedTextRunProperties);
				textFontProperties = allSelectedTextRunProperties;
			}
			else
			{
				// Get the properties
				textFontProperties = annotationsEditTool.InteractionHandler.SelectionFontProperties;
			}
			// Without font properties the command is disabled.
			if (textFontProperties == null)
			{
				command.Enabled = false;
				return;
			}

			command.Enabled = true;

			if (textFontProperties.CharacterSpace != null)
			{
				switch (command.CommandName)
				{
					case "VeryTightCharacterSpacing":
						command.Checked = textFontProperties.CharacterSpace == veryTightCharacterSpacing;
						break;

					case "TightCharacterSpacing":
						command.Checked = textFontProperties.CharacterSpace == tightCharacterSpacing;
						break;

					case "NormalCharacterSpacing":
						command.Checked = textFontProperties.CharacterSpace == normalCharacterSpacing;
						break;

					case "LooseCharacterSpacing":
						command.Checked = textFontProperties.CharacterSpace == looseCharacterSpacing;
						break;

					case "VeryLooseCharacterSpacing":
						command.Checked = textFontProperties.CharacterSpace == veryLooseCharacterSpacing;
						break;

					case "CustomCharacterSpacing":
						command.Checked = !(textFontProperties.CharacterSpace == veryTightCharacterSpacing ||
								(textFontProperties.CharacterSpace == tightCharacterSpacing ||
								(textFontProperties.CharacterSpace == normalCharacterSpacing) ||
								(textFontProperties.CharacterSpace == looseCharacterSpacing) ||
								(textFontProperties.CharacterSpace == veryLooseCharacterSpacing)));

						foreach (var component in command.Components)
						{
							BaseItem item = component as BaseItem;
							if (item == null || item.SubItems.Count == 0)
							{
								continue;
							}

							// The custom text box is the first sub-item of the component. A
							// focused box is left alone so typing is kept, and the update stops
							// there.
							TextBoxItem textBoxItem = item.SubItems[0] as TextBoxItem;
							if (textBoxItem == null || textBoxItem.TextBox.Focused)
							{
								break;
							}

							// Spacing is shown as a percentage, so -0.1 shows as "-10%".
							double editUserValueText = ((double)textFontProperties.CharacterSpace) * 100;
							string editUserPercentText = editUserValueText.ToString("g") + "%";
							string editTextValue = textBoxItem.TextBox.Text;

							// Update only if needed
							if (editUserPercentText != editTextValue)
							{
								textBoxItem.TextBox.Text = editUserPercentText;
							}
							break;
						}
						break;
				}
			}
			else
			{
				// Mixed spacing unchecks everything and clears an unfocused custom box.
				command.Checked = false;
				if (command.CommandName == "CustomCharacterSpacing")
				{
					foreach (var component in command.Components)
					{
						BaseItem item = component as BaseItem;
						if (item == null || item.SubItems.Count == 0)
						{
							continue;
						}

						TextBoxItem textBoxItem = item.SubItems[0] as TextBoxItem;
						if (textBoxItem == null || textBoxItem.TextBox.Focused)
						{
							break;
						}

						textBoxItem.TextBox.Text = string.Empty;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Does nothing while a journal is running. Presets map to factors 1 to 3 in steps of 0.5.
		/// The custom box is parsed as a plain factor without "%", so "1.75" gives 1.75.
		/// </summary>
		public static void LineSpacingCommandExecute(object sender, UICommandEventArgs e, IInteractionWindow interactionWindow)
		{
			if (interactionWindow == null || FontCommandsDisabled)
			{
				return;
			}

			UICommand igCommand = sender as UICommand;
			if (igCommand == null || !igCommand.Enabled || Journal.JournalManager.Instance.IsJournalRunning)
			{
				return;
			}

			bool executeCommand = true;
			// Some data validation first
			double lineSpacingScaleFactor = 1;
			switch (igCommand.CommandName)
			{
				case "LineSpacing10":
					lineSpacingScaleFactor = 1;
					break;

				case "LineSpacing15":
					lineSpacingScaleFactor = 1.5;
					break;

				case "LineSpacing20":
					lineSpacingScaleFactor = 2;
					break;

				case "LineSpacing25":
					lineSpacingScaleFactor = 2.5;
					break;

				case "LineSpacing30":
					lineSpacingScaleFactor = 3;
					break;

				case "CustomLineSpacing":
					executeCommand = false;
					break;

				case "CustomTextBoxLineSpacing":
					foreach (var component in igCommand.Components)
					{
						TextBoxItem textBoxItem = component as TextBoxItem;
						if (textBoxItem != null && double.TryParse(textBoxItem.Text, out lineSpacingScaleFactor))
						{
							break;
						}

						executeCommand = false;
						break;
					}
					break;
			}

			if (executeCommand)
			{
				OblaLio.Commands.SetLineSpacingScaleFactorCommand.Execute(lineSpacingScaleFactor);
			}
		}

		/// <summary>
		/// Mirrors CharacterSpacingCommandUpdate for LineSpacingScaleFactor, with exact comparisons
		/// against 1, 1.5, 2, 2.5 and 3.
		/// </summary>
		public static void LineSpacingCommandUpdate(object sender, EventArgs e, IInteractionWindow interactionWindow)
		{
			UICommand command = sender as UICommand;
			if (command == null)
			{
				return;
			}

			if (interactionWindow == null)
			{
				command.Enabled = false;
				return;
			}

			if (FontCommandsDisabled)
			{
				return;
			}

			AnnotationsEditTool annotationsEditTool = interactionWindow.ActiveTool as AnnotationsEditTool;

			if (annotationsEditTool != null && annotationsEditTool.FontCommandsUIDisabled)
			{
				command.Enabled = false;
				return;
			}

			IParagraphProperties textParagraphProperties = null;
			if (annotationsEditTool == null)
			{
				IParagraphProperties allSelectedTextParagraphProperties;
				TryGetSelectionParagraphProperties(interactionWindow, out allSelectedTextParagraphProperties);
				textParagraphProperties = allSelectedTextParagraphProperties;
			}
			else
			{
				// Get the properties
				textParagraphProperties = annotationsEditTool.InteractionHandler.SelectionParagraphProperties;
			}
			if (textParagraphProperties == null)
			{
				command.Enabled = false;
				return;
			}

			command.Enabled = true;

			if (textParagraphProperties.LineSpacingScaleFactor != null)
			{
				switch (command.CommandName)
				{
					case "LineSpacing10":
						command.Checked = textParagraphProperties.LineSpacingScaleFactor == 1;
						break;

					case "LineSpacing15":
						command.Checked = textParagraphProperties.LineSpacingScaleFactor == 1.5;
						break;

					case "LineSpacing20":
						command.Checked = textParagraphProperties.LineSpacingScaleFactor == 2;
						break;

					case "LineSpacing25":
						command.Checked = textParagraphProperties.LineSpacingScaleFactor == 2.5;
						break;

					case "LineSpacing30":
						command.Checked = textParagraphProperties.LineSpacingScaleFactor == 3;
						break;

					case "CustomLineSpacing":
						command.Checked = !(textParagraphProperties.LineSpacingScaleFactor == 1 ||
										 textParagraphProperties.LineSpacingScaleFactor == 1.5 ||
										 textParagraphProperties.LineSpacingScaleFactor == 2 ||
										 textParagraphProperties.LineSpacingScaleFactor == 2.5 ||
										 textParagraphProperties.LineSpacingScaleFactor == 3);

						foreach (var component in command.Components)
						{
							BaseItem item = component as BaseItem;
							if (item == null || item.SubItems.Count == 0)
							{
								continue;
							}

							TextBoxItem textBoxItem = item.SubItems[0] as TextBoxItem;
							if (textBoxItem == null || textBoxItem.TextBox.Focused)
							{
								break;
							}

							// The factor is shown in "g" format with no percent sign, matching
							// what the Execute handler parses.
							String editUserValueText = textParagraphProperties.LineSpacingScaleFactor.Value.ToString("g");
							String editTextValue = textBoxItem.TextBox.Text;

							// Update only if needed
							if (editUserValueText != editTextValue)
							{
								textBoxItem.TextBox.Text = editUserValueText;
							}
							break;
						}
						break;
				}
			}
			else
			{
				command.Checked = false;
				if (command.CommandName == "CustomLineSpacing")
				{
					foreach (var component in command.Components)
					{
						BaseItem item = component as BaseItem;
						if (item == null || item.SubItems.Count == 0)
						{
							continue;
						}

						TextBoxItem textBoxItem = item.SubItems[0] as TextBoxItem;
						if (textBoxItem == null || textBoxItem.TextBox.Focused)
						{
							break;
						}

						textBoxItem.TextBox.Text = string.Empty;
						break;
					}
				}
			}
		}

		#endregion

		#endregion

		#region ICustomCursor implementation

		/// <summary>
		/// Derived tools can override this to change the cursor.
		/// </summary>
		public virtual Cursor Cursor
		{
			get
			{
				return Cursors.Default;
			}
		}

		#endregion

		#region IMessageFilter implementation

		/// <summary>
		/// Returning false lets every message continue to its target.
		/// </summary>
		public virtual bool PreFilterMessage(ref Message m)
		{
			return false;
		}
		#endregion

		#region IMiniToolbarTool implementation

		/// <summary>
		/// VerticalTextOffsetCommandUpdate enables the offset commands only when this is true.
		/// </summary>
		public abstract bool IsTextEditingAllowed { get; }

		public virtual bool DisplayedOnSelection(object selectedObject)
		{
			return true;
		}

		public abstract bool IsDragMode { get; }

		public abstract MiniToolbarBase MiniToolbarInstance { get; }
		#endregion

		#region ISelectionPostFilter implementation

		/// <summary>
		/// Rejects targets in a DrawingWindow, null targets, and anything outside dynamic datum
		/// mode. Otherwise a target is valid only when ToolPlaneFactory can derive a section plane
		/// from it.
		/// </summary>
		public virtual bool IsValid(IEvaluation target, bool preselection)
		{
			if (Window is OblaLio.Drawing.DrawingWindow)
			{
				return false;
			}
			if (target == null)
			{
				return false;
			}
			if (!this.DynamicDatumMode)
			{
				return false;
			}
			return OblaLio.Commands.ToolPlaneFactory.TryGetSectionPlane(new SelectionPoint[] { new SelectionPoint(target, null) }, null) != null;
		}
		#endregion
		/// <summary>
		/// Meant for a using block: font commands stay disabled from construction until dispose,
		/// and nested scopes add up.
		/// </summary>
		public class DisabledFontCommands : Disposable
		{
			public DisabledFontCommands()
			{
				fontCommandsDisabled++;
			}
			protected override void Dispose(bool disposing)
			{
				try
				{
					// The guard keeps the counter from going below zero.
					if (fontCommandsDisabled > 0)
					{
						fontCommandsDisabled--;
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}
	}
}
