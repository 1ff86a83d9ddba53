/*
 * Creates a mesh builder tool for the active interaction window and makes it the current tool. It
 * keeps the callback only when it is a three-float function. The handler is built in the private
 * constructor with a reference back to this tool.
 */
using System;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class MeshBuilderTool : BaseTool<MeshBuilderHandler>
    {
        public object FuncCall { get; set; }

        private MeshBuilderTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new MeshBuilderHandler(window, this);
        }

        /// <summary>
        /// Any argument that is not a Func&lt;float, float, float, object&gt;, null included, is
        /// dropped, and FuncCall stays null.
        /// </summary>
        public static MeshBuilderTool ExecuteMeshBuilderTool(object cb)
        {
            var tool = new MeshBuilderTool(InteractionWindow.ActiveWindow);
            SetToolCommand.Execute(InteractionWindow.ActiveWindow, tool, "");
            if (cb is Func<float, float, float, object>)
               tool.SetEquationCallback(cb);
            return tool;
        }

        public bool SetEquationCallback(object func)
        {
            FuncCall = func;
            return true;
        }
    }

}
