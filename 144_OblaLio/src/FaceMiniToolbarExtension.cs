/*
 * Builds a face mini toolbar for the evaluated face in the active interaction window. Any
 * evaluation that is not an INominalFace gets null instead.
 */
using System.Windows.Forms;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.UserInterface;

namespace OblaLio
{
    [Extension(typeof(INominalFace))]
    class FaceMiniToolbarExtension : IMiniToolbarExtension
    {
        MiniToolbarBase IMiniToolbarExtension.Create(IEvaluation eval)
        {
            var face = eval as INominalFace;
            if (face == null)
                return null;

            return new FaceMiniToolbar(InteractionWindow.ActiveWindow, face);
        }
    }
}
