using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

/// <summary>
/// The WPF element a graphics scene draws into when it is hosted in a WPF window (the embedded
/// mode): it carries the scene's WpfInterop, runs the scene's calls on its dispatcher at a
/// RefreshPriority, asks the scene to render when invalidated (at once, or on request only), maps
/// points between the element and the screen, and passes the thread's window messages to the
/// message filters added for that mode (WPF runs no Windows Forms message loop there).
/// </summary>
public class WpfImage : Image
{
    private static readonly List<System.Windows.Forms.IMessageFilter> messageFilters = new List<System.Windows.Forms.IMessageFilter>();
    private bool paintOnRequest;
    private bool invalidated;

    /// <summary>
    /// The scene the element passes its render requests to; null once the scene is detached.
    /// </summary>
    public OblaLio.WpfInterop WpfInterop { get; set; }

    /// <summary>
    /// The priority the refreshes queued by Invalidate run at.
    /// </summary>
    public RefreshPriority RefreshPriority { get; set; } = RefreshPriority.Normal;

    /// <summary>
    /// Counts of the composition target's rendering passes, and of those that rendered the scene;
    /// the performance report reads and resets them.
    /// </summary>
    public int CompositionTargetRenderingCount { get; set; }
    public int CompositionTargetRenderingRenderCount { get; set; }

    /// <summary>
    /// When true the scene is rendered only when a refresh is asked for, not on every
    /// invalidation.
    /// </summary>
    public bool PaintOnRequest => paintOnRequest;

    public void SetPaintOnRequest(bool value)
    {
        paintOnRequest = value;
    }

    public WpfImage()
    {
        CompositionTarget.Rendering += OnCompositionTargetRendering;
    }

    /// <summary>
    /// The scale of the display the element is shown on (1 at 96 dots per inch).
    /// </summary>
    public float DpiScale
    {
        get
        {
            var source = PresentationSource.FromVisual(this);
            if (source != null && source.CompositionTarget != null)
                return (float)source.CompositionTarget.TransformToDevice.M11;
            return 1f;
        }
    }

    /// <summary>
    /// Whether the element holds the mouse capture; setting it takes or releases the capture.
    /// </summary>
    public bool Capture
    {
        get { return IsMouseCaptured; }
        set
        {
            if (value)
                CaptureMouse();
            else
                ReleaseMouseCapture();
        }
    }

    /// <summary>
    /// The handle of the top-level window the element is shown in, or zero when it is not shown.
    /// </summary>
    public IntPtr GetTopParent()
    {
        var source = PresentationSource.FromVisual(this) as HwndSource;
        if (source == null)
            return IntPtr.Zero;
        IntPtr root = GetAncestor(source.Handle, GA_ROOT);
        return root != IntPtr.Zero ? root : source.Handle;
    }

    /// <summary>
    /// Marks the scene for a render on the next rendering pass, unless it paints on request only.
    /// </summary>
    public void Invalidate()
    {
        if (paintOnRequest)
            return;
        invalidated = true;
        InvalidateVisual();
    }

    /// <summary>
    /// Renders the scene now.
    /// </summary>
    public void Refresh()
    {
        invalidated = false;
        WpfInterop?.OnRender();
    }

    public void Invoke(RefreshPriority priority, Action action)
    {
        Dispatcher.Invoke(action, ToDispatcherPriority(priority));
    }

    public void BeginInvoke(RefreshPriority priority, Action action)
    {
        Dispatcher.BeginInvoke(action, ToDispatcherPriority(priority));
    }

    public System.Drawing.Point PointToClient(System.Drawing.Point point)
    {
        if (PresentationSource.FromVisual(this) == null)
            return point;
        Point p = PointFromScreen(new Point(point.X, point.Y));
        return new System.Drawing.Point((int)Math.Round(p.X), (int)Math.Round(p.Y));
    }

    public System.Drawing.Point PointToScreen(System.Drawing.Point point)
    {
        if (PresentationSource.FromVisual(this) == null)
            return point;
        Point p = PointToScreen(new Point(point.X, point.Y));
        return new System.Drawing.Point((int)Math.Round(p.X), (int)Math.Round(p.Y));
    }

    public System.Drawing.Rectangle RectangleToScreen(System.Drawing.Rectangle rect)
    {
        System.Drawing.Point location = PointToScreen(rect.Location);
        return new System.Drawing.Rectangle(location, rect.Size);
    }

    /// <summary>
    /// Adds a filter that sees the thread's window messages before they are dispatched.
    /// </summary>
    public static void AddMessageFilter(System.Windows.Forms.IMessageFilter filter)
    {
        if (filter == null)
            return;
        lock (messageFilters)
        {
            if (messageFilters.Count == 0)
                ComponentDispatcher.ThreadFilterMessage += OnThreadFilterMessage;
            messageFilters.Add(filter);
        }
    }

    public static void RemoveMessageFilter(System.Windows.Forms.IMessageFilter filter)
    {
        lock (messageFilters)
        {
            if (messageFilters.Remove(filter) && messageFilters.Count == 0)
                ComponentDispatcher.ThreadFilterMessage -= OnThreadFilterMessage;
        }
    }

    private static void OnThreadFilterMessage(ref MSG msg, ref bool handled)
    {
        if (handled)
            return;
        System.Windows.Forms.IMessageFilter[] filters;
        lock (messageFilters)
            filters = messageFilters.ToArray();
        var message = System.Windows.Forms.Message.Create(msg.hwnd, msg.message, msg.wParam, msg.lParam);
        foreach (var filter in filters)
        {
            if (filter.PreFilterMessage(ref message))
            {
                handled = true;
                return;
            }
        }
    }

    private void OnCompositionTargetRendering(object sender, EventArgs e)
    {
        CompositionTargetRenderingCount++;
        if (!invalidated)
            return;
        CompositionTargetRenderingRenderCount++;
        if (RefreshPriority == RefreshPriority.Immediate)
            Refresh();
        else
            Dispatcher.BeginInvoke(new Action(() => { if (invalidated) Refresh(); }), ToDispatcherPriority(RefreshPriority));
    }

    private static DispatcherPriority ToDispatcherPriority(RefreshPriority priority)
    {
        switch (priority)
        {
            case RefreshPriority.Immediate:
                return DispatcherPriority.Send;
            case RefreshPriority.Low:
                return DispatcherPriority.Background;
            case RefreshPriority.RenderIdle:
                return DispatcherPriority.ContextIdle;
            default:
                return DispatcherPriority.Normal;
        }
    }

    private const uint GA_ROOT = 2;

    [DllImport("user32.dll")]
    private static extern IntPtr GetAncestor(IntPtr hwnd, uint flags);
}
