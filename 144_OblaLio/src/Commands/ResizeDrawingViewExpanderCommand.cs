using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Resizes a drawing view's expander (the frame that gives an empty or small view an extent to
    /// show and select): its minimum size becomes the size given. A drag of the expander's handle
    /// makes one for each move.
    /// </summary>
    public sealed class ResizeDrawingViewExpanderCommand : ICommand
    {
        private readonly IDrawingViewExpander expander;
        private readonly Vector size;

        public ResizeDrawingViewExpanderCommand(IDrawingViewExpander expander, Vector size)
        {
            Argument.IsNotNull("expander", expander);
            this.expander = expander;
            this.size = size;
        }

        public string Name
        {
            get { return "Resize Drawing View"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            expander.MinimumSize = size;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
