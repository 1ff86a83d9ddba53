using System.Collections.Generic;
using System.Linq;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Moves drawing views on their sheet by a translation (a drag of the views; the views
    /// aligned with them follow, as DrawingViewHelper.MoveView moves them). Locked views stay.
    /// </summary>
    public sealed class MoveViewCommand : ICommand
    {
        private readonly ICollection<IDrawingView> views;
        private readonly Vector translation;

        public MoveViewCommand(ICollection<IDrawingView> views, Vector translation)
        {
            Argument.IsNotNull("views", views);
            this.views = views;
            this.translation = translation;
        }

        public string Name
        {
            get { return "Move View"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            DrawingViewHelper.MoveView(views.Where(v => !v.IsDeleted && !v.Locked).ToList(), translation);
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
