/*
 * Computes, suspends and shows again the note editor's text caret. GetCaretPoints turns the
 * current text position into two screen points one line apart, shifted so that each axis starts at
 * 0. It also stores the end point as the caret bitmap offset. ResumeCaret uses these points after
 * SuspendCaret.
 */
using System.Drawing;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Structure;
using OblaLio.Annotations;
using OblaLio.Numeric;

using Point = System.Drawing.Point;

namespace OblaLio.UserInterface
{
    internal partial class NotesEditInteractionHandler : AnnotationsEditInteractionHandler, IKeyboardHandler
    {
#region Caret

        private partial class Caret
        {
            private void GetCaretPoints(out Point startPoint, out Point endPoint)
            {
                INote note = notesEditInteractionHandler.FirstSelectedNote.Note;
                Point3D topEditTextNoteOrigin = notesEditInteractionHandler.
                       FirstSelectedNote.TopEditTextNoteOrigin;

                Matrix participateTranslateMatrix = Matrix.CreateTranslation(new Vector(topEditTextNoteOrigin, Point3D.Origin));
                // The edit-origin translation and the note's model transform are multiplied and
                // the product is inverted, so both caret ends pass through one matrix.
                Matrix finalMatrix = (participateTranslateMatrix * note.TransformFromModel).Inverse;

                Point3D startPoint3D = TextPosition.Coord;
                // The caret runs from the text position up one line height in Y, keeping X and Z.
                Point3D endPoint3D = new Point3D(startPoint3D.X, startPoint3D.Y + TextPosition.Line.Height, startPoint3D.Z);
                startPoint3D = finalMatrix * startPoint3D;
                endPoint3D = finalMatrix * endPoint3D;

                Point3D projectedStartPoint3D = Point3D.Origin;
                // Only the offset between the two ends is projected, alongside the origin, so the
                // result describes the caret's on-screen extent rather than its location.
                Point3D projectedEndPoint3D = new Point3D(endPoint3D.X - startPoint3D.X, endPoint3D.Y - startPoint3D.Y, endPoint3D.Z - startPoint3D.Z);
                GraphicsScene graphicsScene = notesEditInteractionHandler.Window.SelectedView;
                graphicsScene.Project(ref projectedStartPoint3D);
                graphicsScene.Project(ref projectedEndPoint3D);
                startPoint = new Point((int)projectedStartPoint3D.X, (int)projectedStartPoint3D.Y);
                endPoint = new Point((int)projectedEndPoint3D.X, (int)projectedEndPoint3D.Y);

                // Each axis is shifted so that its smaller coordinate becomes 0. For example,
                // start (10,40) and end (14,5) become start (0,35) and end (4,0).
                if (startPoint.X > endPoint.X)
                {
                    startPoint.X = startPoint.X - endPoint.X;
                    endPoint.X = 0;
                }
                else
                {
                    endPoint.X = endPoint.X - startPoint.X;
                    startPoint.X = 0;
                }

                if (startPoint.Y > endPoint.Y)
                {
                    startPoint.Y = startPoint.Y - endPoint.Y;
                    endPoint.Y = 0;
                }
                else
                {
                    endPoint.Y = endPoint.Y - startPoint.Y;
                    startPoint.Y = 0;
                }
                // In that example, the offset kept for the bitmap is (4,0).
                caretBitmapOffset = endPoint;
            }

            internal void SuspendCaret()
            {
                if (!caretCreated)
                    return;
                GraphicsSceneContext.SuspendCaret();
                caretSuspended = true;
            }

            internal void ResumeCaret()
            {
                // The points are recomputed from the current view and text position rather than
                // reused.
                if (!(caretCreated && caretSuspended))
                    return;
                Point startPoint, endPoint;
                GetCaretPoints(out startPoint, out endPoint);
                GraphicsSceneContext.ShowCaret(notesEditInteractionHandler.Window.SelectedView, startPoint, endPoint, prevCaretPos);
                caretSuspended = false;
            }
        }

#endregion Caret

        /// <summary>The available edit modes</summary>
        internal enum EditMode
        {
            /// <summary>
            /// Drag, not None, is the zero value, so an unassigned field of this type reads as
            /// Drag.
            /// </summary>
            Drag,
            Edit,
            // No edit under way, a note being created, a note being revised: their own kinds after Edit.
            None,
            Create,
            Revise
        }

        /// <summary>Default edit modes for different note objects</summary>
        private enum NoteEditAction
        {
            None,
            Move,
            Resize,
            Rotate,
            EditText,
            SetAnchor,
            ChangeRadius
        }
    }
}
