using System.Collections.Generic;
using System.Drawing;

namespace OblaLio
{
    // The configuration a reseller (OEM) ships with the product: its name, images, files and the
    // commands, tabs and resources it hides. An Adjust method gives back what it is given unless the
    // configuration sets something for it (the product name replaced by the OEM's).
    // The product's OEM configuration is not in the repository: no OEM value is set, so the product
    // shows as itself.
    public class OEMConfig
    {
        private static readonly OEMConfig instance = new OEMConfig();

        public static OEMConfig Instance
        {
            get { return instance; }
        }

        // Product name the OEM configuration replaces, as the product's own texts spell it.
        private const string ProductName = "OblaLio";

        private readonly HashSet<string> disabledCommands = new HashSet<string>();
        private readonly HashSet<string> disabledTabs = new HashSet<string>();
        private readonly HashSet<string> disabledResources = new HashSet<string>();

        public string OEMConfigFile { get; private set; }

        public string OEMProductName { get; private set; }

        public string OEMAboutVersionString { get; private set; }

        public string OEMAboutLicenseString { get; private set; }

        public string OEMTrademarkFile { get; private set; }

        public string OEMMaterialsFile { get; private set; }

        public string OEMApplicationIcon { get; private set; }

        public string OEMSplashImage { get; private set; }

        public string OEMTaskbarContextMenuName { get; private set; }

        public string OEMButtonImage { get; private set; }

        public string OEMButtonHoverImage { get; private set; }

        public string OEMButtonPressedImage { get; private set; }

        public string OEMBBackgroundImage { get; private set; }

        public Size OEMBBackgroundImageSize { get; private set; }

        public Point OEMBBackgroundImageLocation { get; private set; }

        public string RibbonBackgroundImage { get; private set; }

        public string RibbonBackgroundImageLocation { get; private set; }

        public string WelcomeScreen { get; private set; }

        // True when the configuration hides any command.
        public bool OEMCommandsDisabled
        {
            get { return disabledCommands.Count > 0; }
        }

        public bool OEMIsCommandDisabled(string commandName)
        {
            return commandName != null && disabledCommands.Contains(commandName);
        }

        public bool OEMIsTabDisabled(string tabName)
        {
            return tabName != null && disabledTabs.Contains(tabName);
        }

        public bool OEMIsResourceDisabled(string resourceName)
        {
            return resourceName != null && disabledResources.Contains(resourceName);
        }

        /// <summary>
        /// The text with the product's name replaced by the OEM product name.
        /// </summary>
        public string AdjustProductName(string text, bool replaceProductName, bool replaceAll = false)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(OEMProductName) || !replaceProductName)
            {
                return text;
            }
            if (replaceAll)
            {
                return text.Replace(ProductName, OEMProductName);
            }
            int index = text.IndexOf(ProductName);
            return index < 0 ? text : text.Substring(0, index) + OEMProductName + text.Substring(index + ProductName.Length);
        }

        public string AdjustTitle(string title)
        {
            return AdjustProductName(title, true, true);
        }

        public string AdjustLicenseString(string licenseString)
        {
            return licenseString;
        }

        public string AdjustEULA(string path)
        {
            return path;
        }

        public string AdjustSupportHelpFile(string helpFile)
        {
            return helpFile;
        }

        public string AdjustContactUsLink(string link)
        {
            return link;
        }

        public string AdjustWelcomeScreen(string welcomeScreen)
        {
            return string.IsNullOrEmpty(WelcomeScreen) ? welcomeScreen : WelcomeScreen;
        }

        public bool AdjustUpdateCheck(bool checkUpdates)
        {
            return checkUpdates;
        }

        public Icon AdjustOEMApplicationIcon(Icon icon)
        {
            if (string.IsNullOrEmpty(OEMApplicationIcon) || !System.IO.File.Exists(OEMApplicationIcon))
            {
                return icon;
            }
            return new Icon(OEMApplicationIcon);
        }

        public Image AdjustApplicationButtonTooltip(Image image)
        {
            return image;
        }
    }
}
