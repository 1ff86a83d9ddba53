/*
 * Shows guide text for one root element and switches it to a child control's hint while the
 * pointer is over that control. Pointer moves on the root, a window-wide move hook used while the
 * root is disabled, and refresh requests on the presenter all lead into UpdateHint. UpdateHint
 * picks a child by control key and then enters or leaves preview. Preview replaces the exposed
 * Element, Inline, Inlines and HintTreatment. Each switch, and each resize, load, visibility or
 * geometry change, raises RefreshGuidesEvent so the overlay redraws. All handlers sit on the root
 * element and presenter, and only Dispose(true) detaches them.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Extensions.Events;

namespace Melmedex.Toolkit.Wpf.Guides.Overlay
{
    /// <summary>
    /// Provides an <see cref="MelmedexControlGuideItemBase"/> that displays conditional text
    /// guides for editable controls within an <see cref="MelmedexControlGuides"/> overlay
    /// based on current topic properties.
    /// </summary>
    public class MelmedexControlGuideText : MelmedexControlGuideItemBase, IDisposable
    {
        /// <summary>
        /// Is Default for the root text and takes the previewed hint's value while previewing.
        /// </summary>
        public static readonly DependencyProperty HintTreatmentProperty = DependencyProperty.Register(
            nameof(HintTreatment), typeof(MelmedexControlGuideHintTreatment), typeof(MelmedexControlGuideText),
            new PropertyMetadata(MelmedexControlGuideHintTreatment.Default));

        /// <summary>
        /// Null when the constructor's annotation is not an inline, which is why
        /// ClearPreviewAnnotation uses a null-conditional call.
        /// </summary>
        private readonly IMelmedexControlGuideInline _rootInline;

        /// <summary>
        /// Every handler is attached to this element, which never changes, unlike _element.
        /// </summary>
        private readonly FrameworkElement _rootElement;

        private readonly IMelmedexControlGuideResources _resources;

        private readonly IMelmedexControlGuideTopicProperties _properties;

        /// <summary>
        /// Either the root element or, while previewing, the hovered child; Dispose resets it to
        /// the root and then nulls it.
        /// </summary>
        private FrameworkElement _element;

        private FrameworkElement _presenter;

        /// <summary>
        /// Swapped together with _element and _isPreviewing by SetPreviewAnnotation and
        /// ClearPreviewAnnotation.
        /// </summary>
        private IMelmedexControlGuideInline _inline;

        private bool _isPreviewing;

        private bool _isDisposed;

        static MelmedexControlGuideText()
        {
            // Makes WPF look up a default theme style keyed by this type rather than by the base
            // class.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexControlGuideText),
                new FrameworkPropertyMetadata(typeof(MelmedexControlGuideText)));
        }

        public MelmedexControlGuideText(
            IMelmedexControlGuideResources resources,
            IMelmedexControlGuideTopicProperties properties,
            IMelmedexControlGuideAnnotationBase annotation,
            FrameworkElement element, FrameworkElement presenter) :
            base(resources, properties, annotation as IMelmedexControlGuideInline, element)
        {
            RootAnnotation = annotation;
            _presenter = presenter;
            _rootElement = element;
            _resources = resources;
            // as yields null when the annotation does not implement IMelmedexControlGuideInline.
            _rootInline = annotation as IMelmedexControlGuideInline;
            _properties = properties;
            _inline = _rootInline;
            _element = element;

            _element.AddHandler(SizeChangedEvent, new SizeChangedEventHandler(ElementSizeChanged));
            _element.AddHandler(PreviewMouseMoveEvent, new MouseEventHandler(ElementMouseMove));
            _element.AddHandler(MouseLeaveEvent, new MouseEventHandler(ElementMouseLeave));
            _element.AddHandler(MelmedexControlGuides.IsShowingGuidesChangedEvent, new RoutedEventHandler(IsShowingGuidesChanged));
            // A weak subscription, so the Loaded event does not keep this item alive through the
            // element.
            WeakEventManager<FrameworkElement, RoutedEventArgs>.AddHandler(_element, nameof(_element.Loaded), ElementLoaded);
            _element.IsEnabledChanged += new DependencyPropertyChangedEventHandler(ElementIsEnabledChanged);
            _element.IsVisibleChanged += new DependencyPropertyChangedEventHandler(ElementIsVisibleChanged);
            _presenter.AddHandler(MelmedexControlGuides.RefreshGuidesEvent, new RoutedEventHandler(OnRefreshGuides));

            // Adds the window-wide hook if the element starts disabled with guides showing, then
            // picks a hint in case the pointer already rests on a keyed child.
            UpdateHandlers();
            UpdateHint(MelmedexControlGuides.HoveredElement(_element));

            if (_element is IMelmedexControlGuideGeometryChanged geometry)
            {
                geometry.ControlGuideGeometryChanged += ChangeableControlGuideGeometryChanged;
            }
        }

        ~MelmedexControlGuideText()
        {
            Dispose(disposing: false);
        }

        public MelmedexControlGuideHintTreatment HintTreatment
        {
            get { return (MelmedexControlGuideHintTreatment)GetValue(HintTreatmentProperty); }
            set { SetValue(HintTreatmentProperty, value); }
        }

        public IMelmedexControlGuideAnnotationBase RootAnnotation { get; }

        public override FrameworkElement Element => _element;

        public override bool IsPreviewing => _isPreviewing;

        public override IMelmedexControlGuideInline Inline => _inline;

        private void Invalidate()
        {
            // The same routed event the presenter's handler listens for, which re-runs UpdateHint.
            RaiseEvent(new RoutedEventArgs(MelmedexControlGuides.RefreshGuidesEvent));
        }

        private void SetPreviewAnnotation(FrameworkElement element, IMelmedexControlGuideAnnotationHint hint)
        {
            // Re-hovering the current control does nothing, so moves within it raise no repeated
            // refreshes.
            if (!Equals(_element, element))
            {
                _element = element;
                _isPreviewing = true;
                _inline = hint;
                Inlines = hint.GetInlines(_resources, _properties);
                HintTreatment = hint.HintTreatment;
                Invalidate();
            }
        }

        private void ClearPreviewAnnotation()
        {
            // Already showing the root text, so there is nothing to restore or refresh.
            if (!Equals(_element, _rootElement))
            {
                _element = _rootElement;
                _isPreviewing = false;
                _inline = _rootInline;
                Inlines = _rootInline?.GetInlines(_resources, _properties);
                HintTreatment = MelmedexControlGuideHintTreatment.Default;
                Invalidate();
            }
        }

        private void ElementMouseLeave(object sender, MouseEventArgs e)
        {
            ClearPreviewAnnotation();
        }

        private void ElementMouseMove(object sender, MouseEventArgs e)
        {
            UpdateHint(MelmedexControlGuides.HoveredElement(_element));
        }

        /// <summary>
        /// Does nothing when the input is not a FrameworkElement or there are no hints, so any
        /// current preview stays.
        /// </summary>
        public void UpdateHint(IInputElement input)
        {
            if (input is FrameworkElement hovered &&
                RootAnnotation.Hints != null &&
                RootAnnotation.Hints.Any())
            {
                bool predicate(FrameworkElement p)
                {
                    // A control qualifies when some hint carries its control key and has a
                    // non-negative valid-condition count.
                    return RootAnnotation.Hints.Any(h => h.Key == MelmedexControlGuides.GetControlKey(p) &&
                            h.GetValidConditionsCount(_properties) >= 0);
                }

                // The hovered element wins over its ancestors; otherwise the nearest qualifying
                // parent found by FindParent is used.
                var control = predicate(hovered) ? hovered : hovered.FindParent<FrameworkElement>(predicate);

                if (control != null)
                {
                    var controlKey = MelmedexControlGuides.GetControlKey(control);
                    // Among hints with this key, the one with most valid conditions wins, e.g.
                    // counts 1 and 3 pick the 3. The LINQ sort is stable, so ties keep the earlier
                    // hint. The predicate above guarantees First finds a match.
                    var hint = RootAnnotation.Hints.OrderByDescending(h => h.GetValidConditionsCount(_properties))
                        .First(h => h.Key == controlKey);
                    SetPreviewAnnotation(control, hint);
                }
                else
                {
                    ClearPreviewAnnotation();
                }
            }
        }

        private void UpdateHandlers()
        {
            if (_element is null)
            {
                return;
            }

            var container = ToolkitContainer.Instance.Resolve<IContainerEvents>();

            // Removing before adding keeps at most one subscription however often this runs.
            container.RemoveMouseMoveWithinWindowEventHandler(_rootElement, HandleMove);

            // WPF sends no mouse events to a disabled element, so while its guides show, hover is
            // tracked through window-level moves instead.
            if (!_rootElement.IsEnabled && MelmedexControlGuides.GetIsShowingGuides(_rootElement))
            {
                container.AddMouseMoveWithinWindowEventHandler(_rootElement, HandleMove);
            }
        }

        private void HandleMove()
        {
            UpdateHint(MelmedexControlGuides.HoveredElement(_element));
        }

        private void ChangeableControlGuideGeometryChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void ElementIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Queued at Render priority instead of being raised inside the change notification.
            Dispatcher.BeginInvoke(new Action(Invalidate), DispatcherPriority.Render);
        }

        private void ElementIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateHandlers();
        }

        private void ElementLoaded(object sender, RoutedEventArgs e)
        {
            Invalidate();
        }

        private void ElementSizeChanged(object sender, SizeChangedEventArgs e)
        {
            Invalidate();
        }

        private void OnRefreshGuides(object sender, RoutedEventArgs e)
        {
            UpdateHint(MelmedexControlGuides.HoveredElement(_element));
        }

        private void IsShowingGuidesChanged(object sender, RoutedEventArgs e)
        {
            UpdateHandlers();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                // Handlers were attached to the root, not to a previewed child, so the removals
                // below must target it.
                _element = _rootElement;

                if (_element != null)
                {
                    if (disposing)
                    {
                        // Fresh delegate instances still remove the originals, because delegates
                        // compare by target and method.
                        _element.RemoveHandler(SizeChangedEvent, new SizeChangedEventHandler(ElementSizeChanged));
                        _element.RemoveHandler(PreviewMouseMoveEvent, new MouseEventHandler(ElementMouseMove));
                        _element.RemoveHandler(MouseLeaveEvent, new MouseEventHandler(ElementMouseLeave));
                        _element.RemoveHandler(MelmedexControlGuides.IsShowingGuidesChangedEvent, new RoutedEventHandler(IsShowingGuidesChanged));
                        WeakEventManager<FrameworkElement, RoutedEventArgs>.RemoveHandler(_element, nameof(_element.Loaded), ElementLoaded);
                        _element.IsEnabledChanged -= new DependencyPropertyChangedEventHandler(ElementIsEnabledChanged);
                        _element.IsVisibleChanged -= new DependencyPropertyChangedEventHandler(ElementIsVisibleChanged);

                        if (_element is IMelmedexControlGuideGeometryChanged geometry)
                        {
                            geometry.ControlGuideGeometryChanged -= ChangeableControlGuideGeometryChanged;
                        }

                        if (_presenter != null)
                        {
                            _presenter.RemoveHandler(MelmedexControlGuides.RefreshGuidesEvent, new RoutedEventHandler(OnRefreshGuides));
                        }
                    }

                    // The finalizer runs off the UI thread, where this check fails and the window
                    // hook is left in place.
                    if (Dispatcher.CheckAccess())
                    {
                        var container = ToolkitContainer.Instance.Resolve<IContainerEvents>();
                        container.RemoveMouseMoveWithinWindowEventHandler(_element, HandleMove);
                    }

                    _element = null;
                }

                _presenter = null;
                _isDisposed = true;
            }
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(disposing: true);
            // Skips the finalizer, whose Dispose(false) would only clear fields.
            GC.SuppressFinalize(this);
        }
    }
}
