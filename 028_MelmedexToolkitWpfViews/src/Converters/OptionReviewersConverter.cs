/*
 * Turns an observable list of reviewer view models into a matching observable list of
 * MelmedexReviewer controls, each tied to its view model by one-way bindings, and keeps that
 * control list in step with later changes. Convert builds the control list, records the source and
 * target pair in the per-instance map, and subscribes to the source's CollectionChanged event.
 * Each later change goes to SourceListCollectionChanged, which looks up the paired target and
 * sends the change to the add, remove, replace, move or reset helper, so the target stays aligned
 * with the source by position. New controls are always wired through CreateBindings, and controls
 * leaving through Remove or Replace are unwired through RemoveBindings. Any other input converts
 * to null, and ConvertBack throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Controls.Converters;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.Views.Templates;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter to convert a Source List of IOptionReviewerViewModels to a 
    /// Target List of MelmedexReviewers. This converter was needed because the 
    /// TargetNullValue property of a Binding does not work for a DependencyProperty 
    /// of type IList&lt;IView&gt;, which is the notion defined for the InitialControls 
    /// in the IPropertyViewDefinition.
    /// </summary>
    public class OptionReviewersConverter : IValueConverter
    {
        /// <summary>
        /// Binds the source list to the new target list.
        /// </summary>
        /// <param name="value">Value as ObservableCollection of IOptionReviewerViewModels.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The current culture setting.</param>
        /// <returns>The target ObservableCollection of MelmedexReviewers.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The pattern match accepts only an ObservableCollection of IOptionReviewerViewModel
            // or a subclass of it. A collection of a more specific view model type does not match,
            // because ObservableCollection<T> is not covariant, so it falls through to null like
            // any other value, including null.
            if (value is ObservableCollection<IOptionReviewerViewModel> sourceList)
            {
                // The first conversion of a given source list creates its pair and subscribes
                // exactly once.
                if (!_sourceToTargetDict.ContainsKey(sourceList))
                {
                    var targetList = BuildTargetList(sourceList);
                    _sourceToTargetDict.Add(sourceList, targetList);
                    // From here on the source drives the target, so the returned list changes
                    // whenever the source changes.
                    sourceList.CollectionChanged += SourceListCollectionChanged;
                    return targetList;
                }

                // Detaching before attaching again keeps exactly one handler on the source.
                // Without the -= every repeat conversion would add another handler, and each later
                // change would then be applied to the target once per handler.
                sourceList.CollectionChanged -= SourceListCollectionChanged;
                // A repeat conversion returns a new list instance rather than the one handed out
                // before, so the binding target receives a different collection than on the
                // earlier call.
                var newTargetList = BuildTargetList(sourceList);
                // The indexer overwrites the existing entry, so later change events update only
                // this newest target list.
                _sourceToTargetDict[sourceList] = newTargetList;
                sourceList.CollectionChanged += SourceListCollectionChanged;
                return newTargetList;
            }

            // A null result reaches the bound property for every value that is not a matching
            // collection, including null.
            return null;
        }

        /// <summary>
        /// ConvertBack not supported.
        /// </summary>
        /// <param name="value">Value as ObservableCollection of MelmedexReviewers.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The current culture setting.</param>
        /// <returns>ObservableCollection IUserViewModels.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public object ConvertBack(
            object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack is not needed and not supported, since the target will be 
            // kept up to date with changes in the source.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Handles the CollectionChanged event of a source list.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event data.</param>
        private void SourceListCollectionChanged(
            object sender, NotifyCollectionChangedEventArgs e)
        {
            // The direct cast throws InvalidCastException if the sender is of any other type,
            // while a null sender passes the cast and is caught by the check below.
            var sourceList = (ObservableCollection<IOptionReviewerViewModel>)sender;
            // Only lists that went through Convert have an entry, so changes from any other list
            // are ignored.
            if (sourceList == null ||
                !_sourceToTargetDict.ContainsKey(sourceList))
            {
                return;
            }

            // After a repeat conversion this is the most recent target list, because Convert
            // overwrote the entry.
            var targetList = _sourceToTargetDict[sourceList];

            var oldReviewers = new List<IOptionReviewerViewModel>();
            var newReviewers = new List<IOptionReviewerViewModel>();

            // OldItems is null for Add and usually for Reset. Elements that fail the type test,
            // such as null entries, are skipped, so this list can be shorter than e.OldItems.
            if (e.OldItems != null)
            {
                foreach (var oldView in e.OldItems)
                {
                    if (oldView is IOptionReviewerViewModel view)
                    {
                        oldReviewers.Add(view);
                    }
                }
            }

            // Built the same way from NewItems. For example, a Replace of [X] with [Y] gives
            // oldReviewers [X] and newReviewers [Y].
            if (e.NewItems != null)
            {
                foreach (var newView in e.NewItems)
                {
                    if (newView is IOptionReviewerViewModel view)
                    {
                        newReviewers.Add(view);
                    }
                }
            }

            // Each case returns at once. Any other action value leaves the target unchanged.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // NewStartingIndex is a source position, and it can be used on the target
                    // directly only because the target mirrors the source item by item.
                    AddReviewers(sourceList, targetList, newReviewers, e.NewStartingIndex);
                    return;

                case NotifyCollectionChangedAction.Remove:
                    // The removal count comes from oldReviewers, and OldStartingIndex marks where
                    // the removed items stood in the source before the removal.
                    RemoveReviewers(sourceList, targetList, oldReviewers, e.OldStartingIndex);
                    return;

                case NotifyCollectionChangedAction.Replace:
                    // Both indices are passed, but ReplaceReviewers acts only when they are equal
                    // and the old and new counts match.
                    ReplaceReviewers(
                        sourceList,
                        targetList,
                        newReviewers,
                        oldReviewers,
                        e.NewStartingIndex,
                        e.OldStartingIndex);
                    return;

                case NotifyCollectionChangedAction.Move:
                    // Move relocates the existing control with its bindings intact instead of
                    // recreating it. The null-conditional call skips the move when no target list
                    // is stored.
                    targetList?.Move(e.OldStartingIndex, e.NewStartingIndex);
                    return;

                case NotifyCollectionChangedAction.Reset:
                    // A Reset, for example after the source's Clear, rebuilds the contents of the
                    // same target instance, so whatever is bound to that list keeps its reference.
                    ResetTargetList(sourceList, targetList);
                    return;
            }
        }

        /// <summary>
        /// Builds the target reviewer list based on the source collection.
        /// </summary>
        /// <param name="sourceList">The source collection.</param>
        /// <returns>An observable collection of target MelmedexReviewers.</returns>
        private ObservableCollection<MelmedexReviewer> BuildTargetList(
            ObservableCollection<IOptionReviewerViewModel> sourceList)
        {
            // A null or empty source yields an empty but usable list, never null.
            if (sourceList == null || sourceList.Count == 0)
            {
                return new ObservableCollection<MelmedexReviewer>();
            }

            var targetList = new ObservableCollection<MelmedexReviewer>();

            foreach (var optionReviewer in sourceList)
            {
                // Each control created in this class starts with UpdateImageSizes set to false.
                // The same setting appears in every path that creates a control.
                var controlReviewer = new MelmedexReviewer()
                {
                    UpdateImageSizes = false,
                };
                // Bindings are attached before the control is added, so the target's Add
                // notification already carries a wired control.
                CreateBindings(controlReviewer, optionReviewer);
                targetList.Add(controlReviewer);
            }

            return targetList;
        }

        /// <summary>
        /// Resets the target list based on the source collection.
        /// </summary>
        /// <param name="sourceList">The source collection.</param>
        /// <param name="targetList">The target collection.</param>
        private void ResetTargetList(
            ObservableCollection<IOptionReviewerViewModel> sourceList,
            ObservableCollection<MelmedexReviewer> targetList)
        {
            if (targetList != null)
            {
                // Clear keeps the same collection instance and raises a Reset on it.
                targetList.Clear();
            }
            else
            {
                targetList = new ObservableCollection<MelmedexReviewer>();
            }

            // An empty source leaves the target cleared.
            if (sourceList == null || sourceList.Count == 0)
            {
                return;
            }

            // The controls are rebuilt in source order, which brings back the
            // position-for-position match with the source.
            foreach (var optionReviewer in sourceList)
            {
                var controlReviewer = new MelmedexReviewer()
                {
                    UpdateImageSizes = false,
                };
                CreateBindings(controlReviewer, optionReviewer);
                targetList.Add(controlReviewer);
            }
        }

        /// <summary>
        /// Adds the new reviewers.
        /// </summary>
        /// <param name="sourceList">The source collection.</param>
        /// <param name="targetList">The target collection.</param>
        /// <param name="optionReviewers">The list of new reviewers to add to the target list.</param>
        /// <param name="startingIndex">The starting index to insert the reviewers.</param>
        private void AddReviewers(
            ObservableCollection<IOptionReviewerViewModel> sourceList,
            ObservableCollection<MelmedexReviewer> targetList,
            List<IOptionReviewerViewModel> optionReviewers,
            int startingIndex)
        {
            // Without either list there is nothing to keep in step. The source itself is not read
            // further here.
            if (sourceList == null || targetList == null)
            {
                return;
            }

            // Example: with the source now [A, C, D, B] after C and D were added at index 1, the
            // loop inserts C's control at 1 and D's at 2, so the target becomes the matching [A,
            // C, D, B].
            var index = startingIndex;

            foreach (var optionReviewer in optionReviewers)
            {
                var controlReviewer = new MelmedexReviewer()
                {
                    UpdateImageSizes = false,
                };
                CreateBindings(controlReviewer, optionReviewer);
                // Insert rather than Add keeps the control at the same position as its view model
                // in the source.
                targetList.Insert(index, controlReviewer);
                index++;
            }
        }

        /// <summary>
        /// Removes the reviewers.
        /// </summary>
        /// <param name="sourceList">The source collection.</param>
        /// <param name="targetList">The target collection.</param>
        /// <param name="optionReviewers">The list of reviewers to remove from the target list.</param>
        /// <param name="startingIndex">The starting index to remove the reviewers.</param>
        private void RemoveReviewers(
            ObservableCollection<IOptionReviewerViewModel> sourceList,
            ObservableCollection<MelmedexReviewer> targetList,
            List<IOptionReviewerViewModel> optionReviewers,
            int startingIndex)
        {
            if (sourceList == null || targetList == null)
            {
                return;
            }

            // The target still holds the controls for the removed items, so the source's old index
            // points straight at them.
            var index = startingIndex;
            // The count comes from the filtered oldReviewers, not from e.OldItems.
            var count = optionReviewers.Count;
            var oldTargets = new List<MelmedexReviewer>();

            // The controls are collected first and removed afterwards, because removing by index
            // inside the loop would shift later items under the index. Example: removing 2 items
            // at index 1 of [A, B, C, D] reads B and C, then removes both, leaving [A, D].
            for (int i = 0; i < count; i++)
            {
                var oldTarget = targetList[index];
                // Each outgoing control is unbound before it leaves the list, so it no longer
                // follows its view model.
                RemoveBindings(oldTarget);
                oldTargets.Add(oldTarget);
                index++;
            }

            foreach (var oldTarget in oldTargets)
            {
                // Remove looks each control up by equality rather than by position, so this second
                // pass does not depend on the indices read above.
                targetList.Remove(oldTarget);
            }
        }

        /// <summary>
        /// Replaces the reviewers.
        /// </summary>
        /// <param name="sourceList">The source collection.</param>
        /// <param name="targetList">The target collection.</param>
        /// <param name="newReviewers">The list of new reviewers.</param>
        /// <param name="oldReviewers">The list of old reviewers.</param>
        /// <param name="newStartingIndex">The starting new index.</param>
        /// <param name="oldStartingIndex">The old starting index.</param>
        private void ReplaceReviewers(
            ObservableCollection<IOptionReviewerViewModel> sourceList,
            ObservableCollection<MelmedexReviewer> targetList,
            List<IOptionReviewerViewModel> newReviewers,
            List<IOptionReviewerViewModel> oldReviewers,
            int newStartingIndex,
            int oldStartingIndex)
        {
            // Any null input ends the replace with the target left as it is.
            if (sourceList == null || targetList == null || newReviewers == null || oldReviewers == null)
            {
                return;
            }

            // A replace keeps the source count the same, so the target must already have the same
            // count. It must also swap equally many items at a single shared index, or nothing is
            // changed.
            if (sourceList.Count != targetList.Count ||
                newReviewers.Count != oldReviewers.Count ||
                newStartingIndex != oldStartingIndex)
            {
                return;
            }

            var index = newStartingIndex;

            // The whole replaced range has to lie inside the target. Example: a target of 3 items
            // accepts one replacement at index 2, since 2 + 1 = 3, but rejects index 3.
            if (index < 0 || index + newReviewers.Count > targetList.Count)
            {
                return;
            }

            for (int iNewReviewerIndex = 0; iNewReviewerIndex < newReviewers.Count; iNewReviewerIndex++)
            {
                var newOptionReviewer = newReviewers[iNewReviewerIndex];
                var oldTarget = targetList[index];
                // The outgoing control is unbound before it is replaced, as in RemoveReviewers.
                RemoveBindings(oldTarget);

                var newControlReviewer = new MelmedexReviewer()
                {
                    UpdateImageSizes = false,
                };
                CreateBindings(newControlReviewer, newOptionReviewer);

                // Setting through the indexer raises a single Replace on the target instead of a
                // Remove followed by an Add.
                targetList[index] = newControlReviewer;
                index++;
            }
        }

        /// <summary>
        /// Creates the bindings between an MelmedexReviewer and an IOptionReviewer.
        /// </summary>
        /// <param name="controlReviewer">The control MelmedexReviewer.</param>
        /// <param name="optionReviewer">The option IReviewer.</param>
        private void CreateBindings(MelmedexReviewer controlReviewer, IOptionReviewerViewModel optionReviewer)
        {
            // With a null control or view model the method does nothing, and the control stays
            // unbound.
            if (controlReviewer == null || optionReviewer == null)
            {
                return;
            }

            // The panel is described by a FrameworkElementFactory, so the Orientation binding is
            // stored in the template and applied to each StackPanel the template generates, not to
            // the reviewer control itself.
            var itemsPanelTemplate = new FrameworkElementFactory(typeof(StackPanel));
            var orientationBinding =
                new Binding(nameof(optionReviewer.Orientation))
                {
                    Source = optionReviewer,
                    Converter = _orientationConverter,
                    Mode = BindingMode.OneWay,
                };
            itemsPanelTemplate.SetBinding(StackPanel.OrientationProperty, orientationBinding);
            controlReviewer.ItemsPanel = new ItemsPanelTemplate(itemsPanelTemplate);
            // Every reviewer control receives the same item template from DataTemplates for its
            // Options items.
            controlReviewer.ItemTemplate = DataTemplates.IOptionBaseViewModel;

            // Each binding sets Source to the view model explicitly and uses OneWay, so values
            // flow only from view model to control and do not depend on the control's DataContext.
            var userIdBinding =
                new Binding(nameof(optionReviewer.UserId))
                {
                    Source = optionReviewer,
                    Mode = BindingMode.OneWay,
                };
            var horizontalAlignmentOptionBinding =
                new Binding(nameof(optionReviewer.HorizontalAlignment))
                {
                    Source = optionReviewer,
                    Converter = _horizontalAlignmentConverter,
                    Mode = BindingMode.OneWay,
                };
            var verticalAlignmentOptionBinding =
                new Binding(nameof(optionReviewer.VerticalAlignment))
                {
                    Source = optionReviewer,
                    Converter = _verticalAlignmentConverter,
                    Mode = BindingMode.OneWay,
                };
            var reviewingModeBinding =
                new Binding(nameof(optionReviewer.ReviewingMode))
                {
                    Source = optionReviewer,
                    Converter = _reviewingModeConverter,
                    Mode = BindingMode.OneWay,
                };
            var userTreatmentBinding =
                new Binding(nameof(optionReviewer.UserTreatment))
                {
                    Source = optionReviewer,
                    Converter = _userTreatmentConverter,
                    Mode = BindingMode.OneWay,
                };
            // The plain, flyout and flyout-button treatments all go through the one shared
            // _userTreatmentConverter. The margin, border and size groups below follow the same
            // pattern with their own converters.
            var flyoutUserTreatmentBinding =
                new Binding(nameof(optionReviewer.FlyoutUserTreatment))
                {
                    Source = optionReviewer,
                    Converter = _userTreatmentConverter,
                    Mode = BindingMode.OneWay,
                };
            var flyoutButtonUserTreatmentBinding =
                new Binding(nameof(optionReviewer.FlyoutButtonUserTreatment))
                {
                    Source = optionReviewer,
                    Converter = _userTreatmentConverter,
                    Mode = BindingMode.OneWay,
                };
            // UserImageSeparation on the view model feeds the control's UserImageMarginProperty
            // through the margin converter, so the source and target names differ.
            var userImageMarginBinding =
                new Binding(nameof(optionReviewer.UserImageSeparation))
                {
                    Source = optionReviewer,
                    Converter = _userImageMarginConverter,
                    Mode = BindingMode.OneWay,
                };
            var flyoutImageMarginBinding =
                new Binding(nameof(optionReviewer.FlyoutUserImageSeparation))
                {
                    Source = optionReviewer,
                    Converter = _userImageMarginConverter,
                    Mode = BindingMode.OneWay,
                };
            var flyoutButtonImageMarginBinding =
                new Binding(nameof(optionReviewer.FlyoutButtonUserImageSeparation))
                {
                    Source = optionReviewer,
                    Converter = _userImageMarginConverter,
                    Mode = BindingMode.OneWay,
                };
            var userImageBorderBinding =
                new Binding(nameof(optionReviewer.UserImageBorder))
                {
                    Source = optionReviewer,
                    Converter = _userImageBorderConverter,
                    Mode = BindingMode.OneWay,
                };
            var flyoutImageBorderBinding =
                new Binding(nameof(optionReviewer.FlyoutUserImageBorder))
                {
                    Source = optionReviewer,
                    Converter = _userImageBorderConverter,
                    Mode = BindingMode.OneWay,
                };
            var flyoutButtonImageBorderBinding =
                new Binding(nameof(optionReviewer.FlyoutButtonUserImageBorder))
                {
                    Source = optionReviewer,
                    Converter = _userImageBorderConverter,
                    Mode = BindingMode.OneWay,
                };
            var imageBinding =
                new Binding(nameof(optionReviewer.Image))
                {
                    Source = optionReviewer,
                    Converter = _imageConverter,
                    Mode = BindingMode.OneWay,
                };
            var useImageBinding =
                new Binding(nameof(optionReviewer.UseImage))
                {
                    Source = optionReviewer,
                    Mode = BindingMode.OneWay,
                };
            var displayNameBinding =
                new Binding(nameof(optionReviewer.DisplayName))
                {
                    Source = optionReviewer,
                    Mode = BindingMode.OneWay,
                };
            var emailBinding =
                new Binding(nameof(optionReviewer.Email))
                {
                    Source = optionReviewer,
                    Mode = BindingMode.OneWay,
                };
            var initialsBinding =
                new Binding(nameof(optionReviewer.Initials))
                {
                    Source = optionReviewer,
                    Mode = BindingMode.OneWay,
                };
            var initialsBackgroundBinding =
                new Binding(nameof(optionReviewer.InitialsBackground))
                {
                    Source = optionReviewer,
                    Converter = _solidColorBrushConverter,
                    Mode = BindingMode.OneWay,
                };
            var initialsForegroundBinding =
                new Binding(nameof(optionReviewer.InitialsForeground))
                {
                    Source = optionReviewer,
                    Converter = _solidColorBrushConverter,
                    Mode = BindingMode.OneWay,
                };
            // InitialsSize uses the same size converter as the three bindings below, but it passes
            // no ConverterParameter, while those pass true.
            var initialsSizeBinding =
                new Binding(nameof(optionReviewer.InitialsSize))
                {
                    Source = optionReviewer,
                    Converter = _imageSizeConverter,
                    Mode = BindingMode.OneWay,
                };
            var imageOrInitialsSizeBinding =
                new Binding(nameof(optionReviewer.ImageOrInitialsSize))
                {
                    Source = optionReviewer,
                    Converter = _imageSizeConverter,
                    ConverterParameter = true,
                    Mode = BindingMode.OneWay,
                };
            var flyoutImageOrInitialsSizeBinding =
                new Binding(nameof(optionReviewer.FlyoutImageOrInitialsSize))
                {
                    Source = optionReviewer,
                    Converter = _imageSizeConverter,
                    ConverterParameter = true,
                    Mode = BindingMode.OneWay,
                };
            var flyoutButtonImageOrInitialsSizeBinding =
                new Binding(nameof(optionReviewer.FlyoutButtonImageOrInitialsSize))
                {
                    Source = optionReviewer,
                    Converter = _imageSizeConverter,
                    ConverterParameter = true,
                    Mode = BindingMode.OneWay,
                };
            // Options becomes the control's ItemsSource, so its items are laid out in the
            // StackPanel panel above and rendered with the shared item template.
            var optionsBinding =
                new Binding(nameof(optionReviewer.Options))
                {
                    Source = optionReviewer,
                    Mode = BindingMode.OneWay,
                };

            // Properties owned by MelmedexUser and by MelmedexReviewer are both set on the same
            // reviewer control. Each SetBinding here has a matching ClearBinding in
            // RemoveBindings, so any binding added here needs one there too.
            controlReviewer.SetBinding(MelmedexUser.UserIdProperty, userIdBinding);
            controlReviewer.SetBinding(FrameworkElement.HorizontalAlignmentProperty,
                horizontalAlignmentOptionBinding);
            controlReviewer.SetBinding(FrameworkElement.VerticalAlignmentProperty,
                verticalAlignmentOptionBinding);
            controlReviewer.SetBinding(MelmedexReviewer.ReviewingModeProperty, reviewingModeBinding);
            controlReviewer.SetBinding(MelmedexUser.UserTreatmentProperty, userTreatmentBinding);
            controlReviewer.SetBinding(MelmedexReviewer.FlyoutUserTreatmentProperty,
                flyoutUserTreatmentBinding);
            controlReviewer.SetBinding(MelmedexReviewer.FlyoutButtonUserTreatmentProperty,
                flyoutButtonUserTreatmentBinding);
            controlReviewer.SetBinding(MelmedexUser.UserImageMarginProperty, userImageMarginBinding);
            controlReviewer.SetBinding(MelmedexReviewer.FlyoutImageMarginProperty,
                flyoutImageMarginBinding);
            controlReviewer.SetBinding(MelmedexReviewer.FlyoutButtonImageMarginProperty,
                flyoutButtonImageMarginBinding);
            controlReviewer.SetBinding(MelmedexUser.UserImageBorderProperty, userImageBorderBinding);
            controlReviewer.SetBinding(MelmedexReviewer.FlyoutImageBorderProperty,
                flyoutImageBorderBinding);
            controlReviewer.SetBinding(MelmedexReviewer.FlyoutButtonImageBorderProperty,
                flyoutButtonImageBorderBinding);
            controlReviewer.SetBinding(MelmedexUser.ImageProperty, imageBinding);
            controlReviewer.SetBinding(MelmedexUser.UseImageProperty, useImageBinding);
            controlReviewer.SetBinding(MelmedexUser.DisplayNameProperty, displayNameBinding);
            controlReviewer.SetBinding(MelmedexUser.EmailProperty, emailBinding);
            controlReviewer.SetBinding(MelmedexUser.InitialsProperty, initialsBinding);
            controlReviewer.SetBinding(MelmedexUser.InitialsBackgroundProperty, initialsBackgroundBinding);
            controlReviewer.SetBinding(MelmedexUser.InitialsForegroundProperty, initialsForegroundBinding);
            controlReviewer.SetBinding(MelmedexUser.InitialsSizeProperty, initialsSizeBinding);
            controlReviewer.SetBinding(MelmedexReviewer.ImageOrInitialsSizeProperty,
                imageOrInitialsSizeBinding);
            controlReviewer.SetBinding(MelmedexReviewer.FlyoutImageOrInitialsSizeProperty,
                flyoutImageOrInitialsSizeBinding);
            controlReviewer.SetBinding(MelmedexReviewer.FlyoutButtonImageOrInitialsSizeProperty,
                flyoutButtonImageOrInitialsSizeBinding);
            // ItemsSource is bound last, after the panel and template have been assigned.
            controlReviewer.SetBinding(MelmedexReviewer.ItemsSourceProperty, optionsBinding);
        }

        /// <summary>
        /// Removes the bindings between an MelmedexReviewer and an IOptionReviewer.
        /// </summary>
        /// <param name="controlReviewer">The control MelmedexReviewer.</param>
        private void RemoveBindings(MelmedexReviewer controlReviewer)
        {
            // A null control is ignored.
            if (controlReviewer == null)
            {
                return;
            }

            // First clear the internal bindings of the ItemsPanel.
            var itemsPresenter = controlReviewer.FindChild<ItemsPresenter>();
            // The Orientation binding lives on the generated StackPanel, so it is found by
            // searching below the control. If no ItemsPresenter or StackPanel is found, for
            // example before the control has produced its panel, only the control's own bindings
            // are cleared.
            if (itemsPresenter != null)
            {
                var stackPanel = itemsPresenter.FindChild<StackPanel>();
                if (stackPanel != null)
                {
                    BindingOperations.ClearBinding(stackPanel, StackPanel.OrientationProperty);
                }
            }
            
            // The cleared properties follow the SetBinding list in CreateBindings, one entry for
            // each binding set there.
            BindingOperations.ClearBinding(controlReviewer, MelmedexUser.UserIdProperty);
            BindingOperations.ClearBinding(controlReviewer, FrameworkElement.HorizontalAlignmentProperty);
            BindingOperations.ClearBinding(controlReviewer, FrameworkElement.VerticalAlignmentProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexReviewer.ReviewingModeProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexUser.UserTreatmentProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexReviewer.FlyoutUserTreatmentProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexReviewer.FlyoutButtonUserTreatmentProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexUser.UserImageMarginProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexReviewer.FlyoutImageMarginProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexReviewer.FlyoutButtonImageMarginProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexUser.UserImageBorderProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexReviewer.FlyoutImageBorderProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexReviewer.FlyoutButtonImageBorderProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexUser.ImageProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexUser.UseImageProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexUser.DisplayNameProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexUser.EmailProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexUser.InitialsProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexUser.InitialsBackgroundProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexUser.InitialsForegroundProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexUser.InitialsSizeProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexReviewer.ImageOrInitialsSizeProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexReviewer.FlyoutImageOrInitialsSizeProperty);
            BindingOperations.ClearBinding(controlReviewer, MelmedexReviewer.FlyoutButtonImageOrInitialsSizeProperty);
            // ItemsSource is cleared last, matching the order in which CreateBindings set it.
            BindingOperations.ClearBinding(controlReviewer, MelmedexReviewer.ItemsSourceProperty);
        }

        /// <summary>
        /// One instance of each value converter belongs to this OptionReviewersConverter and is
        /// shared by every binding it creates, for all of its controls.
        /// </summary>
        private readonly SolidColorBrushConverter _solidColorBrushConverter =
            new SolidColorBrushConverter();

        private readonly OptionHorizontalAlignmentConverter _horizontalAlignmentConverter =
            new OptionHorizontalAlignmentConverter();

        private readonly OptionVerticalAlignmentConverter _verticalAlignmentConverter =
            new OptionVerticalAlignmentConverter();

        private readonly OptionLayoutOrientationConverter _orientationConverter =
            new OptionLayoutOrientationConverter();

        private readonly OptionReviewingModeConverter _reviewingModeConverter =
            new OptionReviewingModeConverter();

        private readonly OptionUserTreatmentConverter _userTreatmentConverter =
            new OptionUserTreatmentConverter();

        private readonly OptionUserImageMarginConverter _userImageMarginConverter =
            new OptionUserImageMarginConverter();

        private readonly OptionUserImageBorderConverter _userImageBorderConverter =
            new OptionUserImageBorderConverter();

        /// <summary>
        /// The size converter serves four bindings per control: initials size and the three
        /// image-or-initials sizes.
        /// </summary>
        private readonly OptionImageSizeConverter _imageSizeConverter =
            new OptionImageSizeConverter();

        /// <summary>
        /// Converts the view model's Image value for the control's ImageProperty.
        /// </summary>
        private readonly OptionImageConverter _imageConverter =
            new OptionImageConverter();

        /// <summary>
        /// The map belongs to this instance, so each converter instance tracks its own source
        /// lists and updates only its own targets. Entries are only added or
        /// replaced here and are never removed, so each converted source list, and its target list,
        /// stays referenced by this map.
        /// </summary>
        private Dictionary<ObservableCollection<IOptionReviewerViewModel>, ObservableCollection<MelmedexReviewer>> _sourceToTargetDict = new Dictionary<ObservableCollection<IOptionReviewerViewModel>, ObservableCollection<MelmedexReviewer>>();
    }
}
