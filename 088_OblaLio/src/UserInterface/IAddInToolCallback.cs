/*
 * Hooks for selection adjustment, problem area and handle change notices, dragging with a cursor
 * position and ray, pickbox results and mini toolbar display, plus an enabled flag.
 */
using System.Collections.Generic;

using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface IAddInToolCallback
    {
        bool IsEnabled { get; set; }

        IEvaluation AdjustSelection(IEvaluation obj);
        void OnProblemAreasSelected();
        void OnSelectedHandleChanged();
        bool OnDragEvent(System.Drawing.Point cursorPos, ILine cursorRay);
        bool OnPickbox(ICollection<IEvaluation> pickboxSelection);
        bool ShowObjectMiniToolbarOnSelection(IEvaluation obj);
    }
}
