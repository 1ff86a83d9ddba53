using System.Windows.Automation.Peers;

using Melmedex.Toolkit.Wpf.Controls.Progress;

namespace Melmedex.Toolkit.Wpf.Controls.Automation
{
    /// <summary>
    /// Exposes <see cref="MelmedexProgressBar" /> types to UI automation.
    /// </summary>
    public class MelmedexProgressBarAutomationPeer : ProgressBarAutomationPeer
    {
        #region Constructors (1)

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexProgressBarAutomationPeer" /> class.
        /// </summary>
        public MelmedexProgressBarAutomationPeer(MelmedexProgressBar progressBar) : base(progressBar)
        {
        }

        #endregion Constructors
    }
}
