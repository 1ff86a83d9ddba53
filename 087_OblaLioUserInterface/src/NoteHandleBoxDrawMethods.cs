/*
 * Decides whether a note's handle box can be picked. The active tool can veto the pick and decides
 * how wide a gap around the note text counts. Notes of the SS kind go through their own box test.
 * Other annotations use the general note box test, except occurrences, which are skipped unless
 * they are in model space and the 3D debug option is on.
 */
using System.Drawing.Drawing2D;
using OblaLio.Annotations;
using OblaLio.Geometry;
using Line = OblaLio.Geometry.Line;

namespace OblaLio.UserInterface
{
    [Extension(typeof(INoteHandleBox))]
    internal class NoteHandleBoxDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation eval = data.Master;
            var view = data.Scene;
            var style = data.SelectionStyle;
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var handleBox = subject as INoteHandleBox;
            if (handleBox == null)
                return null;
            var view = ((CursorRay)cursorRay).View;
            var allowShoulders = false;
            // Without an active tool that implements custom selection, nothing is picked.
            var activeTool = view.HostWindow.ActiveTool as ICustomSelection;
            if (activeTool == null)
                return null;
            // A null answer means the tool gives no ruling: only an explicit false for note
            // elements blocks the pick, and only a non-null answer for shoulders changes
            // allowShoulders from false.
            var customSelectionAllowed = activeTool.IsSelectionAllowed(CustomSelectionType.NoteElement);
            if (customSelectionAllowed != null && !customSelectionAllowed.Value)
            {
                return null;
            }

            customSelectionAllowed = activeTool.IsSelectionAllowed(CustomSelectionType.Shoulder);
            if (customSelectionAllowed != null)
            {
                allowShoulders = customSelectionAllowed.Value;
            }

            var settings = DetailSettingsHelper.GetSettings(handleBox);
            // With shoulders selectable only the text-box gap is used; otherwise the default
            // shoulder length is added. Example: gap 2 and shoulder length 5 give 2 or 7.
            double gap = allowShoulders
                ? settings.LeaderTextBoxGap
                : settings.LeaderTextBoxGap + settings.DefaultLeaderShoulderLength;
            var annotation = handleBox.Parent;

            if (annotation is ISSNote SSNote)
            {
                if (!NoteDrawMethods.TrySelectSSNoteBox(SSNote, cursorRay, gap, out var point))
                    return null;

                var param = cursorRay.Ray.ProjectPoint(point).Param;
                return new SelectionHit(handleBox, point, param);
            }

            // Occurrence annotations are rejected unless both hold: model cosmetic space and the
            // debug flag for model-space notes in 3D.
            if (annotation is IOccurrence &&
                !(annotation.CosmeticSpace == CosmeticSpaceType.Model && IncubatorOptions.DebugModelSpaceNotesIn3D))
                return null;

            if (!NoteDrawMethods.TrySelectNoteBox(annotation, cursorRay, gap, out var point2))
                return null;

            var param2 = cursorRay.Ray.ProjectPoint(point2).Param;
            return new SelectionHit(handleBox, point2, param2);
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay) => false;

        public bool RenderingIsClipped => false;
    }
}
