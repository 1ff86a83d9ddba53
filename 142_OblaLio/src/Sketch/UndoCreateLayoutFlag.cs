/*
 * Undo action that sets the SuperSketch create-layout flag to the negation of its stored value.
 * Its redo twin stores the opposite value, so undo and redo set opposite states.
 */
using OblaLio.UserInterface;

namespace OblaLio.Sketch
{
    public class UndoCreateLayoutFlag : IUndoAction
    {
        private bool createLayout;

        public UndoCreateLayoutFlag(bool createLayout)
        {
            this.createLayout = createLayout;
        }

        public IUndoAction GetRedoAction()
        {
            return new UndoCreateLayoutFlag(!this.createLayout);
        }

        public void Apply()
        {
            Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchCreateLayout = !createLayout;
        }
    }
}
