/*
 * Binds annotation text to drawing-view data: each reference's UpdateText reads a value from its
 * referenced object (a cross-section name, a view name or a scale text) and writes it into the
 * first run of the first paragraph of its parent run's local text. It sets Broken when the
 * reference is missing or of the wrong type, the parent is missing, or the name lookup fails.
 * OnUpdateEnabled(true) works the other way: it reads the current run text and passes it to a
 * DrawingViewHelper command, so edited text goes back to the model. The container reference builds
 * a composite label from two nested section-name references joined by a hyphen, and includes both
 * of them in its moniker walk and debug dump.
 */
using System;
using OblaLio.Drawing;
using System.Collections.Generic;
using OblaLio.Collections;
using System.Text;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Shows the name of a cross section. Reference must be an ICrossSection, and editing is
    /// allowed, so the displayed name can also be pushed back to the section.
    /// </summary>
    [Serializable]
    public class DrawingViewSectionNameTextReference : TextReference
    {
        public DrawingViewSectionNameTextReference() { }

        public DrawingViewSectionNameTextReference(ICrossSection reference)
            : base(reference)
        {
        }

        public DrawingViewSectionNameTextReference(ICrossSection reference, string tag)
            : base(reference, tag)
        {
        }

        public DrawingViewSectionNameTextReference(TextReference other, IReferenceTextRun parent)
            : base(other, parent)
        {
        }

        /// <summary>
        /// The copy takes its state from this instance but is attached to the given parent run.
        /// </summary>
        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new DrawingViewSectionNameTextReference(this, parent);
        }

        public override bool SingleLine
        {
            get { return true; }
        }

        public override void UpdateText()
        {
            // While updates are disabled, both the run text and Broken keep their previous values.
            if (!UpdateEnabled) return;

            IEvaluation reference = Reference;
            if (reference == null)
            {
                Broken = true;
                return;
            }

            // A reference of any other evaluation type counts as broken, the same as a missing
            // one.
            ICrossSection section = reference as ICrossSection;
            if (section == null)
            {
                Broken = true;
                return;
            }

            // parent is the run whose local text receives the name; without it there is nowhere to
            // write.
            if (parent == null)
            {
                Broken = true;
                return;
            }

            string content;

            // On a failed lookup the run keeps its old text and is only flagged broken.
            if (!CaptionHelper.TryGetName(section, out content))
            {
                Broken = true;
                return;
            }

            (parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun).Text = content;
            // Broken is cleared only after every check has passed and the text has been written.
            Broken = false;
        }

        /// <summary>
        /// Only enabling does anything: the current run text, which may have been edited, is sent
        /// to the section through a command. A missing reference, a wrong type or a missing parent
        /// returns quietly and does not change Broken.
        /// </summary>
        public override void OnUpdateEnabled(bool enabled)
        {
            if (enabled)
            {
                IEvaluation reference = Reference;
                if (reference == null)
                    return;

                ICrossSection section = reference as ICrossSection;
                if (section == null)
                    return;

                if (parent == null)
                    return;

                string name = (parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun).Text;
                DrawingViewHelper.SetCrossSectionNameCommand(section, name);
            }
        }

        public override bool EditTextEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Extends the base dependencies with the separator evaluation that TryGetName reports, if
        /// it reports one, so a change to the separator counts as a dependency of this text.
        /// </summary>
        public override ICollection<IEvaluation> Determinants
        {
            get
            {
                var retval = base.Determinants;
                var section = Reference as ICrossSection;
                if (section == null)
                    return retval;

                string appended, separatorText;
                IEvaluation separatorEval;
                if (CaptionHelper.TryGetName(section, out appended, out separatorText, out separatorEval) && separatorEval != null)
                {
                    return CompoundCollection<IEvaluation>.Create(retval, new IEvaluation[] { separatorEval });
                }

                return retval;
            }
        }
    }


    /// <summary>
    /// Groups two nested section-name references into one non-editable label. Its own UpdateText
    /// writes nothing; the visible text comes from the nested runs.
    /// </summary>
    [Serializable]
    public class DrawingViewSectionNameContainerTextReference : TextReference
    {
        /// <summary>
        /// Only the three-argument constructor assigns these. Every other constructor leaves them
        /// null, and WalkMonikers and DebugDump check for null before using them.
        /// </summary>
        private ITextReference firstSectionNameSymbol, secondSectionNameSymbol;

        protected DrawingViewSectionNameContainerTextReference()
        {
        }

        protected DrawingViewSectionNameContainerTextReference(IDrawingView reference, ITextReference firstSymbol, ITextReference secondSymbol)
            : base(reference)
        {
            this.firstSectionNameSymbol = firstSymbol;
            this.secondSectionNameSymbol = secondSymbol;
        }

        protected DrawingViewSectionNameContainerTextReference(IDrawingView reference, string tag)
            : base(reference, tag)
        {
        }

        protected DrawingViewSectionNameContainerTextReference(TextReference other, IReferenceTextRun parent)
            : base(other, parent)
        {
        }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new DrawingViewSectionNameContainerTextReference(this, parent);
        }


        /// <summary>
        /// Returns false with a null out value when the view has no outer region or that region has
        /// no cross section. Otherwise it inserts the container into text at position and returns
        /// true.
        /// </summary>
        public static bool CreateSectionNameContainerTextReference(IDrawingView drawingView, IText text, int position,
            out ITextReference drawingViewSectionNameContainer)
        {
            drawingViewSectionNameContainer = null;
            var settings = DetailSettingsHelper.GetSettings(drawingView);

            IViewRegion viewRegion;
            if (!drawingView.MasterDetailSource.TryGetOuterRegion(out viewRegion))
                return false;

            if (viewRegion.CrossSection == null)
                return false;

            // create the section name references
            ITextReference drawingViewSectionNameLabel = new DrawingViewSectionNameTextReference(viewRegion.CrossSection);
            // Both references resolve the same cross section. If TryGetName yields "A", the
            // finished label reads "A-A".
            ITextReference drawingViewSection = new DrawingViewSectionNameTextReference(viewRegion.CrossSection);

            // create the cross section container reference
            drawingViewSectionNameContainer =
                new DrawingViewSectionNameContainerTextReference(drawingView, drawingViewSectionNameLabel, drawingViewSection);

            // insert the text and the text reference
            IText localText = text.InsertReference(position, drawingViewSectionNameContainer).LocalText;
            // The nested pieces go into the container's own local text, not into the outer text:
            // label, hyphen, then section.
            localText.InsertReference(-1, drawingViewSectionNameLabel);
            localText.InsertText(-1, "-");
            localText.InsertReference(-1, drawingViewSection);
            return true;
        }


        public override bool SingleLine => true;

        public override void UpdateText()
        {
            if (!UpdateEnabled)
                return;
        }

        /// <summary>
        /// The composite text cannot be edited as a whole; the nested name references stay
        /// editable.
        /// </summary>
        public override bool EditTextEnabled => false;


        /// <summary>
        /// Wraps base.WalkMonikers because using the base keyword inside an iterator body produces
        /// unverifiable code, which the C# compiler warns about.
        /// </summary>
        private IEnumerable<IMoniker> WalkBaseMonikers => base.WalkMonikers;

        /// <summary>
        /// Yields the base monikers first, then those of the first nested reference, then those of
        /// the second.
        /// </summary>
        public override IEnumerable<IMoniker> WalkMonikers
        {
            get
            {
                foreach (var baseMoniker in WalkBaseMonikers)
                    yield return baseMoniker;

                if (firstSectionNameSymbol != null)
                {
                    foreach (var moniker in firstSectionNameSymbol.WalkMonikers)
                    {
                        yield return moniker;
                    }
                }

                if (secondSectionNameSymbol != null)
                {
                    foreach (var moniker in secondSectionNameSymbol.WalkMonikers)
                    {
                        yield return moniker;
                    }
                }
            }
        }

        /// <summary>
        /// Each nested dump starts on a new line and is indented two spaces deeper than the
        /// container's prefix.
        /// </summary>
        public override void DebugDump(StringBuilder sb, string label, string prefix)
        {
            if (prefix == null)
                prefix = string.Empty;
            base.DebugDump(sb, label, prefix);

            if (firstSectionNameSymbol != null)
            {
                sb.AppendLine();
                firstSectionNameSymbol.DebugDump(sb, "firstSectionNameSymbol: ", prefix + "  ");
            }
            if (secondSectionNameSymbol != null)
            {
                sb.AppendLine();
                secondSectionNameSymbol.DebugDump(sb, "secondSectionNameSymbol: ", prefix + "  ");
            }
        }
    }


    /// <summary>
    /// Shows the drawing view's ViewName, and sends edits back through the detail-name command.
    /// </summary>
    [Serializable]
    public class DrawingViewDetailNameTextReference : TextReference
    {
        public DrawingViewDetailNameTextReference() { }

        public DrawingViewDetailNameTextReference(IDrawingView reference)
            : base(reference)
        {
        }

        public DrawingViewDetailNameTextReference(IDrawingView reference, string tag)
            : base(reference, tag)
        {
        }

        public DrawingViewDetailNameTextReference(TextReference other, IReferenceTextRun parent)
            : base(other, parent)
        {
        }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new DrawingViewDetailNameTextReference(this, parent);
        }

        public override bool SingleLine
        {
            get { return true; }
        }

        /// <summary>
        /// Same checks as the section-name reference, but with no lookup that can fail: ViewName is
        /// copied directly once the view and the parent exist.
        /// </summary>
        public override void UpdateText()
        {
            if (!UpdateEnabled) return;

            IEvaluation reference = Reference;
            if (reference == null)
            {
                Broken = true;
                return;
            }

            IDrawingView view = reference as IDrawingView;
            if (view == null)
            {
                Broken = true;
                return;
            }

            if (parent == null)
            {
                Broken = true;
                return;
            }

            string content = view.ViewName;

            (parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun).Text = content;
            Broken = false;
        }

        /// <summary>
        /// On enable, the current run text becomes the view's detail name through
        /// SetDrawingViewDetailNameCommand.
        /// </summary>
        public override void OnUpdateEnabled(bool enabled)
        {
            if (enabled)
            {
                IEvaluation reference = Reference;
                if (reference == null)
                    return;

                IDrawingView view = reference as IDrawingView;
                if (view == null)
                    return;

                if (parent == null)
                    return;

                string text = (parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun).Text;
                DrawingViewHelper.SetDrawingViewDetailNameCommand(view, text);
            }
        }

        public override bool EditTextEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// When the reference is a drawing view, the view's ViewNameDeterminants are always
        /// appended to the base ones, so changes that affect the name refresh this text.
        /// </summary>
        public override ICollection<IEvaluation> Determinants
        {
            get
            {
                var retval = base.Determinants;
                var dv = Reference as IDrawingView;
                if (dv == null)
                    return retval;

                var determinants = dv.ViewNameDeterminants;

                return CompoundCollection<IEvaluation>.Create(retval, determinants);
            }
        }
    }


    /// <summary>
    /// Shows the scale text of a drawing view. It does not override Determinants, so only the base
    /// dependencies apply.
    /// </summary>
    [Serializable]
    public class DrawingViewScaleTextReference : TextReference
    {
        public DrawingViewScaleTextReference() { }

        public DrawingViewScaleTextReference(IDrawingView reference)
            : base(reference)
        {
        }

        public DrawingViewScaleTextReference(IDrawingView reference, string tag)
            : base(reference, tag)
        {
        }

        public DrawingViewScaleTextReference(TextReference other, IReferenceTextRun parent)
            : base(other, parent)
        {
        }

        public override ITextReference CreateCopy(IReferenceTextRun parent)
        {
            return new DrawingViewScaleTextReference(this, parent);
        }

        public override bool SingleLine
        {
            get { return true; }
        }

        public override void UpdateText()
        {
            if (!UpdateEnabled) return;

            IEvaluation reference = Reference;
            if (reference == null)
            {
                Broken = true;
                return;
            }

            var view = reference as IDrawingView;
            if (view == null)
            {
                Broken = true;
                return;
            }

            if (parent == null)
            {
                Broken = true;
                return;
            }

            // The view's Scaling is cast directly to IHasViewScale to read its ScaleText.
            string content = ((IHasViewScale)view.Scaling).ScaleText;

            (parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun).Text = content;
            Broken = false;
        }

        /// <summary>
        /// On enable, the edited scale text is passed to SetDrawingViewScaleIndependentCommand for
        /// the view.
        /// </summary>
        public override void OnUpdateEnabled(bool enabled)
        {
            if (enabled)
            {
                IEvaluation reference = Reference;
                if (reference == null)
                    return;

                var view = reference as IDrawingView;
                if (view == null)
                    return;

                if (parent == null)
                    return;

                string text = (parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun).Text;
                DrawingViewHelper.SetDrawingViewScaleIndependentCommand(view, text);
            }
        }

        public override void OnParentDelete()
        {
            IEvaluation reference = Reference;
            if (reference == null)
                return;
        }

        public override bool EditTextEnabled
        {
            get { return true; }
        }
    }
}
