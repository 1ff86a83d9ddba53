using Melmedex.Toolkit.Wpf.Controls.Options;
using Melmedex.Toolkit.Wpf.Controls.TabularInput;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.TabularInput;
using Melmedex.Toolkit.Wpf.Views.Templates;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Options converter to select <see cref="TabularInputControl"/> instance at runtime depending on column type.
    /// </summary>
    public class OptionTabularInputColumnsConverter : IValueConverter
    {
        private static readonly ConditionalWeakTable<ObservableCollection<DataGridColumn>, EventHandler<NotifyCollectionChangedEventArgs>> ColumnHandlers =
            new ConditionalWeakTable<ObservableCollection<DataGridColumn>, EventHandler<NotifyCollectionChangedEventArgs>>();
        /// <summary>
        /// Helper method to build a <see cref="Binding"/> for setting an instance of <see cref="Controls.MelmedexTextBoxExtended"/>.
        /// </summary>
        /// <param name="propertyName">Property name of the view model to bind.</param>
        /// <param name="source">Source of the binding.</param>
        /// <param name="mode">Mode of the binding.</param>
        /// <returns>Built binding.</returns>
        public static Binding BuildBinding(string propertyName, object source, BindingMode mode)
        {
            // UpdateSourceTrigger.PropertyChanged pushes each change straight back to the source
            // in two-way bindings, rather than waiting for focus loss.
            return new Binding(propertyName)
            {
                Source = source,
                Mode = mode,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
            };
        }

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only this exact collection type is converted and tracked. Any other value, including
            // null, gets an empty column list that never updates.
            if (value is ObservableCollection<ITabularInputColumnViewModel> tabularInputViewModels)
            {
                // A new column collection is built on every call, so each target gets its own
                // columns, and each call adds another handler to the source collection.
                var tabularInputColumns = new ObservableCollection<DataGridColumn>();

                // Convert the view models to view
                foreach (var vm in tabularInputViewModels)
                {
                    var tabularInputColumn = ConvertToTabularInputColumn(vm);
                    // The Tag holds the source view model. Removal later finds the column by
                    // reference equality on this Tag, so it must stay the very same instance.
                    if (tabularInputColumn is MelmedexTabularInputColumnBase tic)
                    {
                        // Set the tag property of the option base to the ita input column view model
                        tic.Tag = vm;
                    }

                    tabularInputColumns.Add(tabularInputColumn);
                }

                // The lambda captures this column collection, so later changes to the view model
                // list are mirrored into it. The source holds the handler only weakly and the
                // column collection keeps it alive, so unused column lists can be collected.
                EventHandler<NotifyCollectionChangedEventArgs> handler = (sender, args) => OnOptionColumnViewModelsCollectionChanged(tabularInputColumns, args);
                ColumnHandlers.Add(tabularInputColumns, handler);
                CollectionChangedEventManager.AddHandler(tabularInputViewModels, handler);

                return tabularInputColumns;
            }

            return new ObservableCollection<DataGridColumn>();
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #region Option ConverterSelector for TextBoxOption and NumericTextBoxOption and NumericComboBoxOption and CheckBoxOption and All Column

        /// <summary>
        /// The order of the type checks matters if one view model implements several interfaces,
        /// because the first match wins. An unknown column type throws rather than being skipped.
        /// </summary>
        private DataGridColumn ConvertToTabularInputColumn(ITabularInputColumnViewModel optionColumnViewModel)
        {
            if (optionColumnViewModel is ITabularInputTextBoxColumnViewModel textBoxColumnViewModel)
            {
                // Set the appropriate instance of option depending on view model
                return ConvertToTextBoxTabularInputColumn(textBoxColumnViewModel);
            }

            if (optionColumnViewModel is ITabularInputCheckBoxColumnViewModel checkBoxColumnViewModel)
            {
                return ConvertToCheckBoxTabularInputColumn(checkBoxColumnViewModel);
            }

            if (optionColumnViewModel is ITabularInputNumericComboBoxColumnViewModel numericComboBoxColumnViewModel)
            {
                return ConvertToNumericComboBoxTabularInputColumn(numericComboBoxColumnViewModel);
            }

            if (optionColumnViewModel is ITabularInputNumericTextBoxColumnViewModel numericTextBoxColumnViewModel)
            {
                // Set the appropriate instance of option depending on view model
                return ConvertToNumericTextBoxTabularInputColumn(numericTextBoxColumnViewModel);
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// The converter instances are created per column, not shared.
        /// </summary>
        private DataGridColumn ConvertToTextBoxTabularInputColumn(ITabularInputTextBoxColumnViewModel textBoxColumnViewModel)
        {
            var optionTextAlignmentConverter = new OptionTextAlignmentConverter();
            var optionTextBoxTreatmentConverter = new OptionTextBoxTreatmentConverter();

            var textBoxTabularInputColumn = new MelmedexTabularInputTextBoxColumn
            {
                // Set the content template of the ToggleView in order to set the Content property of the column.
                HeaderContentTemplate = DataTemplates.IOptionBaseViewModel,

                // Set the tool tip template of the ToolTipView in order to set the ToolTip property of the column.
                ToolTipTemplate = DataTemplates.IOptionToolTipViewModel,

                CanUserSort = false,
            };

            // Shared bindings go on first, and the alignment and treatment bindings specific to
            // text columns are added after them.
            SetBindingsForAllColumns(textBoxTabularInputColumn, textBoxColumnViewModel);

            // Bind the view model properties with the option properties
            var textAlignmentBinding = new Binding("TextAlignment")
            {
                Source = textBoxColumnViewModel,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = optionTextAlignmentConverter,
            };

            BindingOperations.SetBinding(textBoxTabularInputColumn, MelmedexTabularInputTextBoxColumn.TextAlignmentProperty, textAlignmentBinding);

            var textBoxTreatmentBinding = new Binding("TextBoxTreatment")
            {
                Source = textBoxColumnViewModel,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = optionTextBoxTreatmentConverter,
            };

            BindingOperations.SetBinding(textBoxTabularInputColumn, MelmedexTabularInputTextBoxColumn.TextBoxTreatmentProperty, textBoxTreatmentBinding);

            return textBoxTabularInputColumn;
        }

        private DataGridColumn ConvertToCheckBoxTabularInputColumn(ITabularInputCheckBoxColumnViewModel checkBoxColumnViewModel)
        {
            var optionHorizontalAlignmentConverter = new OptionHorizontalAlignmentConverter();
            var checkBoxTabularInputColumn = new MelmedexTabularInputCheckBoxColumn
            {
                // Set the content template of the ToggleView in order to set the Content property of the column.
                HeaderContentTemplate = DataTemplates.IOptionBaseViewModel,

                // Set the tool tip template of the ToolTipView in order to set the ToolTip property of the column.
                ToolTipTemplate = DataTemplates.IOptionToolTipViewModel,

                CanUserSort = false,
            };

            SetBindingsForAllColumns(checkBoxTabularInputColumn, checkBoxColumnViewModel);

            // Bind the view model properties with the option properties
            var horizontalAlignmentBinding = new Binding("HorizontalAlignment")
            {
                Source = checkBoxColumnViewModel,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = optionHorizontalAlignmentConverter,
            };

            BindingOperations.SetBinding(checkBoxTabularInputColumn, MelmedexTabularInputCheckBoxColumn.HorizontalAlignmentProperty, horizontalAlignmentBinding);

            return checkBoxTabularInputColumn;
        }

        private DataGridColumn ConvertToNumericComboBoxTabularInputColumn(ITabularInputNumericComboBoxColumnViewModel numericComboBoxColumnViewModel)
        {
            var displayValueSelectorConverter = new OptionDisplayValueSelectorConverter();
            var numericComboBoxTabularInputColumn = new MelmedexTabularInputNumericComboBoxColumn
            {
                // Set the content template of the ToggleView in order to set the Content property of the column.
                HeaderContentTemplate = DataTemplates.IOptionBaseViewModel,

                // Set the tool tip template of the ToolTipView in order to set the ToolTip property of the column.
                ToolTipTemplate = DataTemplates.IOptionToolTipViewModel,

                CanUserSort = false,
            };

            SetBindingsForAllColumns(numericComboBoxTabularInputColumn, numericComboBoxColumnViewModel);
            // Numeric combo box columns get both the shared bindings and the numeric ones (format,
            // range, alignment, treatment) before their own suffix bindings.
            SetBindingsForNumericColumns(numericComboBoxTabularInputColumn, numericComboBoxColumnViewModel);

            // Bind the view model properties with the option properties
            var displayValueSelectorBinding = new Binding("DisplayValueConverterSelector")
            {
                Source = numericComboBoxColumnViewModel,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = displayValueSelectorConverter,
            };

            BindingOperations.SetBinding(numericComboBoxTabularInputColumn, MelmedexTabularInputNumericComboBoxColumn.ConverterSelectorProperty, displayValueSelectorBinding);
            BindingOperations.SetBinding(numericComboBoxTabularInputColumn, MelmedexTabularInputNumericComboBoxColumn.DefaultSuffixIndexProperty, BuildBinding("DefaultSuffixIndex", numericComboBoxColumnViewModel, BindingMode.OneWay));
            // SelectedSuffixIndex is the only two-way binding here, so a unit chosen in the grid
            // is written back to the view model at once. Every other setting flows only from view
            // model to column.
            BindingOperations.SetBinding(numericComboBoxTabularInputColumn, MelmedexTabularInputNumericComboBoxColumn.SelectedSuffixIndexProperty, BuildBinding("SelectedSuffixIndex", numericComboBoxColumnViewModel, BindingMode.TwoWay));
            BindingOperations.SetBinding(numericComboBoxTabularInputColumn, MelmedexTabularInputNumericComboBoxColumn.SuffixesProperty, BuildBinding("Suffixes", numericComboBoxColumnViewModel, BindingMode.OneWay));

            return numericComboBoxTabularInputColumn;
        }

        private DataGridColumn ConvertToNumericTextBoxTabularInputColumn(ITabularInputNumericTextBoxColumnViewModel numericTextBoxColumnViewModel)
        {
            var optionDisplayValueConverter = new OptionDisplayValueConverterConverter();
            var numericTextBoxTabularInputColumn = new MelmedexTabularInputNumericTextBoxColumn
            {
                // Set the content template of the ToggleView in order to set the Content property of the column.
                HeaderContentTemplate = DataTemplates.IOptionBaseViewModel,

                // Set the tool tip template of the ToolTipView in order to set the ToolTip property of the column.
                ToolTipTemplate = DataTemplates.IOptionToolTipViewModel,

                CanUserSort = false,
            };

            SetBindingsForAllColumns(numericTextBoxTabularInputColumn, numericTextBoxColumnViewModel);
            SetBindingsForNumericColumns(numericTextBoxTabularInputColumn, numericTextBoxColumnViewModel);

            // Bind the view model properties with the option properties
            var optionDisplayValueBinding = new Binding("DisplayValueConverter")
            {
                Source = numericTextBoxColumnViewModel,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = optionDisplayValueConverter,
            };

            BindingOperations.SetBinding(numericTextBoxTabularInputColumn, MelmedexTabularInputNumericTextBoxColumn.ConverterProperty, optionDisplayValueBinding);

            return numericTextBoxTabularInputColumn;
        }

        /// <summary>
        /// Binds the settings common to every column type. The property names are strings checked
        /// only at runtime, so renaming a view model property silently breaks its binding.
        /// </summary>
        private void SetBindingsForAllColumns(MelmedexTabularInputColumnBase tabularInputColumn, ITabularInputColumnViewModel viewModel)
        {
            var optionHorizontalAlignmentConverter = new OptionHorizontalAlignmentConverter();

            BindingOperations.SetBinding(tabularInputColumn, MelmedexTabularInputColumnBase.PropertyNameProperty, BuildBinding("BindingPropertyName", viewModel, BindingMode.OneWay));
            BindingOperations.SetBinding(tabularInputColumn, MelmedexTabularInputColumnBase.HeaderProperty, BuildBinding("Header", viewModel, BindingMode.OneWay));

            var horizontalHeaderAlignmentBinding = new Binding("HorizontalHeaderAlignment")
            {
                Source = viewModel,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = optionHorizontalAlignmentConverter,
            };

            BindingOperations.SetBinding(tabularInputColumn, MelmedexTabularInputColumnBase.HorizontalHeaderAlignmentProperty, horizontalHeaderAlignmentBinding);

            // is read only here refers to the cell not the column or the row
            BindingOperations.SetBinding(tabularInputColumn, MelmedexTabularInputColumnBase.IsReadOnlyProperty, BuildBinding("ReadOnly", viewModel, BindingMode.OneWay));

            BindingOperations.SetBinding(tabularInputColumn, MelmedexTabularInputColumnBase.NewRowTextProperty, BuildBinding("NewRowText", viewModel, BindingMode.OneWay));

            BindingOperations.SetBinding(tabularInputColumn, MelmedexTabularInputColumnBase.ToolTipProperty, BuildBinding("ToolTip", viewModel, BindingMode.OneWay));
        }

        /// <summary>
        /// Binds format, limits, alignment and treatment for both numeric column kinds. The text
        /// box column sets its alignment and treatment separately because it does not derive from
        /// the numeric base.
        /// </summary>
        private void SetBindingsForNumericColumns(MelmedexTabularInputNumericColumnBase tabularInputColumn, ITabularInputNumericColumnViewModel viewModel)
        {
            var optionTextAlignmentConverter = new OptionTextAlignmentConverter();
            var optionTextBoxTreatmentConverter = new OptionTextBoxTreatmentConverter();

            BindingOperations.SetBinding(tabularInputColumn, MelmedexTabularInputNumericColumnBase.FormatProperty, BuildBinding("DisplayValueFormat", viewModel, BindingMode.OneWay));
            BindingOperations.SetBinding(tabularInputColumn, MelmedexTabularInputNumericColumnBase.MaximumProperty, BuildBinding("Maximum", viewModel, BindingMode.OneWay));
            BindingOperations.SetBinding(tabularInputColumn, MelmedexTabularInputNumericColumnBase.MinimumProperty, BuildBinding("Minimum", viewModel, BindingMode.OneWay));

            var textAlignmentBinding = new Binding("TextAlignment")
            {
                Source = viewModel,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = optionTextAlignmentConverter,
            };

            BindingOperations.SetBinding(tabularInputColumn, MelmedexTabularInputNumericColumnBase.TextAlignmentProperty, textAlignmentBinding);

            var textBoxTreatmentBinding = new Binding("TextBoxTreatment")
            {
                Source = viewModel,
                Mode = BindingMode.OneWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                Converter = optionTextBoxTreatmentConverter,
            };

            BindingOperations.SetBinding(tabularInputColumn, MelmedexTabularInputNumericColumnBase.TextBoxTreatmentProperty, textBoxTreatmentBinding);
        }
        #endregion

        #region Dynamic addition, removal of option instances to wrap panel
        /// <summary>
        /// Mirrors view model list changes into the column list by index, so both lists are
        /// expected to stay in the same order.
        /// </summary>
        private void OnOptionColumnViewModelsCollectionChanged(ObservableCollection<DataGridColumn> tabularInputColumns, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                var index = 0;
                foreach (var newItem in e.NewItems)
                {
                    var newColumn = ConvertToTabularInputColumn(newItem as ITabularInputColumnViewModel);
                    if (newColumn is MelmedexTabularInputColumnBase newTic)
                    {
                        newTic.Tag = newItem;
                    }

                    // Items are inserted one after another from the start index. For example, two
                    // items added at index 3 land at 3 and 4.
                    tabularInputColumns.Insert(e.NewStartingIndex + index++, newColumn);
                }
            }

            // Get the corresponding index from tag property of existing option control
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // Removal matches on Tag instead of on OldStartingIndex. A view model with no
                // matching column is ignored.
                foreach (var item in e.OldItems)
                {
                    var tabularInputColumn = tabularInputColumns.FirstOrDefault(c => c is MelmedexTabularInputColumnBase tic && tic.Tag == item);
                    if (tabularInputColumn != null)
                    {
                        tabularInputColumns.Remove(tabularInputColumn);
                    }
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Replace)
            {
                var index = 0;
                foreach (var newItem in e.NewItems)
                {
                    var newColumn = ConvertToTabularInputColumn(newItem as ITabularInputColumnViewModel);
                    if (newColumn is MelmedexTabularInputColumnBase newTic)
                    {
                        newTic.Tag = newItem;
                    }

                    // Replaced columns are overwritten in place by index, so the old columns are
                    // dropped without a Tag lookup.
                    tabularInputColumns[e.NewStartingIndex + index++] = newColumn;
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Move)
            {
                // Only a single-item move is handled. The start indexes are applied directly to
                // the column list.
                tabularInputColumns.Move(e.OldStartingIndex, e.NewStartingIndex);
            }

            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                // Reset only empties the column list. Columns are not rebuilt from the source's
                // current contents.
                tabularInputColumns.Clear();
            }
        }
        #endregion
    }
}
