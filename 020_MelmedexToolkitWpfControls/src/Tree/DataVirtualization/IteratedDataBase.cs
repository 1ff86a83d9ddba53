/*
 * Holds the scrolling window over a flattened, virtualized tree: a total Count set only by derived
 * classes, a visible Range, a two-way bindable Offset, and a read-only MaxOffset derived from
 * them. Changing Count, Range or HasRemainder re-runs the MaxOffset coercion so it stays in step.
 * ScrollIntoView moves Offset so a given flat index lands inside the window. Leader line data for
 * the visible rows is exposed through LeaderLines.
 */
using Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization.Leaders;
using System;
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization;

public abstract class IteratedDataBase : MelmedexVirtualizedDataRoot, IIteratedDataRoot
{
    #region DependencyPropertyKeys

    private static readonly DependencyPropertyKey CountPropertyKey =
        DependencyProperty.RegisterReadOnly("Count",
                                            typeof(int),
                                            typeof(IteratedDataBase),
                                            new PropertyMetadata(0, CountPropertyChanged));

    #endregion

    #region DependencyProperties

    public static readonly DependencyProperty CountProperty = CountPropertyKey.DependencyProperty;

    public static readonly DependencyProperty RangeProperty =
        DependencyProperty.Register("Range",
                                    typeof(int),
                                    typeof(IteratedDataBase),
                                    new PropertyMetadata(0, RangePropertyChanged));

    public static readonly DependencyProperty OffsetProperty =
        DependencyProperty.Register("Offset",
                                    typeof(int),
                                    typeof(IteratedDataBase),
                                    new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

    public static readonly DependencyPropertyKey MaxOffsetPropertyKey =
        DependencyProperty.RegisterReadOnly("MaxOffset",
                                            typeof(int),
                                            typeof(IteratedDataBase),
                                            new FrameworkPropertyMetadata(0, null, MaxOffsetPropertyCoerceValue));

    public static readonly DependencyProperty MaxOffsetProperty = MaxOffsetPropertyKey.DependencyProperty;

    public static readonly DependencyProperty LineOffsetsProperty =
        DependencyProperty.Register("LeaderLines",
                                    typeof(IteratedDataLeaderCollectionBase),
                                    typeof(IteratedDataBase),
                                    new PropertyMetadata(null));

    public static readonly DependencyProperty HasRemainderProperty =
        DependencyProperty.Register("HasRemainder",
                                    typeof(bool),
                                    typeof(IteratedDataBase),
                                    new PropertyMetadata(false, HasRemainderPropertyChanged));

    #endregion

    #region Coercion Handlers

    /// <summary>
    /// The incoming value is ignored and MaxOffset is recomputed from current state as Count minus
    /// Range, plus one when HasRemainder, clamped to zero..Count. For example Count 10, Range 4,
    /// HasRemainder true gives 7, while Count 3, Range 5 gives -2, which clamps to 0.
    /// </summary>
    private static object MaxOffsetPropertyCoerceValue(DependencyObject d, object value)
    {
        IteratedDataBase element = (IteratedDataBase)d;
        int maxValue = element.Count - element.Range;
        if (element.HasRemainder)
        {
            maxValue++;
        }

        return Convert.ToInt32(Math.Min(element.Count, Math.Max(0, maxValue)));
    }

    #endregion

    #region Properties

    public bool HasRemainder
    {
        get => (bool)GetValue(HasRemainderProperty);
        set => SetValue(HasRemainderProperty, value);
    }

    public IteratedDataLeaderCollectionBase? LeaderLines
    {
        get => (IteratedDataLeaderCollectionBase?)GetValue(LineOffsetsProperty);
        set => SetValue(LineOffsetsProperty, value);
    }

    public int MaxOffset => (int)GetValue(MaxOffsetProperty);

    public int Range
    {
        get => (int)GetValue(RangeProperty);
        set => SetValue(RangeProperty, value);
    }

    public int Count
    {
        get => (int)GetValue(CountProperty);
        // Writable only through the read-only key, so outside code and bindings can read Count but
        // only subclasses set it.
        protected set => SetValue(CountPropertyKey, value);
    }

    public int Offset
    {
        get => (int)GetValue(OffsetProperty);
        set => SetValue(OffsetProperty, value);
    }

    #endregion

    #region Events

    /// <summary>
    /// MaxOffset is never set directly, so each of these handlers forces a fresh coercion whenever
    /// one of its inputs changes.
    /// </summary>
    private static void CountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        d.CoerceValue(MaxOffsetProperty);
    }

    private static void RangePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        d.CoerceValue(MaxOffsetProperty);
    }

    private static void HasRemainderPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        d.CoerceValue(MaxOffsetProperty);
    }

    #endregion

    /// <summary>
    /// The target is kept no lower than one row before the window's last index, Offset + Range - 1.
    /// With Offset 10 and Range 5 the limit is 13, so target 15 shifts Offset by 2 to 12. A target
    /// above the window, such as 8, sets Offset to 8 directly.
    /// </summary>
    protected void ScrollIntoView(int offset)
    {
        int endShow = Offset + Range - 2;
        if (offset > endShow)
        {
            int delta = offset - endShow;
            Offset += delta;
        }

        if (offset < Offset)
        {
            Offset = offset;
        }
    }
}
