/*
 * Click-only handler for inserting reference images. Every click start passes the cursor ray to
 * the tool's TryComplete, and the very large drag threshold keeps the pointer's movement from
 * being treated as a drag.
 */
namespace OblaLio.UserInterface;

using OblaLio.Geometry;

internal class RefImageInsertInteractionHandler : AbstractClickInteractionHandler
{
    private readonly RefImageInsertTool tool;

    public RefImageInsertInteractionHandler(IInteractionWindow window, RefImageInsertTool tool)
        : base(window)
    {
        this.tool = tool;
    }

    #region AbstractInteractionHandler Overrides

    public override bool IsEnabled
    {
        get => base.IsEnabled;

        set
        {
            // The base setter runs only when the enabled state actually changes.
            if (value == this.IsEnabled)
            {
                return;
            }

            base.IsEnabled = value;
        }
    }

    /// <summary>
    /// Gets the parameters that define a drag.
    /// </summary>
    /// <param name="pixels">The drag threshold in pixels.</param>
    /// <param name="milliseconds">The drag threshold in time.</param>
    public override void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
    {
        // A threshold of a million pixels means pointer travel alone never becomes a drag. The
        // milliseconds value is left as supplied.
        pixels = 1000000;
    }

    public override void StartClick(ILine cursorRay)
    {
        tool.TryComplete(cursorRay);
    }

    public virtual bool ProcessEscape()
    {
        return false;
    }

    public override string ToString()
    {
        return $"{base.ToString()}: tool={tool}";
    }

    #endregion
}
