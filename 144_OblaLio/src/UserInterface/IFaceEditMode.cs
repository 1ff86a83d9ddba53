/*
 * Internal mode contract. StartMode takes a window and faces and returns a bool, SubjectFaces
 * returns faces for a window, and EndMode closes the mode.
 */
using System.Collections.Generic;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal interface IFaceEditMode
    {
        bool StartMode(IInteractionWindow window, ICollection<INominalFace> faces);
        ICollection<INominalFace> SubjectFaces(IInteractionWindow window);
        void EndMode(IInteractionWindow window);
    }
}
