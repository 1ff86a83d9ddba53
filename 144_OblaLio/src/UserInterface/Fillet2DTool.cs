/*
 * Sketch fillet tool. It installs a Fillet2DHandler and registers itself as the window's selection
 * post-filter. Two UI commands, Fillet2DChamfer and Fillet2DNoTrim, toggle the handler's Chamfer
 * and NoTrim flags, and their update handlers mirror those flags as check states.
 * GetSpecificOptions relabels both commands and sets reverseNoTrimOption, which from then on
 * inverts the check shown for NoTrim. The post-filter and IsSelectionAllowed decide what can be
 * picked, depending on the section mode.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    [DefaultToolName("Fillet2D")]
    internal class Fillet2DTool : SketchTool, ISelectionPostFilter
    {
        /// <summary>
        /// While true, the NoTrim command shows as checked when the handler's NoTrim is false. Only
        /// GetSpecificOptions sets it, and nothing resets it.
        /// </summary>
        private bool reverseNoTrimOption = false;

        public Fillet2DTool(IInteractionWindow interactionWindow)
            : base(interactionWindow)
        {
            SetHandler(new Fillet2DHandler(interactionWindow));
            // From construction on, this tool's IsValid filters the window's selection.
            interactionWindow.PushSelectionPostFilter(this, true);
        }

        protected override void InitializeCommands(bool enable)
        {
            base.InitializeCommands(enable);

            // Registers or removes the two handler pairs together with the base commands,
            // according to enable.
            UICommands.UICommandHelper.SetCommandHandlers("Fillet2DChamfer", Fillet2DChamfer_Execute, Fillet2DChamfer_Update, enable);
            UICommands.UICommandHelper.SetCommandHandlers("Fillet2DNoTrim", Fillet2DNoTrim_Execute, Fillet2DNoTrim_Update, enable);
        }

        protected override BaseSketchToolOptionsPanel CreateOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
        {
            return new Fillet2DOptionsPanel(panel, handler);
        }

        void Fillet2DNoTrim_Execute(object sender, UICommandEventArgs e)
        {
            // A toggle does nothing if the current handler is not a Fillet2DHandler.
            var h = handler as Fillet2DHandler;
            if (h != null)
                h.NoTrim = !h.NoTrim;
        }

        void Fillet2DNoTrim_Update(object sender, System.EventArgs e)
        {
            UICommand command = (UICommand)sender;
            Fillet2DHandler h = handler as Fillet2DHandler;
            // NoTrim is available only in Sketch mode, while Chamfer needs only the handler.
            command.Enabled = h != null && Window.SectionMode == SectionMode.Sketch;
            if (reverseNoTrimOption)
                command.Checked = h != null && !h.NoTrim;
            else
                command.Checked = h != null && h.NoTrim;
        }

        void Fillet2DChamfer_Update(object sender, System.EventArgs e)
        {
            UICommand command = (UICommand)sender;
            Fillet2DHandler h = handler as Fillet2DHandler;
            command.Enabled = h != null;
            command.Checked = h != null && h.Chamfer;
        }

        void Fillet2DChamfer_Execute(object sender, UICommandEventArgs e)
        {
            var h = handler as Fillet2DHandler;
            if (h != null)
                h.Chamfer = !h.Chamfer;
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.ThreeD | SectionMode.Sketch | SectionMode.Section; }
        }

        /// <summary>
        /// Items inside an IDCMSketchCurveContainer pass only in Sketch mode. Anything that is not
        /// a sketch curve passes. A sketch curve is rejected only when it is generated and the
        /// window is in Sketch mode. A null eval skips the container check and passes as a
        /// non-curve.
        /// </summary>
        bool ISelectionPostFilter.IsValid(IEvaluation eval, bool preselection)
        {
            if (eval?.GetParent<IDCMSketchCurveContainer>() != null)
                return Window.SectionMode == SectionMode.Sketch;
            
            ISketchCurve curve = eval as ISketchCurve;
            if (curve == null)
                return true;

            // 2D sketching and a generated curve
            return Window.SectionMode != SectionMode.Sketch || !curve.IsGeneratedCurve;
        }

        public override bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            // Dimensions are always selectable. Every other type follows the base rule.
            if (customSelectionType == CustomSelectionType.Dimension)
                return true;
            return base.IsSelectionAllowed(customSelectionType);
        }

        public override string CommandName { get { return "Fillet2D"; } }

        /// <summary>
        /// This is an iterator, so the relabelling and the reverseNoTrimOption flag take effect
        /// only when the caller enumerates the result, and again on each enumeration.
        /// </summary>
        protected override IEnumerable<string> GetSpecificOptions()
        {
            OverrideLabel("Fillet2DChamfer", Properties.Resources.DiscoChamfer);
            OverrideLabel("Fillet2DNoTrim", Properties.Resources.DiscoTrim);
            reverseNoTrimOption = true;
            var result = new List<string>();
            result.AddUnique("Fillet2DChamfer");
            result.AddUnique("Fillet2DNoTrim");
            foreach (string name in result)
                yield return name;
        }
    }
}
