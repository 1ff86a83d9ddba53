using System;
using OblaLio.Forms;

namespace OblaLio
{
    /// <summary>
    /// Galley button for the options per item in the spline profile gallery
    /// </summary>
    internal class SplineProfileGalleryButton : DevComponents.DotNetBar.ButtonItem
    {
        private readonly string profileName;
        private readonly char suffix;

        /// <summary>
        /// Runs the base click first, then raises ProfilePicked with the profile looked up by this
        /// button's name.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();
            OnProfilePicked();
        }

        #region Properties

        /// <summary>
        /// The name of the profile that will be chosen if this button is clicked
        /// </summary>
        public string ProfileName
        {
            get
            {
                return this.profileName;
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// Event fired when a spline profile has been chosen
        /// </summary>
        public event EventHandler<SubjectEventArgs<string>> ProfilePicked;

        private void OnProfilePicked()
        {
            // With no subscribers the click does nothing more.
            if (this.ProfilePicked != null)
            {
                this.ProfilePicked(this, new SubjectEventArgs<string>(GetProfile(this.profileName)));
            }
        }

        #endregion Events

        /// <summary>
        /// Searches the gallery table row by row, matching column 0 against the name and returning
        /// column 1. The first match wins, and null comes back when no row matches, so subscribers
        /// may receive null.
        /// </summary>
        private static string GetProfile(string profileName)
        {
            for (int i = 0; i < SplineProfileGallery.Profiles.GetLength(0); i++)
            {
                if (SplineProfileGallery.Profiles[i, 0] != profileName)
                    continue;
                return SplineProfileGallery.Profiles[i, 1];
            }
            return null;
        }
    }
}
