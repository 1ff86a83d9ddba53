using System;

namespace OblaLio.UserInterface.DxUI
{
    /// <summary>
    /// Enum that defines the dialog configuration this image button pane should be
    /// rendered in.
    /// </summary>
    public enum ToolBarDialogConfig
    {
        /// <summary>
        /// Main Dialog
        /// </summary>
        Main,

        /// <summary>
        /// Sketch Dialog
        /// </summary>
        Sketch,

        /// <summary>
        /// Edit Dialog
        /// </summary>
        Edit,

        /// <summary>
        /// Setup Dialog
        /// </summary>
        Setup,

        /// <summary>
        /// Learn Dialog
        /// </summary>
        Learn,

        /// <summary>
        /// Panels Dialog
        /// </summary>
        Panels,

        /// <summary>
        /// Sketch Dialog - Last Used
        /// </summary>
        SketchLastUsed,

        /// <summary>
        /// Edit Dialog - Last Used
        /// </summary>
        EditLastUsed,

        /// <summary>
        /// Setup Dialog - Last Used
        /// </summary>
        SetupLastUsed,

        /// <summary>
        /// Learn Dialog - Last Used
        /// </summary>
        LearnLastUsed,

        /// <summary>
        /// Top-level Dialog
        /// </summary>
        TopLevel,

        /// <summary>
        /// Display Dialog
        /// </summary>
        Display
    }
}
