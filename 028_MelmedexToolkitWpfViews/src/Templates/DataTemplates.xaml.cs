/*
 * Loads a XAML resource dictionary once into a shared static instance and exposes data-template
 * lookups keyed by view-model interface types. The dictionary becomes the Resources of a private
 * FrameworkElement so that FindResource can search it, and each static property calls Find with an
 * interface Type as the key every time it is read.
 */
using System;
using System.Windows;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Radial;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Ribbon;

namespace Melmedex.Toolkit.Wpf.Views.Templates
{
    public partial class DataTemplates : ResourceDictionary
    {
        /// <summary>
        /// nameof makes the value equal to the identifier's own text, so renaming the constant
        /// changes both together.
        /// </summary>
        public const string IsIOptionBaseViewModelTemplate = nameof(IsIOptionBaseViewModelTemplate);

        /// <summary>
        /// Created the first time the class is used, which is also when the XAML loads; an
        /// exception there surfaces as a TypeInitializationException.
        /// </summary>
        public static readonly DataTemplates Instance = new DataTemplates();

        private readonly FrameworkElement _element;

        public DataTemplates()
        {
            InitializeComponent();
            // FindResource is defined on FrameworkElement, not on ResourceDictionary, so the
            // dictionary is attached to a parentless element to gain that lookup.
            _element = new FrameworkElement() { Resources = this };
        }

        /// <summary>
        /// Searches again on every get; nothing is cached.
        /// </summary>
        public static DataTemplate IOptionBaseViewModel { get => Instance.Find(typeof(IOptionBaseViewModel)); }

        public static DataTemplate IOptionExpanderViewModel { get => Instance.Find(typeof(IOptionExpanderViewModel)); }

        public static DataTemplate IOptionToolTipViewModel { get => Instance.Find(typeof(IOptionToolTipViewModel)); }

        public static DataTemplate IOptionComboBoxViewModel { get => Instance.Find(typeof(IOptionComboBoxViewModel)); }

        public static DataTemplate IOptionContextMenuBaseViewModel { get => Instance.Find(typeof(IOptionContextMenuBaseViewModel)); }

        public static DataTemplate IRibbonTabGroupViewModel { get => Instance.Find(typeof(IRibbonTabGroupViewModel)); }

        public static DataTemplate IOptionSpecializedListItemViewModel { get => Instance.Find(typeof(IOptionSpecializedListItemViewModel)); }

        public static DataTemplate IRadialButtonBaseViewModel { get => Instance.Find(typeof(IRadialButtonBaseViewModel)); }

        public static DataTemplate IOptionContainerViewModel { get => Instance.Find(typeof(IOptionContainerViewModel)); }

        public static DataTemplate IOptionTabHeaderViewModel { get => Instance.Find(typeof(IOptionTabHeaderViewModel)); }

        public static DataTemplate IOptionTabContentViewModel { get => Instance.Find(typeof(IOptionTabContentViewModel)); }

        public static DataTemplate IOptionCommentViewModel { get => Instance.Find(typeof(IOptionCommentViewModel)); }

        public static DataTemplate IOptionFirstCommentViewModel { get => Instance.Find(typeof(IOptionFirstCommentViewModel)); }

        public static DataTemplate IOptionThreadViewModel { get => Instance.Find(typeof(IOptionThreadViewModel)); }

        public static DataTemplate IOptionThreadListViewModel { get => Instance.Find(typeof(IOptionThreadListViewModel)); }

        public static DataTemplate IOptionUserViewModel { get => Instance.Find(typeof(IOptionUserViewModel)); }

        public static DataTemplate IOptionReviewerViewModel { get => Instance.Find(typeof(IOptionReviewerViewModel)); }

        public static DataTemplate IOptionReviewerFlyoutViewModel { get => Instance.Find(typeof(IOptionReviewerFlyoutViewModel)); }

        public static DataTemplate IOptionImageViewModel { get => Instance.Find(typeof(IOptionImageViewModel)); }

        /// <summary>
        /// The key is the Type object itself. FindResource searches this dictionary, then
        /// application and theme resources, and throws if none matches. A match that is not a
        /// DataTemplate gives null through the as cast.
        /// </summary>
        public DataTemplate Find(Type t) => _element.FindResource(t) as DataTemplate;
    }
}
