using System;
using OblaLio.UICommands;
using OblaLio.Commands;
using Image = System.Drawing.Image;

namespace OblaLio.UserInterface
{
    internal sealed partial class FixingMethodsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Starts from the value the caller passes in, and afterwards changes only through the
        /// Execute handlers.
        /// </summary>
        private FixMissingFacesCommand.FixMethods fixMethod;
        private bool allowMultiPatch;
        /// <summary>
        /// Holds the multi-patch checkbox in an indented container beneath the three radio items.
        /// </summary>
        private readonly IOptionGroup patchOptionsContainer;

        public FixingMethodsPanelGroup(IDynamicToolOptionsPanel panel, FixMissingFacesCommand.FixMethods fixMethod)
            : base(panel)
        {
            this.fixMethod = fixMethod;
            SubItems.Add(CreateRadioButton("CaeFixingMethodNormal"));
            SubItems.Add(CreateRadioButton("CaeFixingMethodPatchBlend"));
            SubItems.Add(CreateRadioButton("CaeFixingMethodTryBoth"));
            patchOptionsContainer = CreateIndentedContainer(CreateCheckBox("CaeFixingMethodMultiPatch"));
            SubItems.Add(patchOptionsContainer);
            // Registration has to be undone in Dispose, otherwise the handlers would stay attached
            // to the shared commands.
            SetCommandHandlers(true);
        }

        protected override string HeaderText
        {
            get { return Properties.Resources.CaeToolPanelGroupFix; }
        }

        protected override Image HeaderImage
        {
            get { return Properties.ImageResources.FixOptionsHeader16; }
        }

        /// <summary>
        /// Handlers are removed only for an explicit dispose, before the base class releases its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                SetCommandHandlers(false);
            base.Dispose(disposing);
        }

        /// <summary>
        /// The add flag is forwarded, so the same four names and handlers are used for both
        /// registering and unregistering.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("CaeFixingMethodNormal", caeFixingMethodNormal_Execute, caeFixingMethodNormal_Update, add);
            UICommandHelper.SetCommandHandlers("CaeFixingMethodPatchBlend", caeFixingMethodPatchBlend_Execute, caeFixingMethodPatchBlend_Update, add);
            UICommandHelper.SetCommandHandlers("CaeFixingMethodTryBoth", caeFixingMethodTryBoth_Execute, caeFixingMethodTryBoth_Update, add);
            UICommandHelper.SetCommandHandlers("CaeFixingMethodMultiPatch", caeFixingMethodMultiPatch_Execute, caeFixingMethodMultiPatch_Update, add);
        }

        public FixMissingFacesCommand.FixMethods FixMethod
        {
            get { return fixMethod; }
        }

        public bool AllowMultiPatch
        {
            get { return allowMultiPatch; }
        }

        private void caeFixingMethodNormal_Execute(object sender, UICommandEventArgs e)
        {
            fixMethod = FixMissingFacesCommand.FixMethods.Normal;
        }

        private void caeFixingMethodNormal_Update(object sender, EventArgs e)
        {
            ((UICommand) sender).Checked = fixMethod == FixMissingFacesCommand.FixMethods.Normal;
        }

        private void caeFixingMethodPatchBlend_Execute(object sender, UICommandEventArgs e)
        {
            fixMethod = FixMissingFacesCommand.FixMethods.Patch;
        }

        private void caeFixingMethodPatchBlend_Update(object sender, EventArgs e)
        {
            ((UICommand) sender).Checked = fixMethod == FixMissingFacesCommand.FixMethods.Patch;
        }

        private void caeFixingMethodTryBoth_Execute(object sender, UICommandEventArgs e)
        {
            // The "TryBoth" command selects Multipatch.
            fixMethod = FixMissingFacesCommand.FixMethods.Multipatch;
        }

        private void caeFixingMethodTryBoth_Update(object sender, EventArgs e)
        {
            ((UICommand) sender).Checked = fixMethod == FixMissingFacesCommand.FixMethods.Multipatch;
        }

        /// <summary>
        /// Turning the checkbox on forces Patch, even when Multipatch was selected. Turning it off
        /// leaves the method unchanged.
        /// </summary>
        private void caeFixingMethodMultiPatch_Execute(object sender, UICommandEventArgs e)
        {
            allowMultiPatch = !allowMultiPatch;
            // multipatching doesn't operate with normal stitching
            if (allowMultiPatch)
            {
                fixMethod = FixMissingFacesCommand.FixMethods.Patch;
            }
        }

        private void caeFixingMethodMultiPatch_Update(object sender, EventArgs e)
        {
            UICommand cmd = (UICommand) sender;
            // Disabled while Normal is selected. Choosing Normal after checking the box leaves
            // allowMultiPatch true.
            if (fixMethod == FixMissingFacesCommand.FixMethods.Normal)
                cmd.Enabled = false;
            else
                cmd.Enabled = true;
            cmd.Checked = allowMultiPatch;
        }
    }
}
