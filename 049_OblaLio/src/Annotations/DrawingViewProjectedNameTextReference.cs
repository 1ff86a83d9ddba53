/*
 * Shows a drawing view's projection label as a single-line, editable text reference and can write
 * that text back to the view. UpdateText copies the view's ProjectionViewLabel into the first run
 * of the parent's local text. OnUpdateEnabled(true) reads that same run back and passes it to a
 * command that sets the view's projection name, so the text held in the run when updates are
 * re-enabled is written to the view.
 */
using System;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Drawing;

namespace OblaLio.Annotations
{
    [Serializable]
    public class DrawingViewProjectedNameTextReference : TextReference
    {
        public DrawingViewProjectedNameTextReference()
        {
        }

        public DrawingViewProjectedNameTextReference(IDrawingView reference) : base(reference)
        {
        }

        public DrawingViewProjectedNameTextReference(IDrawingView reference, string tag) : base(reference, tag)
        {
        }

        public DrawingViewProjectedNameTextReference(TextReference other, IReferenceTextRun parent) : base(other, parent)
        {
        }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new DrawingViewProjectedNameTextReference(this, parent);
        }

        public override bool SingleLine
        {
            get
            {
                return true;
            }
        }

        public override void UpdateText()
        {
            if (!UpdateEnabled)
                return;

            IEvaluation reference = this.Reference;
            if (reference == null)
            {
                this.Broken = true;
                return;
            }
            IDrawingView drawingView = reference as IDrawingView;
            if (drawingView == null)
            {
                this.Broken = true;
                return;
            }
            if (this.parent == null)
            {
                this.Broken = true;
                return;
            }
            // Assumes the parent text has a first paragraph whose first run is a regular text run.
            // The label replaces that run's whole text, and Broken is cleared only after the write
            // succeeds.
            string name = drawingView.ProjectionViewLabel;
            (this.parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun).Text = name;
            this.Broken = false;
        }

        public override void OnUpdateEnabled(bool enabled)
        {
            if (enabled)
            {
                // On enabling, a missing view or parent makes the method return quietly; unlike
                // UpdateText, it does not mark the reference broken.
                IEvaluation reference = this.Reference;
                if (reference == null)
                    return;
                IDrawingView drawingView = reference as IDrawingView;
                if (drawingView == null)
                    return;
                if (this.parent == null)
                    return;

                string name = (this.parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun).Text;

                DrawingViewHelper.SetDrawingViewProjectionNameCommand(drawingView, name);
            }
        }

        public override bool EditTextEnabled
        {
            get { return true; }
        }

        public override ICollection<IEvaluation> Determinants
        {
            get
            {
                // Adds the referenced drawing view to the base determinants. When the reference is
                // not a drawing view, only the base collection is returned.
                ICollection<IEvaluation> baseDeterminants = base.Determinants;
                IDrawingView drawingView = this.Reference as IDrawingView;
                if (drawingView == null)
                    return baseDeterminants;
                return CompoundCollection<IEvaluation>.Create(baseDeterminants, new[] { drawingView });
            }
        }
    }
}
