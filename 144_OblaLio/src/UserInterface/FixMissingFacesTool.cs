/*
 * Tool built on BaseFixTool with FixMissingFacesHandler. Enabling the extended options builds HUD
 * find and fix groups bound to the handler. Whenever the find group's minimum angle or minimum
 * distance changes, the value is copied into the matching input of the handler's options group.
 */
namespace OblaLio.UserInterface
{
    using System;

    using OblaLio;
    using OblaLio.Geometry;

    internal class FixMissingFacesTool : BaseFixTool<FixMissingFacesHandler>, IHasHudViewModelInfo
    {
        /// <summary>
        /// Returns one of two command names, chosen by ApplicationHelper.Instance.IsDisco.
        /// </summary>
        public string CommandName
        {
            get
            {
                if (ApplicationHelper.Instance.IsDisco)
                {
                    return "FixMissingFaces";
                }
                else
                {
                    return "CaeMissingFaces";
                }
            }
        }

        public string ToolState
        {
            get { return String.Empty; }
        }

        public System.Collections.Generic.IList<UICommands.UICommand> GestureHints
        {
            get { return Collections.EmptyList<UICommands.UICommand>.Default; }
        }

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                this.findGroup = new HudFixMissingFacesFindOptions(extended);
                this.findGroup.AddInputControls(extended, this.Handler);

                this.fixGroup = new HudFixMissingFacesFixOptions(extended);
                this.fixGroup.AddInputControls(extended, this.Handler);
                // Only the find group's two inputs get change handlers here.
                this.findGroup.HudMinAngle.ValueChanged += this.HudMinAngle_ValueChanged;
                this.findGroup.HudMinDistance.ValueChanged += this.HudMinDistance_ValueChanged;
            }
            else
            {
                this.findGroup.Dispose();
                this.fixGroup.Dispose();
            }
        }

        /// <summary>
        /// Both groups are created on enable and disposed on disable of the extended options.
        /// </summary>
        private HudFixMissingFacesFindOptions findGroup;
        private HudFixMissingFacesFixOptions fixGroup;

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        /// <summary>
        /// Does nothing while the handler or its options group does not exist yet; otherwise it
        /// copies the HUD angle into AngleInput.
        /// </summary>
        private void HudMinAngle_ValueChanged(object sender, EventArgs e)
        {
            if (this.Handler == null)
            {
                return;
            }

            if (this.Handler.OptionsGroup == null)
            {
                return;
            }

            this.Handler.OptionsGroup.AngleInput.Value = this.findGroup.HudMinAngle.Value;
        }

        /// <summary>
        /// Same guard as for the angle; copies the HUD distance into DistanceInput.
        /// </summary>
        private void HudMinDistance_ValueChanged(object sender, EventArgs e)
        {
            if (this.Handler == null)
            {
                return;
            }

            if (this.Handler.OptionsGroup == null)
            {
                return;
            }

            this.Handler.OptionsGroup.DistanceInput.Value = this.findGroup.HudMinDistance.Value;
        }

        public FixMissingFacesTool(IInteractionWindow window)
            : base(window)
        {
        }
    }
}
