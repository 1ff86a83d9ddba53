using OblaLio.Api.V23.Private;
using System;
using System.Drawing;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using SkDimension = OblaLio.Api.V23.Dimension;
using IntPoint = System.Drawing.Point;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Provides information about a <see cref="Tool.ActiveToolChanged">Tool.ActiveToolChanged</see> event.
    /// </summary>
    /// <see cref="Tool.ActiveToolChanged"/>
    [Serializable]
    public class ActiveToolChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The tool that was active previously.
        /// </summary>
        public Tool OldValue { get; set; }

        /// <summary>
        /// The tool that is now current (the new active tool).
        /// </summary>
        public Tool NewValue { get; set; }

        /// <summary>
        /// The type of set tool operation.
        /// </summary>
        /// <remarks>
        /// Tool operations include Set, Push, Pop and Toggle. These allow for more control over the active tool.
        /// See the table below for descriptions.
        /// <table>
        ///     <tr>
        ///         <th>Name</th> 
        ///         <th>Description</th> 
        ///         <th>Notes</th> 
        ///     </tr>
        ///     <tr>
        ///         <td>Set</td>
        ///         <td>Sets the tool as a new Active Tool, replacing the currently active tool.</td>
        ///         <td style="font-family:Courier New">activeToolChanged.Operation == ToolOperation.Set</td>
        ///     </tr>
        ///     <tr>
        ///         <td>Push</td>
        ///         <td>Turns on the specified tool, queuing the current active tool so that Pop can revert back to it.</td>
        ///         <td style="font-family:Courier New">activeToolChanged.Operation == ToolOperation.Push</td>
        ///     </tr>
        ///     <tr>
        ///         <td>Pop</td>
        ///         <td>Ends the current tool, revealing the previous tool underneath; defaults to the Move Tool if a previous tool does not exist.</td>
        ///         <td style="font-family:Courier New">activeToolChanged.Operation == ToolOperation.Pop</td>
        ///     </tr>
        /// </table>
        /// </remarks>
        public ToolOperation Operation { get; set; }
    }

    /// <summary>
    /// Converts between the public ToolOperation values and the internal SetToolOperation values
    /// used when setting the active tool.
    /// </summary>
    internal static class ToolOperationHelper
    {
        public static SetToolOperation GetInternalMode(this ToolOperation operation)
        {
            switch (operation)
            {
                // Toggle has no internal counterpart, so it is sent as a plain Set; reading the
                // operation back therefore yields Set, never Toggle.
                case ToolOperation.Toggle:
                case ToolOperation.Set: return SetToolOperation.Set;
                case ToolOperation.Push: return SetToolOperation.Push;
                case ToolOperation.Pop: return SetToolOperation.Pop;

                // Any unrecognised public operation falls back to Set rather than throwing.
                default:
                    return SetToolOperation.Set;
            }
        }

        /// <summary>
        /// The reverse mapping never produces Toggle, so a Toggle request is reported to listeners
        /// as Set.
        /// </summary>
        public static ToolOperation GetExternalMode(this SetToolOperation operation)
        {
            switch (operation)
            {
                case SetToolOperation.Set: return ToolOperation.Set;
                case SetToolOperation.Push: return ToolOperation.Push;
                case SetToolOperation.Pop: return ToolOperation.Pop;

                // Internal operations with no public equivalent are reported as Set.
                default:
                    return ToolOperation.Set;
            }
        }
    }
}
