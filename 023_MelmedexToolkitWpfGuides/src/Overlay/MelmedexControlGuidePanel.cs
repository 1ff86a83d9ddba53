/*
 * Lays out guide items over a presenter element and draws arrows from each placed item to the
 * control it points at. Measure gives each child the full available size. Arrange finds each
 * child's target rectangle relative to Presenter, turns annotations, captions and the navigator
 * into weighted placement items, and collects other visible targets as static rectangles. The
 * shared WeightedPlacement resolves the final rectangles; items are then arranged, arrow and
 * outline geometries are published through Arrows, BoldArrows and BoldOutlines, and GuidesArranged
 * is raised. Items left without a place are arranged to an empty rectangle and have
 * IsArrangeVisible set to false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Guides.Placement;
using Melmedex.Toolkit.Wpf.Guides.Shapes;

namespace Melmedex.Toolkit.Wpf.Guides.Overlay
{
    /// <summary>
    /// Defines a panel for the control guides.
    /// </summary>
    public class MelmedexControlGuidePanel : Panel
    {
        /// <summary>
        /// Identifies the <see cref="GuidesArrangedEvent"/> routed event.
        /// </summary>
        /// <remarks>
        /// Arranged event will fire after each <see cref="ArrangeOverride(Size)"/> method is invoked.
        /// </remarks>
        public static readonly RoutedEvent GuidesArrangedEvent = EventManager.RegisterRoutedEvent("GuidesArranged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexControlGuidePanel));

        #region Dependency properties

        /// <summary>
        /// Identifies the <see cref="Presenter"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PresenterProperty = DependencyProperty.Register(
            "Presenter", typeof(FrameworkElement), typeof(MelmedexControlGuidePanel), new FrameworkPropertyMetadata((FrameworkElement)null, PresenterPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="Arrows"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrowsProperty = DependencyProperty.Register(
            "Arrows", typeof(Geometry), typeof(MelmedexControlGuidePanel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Identifies the <see cref="BoldArrows"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BoldArrowsProperty = DependencyProperty.Register(
            "BoldArrows", typeof(Geometry), typeof(MelmedexControlGuidePanel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Identifies the <see cref="BoldOutlines"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BoldOutlinesProperty = DependencyProperty.Register(
            "BoldOutlines", typeof(Geometry), typeof(MelmedexControlGuidePanel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Identifies the <see cref="IsArrangeVisibleProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsArrangeVisibleProperty = DependencyProperty.RegisterAttached(
            "IsArrangeVisible", typeof(bool), typeof(MelmedexControlGuidePanel), new PropertyMetadata(true));

        /// <summary>
        /// Identifies the <see cref="BoldArrowTreatmentProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BoldArrowTreatmentProperty = DependencyProperty.Register(
            "BoldArrowTreatment", typeof(MelmedexControlGuideHintTreatment), typeof(MelmedexControlGuidePanel),
            new FrameworkPropertyMetadata(MelmedexControlGuideHintTreatment.Default, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Gets or sets presenter for the control guides panel.
        /// </summary>
        public FrameworkElement Presenter
        {
            get => (FrameworkElement)GetValue(PresenterProperty);
            set => SetValue(PresenterProperty, value);
        }

        /// <summary>
        /// Gets or sets the treatment of the emphasized arrows.
        /// </summary>
        public MelmedexControlGuideHintTreatment BoldArrowTreatment
        {
            get => (MelmedexControlGuideHintTreatment)GetValue(BoldArrowTreatmentProperty);
            set => SetValue(BoldArrowTreatmentProperty, value);
        }

        /// <summary>
        /// Gets or sets geometry outlines which should be emphasized.
        /// </summary>
        public Geometry BoldOutlines
        {
            get => (Geometry)GetValue(BoldOutlinesProperty);
            set => SetValue(BoldOutlinesProperty, value);
        }

        /// <summary>
        /// Gets or sets arrows to point out the control guides.
        /// </summary>
        public Geometry Arrows
        {
            get => (Geometry)GetValue(ArrowsProperty);
            set => SetValue(ArrowsProperty, value);
        }

        /// <summary>
        /// Gets or sets arrows to point out the control guides which should be emphasized.
        /// </summary>
        public Geometry BoldArrows
        {
            get => (Geometry)GetValue(BoldArrowsProperty);
            set => SetValue(BoldArrowsProperty, value);
        }

        /// <summary>
        /// Gets a vector of an angle which the leader line needs to forcibly incline.
        /// </summary>
        /// <param name="position">Leader position.</param>
        /// <returns>Vector if <see cref="Vector"/> class.</returns>
        public static Vector GetPreferredAngle(MelmedexControlGuideLeaderPosition position)
        {
            // Maps a leader position to a direction vector in screen coordinates, where Y grows
            // downward, so Top is (0,-1). Diagonals are not normalized: TopRight is (1,-1), about
            // 1.41 long. Any value outside the eight listed positions throws
            // NotImplementedException.
            switch (position)
            {
                case MelmedexControlGuideLeaderPosition.Top:
                    return new Vector(0d, -1d);

                case MelmedexControlGuideLeaderPosition.TopLeft:
                    return new Vector(-1d, -1d);

                case MelmedexControlGuideLeaderPosition.TopRight:
                    return new Vector(1d, -1d);

                case MelmedexControlGuideLeaderPosition.Bottom:
                    return new Vector(0d, 1d);

                case MelmedexControlGuideLeaderPosition.BottomLeft:
                    return new Vector(-1d, 1d);

                case MelmedexControlGuideLeaderPosition.BottomRight:
                    return new Vector(1d, 1d);

                case MelmedexControlGuideLeaderPosition.Left:
                    return new Vector(-1d, 0d);

                case MelmedexControlGuideLeaderPosition.Right:
                    return new Vector(1d, 0d);

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Gets a preferred position of the caption.
        /// </summary>
        /// <param name="position">Caption position.</param>
        /// <param name="size">Presenter size.</param>
        /// <returns>Preferred <see cref="Point"/>.</returns>
        public static Point GetPreferredPoint(MelmedexControlGuideCaptionPosition position, Size size)
        {
            // The anchor is the point from GetCenter shifted by a quarter of the width and/or
            // height toward the named side; for a 400x200 size, TopLeft lands 100 left of and 50
            // above that point, and Center returns it unchanged.
            Point c = size.GetCenter();
            double x = size.Width / 4;
            double y = size.Height / 4;

            switch (position)
            {
                case MelmedexControlGuideCaptionPosition.Top:
                    return new Point(c.X, c.Y - y);

                case MelmedexControlGuideCaptionPosition.TopLeft:
                    return new Point(c.X - x, c.Y - y);

                case MelmedexControlGuideCaptionPosition.TopRight:
                    return new Point(c.X + x, c.Y - y);

                case MelmedexControlGuideCaptionPosition.Bottom:
                    return new Point(c.X, c.Y + y);

                case MelmedexControlGuideCaptionPosition.BottomLeft:
                    return new Point(c.X - x, c.Y + y);

                case MelmedexControlGuideCaptionPosition.BottomRight:
                    return new Point(c.X + x, c.Y + y);

                case MelmedexControlGuideCaptionPosition.Left:
                    return new Point(c.X - x, c.Y);

                case MelmedexControlGuideCaptionPosition.Right:
                    return new Point(c.X + x, c.Y);

                case MelmedexControlGuideCaptionPosition.Center:
                    return c;

                default:
                    throw new NotImplementedException();
            }
        }

        private static void PresenterPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Boundaries and the whole layout are computed relative to Presenter, so a new
            // presenter needs another arrange pass; the type check guards the untyped callback
            // sender.
            if (sender is MelmedexControlGuidePanel panel)
            {
                panel.InvalidateArrange();
            }
        }

        #endregion

        /// <summary>
        /// Reused across arrange passes; its Items list is replaced with a fresh list on every pass
        /// before GetPlacement runs.
        /// </summary>
        private readonly WeightedPlacement _placement = new WeightedPlacement();

        /// <inheritdoc />
        protected override Size MeasureOverride(Size availableSize)
        {
            // Every child must derive from MelmedexControlGuideItemBase, or the cast in the loop
            // throws.
            foreach (MelmedexControlGuideItemBase child in InternalChildren)
            {
                // Fills each child's DesiredSize, which arrange hands to the placement as the
                // item's size.
                child.Measure(availableSize);
            }

            // The panel claims all offered space rather than summing child sizes, since children
            // are positioned freely over the presenter.
            return availableSize;
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Stays Default unless a previewing hint gets a bold arrow below; when several do, the
            // last one enumerated wins.
            MelmedexControlGuideHintTreatment treatment = MelmedexControlGuideHintTreatment.Default;
            // Without a presenter no target can be located, so no child is arranged, the geometry
            // properties keep their old values, and only the event is raised.
            if (Presenter != null)
            {
                // Spans the panel from its origin; targets outside it are neither placed as
                // annotations nor collected as static shapes.
                Rect viewRect = new Rect(finalSize);
                GeometryGroup arrows = new GeometryGroup();
                GeometryGroup boldArrows = new GeometryGroup();
                GeometryGroup boldOutlines = new GeometryGroup();
                // Target rectangles that guide items are not placed over; passed to GetPlacement
                // as fixed shapes.
                List<Rect> staticShapes = new List<Rect>();
                // Maps each placement item back to its guide child so the rectangles GetPlacement
                // returns reach the right child.
                Dictionary<IWeightedPlacementItem, MelmedexControlGuideItemBase> itemMap = new Dictionary<IWeightedPlacementItem, MelmedexControlGuideItemBase>();

                foreach (MelmedexControlGuideItemBase item in InternalChildren)
                {
                    // default value is true
                    item.SetValue(IsArrangeVisibleProperty, true);
                    Size size = item.DesiredSize;
                    // An item with no Element gets new Rect(), zero size at the origin, and counts
                    // as not visible.
                    Rect targetRect = (item.Element != null) ? GetBoundary(item.Element) : new Rect();
                    bool intersect = targetRect.IntersectsWith(viewRect);
                    bool isVisible = (item.Element != null) ? item.Element.IsVisible : false;
                    // Needs strictly positive width and height, so a zero-size element is never
                    // collected as a static shape.
                    bool isElementRectExists = (targetRect.Width.IsGreaterThan(0d)) && (targetRect.Height.IsGreaterThan(0d));

                    // make a weighted placement item
                    IWeightedPlacementItem placement = null;
                    // A target equal to new Rect() disqualifies the item unless its inline is a
                    // caption, which is placed by position instead of by target.
                    if ((targetRect != new Rect()) || (item.Inline is IMelmedexControlGuideCaption))
                    {
                        // Annotations are placed only when their element is visible and overlaps
                        // the view; the preferred angle comes from the annotation's leader
                        // position.
                        if (item.Inline is IMelmedexControlGuideAnnotationBase annotation && isVisible && intersect)
                        {
                            placement = new WeightedPlacementItem(targetRect, size, finalSize)
                            {
                                PreferredAngle = GetPreferredAngle(annotation.Position)
                            };

                            // While previewing, the base element's boundary is collected as a
                            // static shape too.
                            if (item.IsPreviewing && item.BaseElement != null)
                            {
                                staticShapes.Add(GetBoundary(item.BaseElement));
                            }
                        }
                        else if (item.Inline is IMelmedexControlGuideCaption caption)
                        {
                            // Captions ignore the target rectangle and are anchored at the
                            // preferred point for the whole panel size.
                            placement = new WeightedPlacementItem(GetPreferredPoint(caption.Position, finalSize), size, finalSize);
                        }
                        else if (item is MelmedexControlGuideNavigator)
                        {
                            // The point sits half the navigator's desired width left of the right
                            // edge and half its height below the top; a 120x40 navigator in an
                            // 800-wide panel gives (740, 20).
                            placement = new WeightedPlacementItem(new Point(finalSize.Width - (size.Width / 2), size.Height / 2), size, finalSize);
                        }
                        else if (isElementRectExists && isVisible && intersect)
                        {
                            // The item itself gets no placement and is hidden below; only its
                            // target is kept as a static shape.
                            staticShapes.Add(targetRect);
                        }
                    }
                    
                    // register to dictionary to access the actual item
                    if (placement != null)
                    {
                        itemMap.Add(placement, item);
                    }
                    else
                    {
                        // An empty rectangle makes the item take no space, and the attached flag
                        // marks it as not shown for this pass.
                        item.Arrange(new Rect());
                        item.SetValue(IsArrangeVisibleProperty, false);
                    }
                }

                // set items to the placement
                _placement.Items = new List<IWeightedPlacementItem>(itemMap.Keys);

                // arrange the items
                foreach (var kvp in _placement.GetPlacement(staticShapes))
                {
                    IWeightedPlacementItem k = kvp.Key;
                    // Every key returned must be one of the Items set above, or this indexer
                    // throws KeyNotFoundException.
                    MelmedexControlGuideItemBase item = itemMap[k];

                    if (item.Inline is IMelmedexControlGuideAnnotation)
                    {
                        // A placed annotation whose target has no positive size is hidden instead
                        // of arranged.
                        if (kvp.Key.PlacementTargetRect.Width.IsGreaterThan(0) && kvp.Key.PlacementTargetRect.Height.IsGreaterThan(0))
                        {
                            item.Arrange(kvp.Value);
                        }
                        else
                        {
                            item.Arrange(new Rect());
                            item.SetValue(IsArrangeVisibleProperty, false);
                        }
                    }
                    else if (item.Inline is IMelmedexControlGuideCaption || item is MelmedexControlGuideNavigator)
                    {
                        // Captions and the navigator are always arranged at the rectangle the
                        // placement chose.
                        item.Arrange(kvp.Value);
                    }
                    else
                    {
                        item.Arrange(new Rect());
                        item.SetValue(IsArrangeVisibleProperty, false);
                    }

                    // draw arrows for normal ones
                    if (kvp.Value.Width.IsGreaterThan(0) && kvp.Value.Height.IsGreaterThan(0) &&
                        kvp.Key.PlacementTargetRect.Width.IsGreaterThan(0) && kvp.Key.PlacementTargetRect.Height.IsGreaterThan(0))
                    {
                        // Reached only when both the placed rectangle and the target have positive
                        // size, so hidden items never get an arrow.
                        ArrowGeometry geometry = new ArrowGeometry(kvp.Value, kvp.Key.PlacementTargetRect);

                        // bolding process if item is hint
                        if (item.IsPreviewing)
                        {
                            // Only previewing hints that have inlines go to the bold set; other
                            // previewing items get a normal arrow.
                            if (item.Inline is IMelmedexControlGuideAnnotationHint hint && item.Inlines != null)
                            {
                                // add control geometry to outline
                                ControlGeometry geo = new ControlGeometry(Presenter, item.Element);
                                // A null geometry from the hinted element is skipped rather than
                                // added.
                                Geometry g = geo.GetGeometry();
                                if (g != null)
                                {
                                    boldOutlines.Children.Add(g);
                                }

                                // if relation exists, outline are also added
                                if ((hint.RelatedControls != null) && (hint.RelatedControls.Any()))
                                {
                                    foreach (string relatedKey in hint.RelatedControls)
                                    {
                                        // Looks up an element under Presenter whose control key
                                        // equals the related key; a key with no match adds no
                                        // outline.
                                        FrameworkElement related = Presenter.FindChild<FrameworkElement>((c) =>
                                        {
                                            return MelmedexControlGuides.GetControlKey(c) == relatedKey;
                                        });

                                        if (related != null)
                                        {
                                            ControlGeometry relatedControlGeo = new ControlGeometry(Presenter, related);
                                            Geometry relatedGeo = relatedControlGeo.GetGeometry();

                                            if (relatedGeo != null)
                                            {
                                                boldOutlines.Children.Add(relatedGeo);
                                            }
                                        }
                                    }
                                }

                                boldArrows.Children.Add(geometry.Geometry);
                                // Overwritten by each bold hint, so the last one arranged decides
                                // the treatment for all bold arrows.
                                treatment = hint.HintTreatment;
                            }
                            else
                            {
                                arrows.Children.Add(geometry.Geometry);
                            }
                        }
                        else
                        {
                            arrows.Children.Add(geometry.Geometry);
                        }
                    }
                }

                // put the arrows object to the UI
                Arrows = arrows;
                // New groups replace the old ones on every pass, so geometry from items that are
                // gone does not linger; these properties bind two-way by default, so the writes
                // reach bound sources.
                BoldArrows = boldArrows;

                // put the outline objects to the UI
                BoldOutlines = boldOutlines;
                BoldArrowTreatment = treatment;
            }

            // Raised after every arrange pass, including when Presenter is null and nothing was
            // placed.
            RaiseEvent(new RoutedEventArgs(GuidesArrangedEvent));

            return finalSize;
        }

        /// <summary>
        /// Gives an element's bounds in Presenter coordinates, or new Rect() when the element or
        /// Presenter is null.
        /// </summary>
        private Rect GetBoundary(FrameworkElement element)
        {
            if (element == null || Presenter == null)
            {
                return new Rect();
            }

            if (element is IMelmedexControlGuideBoundaryProvider provider)
            {
                // A boundary provider's own rectangle is shifted by the element's offset to
                // Presenter.
                Vector trans = element.GetTranslation(Presenter);
                return provider.GetControlGuideBoundary().Translate(trans);
            }
            else if (element is ItemsControl items)
            {
                // Each data item is mapped to its generated container; only ContentPresenter
                // containers are used below, and others, including null for items without a
                // container, are skipped.
                IEnumerable<DependencyObject> containers = items.Items.Cast<object>().Select(i => items.ItemContainerGenerator.ContainerFromItem(i));
                Rect boundary = Rect.Empty;

                foreach (DependencyObject container in containers)
                {
                    if (container is ContentPresenter presenter)
                    {
                        for (int i = 0; i < VisualTreeHelper.GetChildrenCount(presenter); i++)
                        {
                            if (VisualTreeHelper.GetChild(presenter, i) is FrameworkElement child)
                            {
                                // Recursive, so nested items controls and boundary providers
                                // supply their own bounds.
                                Rect rect = GetBoundary(child);

                                // The first child rectangle seeds the boundary; later ones widen
                                // it through Union, which changes this local struct in place.
                                if (boundary.IsEmpty)
                                {
                                    boundary = rect;
                                }
                                else
                                {
                                    boundary.Union(rect);
                                }
                            }
                        }
                    }
                }

                // Still Rect.Empty means no child was found, so the element's own box is used
                // below.
                if (boundary != Rect.Empty)
                {
                    return boundary;
                }
            }

            // For an element at (10,20) inside Presenter with actual size 50x30, the result is
            // Rect(10,20,50,30).
            Point topLeft = element.TranslatePoint(new Point(), Presenter);
            Size size = new Size(element.ActualWidth, element.ActualHeight);
            return new Rect(topLeft, size);
        }
    }
}
