/*
 * Click handler for the shell tool that forwards the start of each click to ShellTool.Click and
 * keeps dragging from starting.
 */
using System.Diagnostics.CodeAnalysis;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;
using Size = System.Drawing.Size;

namespace OblaLio.UserInterface
{
    internal class ShellToolHandler : AbstractClickInteractionHandler
    {
        #region Constructors (1) 

        public ShellToolHandler(IInteractionWindow interactionWindow, ShellTool tool)
            : base(interactionWindow)
        {
            this.tool = tool;
        }

        #endregion Constructors 


        #region Private Fields (1) 

        private ShellTool tool;

        #endregion Private Fields 


        #region Private Methods (1) 

        /// <summary>
        /// True only when the point lies strictly more than threshold from every edge. With
        /// threshold 10 and an 800×600 scene, x must be 11 to 789 and y 11 to 589.
        /// </summary>
        private bool IsInsideWindowByThreshold(int x, int y, int threshold, GraphicsScene scene)
        {
            Size size = scene.Size;
            return x > threshold && y > threshold && x < size.Width - threshold && y < size.Height - threshold;
        }

        #endregion Private Methods 


        #region Public Methods (3) 

        public override void StartClick(ILine cursorRay)
        {
            this.tool.Click();
        }

        /// <summary>
        /// Does nothing, because the tool already acted in StartClick and the finished click adds
        /// no second call.
        /// </summary>
        public override void Click(ILine cursorRay)
        {
        }

        public override MouseOperation MouseOperation
        {
            get
            {
                // Reporting None instead of Drag keeps dragging from starting with this
                // handler.
                return base.MouseOperation != MouseOperation.Drag
                    ? base.MouseOperation
                    : MouseOperation.None;
            }
        }

        #endregion Public Methods 
    }
}
