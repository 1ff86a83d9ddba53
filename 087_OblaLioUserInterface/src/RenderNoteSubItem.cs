/*
 * Draws a note annotation and finds the selection hits on it under a cursor ray. Drawing fades the
 * colour for notes on virtual-sharp-body parts and maps the note onto the part's occurrence path.
 * Selection first maps the note into root-part space and filters it by cosmetic space and
 * sectional plane. It then yields hits from the note body, from its evaluation children when
 * note-text selection is allowed, and from its handle. Every hit is passed through the
 * root-part-to-window occurrence transform, and the post-root-part hook yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Geometry;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Render a note.
    /// </summary>
    /// <remarks>RenderNoteSubItem is not intended to be directly used in client code.</remarks>
    public sealed class RenderNoteSubItem : RenderAnnotationItem<INote>
    {
        internal RenderNoteSubItem(INote child, IHasLayer hasLayer, IHasVisualOverride overrides)
            : base(child, hasLayer, overrides)
        {
        }
        public override bool DrawOnlyInRootPart { get { return false; } }
        protected override void DrawImpl(GraphicsScene scene, RenderPartItem partItem, IEvaluation preselection, Color subItemColor,bool dim)
        {
            using (scene.GraphicsTextSetup)
            {
                if (partItem.part.Type == PartType.VirtualSharpBody)
                {
                    // Alpha is cut to a fifth with integer division but never drops below 51. An
                    // opaque 255 gives 51, while 100 gives 20, which is raised to 51. A source
                    // alpha under 51 therefore ends up more opaque than it started.
                    int alpha = subItemColor.A / 5;
                    if (alpha < 51)
                    {
                        alpha = 51;
                    }
                    // FromArgb with a base colour keeps that colour's red, green and blue and
                    // replaces only its alpha.
                    subItemColor = Color.FromArgb(alpha, subItemColor);
                }
                // The note is drawn as its equivalent occurrence on this part's path, so it lands
                // at the instance's position.
                NoteDrawMethods.DrawNote(
                    Occurrence.GetEquivalentOccurrence(partItem.path, Item), scene, preselection, SelectionStyle.None,
                    subItemColor);
            }
        }
        protected override bool CheckVisibleInSection(IPlane getMasterSectionalViewPlane)
        {
            return CheckPlanesCoincident(getMasterSectionalViewPlane, Item);
        }

        protected override IEnumerable<SelectionHit> SelectPreRootPartCheck(IPlane masterSectionalPlane,
            bool debugModelSpaceNotesIn3D, bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene,
            ICursorRay cursorRay, bool selectSymbolInserts, bool rootPartIsPart)
        {
            // Deleted notes give no hits.
            if (Item.IsDeleted)
                yield break;

            var thisAsInNoteBody = partItem.GetItemInRootPartSpace(Item);
            // A note reached through a non-empty path is selectable only if it is in model space,
            // unless the debug flag admits other cosmetic spaces. Notes in the root part itself
            // skip this test.
            if (partItem.path.Length != 0 && (!debugModelSpaceNotesIn3D && thisAsInNoteBody.CosmeticSpace != CosmeticSpaceType.ModelSpace))
                yield break;

            // When a sectional plane is set, a note with a frame must compare Equal, SameForm or
            // OppositeForm with that plane to be picked. A note without a frame skips this test.
            if (null != masterSectionalPlane)
            {
                IFrame otherFrame = thisAsInNoteBody.Frame;
                if (otherFrame != null)
                {
                    GeometryComparison rel =
                      FrameBase.CompareFrames(masterSectionalPlane, otherFrame);
                    if (rel != GeometryComparison.Equal &&
                      rel != GeometryComparison.SameForm &&
                      rel != GeometryComparison.OppositeForm)
                        yield break;
                }
            }

            // This transform is computed once and applied to every hit yielded below.
            OccurrenceTransform ot =
                OccurrenceTransform.GetTransformFromMaster(Occurrence.GetEquivalentOccurrence(partItem.RootPartToWindowPath.ToArray(), partItem.RootPart));

            SelectionHit hit = DrawMethods.Manager.GetExtension(thisAsInNoteBody).GetSelectionHit(thisAsInNoteBody, cursorRay);
            if (null != hit)
            {
                yield return SelectionHit.TransformHit(hit, ot);
            }

            // Evaluation children are tested only when note-text selection is allowed. Children
            // with no occurrence on the part path, or with no draw extension, are skipped.
            if (scene.IsSelectionAllowed(CustomSelectionType.NoteText) == true)
            {
                foreach (IEvaluation evalItem in Item.GetChildren<IEvaluation>())
                {
                    if (Occurrence.GetEquivalentOccurrence(partItem.path, evalItem) == null)
                        continue;
                    IDrawMethods extension = DrawMethods.Manager.GetExtension(evalItem);
                    if (extension == null)
                        continue;
                    hit = extension.GetSelectionHit(evalItem, cursorRay);
                    if (null == hit)
                        continue;
                    yield return SelectionHit.TransformHit(hit, ot);
                }
            }

            // The handle hit is yielded last, so the order is body, text children, then handle.
            hit = NoteDrawMethods.GetSelectionHandleHit(scene, thisAsInNoteBody, cursorRay);
            if (null != hit)
            {
                yield return SelectionHit.TransformHit(hit, ot);
            }
        }

        protected override IEnumerable<SelectionHit> SelectPostRootPartCheck(bool debugModelSpaceNotesIn3D,
            bool selectAnnotations, RenderPartItem partItem, GraphicsScene scene, ICursorRay cursorRay,
            bool selectSymbolInserts, bool rootPartIsPart)
        {
            yield break;
        }
    }


}
