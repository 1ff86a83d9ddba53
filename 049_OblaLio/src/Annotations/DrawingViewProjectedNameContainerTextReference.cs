/*
 * Builds a drawing view's name label out of two child projected-name references and keeps the
 * parent text in step with the view's projection arrow style.
 * CreateProjectedNameContainerTextReference makes both children for the same drawing view, wraps
 * them in a container and inserts it into the given text at the given position. On each UpdateText
 * the container reads the view's cached arrow data. It rewrites the parent's local text only when
 * the style differs from the one it last applied, so repeated updates with an unchanged style
 * leave the text alone.
 */
using System;
using System.Collections.Generic;
using System.Text;

using OblaLio.Drawing;

namespace OblaLio.Annotations
{
    [Serializable]
    public class DrawingViewProjectedNameContainerTextReference : TextReference
    {
        /// <summary>
        /// Child references that UpdateText places into the parent text: the first appears for
        /// every arrow style, the second only for a double arrow.
        /// </summary>
        private ITextReference firstSectionNameSymbol = null;
        private ITextReference secondSectionNameSymbol = null;
        /// <summary>
        /// Style last written into the parent text, where null means nothing has been written yet.
        /// It is not serialized, so a deserialized instance starts with null here and rebuilds its
        /// text on the next update.
        /// </summary>
        [NonSerialized]
        private ProjectionArrowStyle? lastArrowStyle = null;

        protected DrawingViewProjectedNameContainerTextReference()
        {

        }

        protected DrawingViewProjectedNameContainerTextReference(IDrawingView reference, ITextReference firstSymbol, ITextReference secondSymbol) : base(reference)
        {
            this.firstSectionNameSymbol = firstSymbol;
            this.secondSectionNameSymbol = secondSymbol;
        }

        protected DrawingViewProjectedNameContainerTextReference(IDrawingView reference, string tag) : base(reference, tag)
        {

        }

        protected DrawingViewProjectedNameContainerTextReference(DrawingViewProjectedNameContainerTextReference other, IReferenceTextRun parent) : base(other, parent)
        {
            this.firstSectionNameSymbol = other.firstSectionNameSymbol == null ? null : other.firstSectionNameSymbol.CreateCopy(parent);
            this.secondSectionNameSymbol = other.secondSectionNameSymbol == null ? null : other.secondSectionNameSymbol.CreateCopy(parent);
            // The copy holds its own copies of the two name reference objects. Because the style is
            // also copied, the copy does not rebuild until the arrow style changes.
            this.lastArrowStyle = other.lastArrowStyle;
        }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new DrawingViewProjectedNameContainerTextReference(this, parent);
        }

        /// <summary>
        /// Returns true and sets the out value to the new container whenever it returns. Both
        /// children and the container reference the same drawing view.
        /// </summary>
        public static bool CreateProjectedNameContainerTextReference(IDrawingView drawingView, IText text, int position, out ITextReference drawingViewSectionNameContainer)
        {
            drawingViewSectionNameContainer = null;
            DetailSettingsHelper.GetSettings(drawingView);

            ITextReference firstProjectedNameTextReference = new DrawingViewProjectedNameTextReference(drawingView);
            ITextReference secondProjectedNameTextReference = new DrawingViewProjectedNameTextReference(drawingView);

            drawingViewSectionNameContainer = new DrawingViewProjectedNameContainerTextReference(drawingView, firstProjectedNameTextReference, secondProjectedNameTextReference);
            text.InsertReference(position, drawingViewSectionNameContainer);
            return true;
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
            // Each failure check below marks the reference broken and returns before the parent
            // text is touched, so the existing text stays as it was.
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
            DrawingView.CachedProjectionArrowData projectionData = drawingView.ProjectionArrowData;
            if (!projectionData.IsValid)
            {
                this.Broken = true;
                return;
            }
            ProjectionArrowStyle arrowStyle = projectionData.ArrowStyle;
            // Rebuilds on the first call, when no style is recorded yet, or when the style has
            // changed. Example: the recorded style is a single arrow and the view now reports a
            // double arrow, so the text is cleared and rebuilt as first name, hyphen, second name;
            // a later call that again sees a double arrow skips this block.
            if (!(this.lastArrowStyle.HasValue && this.lastArrowStyle.Value == arrowStyle))
            {
                IText parentText = this.parent.LocalText;
                // Clearing first removes everything the text held, including an earlier hyphen and
                // second name, before the children are inserted again in order.
                parentText.DeleteAll();
                if (arrowStyle == ProjectionArrowStyle.DoubleArrow)
                {
                    parentText.InsertReference(-1, this.firstSectionNameSymbol);
                    parentText.InsertText(-1, "-");
                    parentText.InsertReference(-1, this.secondSectionNameSymbol);
                }
                else
                {
                    parentText.InsertReference(-1, this.firstSectionNameSymbol);
                }
                // The style is recorded only after the text has been rebuilt, so an early return
                // above never marks a style as applied.
                this.lastArrowStyle = arrowStyle;
            }
        }

        public override bool EditTextEnabled
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Wraps the base property so that the iterator below can reach the base implementation
        /// without using the base keyword inside its own body.
        /// </summary>
        private IEnumerable<IMoniker> WalkBaseMonikers
        {
            get
            {
                return base.WalkMonikers;
            }
        }
        /// <summary>
        /// Yields the container's own monikers first, then those of the first child and then those
        /// of the second, skipping any child that is null.
        /// </summary>
        public override IEnumerable<IMoniker> WalkMonikers
        {
            get
            {
                foreach (IMoniker data in WalkBaseMonikers)
                    yield return data;

                if (firstSectionNameSymbol != null)
                {
                    foreach (IMoniker data in firstSectionNameSymbol.WalkMonikers)
                        yield return data;
                }
                if (secondSectionNameSymbol != null)
                {
                    foreach (IMoniker data in secondSectionNameSymbol.WalkMonikers)
                        yield return data;
                }
            }
        }

        /// <summary>
        /// Each child is dumped on a new line with the prefix extended by two spaces, so it appears
        /// indented under the container.
        /// </summary>
        public override void DebugDump(StringBuilder sb, string label, string prefix)
        {
            if (prefix == null)
                prefix = "";
            base.DebugDump(sb, label, prefix);
            if (firstSectionNameSymbol != null)
            {
                sb.AppendLine();
                ((IDebugPrint)firstSectionNameSymbol).DebugDump(sb, "firstSectionNameSymbol: ", prefix + "  ");
            }

            if (secondSectionNameSymbol != null)
            {
                sb.AppendLine();
                ((IDebugPrint)secondSectionNameSymbol).DebugDump(sb, "secondSectionNameSymbol: ", prefix + "  ");
            }
        }
    }
}
