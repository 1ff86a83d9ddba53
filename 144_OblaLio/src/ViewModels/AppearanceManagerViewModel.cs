/*
 * Keeps the application skin in step with the ribbon. A ribbon change reads the ribbon's style,
 * color scheme and color generator, matches them to a SkinDefinition and applies that definition's
 * id. Setting the id looks the definition up again by id and raises a change for SkinId and the
 * SkinIdChanged event. It then updates ToolkitSkinId, which raises its own change. Both skin
 * getters read the stored definition rather than their backing fields.
 */
using System;
using Melmedex.Toolkit.Wpf.Styles.ResourceKeys;
using RalvoLio.ViewModels;

namespace OblaLio.ViewModels
{
    internal class AppearanceManagerViewModel : BaseViewModel, IAppearanceManagerViewModel
    {
        public System.Windows.ResourceDictionary Colors => _Colors;

        #region private methods
        private void UpdateSkinDefinition()
        {
            var style = _ribbonPresentation.Style;
            var scheme = _ribbonPresentation.ColorScheme;
            var color = _ribbonPresentation.ColorGenerator;

            // A null result keeps the current skin; Find returns null only when no definition has
            // the ribbon's style.
            SkinDefinition definition = SkinDefinition.Find(style, color, scheme);
            if(definition != null)
                SkinId = definition.Id;
        }
        #endregion

        private SkinDefinition SkinDefinition
        {
            get
            {
                return _SkinDefinition;
            }
            set
            {
                if (!ReferenceEquals(_SkinDefinition, value))
                    _SkinDefinition = value;
            }
        }
       
        #region IAppearanceManagerViewModel Members      

        public AppearanceSkinKey SkinId
        {
            get
            {
                return SkinDefinition.Id;
            }
            private set
            {
                // The update runs on the first assignment or when the id differs, so repeated
                // ribbon changes that map to the same skin raise no notifications.
                if (SkinDefinition == null || SkinDefinition.Id != value)
                {
                    SkinDefinition = SkinDefinition.Find(value);
                    Notify("SkinId");

                    NotifySkinIdChanged();
                    // This runs after SkinIdChanged is raised; the ToolkitSkinId change is skipped
                    // when the new theme key is the same object as the last one stored.
                    ToolkitSkinId = SkinDefinition.toolkitStyle;
                }
            }
        }

        public System.Windows.ComponentResourceKey ToolkitSkinId
        {
            get
            {
                return SkinDefinition.toolkitStyle;
            }
            private set
            {
                if (!ReferenceEquals(_ToolkitSkinId, value))
                {
                    _ToolkitSkinId = value;
                    Notify("ToolkitSkinId");
                }
            }
        }
        void NotifySkinIdChanged()
        {
            if (SkinIdChanged != null)
            {
                SkinIdChanged(this, new EventArgs());
            }
        }

        public event EventHandler SkinIdChanged;
        #endregion
        private void OnRibbonChanged(object sender, EventArgs args)
        {
            this.UpdateSkinDefinition();
        }

        private readonly System.Windows.ResourceDictionary _Colors;
        private readonly OblaLio.Components.IRibbonPresentation _ribbonPresentation;
        private SkinDefinition _SkinDefinition;
        private System.Windows.ComponentResourceKey _ToolkitSkinId;
    }
}
