/*
 * Shows a single note as a leaf node in the structure tree. UpdateCore labels the note from its
 * caption, and sets the tooltip, when a caption exists; otherwise it uses the stored name, and
 * failing that the default note name. GetImage chooses the icon by the kind of note: a
 * geometric-tolerance symbol, a datum-feature icon, or the plain note icon. The plain icon is
 * dimmed when a non-balloon note is hidden, and any note hidden by layer gets the layer-dimmed
 * icon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using TextReference = OblaLio.Annotations.TextReference;

namespace OblaLio
{
    internal class NoteNode : EvaluationNode<INote>
    {
        public NoteNode(StructureTreeView treeView, INote note)
            : base(treeView, note) {}

        public override ICollection<IEvaluation> GetChildren()
        {
            return CollectionHelper.Collection((IEvaluation) Evaluation);
        }

        public override bool CanHaveChildren
        {
            get { return false; }
        }

        public override void MenuOpening(MenuEventArgs e, int index)
        {
            NodeHelper.AddDeleteRenameMenuItems(this, e, ref index);
            // The menu opens only if the shared delete and rename helper added at least one item,
            // or if the caller started at a nonzero index.
            e.Cancel = (index == 0);
        }

        protected override bool UpdateCore(UpdateChildren updateChildren, INote note, IInteractionContext nativeContext)
        {
            base.UpdateCore(updateChildren, note, nativeContext);
            ICaption caption = CaptionHelper.GetCaption(note);
            if (caption != null)
            {
                Text = caption.Name;
                ToolTipText = caption.Description;
            }
            else
            {
                string name;
                // Fallback order: caption name, then the name from TryGetName, then
                // Note.DefaultName; the tooltip is not changed in these fallbacks.
                if (CaptionHelper.TryGetName(note, out name))
                    Text = name;
                else
                    Text = Note.DefaultName;
            }
            State = TreeView.GetVisibilityOrLayerVisibility(note);
            return true;
        }

        public override int GetImage(out int overlayIndex)
        {
            overlayIndex = -1;
            CheckState state = State;
            // The plain note icon stays when a geometric-tolerance note has no tolerance reference
            // in its text or its presentation is empty.
            int image = StructureViewImages.Note;

            INote note = Evaluation;
            if (note.IsGeometricTolerance)
            {
                // Only the first geometric-tolerance reference found in the text is used; the loop
                // ends there whether or not a symbol was found.
                foreach (IReferenceTextRun referenceRun in note.NoteText.WalkTextRuns<IReferenceTextRun>(null))
                {
                    GeometricToleranceTextReference gtRef = referenceRun.TextReference as GeometricToleranceTextReference;
                    if (gtRef != null)
                    {
                        IGeometricTolerancePresentation presentation = ((TextReference) gtRef).Reference as IGeometricTolerancePresentation;
                        if (presentation == null || presentation.Count <= 0)
                            break;
                        // The icon comes from the characteristic symbol of the first entry of the
                        // presentation.
                        image = FeatureControlFrameNode.GetGeometricCharacteristicSymbolImage(presentation[0].Symbol);
                        break;
                    }
                }
            }
            else if (note.IsDatumSymbol)
            {
                image = StructureViewImages.DatumFeature;
            }
            else if (!note.IsBalloon && state == CheckState.No)
            {
                // Only non-balloon notes in the plain branch are dimmed for State No; balloons,
                // tolerance notes and datum notes keep their normal icon.
                image = StructureViewImages.NoteDimmed;
            }

            // A note hidden by layer always gets the layer-dimmed icon, replacing any icon chosen
            // above, including tolerance and datum icons.
            if (state == CheckState.NoByLayer || state == CheckState.NoAndNoByLayer)
                image = StructureViewImages.NoteDimmedByLayer;
            return image;
        }
    }
}
