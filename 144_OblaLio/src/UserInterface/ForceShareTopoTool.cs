using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.Properties;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class ForceShareTopoTool : BaseFixTool<ForceShareTopoHandler>, IHasToolOptions
    {
        public ForceShareTopoTool(IInteractionWindow window) : base(window)
        {

        }

        /// <summary>
        /// whether this tool is enabled
        /// </summary>
        /// <remarks>Implementers of this method should be sure that one and only one tool is enabled at a time.</remarks>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == this.IsEnabled)
                    return;
                // set the base enabled flag, enable and disable handlers
                base.IsEnabled = value;
                // Only the handler is toggled here; there are no filters or commands to manage.
                this.EnableHandler(this.Handler, value);
            }
        }

        string IHasToolOptions.OptionsPanelName
        {
            get
            {
                return Properties.Resources.ForceShareToolOptionsTitle;
            }
        }

        /// <summary>
        /// Gets a value indicating whether an undo command cancels the interaction
        /// </summary>
        /// <remarks>
        /// The default behavior is to cancel the interaction whenever the user performs
        /// an Undo command.  This is a reasonable choice for most commands, but in some
        /// cases it can be useful to support performing an Undo command while in the
        /// RunCommand mode.
        /// </remarks>
        public override bool UndoCancelsInteraction
        {
            // Undo does not cancel the interaction, so shares can be undone while the tool stays
            // active.
            get { return false; }
        }
    }
}
