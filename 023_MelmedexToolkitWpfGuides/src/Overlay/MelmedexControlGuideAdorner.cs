using Melmedex.Toolkit.Wpf.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.Guides.Overlay
{
    /// <summary>
    /// Represents the adorner for an Melmedex control element.
    /// </summary>
    public class MelmedexControlGuideAdorner : FrameworkElementAdorner, IDisposable
    {
        private FrameworkElement _element;
        private bool _isDisposed = false;

        /// <summary>
        /// Initializes the <see cref="MelmedexControlGuideAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement"><see cref="FrameworkElement"/> object that the adorner is adorned with.</param>
        /// <param name="items">Topic items.</param>
        /// <param name="captions">Caption items.</param>
        /// <param name="navigator">Navigator to perform navigation between topics.</param>
        public MelmedexControlGuideAdorner(FrameworkElement adornedElement, Dictionary<IMelmedexControlGuideAnnotationBase, List<FrameworkElement>> items, IEnumerable<IMelmedexControlGuideCaption> captions, IMelmedexControlGuideNavigator navigator) : base(adornedElement)
        {
            Items = items;
            _element = adornedElement;

            // bind resources property to the parent element. this is needed so that any resource assigned to it from outside
            // is used to paint this adorner as well
            Binding binding = new Binding
            {
                Path = new PropertyPath(MelmedexControlGuides.ResourcesProperty),
                Source = adornedElement
            };
            SetBinding(MelmedexControlGuides.ResourcesProperty, binding);

            // create the overlay
            Overlay = new MelmedexControlGuideOverlay(adornedElement, items, captions, navigator)
            {
                Resources = adornedElement.Resources
            };

            // add handler for overlay arrange event
            Overlay.AddHandler(MelmedexControlGuidePanel.GuidesArrangedEvent, new RoutedEventHandler(GuidesArrangedEvent));

            AddChild(Overlay);

            CommandBindings.Add(new CommandBinding(MelmedexControlGuides.HyperlinkCommand, HyperLinkExecuted, CanExecuteHyperlink));
        }

        /// <summary>
        /// Finalizes the <see cref="MelmedexControlGuideAdorner"/> class.
        /// </summary>
        ~MelmedexControlGuideAdorner() => Dispose(false);

        /// <summary>
        /// Gets the topic items.
        /// </summary>
        private Dictionary<IMelmedexControlGuideAnnotationBase, List<FrameworkElement>> Items { get; set; }

        /// <summary>
        /// Gets the overlay.
        /// </summary>
        public MelmedexControlGuideOverlay Overlay { get; private set; }

        /// <summary>
        /// Runs the command again on the covered element, so handlers bound there receive link
        /// commands raised inside the overlay.
        /// </summary>
        private void HyperLinkExecuted(object sender, ExecutedRoutedEventArgs e) => MelmedexControlGuides.HyperlinkCommand.Execute(e.Parameter, _element);

        /// <summary>
        /// Mirrors the covered element's CanExecute, so links in the overlay are enabled only while
        /// that element can handle the command.
        /// </summary>
        private void CanExecuteHyperlink(object sender, CanExecuteRoutedEventArgs e) => e.CanExecute = MelmedexControlGuides.HyperlinkCommand.CanExecute(e.Parameter, _element);

        /// <summary>
        /// On MouseLeftButtonDown the adorner clears the active topic.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // A click on hyperlink text comes from an Inline whose parent is the Hyperlink. Such
            // clicks, and clicks inside a Button, are let through so those controls keep working.
            bool isOriginalSourceAHyperlink = (e.OriginalSource as System.Windows.Documents.Inline)?.Parent is System.Windows.Documents.Hyperlink;
            bool isOriginalSourceAButton = (e.OriginalSource as FrameworkElement)?.FindParent<System.Windows.Controls.Button>() != null;

            // Only when exit-on-mask is set on the covered element. Marking the preview event
            // handled keeps the click from reaching the overlay content.
            if (MelmedexControlGuides.GetExitOnMaskClicked(_element) && !isOriginalSourceAHyperlink && !isOriginalSourceAButton)
            {
                e.Handled = true;
                MelmedexControlGuides.ClearActiveTopic(_element);
            }

            base.OnPreviewMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Releases the resources of the <see cref="MelmedexControlGuideAdorner"/>.
        /// </summary>
        /// <param name="disposing">Dispose managed resources if <c>true</c>.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls are no-ops once the flag is set.
            if (!_isDisposed)
            {
                if (disposing)
                {
                    // remove handler for overlay arrange event
                    Overlay.RemoveHandler(MelmedexControlGuidePanel.GuidesArrangedEvent, new RoutedEventHandler(GuidesArrangedEvent));

                    Overlay.Dispose();
                }

                // Command bindings are cleared only on the adorner's own dispatcher thread. From
                // another thread, such as the finalizer, they are left as they are.
                if (Dispatcher.CheckAccess())
                {
                    CommandBindings.Clear();
                }

                Overlay = null;
                _element = null;

                _isDisposed = true;
            }
        }

        private void GuidesArrangedEvent(object sender, RoutedEventArgs e)
        {
            // The adorner sits in the adorner layer, outside the covered element's tree.
            // Re-raising the event there lets listeners on the element see it.
            _element.RaiseEvent(e);
        }

        #region IDisposable Support
        /// <summary>
        /// Releases the resources of the <see cref="MelmedexControlGuideAdorner"/>.
        /// </summary>
        public void Dispose()
        {
            // Dispose of managed and unmanaged resources.
            Dispose(true);

            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
