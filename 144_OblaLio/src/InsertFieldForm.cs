/*
 * Lets the user pick a field (a document property, standard field, drawing sheet field, custom
 * property, property of the selected objects or a drawing part, or a formula) together with its
 * string, date or number format. It then inserts that field at a text position in a note, or
 * reformats or replaces a field already there. The OK path does not edit the note itself: it packs
 * the text position, the wrapper's parameters and the format into strings and runs a journal
 * action. The _Execute handlers read that same layout back through ProcessParameters,
 * CreateWrapper and CreateFormat and then run the note commands. The note, position, edited field,
 * window location and selected-object wrappers are static, so they are shared by every instance
 * and by those handlers. Construct the form first and call Init only afterwards, when an existing
 * field is being edited.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Journal;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Threading;
using static OblaLio.Annotations.NumberFieldFormat;

namespace OblaLio
{
	internal partial class InsertFieldForm : UIBaseForm
	{
		/// <summary>
		/// A form that inserts a field into the note at the text position; Init turns it into
		/// the form that replaces an existing field.
		/// </summary>
		public InsertFieldForm(INote note, int position)
		{
			// These three fields are static, so constructing a form overwrites them for every
			// other instance and for the journal handlers. A null oldField means insert mode until
			// Init sets it.
			InsertFieldForm.note = note;
			textPos = position;
			oldField = null;
			// InitializeComponent has to run first because the next two calls fill the controls it
			// creates. Setting SelectedIndex inside PopulateCategoryList raises
			// SelectedIndexChanged, which fills the field list for all categories.
			InitializeComponent();
			PopulateCategoryList();
			InitializeFilterPanels();
			// OnClosed and Dispose take these handlers off again.
			InteractionWindow.ActiveWindow.SelectionChanged += ActiveWindow_SelectionChanged;
			InteractionWindow.ActiveWindow.ActiveToolChanged += ActiveWindow_ActiveToolChanged;
		}

		/// <summary>
		/// Shows the field being edited in the list: every category is listed, and the entry whose
		/// text reference equals the field (compared as okButton_Click compares, with the field as
		/// owner) is selected. A field no entry stands for leaves the list without a selection.
		/// </summary>
		private void MakeFieldWrapper(IFieldTextReference field)
		{
			SetSelectedCategory(Properties.Resources.AllCategories);
			foreach (object item in fieldListBox.Items)
			{
				FieldWrapper wrapper = item as FieldWrapper;
				IFieldTextReference reference = wrapper == null ? null : wrapper.GetTextReference();
				if (reference == null)
					continue;
				reference.Owner = field;
				if (reference.Compare(field))
				{
					fieldListBox.SelectedItem = item;
					return;
				}
			}
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			// This makes the next selection change in the window switch the list to the
			// selected-objects category, even while an existing field is being edited.
			changingProperty = true;
		}

		#region PopulateCategoryList, InitializeFilterPanels, SetSelectedCategory

		/// <summary>
		/// Setting SelectedItem raises SelectedIndexChanged only when the index actually changes.
		/// The flag records whether OnSelectedCategoryChanged ran, and if it did not, it is called
		/// directly. That way the list is rebuilt even when the category was already selected, for
		/// example when the selection changes while the selected-objects category is showing.
		/// </summary>
		private void SetSelectedCategory(string categoryName)
		{
			onSelectedCategoryChangedCalled = false;
			categoryCombo.SelectedItem = categoryName;
			if (!onSelectedCategoryChangedCalled)
			{
				OnSelectedCategoryChanged(this, null);
			}
		}

		/// <summary>
		/// Loads the format controls from an existing field's format by testing its runtime type. A
		/// null format or an unknown type matches no branch and leaves the controls as they are.
		/// Each branch selects the matching list entry and then calls the change handler so that
		/// the example text is brought up to date.
		/// </summary>
		private void MakeFieldFormat(IFieldFormat format)
		{
			while (true)
			{
				var stringFormat = format as IStringFieldFormat;
				if (stringFormat != null)
				{
					switch (stringFormat.Style)
					{
						case StringFormatStyle.FirstCase:
							stringFormatList.SelectedItem = Properties.Resources.FirstCase;
							break;
						case StringFormatStyle.LowerCase:
							stringFormatList.SelectedItem = Properties.Resources.LowerCase;
							break;
						case StringFormatStyle.UpperCase:
							stringFormatList.SelectedItem = Properties.Resources.UpperCase;
							break;
						case StringFormatStyle.TitleCase:
							stringFormatList.SelectedItem = Properties.Resources.TitleCase;
							break;
						case StringFormatStyle.None:
							stringFormatList.SelectedItem = Properties.Resources.None;
							break;
					}

					// Called directly so the string example is refreshed even if setting
					// SelectedItem raised no change event.
					stringFormatList_SelectedIndexChanged(this, null);
					return; // done with this type
				}

				var dateFormat = format as IDateFieldFormat;
				if (dateFormat != null)
				{
					// Every date pattern entry whose pattern equals the style is selected, and
					// OnSelectedDateFormatChanged copies it into the text box.
					for (int i = 0; i < dateFormatList.Items.Count; i++)
					{
						DateFormatWrapper wrapper = dateFormatList.Items[i] as DateFormatWrapper;
						if (wrapper.Format == dateFormat.Style)
						{
							dateFormatList.SelectedItem = wrapper;
							OnSelectedDateFormatChanged(this, null);
						}
					}

					// The text box is set in any case, so a custom pattern that matches no culture
					// pattern is still shown and kept.
					dateFormatTextBox.Text = dateFormat.Style;
					return; // done with this type
				}

				// A boolean field has no format options to load.
				if (format is IBoolFieldFormat)
					return; // done with this type

				var numberFormat = format as INumberFieldFormat;
				if (numberFormat != null)
				{
					switch (numberFormat.NumberStyle)
					{
						case NumberStyle.Currency:
							numberFormatCombo.SelectedItem = Properties.Resources.Currency;
							break;
						case NumberStyle.Decimal:
							numberFormatCombo.SelectedItem = Properties.Resources.Decimal;
							break;
						case NumberStyle.Exponent:
							numberFormatCombo.SelectedItem = Properties.Resources.Exponent;
							break;
						case NumberStyle.Fixed:
							numberFormatCombo.SelectedItem = Properties.Resources.Fixed;
							break;
						case NumberStyle.None:
							numberFormatCombo.SelectedItem = Properties.Resources.None;
							break;
						case NumberStyle.Number:
							numberFormatCombo.SelectedItem = Properties.Resources.Number;
							break;
						case NumberStyle.Percent:
							numberFormatCombo.SelectedItem = Properties.Resources.Percent;
							break;
					}

					// Each combo's handler is called after it is set, so the number example
					// reflects the style, decimal and group settings in turn.
					numberFormatCombo_SelectedIndexChanged(this, null);
					switch (numberFormat.NumberDecimalStyle)
					{
						case NumberDecimalStyle.Comma:
							decimalCombo.SelectedItem = Properties.Resources.Comma;
							break;
						case NumberDecimalStyle.None:
							decimalCombo.SelectedItem = Properties.Resources.None;
							break;
						case NumberDecimalStyle.Period:
							decimalCombo.SelectedItem = Properties.Resources.Period;
							break;
						case NumberDecimalStyle.Space:
							decimalCombo.SelectedItem = Properties.Resources.Space;
							break;
					}

					decimalCombo_SelectedIndexChanged(this, null);
					switch (numberFormat.NumberGroupStyle)
					{
						case NumberGroupStyle.Apostrophe:
							groupCombo.SelectedItem = Properties.Resources.Apostrophe;
							break;
						case NumberGroupStyle.Comma:
							groupCombo.SelectedItem = Properties.Resources.Comma;
							break;
						case NumberGroupStyle.None:
							groupCombo.SelectedItem = Properties.Resources.None;
							break;
						case NumberGroupStyle.Period:
							groupCombo.SelectedItem = Properties.Resources.Period;
							break;
					}

					groupCombo_SelectedIndexChanged(this, null);
					return; // done with this type
				}

				return; // no match for field format type
			}
		}

        #endregion

        /// <summary>
        /// Returns the position of the form constructed most recently, because the backing field is
        /// static.
        /// </summary>
        public static int TextPosition => textPos;

		/// <summary>
		/// Switches the form to edit mode for an existing field. It needs the category list and
		/// format controls that the constructor fills, so it must be called after construction.
		/// </summary>
		public void Init(IFieldTextReference field)
        {
			oldField = field;

            MakeFieldWrapper(field);
            // A field without a format passes null here and leaves the default format controls
            // unchanged.
            MakeFieldFormat(field.Format);

        }

		/// <summary>
		/// Bringing the form back to the front keeps it visible above the main window while the
		/// user clicks objects there.
		/// </summary>
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			BringToFront();
		}

		/// <summary>
		/// Subscribed and unsubscribed like the selection handler, but it does nothing when the
		/// tool changes.
		/// </summary>
		private void ActiveWindow_ActiveToolChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// The last selection read by GetCurrentSelection. It stays null until the first selection
		/// change, and until then the selected-objects category lists nothing.
		/// </summary>
		ICollection<IEvaluation> currentSelection;

		/// <summary>
		/// Builds a list from the window's selection in which each selected sketch curve that
		/// belongs to a beam is replaced by that beam, and every other item is kept as it is. A
		/// null or empty selection returns the shared empty collection.
		/// </summary>
		ICollection<IEvaluation> GetCurrentSelection()
		{
			while (true)
			{
				var selection = InteractionWindow.ActiveWindow.RootContext.Selection;
				if (selection == null || selection.Count == 0)
					return EmptyCollection<IEvaluation>.Default;
				var newSelection = new List<IEvaluation>();
				foreach (var individualSelection in selection)
				{
					var sketchCurve = individualSelection as Sketch.ISketchCurve;
					if (sketchCurve != null)
					{
						var beam = BeamReferenceHelper.GetBeamForSegment(sketchCurve);
						if (beam != null)
						{
							newSelection.Add(beam);
							continue;
						}
					}
					newSelection.Add(individualSelection);
				}
				return newSelection;
			}
		}

		private void ActiveWindow_SelectionChanged(object sender, SelectionEventArgs e)
		{
			while (true)
			{
				// Changes are ignored when there is no active window or while the note being
				// edited is itself part of the selection.
				if (InteractionWindow.ActiveWindow == null || InteractionWindow.ActiveWindow.RootContext.Selection.Contains(note))
					return;

				currentSelection = GetCurrentSelection();
				if (currentSelection.Count > 0)
				{
					// Outside formula editing, the list switches to the selected-objects category
					// only when inserting or after changingProperty has been set. In formula mode
					// the formula list is rebuilt so that fields of the new objects can be added
					// as operands.
					if (!editingFormula)
					{
						if (oldField == null || changingProperty)
							SetSelectedCategory(Properties.Resources.SelectedCategory);
					}
					else
					{
						OnSelectedCategoryChanged(this, null);
					}
				}

				// Set after every handled change, so from the second selection change on, editing
				// an existing field also follows the selection.
				changingProperty = true;
				return;
			}
		}

		/// <summary>
		/// Restores the stored tool when more than one tool is stacked. The static is then cleared
		/// so the tool is not restored a second time. The handlers added in the constructor are
		/// taken off here.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			if (InteractionWindow.ActiveWindow.ToolStack.Count > 1 && selectTool != null)
			{
				OblaLio.Commands.SetToolCommand.Execute(InteractionWindow.ActiveWindow, selectTool, null, SetToolOperation.Restore);
				selectTool = null;
			}
			InteractionWindow.ActiveWindow.SelectionChanged -= ActiveWindow_SelectionChanged;
			InteractionWindow.ActiveWindow.ActiveToolChanged -= ActiveWindow_ActiveToolChanged;

			base.OnClosed(e);
		}

		/// <summary>
		/// AllCategories is item 0, and setting SelectedIndex to 0 raises the category change that
		/// fills the list. The drawing-part category is added only when the active window is a
		/// DrawingWindow.
		/// </summary>
		private void PopulateCategoryList()
		{
			while (true)
			{
				categoryCombo.Items.Add(Properties.Resources.AllCategories);
				categoryCombo.Items.Add(Properties.Resources.DocumentCategory);
				categoryCombo.Items.Add(Properties.Resources.CustomCategory);
				categoryCombo.Items.Add(Properties.Resources.SelectedCategory);
				categoryCombo.Items.Add(Properties.Resources.FormulaCategory);
				if (InteractionWindow.ActiveWindow is DrawingWindow)
				{
					categoryCombo.Items.Add(Properties.Resources.DrawingPartCategory);
				}


				categoryCombo.SelectedIndex = 0;
				return;
			}
		}

		/// <summary>
		/// Fills the format controls. The date list holds every pattern of the current culture,
		/// each shown with the current time as a sample.
		/// </summary>
		private void InitializeFilterPanels()
		{
			while (true)
			{
				stringFormatList.Items.Add(Properties.Resources.None);
				stringFormatList.Items.Add(Properties.Resources.UpperCase);
				stringFormatList.Items.Add(Properties.Resources.LowerCase);
				stringFormatList.Items.Add(Properties.Resources.FirstCase);
				stringFormatList.Items.Add(Properties.Resources.TitleCase);

				CultureInfo current = CultureInfo.CurrentCulture;
				if (current != null)
				{
					string[] allPatterns = current.DateTimeFormat.GetAllDateTimePatterns();
					DateTime time = DateTime.Now;

					for (int i = 0; i < allPatterns.Length; i++)
					{
						dateFormatList.Items.Add(new DateFormatWrapper(allPatterns[i], time));
					}
				}

				numberFormatCombo.Items.Add(Properties.Resources.None);
				numberFormatCombo.Items.Add(Properties.Resources.Currency);
				numberFormatCombo.Items.Add(Properties.Resources.Decimal);
				numberFormatCombo.Items.Add(Properties.Resources.Exponent);
				numberFormatCombo.Items.Add(Properties.Resources.Fixed);
				numberFormatCombo.Items.Add(Properties.Resources.Number);
				numberFormatCombo.Items.Add(Properties.Resources.Percent);
				// Each combo starts on None. The change event this raises reaches
				// MakeExampleNumber, which returns early while no number field is selected.
				numberFormatCombo.SelectedIndex = 0;

				decimalCombo.Items.Add(Properties.Resources.None);
				decimalCombo.Items.Add(Properties.Resources.Period);
				decimalCombo.Items.Add(Properties.Resources.Comma);
				decimalCombo.Items.Add(Properties.Resources.Space);
				decimalCombo.SelectedIndex = 0;

				groupCombo.Items.Add(Properties.Resources.None);
				groupCombo.Items.Add(Properties.Resources.Comma);
				groupCombo.Items.Add(Properties.Resources.Period);
				groupCombo.Items.Add(Properties.Resources.Apostrophe);
				groupCombo.SelectedIndex = 0;

				// The format page is disabled for implicit reference notes, in line with
				// SetFieldFormat and setFormatAction_Execute, which skip such notes.
				if (note is ImplicitReferenceNote)
				{
					tabControl1.TabPages[1].Enabled = false;
				}
				return;
			}
		}

		/// <summary>
		/// Adds the fixed document and standard fields. Drawing sheet fields are added only when
		/// the active window's object is an IDrawingSheet, which is a different test from the
		/// DrawingWindow check used for the drawing-part category.
		/// </summary>
		private void AddDocumentProperties()
		{
			while (true)
			{
				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.FileAllStats));
				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.FileCreateDate));
				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.FileModifyDate));
				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.FilePath));
				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.FileSize));

				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.GenComments));
				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.GenSaveCompiled));
				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.GenSaveDxf));
				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.GenSaveJpeg));
				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.GenSaveTiff));

				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.SumAuthor));
				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.SumKeywords));
				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.SumLastModifiedBy));
				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.SumRevision));
				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.SumSubject));
				fieldListBox.Items.Add(new DocumentFieldWrapper(DocumentPropertyName.SumTitle));

				fieldListBox.Items.Add(new StandardFieldWrapper(StandardFieldName.Date));
				fieldListBox.Items.Add(new StandardFieldWrapper(StandardFieldName.Page));
				fieldListBox.Items.Add(new StandardFieldWrapper(StandardFieldName.Pages));
				fieldListBox.Items.Add(new StandardFieldWrapper(StandardFieldName.Time));
				fieldListBox.Items.Add(new StandardFieldWrapper(StandardFieldName.PageNofPages));
				fieldListBox.Items.Add(new StandardFieldWrapper(StandardFieldName.FilePath));

                if (InteractionWindow.ActiveWindow.Object is IDrawingSheet)
                {
                    fieldListBox.Items.Add(new DrawingFieldWrapper(DrawingSheetField.DrawingNumber));
                    fieldListBox.Items.Add(new DrawingFieldWrapper(DrawingSheetField.DrawingDescription));
                    fieldListBox.Items.Add(new DrawingFieldWrapper(DrawingSheetField.ApprovedBy));
                    fieldListBox.Items.Add(new DrawingFieldWrapper(DrawingSheetField.DrawnBy));
                    fieldListBox.Items.Add(new DrawingFieldWrapper(DrawingSheetField.RevisionLevel));
                }
                return;
            }
        }

		#region OnSelectedCategoryChanged

		/// <summary>
		/// Rebuilds the field list for the chosen category. The flag is set before anything else so
		/// SetSelectedCategory can tell that this method ran. It returns before touching the list
		/// when there is no active window or evaluation context.
		/// </summary>
		private void OnSelectedCategoryChanged(object sender, EventArgs e)
		{
			while (true)
			{
				onSelectedCategoryChangedCalled = true;
				if (InteractionWindow.ActiveWindow == null ||
					InteractionWindow.ActiveWindow.EvalContext == null)
					return;

				string categoryName = categoryCombo.SelectedItem as string;
				bool showAll = categoryName == Properties.Resources.AllCategories;
				if (categoryName == Properties.Resources.FormulaCategory)
				{
					formulaTextBox.Visible = true;
					formulaLabel.Visible = true;
					dateFormatPanel.Visible = false;
					stringFormatPanel.Visible = false;
					numberFormatPanel.Visible = true;
					MakeExampleNumber();
					// In the formula category every source is offered as an operand. The later
					// checks on editingFormula still leave out document fields and the Formula
					// entry, and they keep only custom properties of type double.
					editingFormula = showAll = true;
				}
				else
				{
					formulaTextBox.Visible = false;
					formulaLabel.Visible = false;
					editingFormula = false;
				}

				bool showDocument = showAll || categoryName == Properties.Resources.DocumentCategory;
				bool showCustom = showAll || categoryName == Properties.Resources.CustomCategory;
				bool showSelectedCategory = showAll || categoryName == Properties.Resources.SelectedCategory;
				var showDrawingPart = (showAll || categoryName == Properties.Resources.DrawingPartCategory) && InteractionWindow.ActiveWindow is DrawingWindow;
				// BeginUpdate and EndUpdate batch the clear and re-add into one repaint.
				fieldListBox.BeginUpdate();
				fieldListBox.Items.Clear();
				var document = InteractionWindow.ActiveWindow.EvalContext.Document;

				if (showDocument && !editingFormula)
				{
					AddDocumentProperties();
				}

				if (showCustom)
				{
					foreach (CustomDocumentProperty property in document.CustomProperties.Properties)
					{
						if (!editingFormula || property.Type == typeof(double))
							fieldListBox.Items.Add(new CustomFieldWrapper(document, property));
					}
				}

				// Selected-object wrappers are kept in the static list, and ProcessParameters maps
				// journal entries to them by name and order; outside formula editing the list is
				// cleared first so only wrappers for the current selection remain.
				if (!editingFormula)
					selectedObjectWrappers.Clear();
				if (currentSelection != null && showSelectedCategory)
				{
					foreach (ObjectFieldName name in ObjectFieldTextReference.GetValidFields(currentSelection))
					{
						SelectedObjectWrapper wrapper = new SelectedObjectWrapper(currentSelection, name);
						selectedObjectWrappers.Add(wrapper);
						fieldListBox.Items.Add(wrapper);
					}
				}

				if (showDrawingPart)
				{
					// Drawing-part fields come from a sample part rather than from the selection,
					// so the same names are offered whatever is selected.
					foreach (ObjectFieldName name in ObjectFieldTextReference.GetValidFields(CollectionHelper.Collection<IEvaluation>(DrawingPartWrapper.SamplePart)))
					{
						fieldListBox.Items.Add(new DrawingPartWrapper(name));
					}
				}

				if (showAll && !editingFormula)
				{
					// A plain string entry rather than a wrapper. When it is selected,
					// OnSelectedFieldChanged switches the category to the formula category.
					fieldListBox.Items.Add(Properties.Resources.FormulaCategory);
				}

				// The ListBox sorts by display text when Sorted is set, so the order in which
				// items were added does not matter.
				fieldListBox.Sorted = true;
				fieldListBox.EndUpdate();
				// No entry starts out selected. When a field is being edited, MakeFieldWrapper
				// selects its entry afterwards.
				fieldListBox.SelectedItem = null;
				return;
			}
        }

        #endregion

        #region CreateNewTextReference, SetFieldFormat, ReplaceTextReference

        /// <summary>
        /// Encodes the current format controls as a type tag followed by its values, in the layout
        /// CreateFormat reads. Example: a double field with Currency, Comma and Period gives
        /// ["Number","Currency","Comma","Period"]. A string field set to upper case gives
        /// ["String","UpperCase"]. Other types give an empty array, so CreateFormat reaches the end
        /// of the parameters and returns null.
        /// </summary>
        private string[] GetFieldFormatParameters(Type type)
        {
            while (true)
            {
                if (type == typeof(string))
                {
                    // The style stays None when the selected text matches none of the resources
                    // below.
                    StringFormatStyle formatStyle = StringFormatStyle.None;
                    string formatString = stringFormatList.SelectedItem as string;
                    if (formatString == Properties.Resources.LowerCase)
                    {
                        formatStyle = StringFormatStyle.LowerCase;
                    }

                    if (formatString == Properties.Resources.UpperCase)
                    {
                        formatStyle = StringFormatStyle.UpperCase;
                    }

                    if (formatString == Properties.Resources.FirstCase)
                    {
                        formatStyle = StringFormatStyle.FirstCase;
                    }

                    if (formatString == Properties.Resources.TitleCase)
                    {
                        formatStyle = StringFormatStyle.TitleCase;
                    }

                    return new string[]
                    {
                        "String",
                        formatStyle.ToString()
                    };
                }
                else if (type == typeof(bool))
                {
                    return new string[] { "Bool" };
                }
                else if (type == typeof(DateTime))
                {
                    // "None" stands for an empty text box, and CreateFormat reads it as leaving
                    // the date style unset.
                    return new string[]
                    {
                        "Date",
                        (dateFormatTextBox.Text.Length > 0) ? dateFormatTextBox.Text : "None"
                    };
                }
                else if (type == typeof(double))
                {
                    NumberStyle style = GetNumberStyle();
                    NumberDecimalStyle decimalStyle = GetNumberDecimalStyle();
                    NumberGroupStyle groupStyle = GetNumberGroupStyle();
                    return new string[]
                    {
                        "Number",
                        style.ToString(),
                        decimalStyle.ToString(),
                        groupStyle.ToString()
                    };
                }

                return new string[0];
            }
        }

        /// <summary>
        /// Builds the insert parameters [textPos, wrapper parameters..., format parameters...] and
        /// runs the create action. Example: position 12 with a string field left unformatted gives
        /// "12", then the wrapper's strings, then "String" and "None".
        /// </summary>
        private void CreateNewTextReference(IFieldTextReference field, FieldWrapper wrapper)
		{
			while (true)
			{
				List<string> parameters = new List<string>();
				parameters.Add(textPos.ToString());
				parameters.AddRange(wrapper.Parameters);
				parameters.AddRange(GetFieldFormatParameters(wrapper.Type));
				createNewFieldAction.OnExecute(CollectionHelper.ToArray(parameters));
				// Then runs the format action as well. setFormatAction_Execute acts on oldField,
				// which createNewFieldAction_Execute sets to the inserted field.
				SetFieldFormat(field, wrapper);
				return;
			}
		}

		private void SetFieldFormat(IFieldTextReference field, FieldWrapper wrapper)
		{
			while (true)
			{
				if (note is ImplicitReferenceNote) //Measurement Notes can't change format
					return;

				// The format-only layout is [textPos, format parameters...] and carries no wrapper
				// parameters.
				List<string> parameters = new List<string>();
				parameters.Add(textPos.ToString());
				parameters.AddRange(GetFieldFormatParameters(wrapper.Type));
				setFormatAction.OnExecute(CollectionHelper.ToArray(parameters));
				return;
			}
		}

		private void ReplaceTextReference(IFieldTextReference field, FieldWrapper wrapper)
		{
			while (true)
			{
				// Same layout as CreateNewTextReference, but sent to the replace action.
				List<string> parameters = new List<string>();
				parameters.Add(textPos.ToString());
				parameters.AddRange(wrapper.Parameters);
				parameters.AddRange(GetFieldFormatParameters(wrapper.Type));
				replaceFieldAction.OnExecute(CollectionHelper.ToArray(parameters));
				return;
			}
		}

		/// <summary>
		/// Reads one type tag at index, then the values that tag needs, and leaves index just past
		/// them so the caller can go on to read the format. An unknown tag consumes only the tag
		/// and returns null. int.Parse and Enum.Parse throw on text they cannot parse.
		/// </summary>
		public static FieldWrapper CreateWrapper(string[] parameters, List<SelectedObjectWrapper> wrappers, ref int index)
		{
			while (true)
			{
				string type = parameters[index++];
				FieldWrapper field = null;
				if (type == DocumentFieldWrapper.FieldType)
				{
					// 1 params
					field = DocumentFieldWrapper.Create(parameters[index++]);
				}
				else if (type == StandardFieldWrapper.FieldType)
				{
					// 1 param
					field = StandardFieldWrapper.Create(parameters[index++]);
				}
				else if (type == DrawingFieldWrapper.FieldType)
				{
					// 1 param
					field = DrawingFieldWrapper.Create(parameters[index++]);
				}
				else if (type == CustomFieldWrapper.FieldType)
				{
					// 1 field, 1 parameter
					field = CustomFieldWrapper.Create(parameters[index++]);
				}
				else if (type == SelectedObjectWrapper.FieldType)
				{
					// Selected-object layout: tag, field name, count n, then n values. The values
					// are read so that index ends up past them. The wrapper is built from the
					// evaluations of the first wrapper that ProcessParameters matched.
					string name = parameters[index++];
					int parcount = int.Parse(parameters[index++]);
					string[] wrapperparams = new string[parcount];
					for (int i = 0; i < parcount; i++)
						wrapperparams[i] = parameters[index++];

					field = new SelectedObjectWrapper(wrappers[0].Evaluations, (ObjectFieldName)Enum.Parse(typeof(ObjectFieldName), name));
				}
				else if (type == FormulaWrapper.FieldType)
				{
					// n params
					int parcount = int.Parse(parameters[index++]);
					// Formula layout: tag, count n, then n values. Example: a count of "3" takes
					// the next three strings. These values and all the matched selected-object
					// wrappers are passed to FormulaWrapper.Create.
					string[] wrapperparams = new string[parcount];
					for (int i = 0; i < parcount; i++)
						wrapperparams[i] = parameters[index++];

					field = FormulaWrapper.Create(wrappers, wrapperparams);
				}
				else if (type == DrawingPartWrapper.FieldType)
				{
					string name = parameters[index++];
					// Drawing-part layout: tag followed by an ObjectFieldName name.
					field = new DrawingPartWrapper((ObjectFieldName)Enum.Parse(typeof(ObjectFieldName), name));
				}

				return field;
			}
        }

        #endregion

        #region Parsing format wrappers

        /// <summary>
        /// Reads one format starting at index. It returns null when index is already past the end,
        /// for "Bool", and for an unknown tag. Numbers are read as style, then decimal, then group,
        /// matching GetFieldFormatParameters. Example: ["Number","Fixed","Period","Comma"] gives
        /// style Fixed, decimal Period and group Comma.
        /// </summary>
        public static IFieldFormat CreateFormat(string[] parameters, ref int index)
        {
            while (true)
            {
                IFieldFormat format = null;
                if (index >= parameters.Length)
                    return null;
                string type = parameters[index++];
                if (type == "String")
                {
                    format = new StringFieldFormat();
                    (format as StringFieldFormat).Style = (StringFormatStyle)Enum.Parse(typeof(StringFormatStyle), parameters[index++]);
                }
                else if (type == "Bool")
                {
                }
                else if (type == "Number")
                {
                    NumberStyle style = (NumberStyle)Enum.Parse(typeof(NumberStyle), parameters[index++]);
                    NumberDecimalStyle decimalStyle = (NumberDecimalStyle)Enum.Parse(typeof(NumberDecimalStyle), parameters[index++]);
                    NumberGroupStyle groupStyle = (NumberGroupStyle)Enum.Parse(typeof(NumberGroupStyle), parameters[index++]);

                    format = new NumberFieldFormat();
                    (format as NumberFieldFormat).NumberStyle = style;
                    (format as NumberFieldFormat).NumberGroupStyle = groupStyle;
                    (format as NumberFieldFormat).NumberDecimalStyle = decimalStyle; ;
                }
                else if (type == "Date")
                {
                    format = new DateFieldFormat();
                    // The date value may be missing. A missing value or "None" leaves the
                    // DateFieldFormat's default style in place.
                    string dateStyle = index >= parameters.Length ? "None" : parameters[index++];
                    if (dateStyle != "None")
                        (format as DateFieldFormat).Style = dateStyle;
                }
                return format;
            }
        }


		/// <summary>
		/// Copies the parameter strings and, for each selected object field found in them,
		/// looks up the matching selected object wrapper in order of appearance.
		/// </summary>
		public void ProcessParameters(string[] inputParams, out string[] parameters, out List<SelectedObjectWrapper> usedSelectedObjectWrappers)
		{
			while (true)
			{
				parameters = new string[inputParams.Length];
				// The output array is a new array holding the same strings as the input.
				Array.Copy(inputParams, parameters, inputParams.Length);
				List<int> foundSelectedObjectWrapperIndices = new List<int>();
				for (int i = 0; i < parameters.Length; i++)
				{
					// Every parameter string equal to the selected-object tag counts as an
					// occurrence, wherever it sits in the array.
					if (parameters[i] == SelectedObjectWrapper.FieldType)
					{
						foundSelectedObjectWrapperIndices.Add(i);
					}
				}
				usedSelectedObjectWrappers = new List<SelectedObjectWrapper>();

				int expectedGeneration = 0;
				// The k-th occurrence overall (counting from 0) takes the k-th wrapper in the
				// static list whose field name matches. Example: two occurrences both named Length
				// take the first and the second Length wrapper. When no such wrapper exists, null
				// is added, so the output list always holds one entry per occurrence.
				foreach (int foundSelectedObjectWrapperIndex in foundSelectedObjectWrapperIndices)
				{
					int index = foundSelectedObjectWrapperIndex + 1;
					string name = parameters[index++];
					SelectedObjectWrapper usedWrapper = null;
					int generation = 0;
					foreach (var wrapper in selectedObjectWrappers)
					{
						if (wrapper.FieldName.ToString() == name)
						{
							if (expectedGeneration == generation++)
							{
								usedWrapper = wrapper;
								break;
							}
						}
					}
					usedSelectedObjectWrappers.Add(usedWrapper);
					int pars = int.Parse(parameters[index++]);
					expectedGeneration++;

				}
                return;
            }
        }

        #endregion

        #region createNewFieldAction_Execute

        /// <summary>
        /// Layout: [0] is the text position, the wrapper starts at 1, and the format follows it.
        /// ProcessParameters runs before CreateWrapper so selected-object entries are resolved
        /// against the static wrapper list. The local textPos hides the static field. The format is
        /// read from e.Parameters, which holds the same strings as the copy.
        /// </summary>
        public void createNewFieldAction_Execute(object sender, JournalActionEventArgs e)
		{
			while (true)
			{
				int index = 0;
				int textPos = int.Parse(e.Parameters[index++]);
				string[] parameters;
				List<SelectedObjectWrapper> usedSelectedObjectWrappers;
				ProcessParameters(e.Parameters, out parameters, out usedSelectedObjectWrappers);
				FieldWrapper wrapper = CreateWrapper(parameters, usedSelectedObjectWrappers, ref index);
				if (wrapper == null)
					return;

				IFieldTextReference field = wrapper.GetTextReference();
				if (field == null)
					return;
				field.Format = CreateFormat(e.Parameters, ref index);
				OblaLio.Commands.InsertTextReferenceCommand.Execute(note, textPos, field);

				// Recorded so that the format action run next by CreateNewTextReference applies to
				// this new field.
				oldField = field;

				IFormulaFieldTextReference formulaField = field as IFormulaFieldTextReference;
				if (formulaField != null)
				{
					try
					{
						// Evaluating once checks the formula. On failure a status message is
						// reported and the inserted field stays in the note.
						formulaField.GetEvaluatedValue();
					}
					catch (Exception)
					{
						Session.Current.StatusQueue.ReportStatus(Properties.Resources.FormulaCannotEvaluate, EmptyCollection<IEvaluation>.Default);
					}
				}

				if (InteractionWindow.ActiveWindow.ToolStack.Count > 1 && selectTool != null)
				{
					// Clears the window selection before the stored tool is restored. Afterwards
					// the notes edit handler, if one is active, is told that field insertion has
					// finished.
					InteractionWindow.ActiveWindow.RootContext.Selection = EmptyCollection<IEvaluation>.Default;

					OblaLio.Commands.SetToolCommand.Execute(InteractionWindow.ActiveWindow, selectTool, null, SetToolOperation.Restore);
					selectTool = null;
					NotesEditTool annotationTool = InteractionWindow.ActiveWindow.ActiveTool as NotesEditTool;
					if (annotationTool == null)
						return;
					NotesEditInteractionHandler annotationHandler = (annotationTool as AnnotationsEditTool).InteractionHandler as NotesEditInteractionHandler;
					if (annotationHandler == null)
						return;
					annotationHandler.FinishInsertField();
				}
                return;
            }
        }

		#endregion

		#region setFormatAction_Execute
		public void setFormatAction_Execute(object sender, JournalActionEventArgs e)
		{
			while (true)
			{
				if (note is ImplicitReferenceNote) //Measurement Notes can't change format
					return;

				int index = 0;
				int textPos = int.Parse(e.Parameters[index++]);
				IText text = note.NoteText;
				// With no edited field recorded, the first reference run whose span includes
				// textPos at either end is used. Example: a run at 10 with length 4 matches any
				// position from 10 to 14.
				if (oldField == null)
				{
					foreach (IReferenceTextRun runRef in text.WalkTextRuns<IReferenceTextRun>(null))
					{
						var pos = text.GetPosition(runRef.Origin);
						if (pos.Position <= textPos && (pos.Position + runRef.TextLength) >= textPos)
						{
							oldField = runRef.TextReference as IFieldTextReference;
							break;
						}
					}
				}
				// Nothing happens when no field is found or the field has no context.
				if (oldField == null || oldField.Context == null)
					return;

				// index is 1 here, so the format is read straight after the position, matching the
				// layout SetFieldFormat sends.
				IFieldFormat format = CreateFormat(e.Parameters, ref index);
				OblaLio.Commands.SetFieldFormatCommand.Execute(oldField, format);
				if (InteractionWindow.ActiveWindow.ToolStack.Count > 1 && selectTool != null)
				{
					OblaLio.Commands.SetToolCommand.Execute(InteractionWindow.ActiveWindow, selectTool, null, SetToolOperation.Restore);
					selectTool = null;
				}
                return;
            }
        }
		#endregion

		#region replaceFieldAction_Execute
		public void replaceFieldAction_Execute(object sender, JournalActionEventArgs e)
		{
			while (true)
			{
				int index = 0;
				int textPos = int.Parse(e.Parameters[index++]);
				string[] parameters;
				List<SelectedObjectWrapper> usedSelectedObjectWrappers;
				ProcessParameters(e.Parameters, out parameters, out usedSelectedObjectWrappers);
				IText text = note.NoteText;
				// Same lookup as in setFormatAction_Execute, used when the form was not opened
				// through Init.
				if (oldField == null)
				{
					foreach (IReferenceTextRun runRef in text.WalkTextRuns<IReferenceTextRun>(null))
					{
						var pos = text.GetPosition(runRef.Origin);
						if (pos.Position <= textPos && (pos.Position + runRef.TextLength) >= textPos)
						{
							oldField = runRef.TextReference as IFieldTextReference;
							break;
						}
					}
				}
				if (oldField == null || oldField.Context == null)
					return;
				// The wrapper is read only after the old field has been found, so a failed lookup
				// leaves the note unchanged.
				FieldWrapper wrapper = CreateWrapper(parameters, usedSelectedObjectWrappers, ref index);
				if (wrapper == null)
					return;

				IFieldTextReference field = wrapper.GetTextReference();
				if (field == null)
					return;
				field.Format = CreateFormat(e.Parameters, ref index);
				// Replaces oldField with the new field at textPos. The formula check that follows
				// works as in createNewFieldAction_Execute.
				OblaLio.Commands.ReplaceTextReferenceCommand.Execute(note, textPos, oldField, field);

				IFormulaFieldTextReference formulaField = field as IFormulaFieldTextReference;
				if (formulaField != null)
				{
					try
					{
						formulaField.GetEvaluatedValue();
					}
					catch (Exception)
					{
						Session.Current.StatusQueue.ReportStatus(Properties.Resources.FormulaCannotEvaluate, EmptyCollection<IEvaluation>.Default);
					}
				}
				if (InteractionWindow.ActiveWindow.ToolStack.Count > 1 && selectTool != null)
				{
					OblaLio.Commands.SetToolCommand.Execute(InteractionWindow.ActiveWindow, selectTool, null, SetToolOperation.Restore);
					selectTool = null;
				}
				return;
			}
		}
		#endregion

		/// <summary>
		/// Takes the wrapper from the formula being built or from the list. With no wrapper the
		/// form just closes. In insert mode the field is created. When editing, a field equal to
		/// the old one only has its format set, and a different field replaces it. The scene is
		/// updated and the selection cleared before closing.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			while (true)
			{
				FieldWrapper wrapper;
				if (editingFormula)
				{
					wrapper = currentFormula;
				}
				else
				{
					wrapper = fieldListBox.SelectedItem as FieldWrapper;
				}
				if (wrapper == null)
				{
					Close();
					return;
				}

				IFieldTextReference field = wrapper.GetTextReference();
				if (oldField == null)
				{
					CreateNewTextReference(field, wrapper);
				}
				else
				{
					// Owner is set before Compare, in the same way MakeFieldWrapper compares list
					// entries.
					field.Owner = oldField;
					if (field.Compare(oldField))
					{
						SetFieldFormat(field, wrapper);
					}
					else
					{
						ReplaceTextReference(field, wrapper);
					}
				}
				InteractionWindow.ActiveWindow.ActiveView.UpdateScene();

				InteractionWindow.ActiveWindow.RootContext.Selection = EmptyCollection<IEvaluation>.Default;
				Close();

				return;
			}
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			// Cancel clears the window selection just as OK does, then closes.
			InteractionWindow.ActiveWindow.RootContext.Selection = EmptyCollection<IEvaluation>.Default;
			Close();
		}

		/// <summary>
		/// The formula being built. It serves as the wrapper while editingFormula is true, and key
		/// presses and list picks edit it.
		/// </summary>
		private readonly FormulaWrapper currentFormula;

		/// <summary>
		/// Rebuilds the rich text from currentFormula's string, split at each newline. The pieces
		/// are appended with no separator between them. A piece wrapped in "&lt;~" and "~&gt;" is
		/// shown without those four marker characters, in blue on light gray. Example:
		/// "&lt;~Length~&gt;" shows as the 6 characters "Length".
		/// </summary>
		private void UpdateFormulaText()
		{
			while (true)
			{
				string formula = currentFormula.ToString();
				// append lines to formula
				var regex = new System.Text.RegularExpressions.Regex("\\n");
				var lines = regex.Split(formula);
				formulaTextBox.Text = string.Empty;

				// The starting colors are stored so each plain piece, and the text typed after the
				// rebuild, is not drawn in the highlight colors.
				Color color = formulaTextBox.SelectionColor;
				Color back = formulaTextBox.SelectionBackColor;
				foreach (string line in lines)
				{
					formulaTextBox.SelectionColor = color;
					formulaTextBox.SelectionBackColor = back;
					if (line.StartsWith("<~") && line.EndsWith("~>"))
					{
						formulaTextBox.SelectionColor = Color.Blue;
						formulaTextBox.SelectionBackColor = Color.LightGray;
						formulaTextBox.SelectedText = line.Substring(2, line.Length - 4);

					}
					else
					{
						formulaTextBox.SelectedText = line;
					}
				}
				formulaTextBox.SelectionColor = color;
				formulaTextBox.SelectionBackColor = back;
				return;
			}
		}

		// called when selecting, deselecting an item from the listbox
		private void OnSelectedFieldChanged(object sender, EventArgs e)
		{
			while (true)
			{
				var wrapper = fieldListBox.SelectedItem as FieldWrapper;

				if (editingFormula)
				{
					// In formula mode, only wrappers whose value is a double are inserted at the
					// caret. The caret then moves by the growth in text length. Example: with the
					// caret at 3 and the text growing from 10 to 16 characters, it moves to 9.
					int insertPosition = formulaTextBox.SelectionStart;
					if (wrapper == null || wrapper.Value == null || wrapper.Value.GetType() != typeof(double))
						return;
					currentFormula.Insert(wrapper, insertPosition);
					string oldText = formulaTextBox.Text;
					UpdateFormulaText();
					formulaTextBox.SelectionStart = insertPosition + (formulaTextBox.Text.Length - oldText.Length);
				}
				else
				{
					// Outside formula mode all three format panels are hidden first, and then only
					// the one matching the field's type is shown. A boolean field shows none.
					stringFormatPanel.Visible = false;
					dateFormatPanel.Visible = false;
					numberFormatPanel.Visible = false;
					if (wrapper == null)
					{
						string selectedValue = fieldListBox.SelectedItem as string;
						if (selectedValue != null && selectedValue == Properties.Resources.FormulaCategory)
							categoryCombo.SelectedItem = Properties.Resources.FormulaCategory;
						return;
					}

					Type type = wrapper.Type;
					if (type == typeof(string))
					{
						stringFormatPanel.Visible = true;
						stringFormatList_SelectedIndexChanged(this, null);
					}
					else if (type == typeof(DateTime))
					{
						dateFormatPanel.Visible = true;
					}
					else if (type == typeof(double))
					{
						numberFormatPanel.Visible = true;
						MakeExampleNumber();
					}
				}
				return;
			}
		}

		/// <summary>
		/// Formats the value of the current double field with the chosen style, decimal and group
		/// settings and shows the result as the example. It returns without change when no double
		/// field is current.
		/// </summary>
		private void MakeExampleNumber()
		{
			while (true)
			{
				FieldWrapper wrapper;
				if (editingFormula)
				{
					wrapper = currentFormula;
				}
				else
				{
					wrapper = fieldListBox.SelectedItem as FieldWrapper;
				}
				if (wrapper == null || wrapper.Type != typeof(double))
					return;
				double val = (double)wrapper.Value;
				NumberStyle style = GetNumberStyle();
				NumberDecimalStyle decStyle = GetNumberDecimalStyle();
				NumberGroupStyle groupStyle = GetNumberGroupStyle();
				// The culture is cloned because CurrentCulture may be read-only, and the clone is
				// writable. The decimal and group settings change only the clone, not the thread's
				// culture.
				var culture = CultureInfo.CurrentCulture.Clone() as CultureInfo;
				SetDecimalStyle(decStyle, culture);
				SetGroupStyle(groupStyle, culture);
				exampleLabel.Text = GetFormattedDouble(val, style, culture);
				return;
			}
		}

		/// <summary>
		/// Maps the combo's text back to a NumberStyle, the reverse of the switch in
		/// MakeFieldFormat. Any other text gives None.
		/// </summary>
		private NumberStyle GetNumberStyle()
		{
			while (true)
			{
				NumberStyle style = NumberStyle.None;
				string formatString = numberFormatCombo.SelectedItem as string;
				if (formatString == Properties.Resources.Currency)
				{
					style = NumberStyle.Currency;
				}
				else if (formatString == Properties.Resources.Decimal)
				{
					style = NumberStyle.Decimal;
				}
				else if (formatString == Properties.Resources.Exponent)
				{
					style = NumberStyle.Exponent;
				}
				else if (formatString == Properties.Resources.Fixed)
				{
					style = NumberStyle.Fixed;
				}
				else if (formatString == Properties.Resources.Number)
				{
					style = NumberStyle.Number;
				}
				else if (formatString == Properties.Resources.Percent)
				{
					style = NumberStyle.Percent;
				}
				return style;
			}
		}

		/// <summary>
		/// Maps the decimal combo's text to NumberDecimalStyle, and any other text gives None.
		/// </summary>
		private NumberDecimalStyle GetNumberDecimalStyle()
		{
			while (true)
			{
				string formatString = decimalCombo.SelectedItem as string;
				var style = NumberDecimalStyle.None;
				if (formatString == Properties.Resources.Period)
				{
					style = NumberDecimalStyle.Period;
				}
				else if (formatString == Properties.Resources.Comma)
				{
					style = NumberDecimalStyle.Comma;
				}
				else if (formatString == Properties.Resources.Space)
				{
					style = NumberDecimalStyle.Space;
				}
				return style;
			}
		}

		/// <summary>
		/// Maps the group combo's text to NumberGroupStyle. The same Period and Comma resources as
		/// in the decimal combo are read here as group separators.
		/// </summary>
		private NumberGroupStyle GetNumberGroupStyle()
		{
			while (true)
			{
				string formatString = groupCombo.SelectedItem as string;
				var groupStyle = NumberGroupStyle.None;
				if (formatString == Properties.Resources.Period)
				{
					groupStyle = NumberGroupStyle.Period;
				}
				else if (formatString == Properties.Resources.Comma)
				{
					groupStyle = NumberGroupStyle.Comma;
				}
				else if (formatString == Properties.Resources.Apostrophe)
				{
					groupStyle = NumberGroupStyle.Apostrophe;
				}
				return groupStyle;
			}
		}

		// called when selecting, deselecting an item from the listbox
		private void OnSelectedDateFormatChanged(object sender, EventArgs e)
		{
			// Copies the chosen pattern into the text box, which GetFieldFormatParameters reads.
			// The user can still edit that text.
			DateFormatWrapper wrapper = dateFormatList.SelectedItem as DateFormatWrapper;
			dateFormatTextBox.Text = wrapper.Format;
		}

		private void numberFormatCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// All three number combos recompute the example in the same way.
			MakeExampleNumber();
		}

		private void decimalCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			MakeExampleNumber();
		}

		private void groupCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			MakeExampleNumber();
		}

		/// <summary>
		/// Suppresses every key by default, so the box never edits its own text. Navigation keys,
		/// Shift and printable keys are let through so KeyPress receives them. Ctrl combinations
		/// stay suppressed. Backspace and Delete edit currentFormula, and then the text is rebuilt.
		/// </summary>
		private void formulaTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			while (true)
			{
				e.SuppressKeyPress = true;
				if (e.Control)
				{
					return;
				}

				int pos = formulaTextBox.SelectionStart;

				if (e.KeyCode == Keys.Back)
				{
					// Backspace removes the selection, or with none the one character before the
					// caret. Example: caret at 5 with no selection removes 1 character at 4; a
					// selection of 3 from 5 removes those 3 characters.
					int selectLen = (formulaTextBox.SelectionLength == 0 ? pos : pos + formulaTextBox.SelectionLength);
					pos = formulaTextBox.SelectionStart - (formulaTextBox.SelectionLength == 0 ? 1 : 0);
					if (pos < 0)
					{
						// Backspace at the start with no selection does nothing.
						return;
					}

					selectLen -= pos;
					currentFormula.RemoveSelection(pos, selectLen);
					UpdateFormulaText();
					formulaTextBox.SelectionStart = pos;
					return;
				}
				else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Left
					|| e.KeyCode == Keys.End || e.KeyCode == Keys.Home)
				{
					e.SuppressKeyPress = false;
					return;
				}

				else if (e.KeyCode == Keys.Delete)
				{
					// Delete clears the window selection and removes the selection, or one
					// character at the caret. Afterwards the key matches none of the checks below,
					// so it stays suppressed.
					InteractionWindow.ActiveWindow.RootContext.Selection = EmptyCollection<IEvaluation>.Default;
					int selectLen = (formulaTextBox.SelectionLength == 0 ? 1 : formulaTextBox.SelectionLength);
					currentFormula.RemoveSelection(pos, selectLen);
					UpdateFormulaText();
					formulaTextBox.SelectionStart = pos;
				}

				if (e.KeyCode == Keys.ShiftKey)
				{
					e.SuppressKeyPress = false;
					return;
				}

				else if ((int)e.KeyCode >= 48 && (int)e.KeyCode <= 90 ||
					e.KeyCode == Keys.Decimal ||
					e.KeyCode == Keys.Oemcomma ||
					e.KeyCode == Keys.Oemplus ||
					e.KeyCode == Keys.Divide ||
					e.KeyCode == Keys.Add ||
					e.KeyCode == Keys.OemMinus ||
					e.KeyCode == Keys.OemPeriod ||
					e.KeyCode == Keys.OemBackslash ||
					e.KeyCode == Keys.OemCloseBrackets ||
					e.KeyCode == Keys.OemOpenBrackets ||
					e.KeyCode == Keys.Multiply ||
					e.KeyCode == Keys.Subtract ||
					e.KeyCode == Keys.Space ||
					e.KeyCode == Keys.OemPipe ||
					e.KeyCode == Keys.OemQuestion ||
					((int)e.KeyCode >= 96 && (int)e.KeyCode <= 105)) //0-9 on key pad
				{
					// Key codes 48 to 90 are the main keyboard's digits and letters, and 96 to 105
					// are the keypad digits.
					e.SuppressKeyPress = false;
					return;
				}
				return;
			}
		}

		private void formulaTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			while (true)
			{
				// The selection is removed from the formula first. SelectionStart has not moved
				// yet because the box is rebuilt only afterwards, so the typed character goes
				// where the selection began.
				int pos = formulaTextBox.SelectionStart;
				if (formulaTextBox.SelectionLength != 0)
				{
					currentFormula.RemoveSelection(pos, formulaTextBox.SelectionLength);
				}
				string newString = "" + e.KeyChar;
				currentFormula.InsertString(newString, formulaTextBox.SelectionStart);
				UpdateFormulaText();
				formulaTextBox.SelectionStart = pos + newString.Length;
				// Marked handled so the text box does not insert the character a second time.
				e.Handled = true;
				return;
			}
		}

		/// <summary>
		/// Shows the current string field's value, or the example text when the value is empty, in
		/// the chosen case style.
		/// </summary>
		private void stringFormatList_SelectedIndexChanged(object sender, EventArgs e)
		{
			while (true)
			{
				FieldWrapper wrapper;
				if (editingFormula)
				{
					wrapper = currentFormula;
				}
				else
				{
					wrapper = fieldListBox.SelectedItem as FieldWrapper;
				}
				if (wrapper == null || wrapper.Type != typeof(string))
					return;
				// update string example
				// wrapper.Value is the value of the current field
				string formatString = stringFormatList.SelectedItem as string;
				StringFormatStyle style = StringFormatStyle.None;
				if (formatString == Properties.Resources.None)
				{
					style = StringFormatStyle.None;
				}
				else if (formatString == Properties.Resources.UpperCase)
				{
					style = StringFormatStyle.UpperCase;
				}
				else if (formatString == Properties.Resources.LowerCase)
				{
					style = StringFormatStyle.LowerCase;
				}
				else if (formatString == Properties.Resources.FirstCase)
				{
					style = StringFormatStyle.FirstCase;
				}
				else if (formatString == Properties.Resources.TitleCase)
				{
					style = StringFormatStyle.TitleCase;
				}
				string strRef = wrapper.Value != null ? wrapper.Value.ToString() : "";
				if (strRef.Length == 0)
				{
					strRef = Properties.Resources.ExampleText;
				}
				stringExample.Text = StringFieldFormat.Format(strRef, style);
				return;
			}
		}

		private void fieldListBox_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Double-clicking an entry acts like OK. The Enter and Return keys below do the same.
			okButton_Click(sender, null);
		}

		private void fieldListBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Enter)
			{
				okButton_Click(sender, null);
			}
		}

		/// <summary>
		/// Lays out the controls using the tab control's left edge as the margin. Example: with a
		/// margin of 8, a width of 400 and 75-wide buttons, Cancel is placed at x 317 and OK at x
		/// 234.
		/// </summary>
		private void InsertFieldForm_Resize(object sender, EventArgs e)
		{
			while (true)
			{
				int margin = tabControl1.Left;
				cancelButton.SetBounds(Width - margin - cancelButton.Width,
					Height - margin - 2 * cancelButton.Height,
					cancelButton.Width, cancelButton.Height);
				okButton.SetBounds(Width - margin - cancelButton.Width - margin - okButton.Width,
					Height - margin - 2 * okButton.Height,
					okButton.Width, okButton.Height);

				tabControl1.SetBounds(tabControl1.Left, tabControl1.Top,
					(int)(Width - 2.5 * margin), (int)(Height - 4.5 * margin) - okButton.Height);

				margin = fieldListBox.Left;
				int topMargin = fieldListBox.Top;
				fieldListBox.SetBounds(margin, topMargin,
					tabControl1.Width - 3 * margin, tabControl1.Height - (int)(1.5 * topMargin));

				formulaTextBox.SetBounds(formulaTextBox.Left, formulaTextBox.Top,
					tabControl1.Width - (int)(2.5 * margin) - formulaTextBox.Left, formulaTextBox.Height);
				return;
			}
		}

		private void InsertFieldForm_Load(object sender, EventArgs e)
		{
			while (true)
			{
				// In this case the window keeps its default position, and formLoaded stays false,
				// so moves are never recorded.
				if (ApplicationHelper.Instance.IsDisco)
				{
					return;
				}

				// int.MinValue marks that no form has been shown yet, so the form is centered on
				// the application window. Example: an application window at (100,50) sized
				// 1000x800 and a form of 400x300 give (400,300).
				if (location.X == int.MinValue)
				{
					Point loc = Application.Instance.ApplicationForm.Location;
					Size size = Application.Instance.ApplicationForm.Size;
					loc.X += size.Width / 2 - Width / 2;
					loc.Y += size.Height / 2 - Height / 2;
					Location = loc;
					// formLoaded is set only after Location has been set, so the Move event raised
					// by that placement is not stored.
					formLoaded = true;
				}
				else
				{
					Location = location;
					formLoaded = true;
				}
				return;
			}
		}

		private void InsertFieldForm_Move(object sender, EventArgs e)
		{
			// Stored in the static location, so the next form opens where this one was last moved.
			if (formLoaded)
				location = Location;
		}

		#region Misc, Dispose, InitializeComponent

		/// <summary>
		/// Takes the window handlers off again when the form is disposed with a window still
		/// active, then disposes the components container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && InteractionWindow.ActiveWindow != null)
			{
				InteractionWindow.ActiveWindow.SelectionChanged -= ActiveWindow_SelectionChanged;
				InteractionWindow.ActiveWindow.ActiveToolChanged -= ActiveWindow_ActiveToolChanged;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls, applies their resource layout and wires the list, combo, button,
		/// text box and form events to the handlers in this class.
		/// </summary>
		private void InitializeComponent()
		{
			while (true)
			{
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertFieldForm));
				this.fieldListBox = new System.Windows.Forms.ListBox();
				this.fieldsLabel = new System.Windows.Forms.Label();
				this.label1 = new System.Windows.Forms.Label();
				this.categoryCombo = new System.Windows.Forms.ComboBox();
				this.okButton = new System.Windows.Forms.Button();
				this.cancelButton = new System.Windows.Forms.Button();
				this.stringFormatList = new System.Windows.Forms.ListBox();
				this.dateFormatTextBox = new System.Windows.Forms.TextBox();
				this.label4 = new System.Windows.Forms.Label();
				this.dateFormatList = new System.Windows.Forms.ListBox();
				this.tabControl1 = new System.Windows.Forms.TabControl();
				this.fieldPage = new System.Windows.Forms.TabPage();
				this.formulaLabel = new System.Windows.Forms.Label();
				this.formulaTextBox = new System.Windows.Forms.RichTextBox();
				this.formatPage = new System.Windows.Forms.TabPage();
				this.stringFormatPanel = new System.Windows.Forms.Panel();
				this.label9 = new System.Windows.Forms.Label();
				this.stringExample = new System.Windows.Forms.Label();
				this.dateFormatPanel = new System.Windows.Forms.Panel();
				this.label2 = new System.Windows.Forms.Label();
				this.numberFormatPanel = new System.Windows.Forms.Panel();
				this.groupCombo = new System.Windows.Forms.ComboBox();
				this.label6 = new System.Windows.Forms.Label();
				this.numberFormatCombo = new System.Windows.Forms.ComboBox();
				this.label8 = new System.Windows.Forms.Label();
				this.label7 = new System.Windows.Forms.Label();
				this.label5 = new System.Windows.Forms.Label();
				this.exampleLabel = new System.Windows.Forms.Label();
				this.decimalCombo = new System.Windows.Forms.ComboBox();
				this.tabControl1.SuspendLayout();
				this.fieldPage.SuspendLayout();
				this.formatPage.SuspendLayout();
				this.stringFormatPanel.SuspendLayout();
				this.dateFormatPanel.SuspendLayout();
				this.numberFormatPanel.SuspendLayout();
				this.SuspendLayout();
				// 
				// fieldListBox
				// 
				this.fieldListBox.FormattingEnabled = true;
				resources.ApplyResources(this.fieldListBox, "fieldListBox");
				this.fieldListBox.Name = "fieldListBox";
				this.fieldListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.fieldListBox_MouseDoubleClick);
				this.fieldListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fieldListBox_KeyDown);
				this.fieldListBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedFieldChanged);
				// 
				// fieldsLabel
				// 
				resources.ApplyResources(this.fieldsLabel, "fieldsLabel");
				this.fieldsLabel.Name = "fieldsLabel";
				// 
				// label1
				// 
				resources.ApplyResources(this.label1, "label1");
				this.label1.Name = "label1";
				// 
				// categoryCombo
				// 
				this.categoryCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
				this.categoryCombo.FormattingEnabled = true;
				resources.ApplyResources(this.categoryCombo, "categoryCombo");
				this.categoryCombo.Name = "categoryCombo";
				this.categoryCombo.SelectedIndexChanged += new System.EventHandler(this.OnSelectedCategoryChanged);
				// 
				// okButton
				// 
				resources.ApplyResources(this.okButton, "okButton");
				this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.okButton.Name = "okButton";
				this.okButton.UseVisualStyleBackColor = true;
				this.okButton.Click += new System.EventHandler(this.okButton_Click);
				// 
				// cancelButton
				// 
				resources.ApplyResources(this.cancelButton, "cancelButton");
				this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.cancelButton.Name = "cancelButton";
				this.cancelButton.UseVisualStyleBackColor = true;
				this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
				// 
				// stringFormatList
				// 
				this.stringFormatList.FormattingEnabled = true;
				resources.ApplyResources(this.stringFormatList, "stringFormatList");
				this.stringFormatList.Name = "stringFormatList";
				this.stringFormatList.SelectedIndexChanged += new System.EventHandler(this.stringFormatList_SelectedIndexChanged);
				// 
				// dateFormatTextBox
				// 
				resources.ApplyResources(this.dateFormatTextBox, "dateFormatTextBox");
				this.dateFormatTextBox.Name = "dateFormatTextBox";
				// 
				// label4
				// 
				resources.ApplyResources(this.label4, "label4");
				this.label4.Name = "label4";
				// 
				// dateFormatList
				// 
				this.dateFormatList.FormattingEnabled = true;
				resources.ApplyResources(this.dateFormatList, "dateFormatList");
				this.dateFormatList.Name = "dateFormatList";
				this.dateFormatList.SelectedIndexChanged += new System.EventHandler(this.OnSelectedDateFormatChanged);
				// 
				// tabControl1
				// 
				this.tabControl1.Controls.Add(this.fieldPage);
				this.tabControl1.Controls.Add(this.formatPage);
				resources.ApplyResources(this.tabControl1, "tabControl1");
				this.tabControl1.Name = "tabControl1";
				this.tabControl1.SelectedIndex = 0;
				// 
				// fieldPage
				// 
				this.fieldPage.Controls.Add(this.formulaLabel);
				this.fieldPage.Controls.Add(this.formulaTextBox);
				this.fieldPage.Controls.Add(this.categoryCombo);
				this.fieldPage.Controls.Add(this.fieldsLabel);
				this.fieldPage.Controls.Add(this.fieldListBox);
				this.fieldPage.Controls.Add(this.label1);
				resources.ApplyResources(this.fieldPage, "fieldPage");
				this.fieldPage.Name = "fieldPage";
				this.fieldPage.UseVisualStyleBackColor = true;
				// 
				// formulaLabel
				// 
				resources.ApplyResources(this.formulaLabel, "formulaLabel");
				this.formulaLabel.Name = "formulaLabel";
				// 
				// formulaTextBox
				// 
				resources.ApplyResources(this.formulaTextBox, "formulaTextBox");
				this.formulaTextBox.Name = "formulaTextBox";
				this.formulaTextBox.Text = Properties.Resources.String1;
				this.formulaTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.formulaTextBox_KeyPress);
				this.formulaTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.formulaTextBox_KeyDown);
				// 
				// formatPage
				// 
				this.formatPage.Controls.Add(this.stringFormatPanel);
				this.formatPage.Controls.Add(this.dateFormatPanel);
				this.formatPage.Controls.Add(this.numberFormatPanel);
				resources.ApplyResources(this.formatPage, "formatPage");
				this.formatPage.Name = "formatPage";
				this.formatPage.UseVisualStyleBackColor = true;
				// 
				// stringFormatPanel
				// 
				this.stringFormatPanel.Controls.Add(this.label9);
				this.stringFormatPanel.Controls.Add(this.stringFormatList);
				this.stringFormatPanel.Controls.Add(this.stringExample);
				resources.ApplyResources(this.stringFormatPanel, "stringFormatPanel");
				this.stringFormatPanel.Name = "stringFormatPanel";
				// 
				// label9
				// 
				resources.ApplyResources(this.label9, "label9");
				this.label9.Name = "label9";
				// 
				// stringExample
				// 
				this.stringExample.AutoEllipsis = true;
				this.stringExample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				resources.ApplyResources(this.stringExample, "stringExample");
				this.stringExample.Name = "stringExample";
				// 
				// dateFormatPanel
				// 
				this.dateFormatPanel.Controls.Add(this.label2);
				this.dateFormatPanel.Controls.Add(this.dateFormatList);
				this.dateFormatPanel.Controls.Add(this.dateFormatTextBox);
				this.dateFormatPanel.Controls.Add(this.label4);
				resources.ApplyResources(this.dateFormatPanel, "dateFormatPanel");
				this.dateFormatPanel.Name = "dateFormatPanel";
				// 
				// label2
				// 
				resources.ApplyResources(this.label2, "label2");
				this.label2.Name = "label2";
				// 
				// numberFormatPanel
				// 
				this.numberFormatPanel.Controls.Add(this.groupCombo);
				this.numberFormatPanel.Controls.Add(this.label6);
				this.numberFormatPanel.Controls.Add(this.numberFormatCombo);
				this.numberFormatPanel.Controls.Add(this.label8);
				this.numberFormatPanel.Controls.Add(this.label7);
				this.numberFormatPanel.Controls.Add(this.label5);
				this.numberFormatPanel.Controls.Add(this.exampleLabel);
				this.numberFormatPanel.Controls.Add(this.decimalCombo);
				resources.ApplyResources(this.numberFormatPanel, "numberFormatPanel");
				this.numberFormatPanel.Name = "numberFormatPanel";
				// 
				// groupCombo
				// 
				this.groupCombo.FormattingEnabled = true;
				resources.ApplyResources(this.groupCombo, "groupCombo");
				this.groupCombo.Name = "groupCombo";
				this.groupCombo.SelectedIndexChanged += new System.EventHandler(this.groupCombo_SelectedIndexChanged);
				// 
				// label6
				// 
				resources.ApplyResources(this.label6, "label6");
				this.label6.Name = "label6";
				// 
				// numberFormatCombo
				// 
				this.numberFormatCombo.FormattingEnabled = true;
				resources.ApplyResources(this.numberFormatCombo, "numberFormatCombo");
				this.numberFormatCombo.Name = "numberFormatCombo";
				this.numberFormatCombo.SelectedIndexChanged += new System.EventHandler(this.numberFormatCombo_SelectedIndexChanged);
				// 
				// label8
				// 
				resources.ApplyResources(this.label8, "label8");
				this.label8.Name = "label8";
				// 
				// label7
				// 
				resources.ApplyResources(this.label7, "label7");
				this.label7.Name = "label7";
				// 
				// label5
				// 
				resources.ApplyResources(this.label5, "label5");
				this.label5.Name = "label5";
				// 
				// exampleLabel
				// 
				this.exampleLabel.AutoEllipsis = true;
				this.exampleLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
				resources.ApplyResources(this.exampleLabel, "exampleLabel");
				this.exampleLabel.Name = "exampleLabel";
				// 
				// decimalCombo
				// 
				this.decimalCombo.FormattingEnabled = true;
				resources.ApplyResources(this.decimalCombo, "decimalCombo");
				this.decimalCombo.Name = "decimalCombo";
				this.decimalCombo.SelectedIndexChanged += new System.EventHandler(this.decimalCombo_SelectedIndexChanged);
				// 
				// InsertFieldForm
				// 
				resources.ApplyResources(this, "$this");
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.Controls.Add(this.tabControl1);
				this.Controls.Add(this.cancelButton);
				this.Controls.Add(this.okButton);
				this.Name = "InsertFieldForm";
				this.Load += new System.EventHandler(this.InsertFieldForm_Load);
				this.Resize += new System.EventHandler(this.InsertFieldForm_Resize);
				this.Move += new System.EventHandler(this.InsertFieldForm_Move);
				this.tabControl1.ResumeLayout(false);
				this.fieldPage.ResumeLayout(false);
				this.fieldPage.PerformLayout();
				this.formatPage.ResumeLayout(false);
				this.stringFormatPanel.ResumeLayout(false);
				this.stringFormatPanel.PerformLayout();
				this.dateFormatPanel.ResumeLayout(false);
				this.dateFormatPanel.PerformLayout();
				this.numberFormatPanel.ResumeLayout(false);
				this.numberFormatPanel.PerformLayout();
				this.ResumeLayout(false);
				return;
			}
		}

		/// <summary>
		/// Static tool that is restored when more than one tool is stacked. It is restored and
		/// cleared in OnClosed and after each journal action.
		/// </summary>
		private static SelectionTool selectTool;
		/// <summary>
		/// True while the formula category is chosen. List picks then add operands to
		/// currentFormula, and OK uses it as the wrapper.
		/// </summary>
		private bool editingFormula;
		/// <summary>
		/// Once set, selection changes switch the list to the selected-objects category even when
		/// editing an existing field.
		/// </summary>
		private bool changingProperty;
		private bool formLoaded;
		private JournalExecutableAction createNewFieldAction;
		private JournalExecutableAction setFormatAction;
		private JournalExecutableAction replaceFieldAction;
		/// <summary>
		/// Set by OnSelectedCategoryChanged so SetSelectedCategory can tell whether the change
		/// event fired.
		/// </summary>
		private bool onSelectedCategoryChangedCalled;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ListBox fieldListBox;

		private System.Windows.Forms.Label fieldsLabel;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox categoryCombo;

		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		private System.Windows.Forms.ListBox stringFormatList;
		private System.Windows.Forms.TextBox dateFormatTextBox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListBox dateFormatList;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage fieldPage;
		private System.Windows.Forms.TabPage formatPage;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label exampleLabel;

		/// <summary>
		/// The note, the position and the field being edited. All are static and shared between the
		/// form and the journal handlers.
		/// </summary>
		private static INote note = null;
		private static int textPos = 0;
		private static IFieldTextReference oldField = null;
		/// <summary>
		/// Last window position. int.MinValue means no form has been placed yet.
		/// </summary>
		private static Point location = new Point(int.MinValue, int.MinValue);
		/// <summary>
		/// Wrappers for the current selection's fields, in list order. ProcessParameters matches
		/// journal entries to them by name and order.
		/// </summary>
		private static List<SelectedObjectWrapper> selectedObjectWrappers = new List<SelectedObjectWrapper>();

		private System.Windows.Forms.ComboBox numberFormatCombo;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox decimalCombo;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox groupCombo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label stringExample;
		private RichTextBox formulaTextBox;
		private System.Windows.Forms.Label formulaLabel;
		private System.Windows.Forms.Panel numberFormatPanel;
		private System.Windows.Forms.Panel dateFormatPanel;
		private System.Windows.Forms.Panel stringFormatPanel;
		#endregion
	}
}
