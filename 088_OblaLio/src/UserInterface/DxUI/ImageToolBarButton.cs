using System;

namespace OblaLio.UserInterface.DxUI
{
    /// <summary>
    /// MouseEnter Action Delegate.
    /// </summary>
    public delegate void ToolBarButtonMouseEnterActionDelegate();

    /// <summary>
    /// MouseExit Action Delegate.
    /// </summary>
    public delegate void ToolBarButtonMouseExitActionDelegate();

    /// <summary>
    /// Enum that defines the size/rendering state of a ToolBarButton.
    /// </summary>
    public enum ToolBarButtonSize
    {
        /// <summary>
        /// Small Sized Button
        /// </summary>
        Small, 
        
        /// <summary>
        /// Large Sized Button
        /// </summary>
        Large,
        
        /// <summary>
        /// Small Blank Sized Button
        /// </summary>
        SmallBlankBg
    }
}
