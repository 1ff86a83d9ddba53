/*
 * Provides the main form's theme handling and its journal replay and debug commands. Static
 * helpers map a locale to a store tuple through a fixed table, and convert in both directions
 * between the eStyle value and the DotNetBar ribbon style and color scheme pair. The ribbon style
 * then decides which resource set supplies the command icons, and, with license and OEM settings,
 * which images go on the application button. The journal handlers are static UI-command callbacks
 * that read and write shared settings in Session, Options.Default and JournalManager, then hand a
 * file to JournalRunner.ReplayJournalFileLater. Before a replay is queued, the handlers ask the
 * user to confirm whenever runningJournalProblematic reports that documents were opened, saved or
 * modified in the session.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Policy;
using System.Diagnostics;

using OblaLio.Properties;
using Microsoft.Win32;
using OblaLio.Geometry;
using DevComponents.DotNetBar;
using System.Drawing;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Journal;

#endregion

namespace OblaLio
{
    public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, ILoupe, IScreenKeys, IRadialMenu, IMainForm
    {
        /// <summary>
        /// Looks up the store tuple for a locale and returns whether an entry was found; on a miss,
        /// value is left at its default, which is null for the tuple. Most locales are reduced to
        /// their two-letter region, for example "de-DE" becomes "DE" and gives ("de",1). A bare
        /// region such as "US" is used unchanged. The lookup uses the dictionary's default
        /// comparer, so keys must match exactly, including case.
        /// </summary>
        static bool TryGetStoreCode(string locale, out Tuple<string, int> value)
        {
            // The table is rebuilt on every call. Keys are two-letter regions, except for the
            // three regions shared by two languages, which are keyed by their full locale (for
            // example "fr-BE" and "nl-BE"). Several regions share one tuple, such as every region
            // mapped to ("za",1).
            Dictionary<string, Tuple<string, int>> storeByLocale = new Dictionary<string, Tuple<string, int>>
            {
                { "DZ", new Tuple<string, int>("export",0) },
                { "AO", new Tuple<string, int>("za",1) },
                { "AR", new Tuple<string, int>("int",0) },
                { "AU", new Tuple<string, int>("au",1) },
                { "AT", new Tuple<string, int>("at",1) },
                { "AZ", new Tuple<string, int>("az",0) },
                { "BH", new Tuple<string, int>("int",0) },
                { "fr-BE", new Tuple<string, int>("befr",1) },
                { "nl-BE", new Tuple<string, int>("benl",1) },
                { "BA", new Tuple<string, int>("int",0) },
                { "BW", new Tuple<string, int>("za",1) },
                { "BR", new Tuple<string, int>("int",0) },
                { "BG", new Tuple<string, int>("export",0) },
                { "BM", new Tuple<string, int>("za",1) },
                { "CM", new Tuple<string, int>("export",0) },
                { "CA", new Tuple<string, int>("ex-en",2) },
                { "CF", new Tuple<string, int>("za",1) },
                { "KY", new Tuple<string, int>("export",0) },
                { "CL", new Tuple<string, int>("cl",0) },
                { "CN", new Tuple<string, int>("china",1) },
                { "HR", new Tuple<string, int>("hr",0) },
                { "CY", new Tuple<string, int>("cy",0) },
                { "CZ", new Tuple<string, int>("cz",1) },
                { "CD", new Tuple<string, int>("export",0) },
                { "DK", new Tuple<string, int>("dk",1) },
                { "EG", new Tuple<string, int>("sa",0) },
                { "ER", new Tuple<string, int>("export",0) },
                { "EE", new Tuple<string, int>("ee",0) },
                { "ET", new Tuple<string, int>("export",0) },
                { "FI", new Tuple<string, int>("fi",0) },
                { "FR", new Tuple<string, int>("fr",1) },
                { "DE", new Tuple<string, int>("de",1) },
                { "GH", new Tuple<string, int>("int",0) },
                { "GR", new Tuple<string, int>("gr",0) },
                { "zh-HK", new Tuple<string, int>("hkcn",1) },
                { "en-HK", new Tuple<string, int>("hken",1) },
                { "HU", new Tuple<string, int>("hu",1) },
                { "IS", new Tuple<string, int>("export",0) },
                { "IN", new Tuple<string, int>("in ",0) },
                { "IQ", new Tuple<string, int>("export",0) },
                { "IE", new Tuple<string, int>("ie",1) },
                { "IL", new Tuple<string, int>("il",0) },
                { "IT", new Tuple<string, int>("it",1) },
                { "CI", new Tuple<string, int>("export",0) },
                { "JP", new Tuple<string, int>("jp",1) },
                { "JO", new Tuple<string, int>("int",0) },
                { "KZ", new Tuple<string, int>("az",0) },
                { "KE", new Tuple<string, int>("za",1) },
                { "KR", new Tuple<string, int>("kr",1) },
                { "KW", new Tuple<string, int>("int",0) },
                { "LV", new Tuple<string, int>("lv",0) },
                { "LB", new Tuple<string, int>("int",0) },
                { "LS", new Tuple<string, int>("za",1) },
                { "LR", new Tuple<string, int>("za",1) },
                { "LY", new Tuple<string, int>("ly",0) },
                { "LT", new Tuple<string, int>("lt",0) },
                { "LU", new Tuple<string, int>("benl",1) },
                { "MG", new Tuple<string, int>("za",1) },
                { "MW", new Tuple<string, int>("za",1) },
                { "MY", new Tuple<string, int>("mt",1) },
                { "MT", new Tuple<string, int>("mt",0) },
                { "MU", new Tuple<string, int>("za",1) },
                { "ME", new Tuple<string, int>("int",0) },
                { "MA", new Tuple<string, int>("export",0) },
                { "MZ", new Tuple<string, int>("za",1) },
                { "NA", new Tuple<string, int>("za",1) },
                { "NL", new Tuple<string, int>("nl",1) },
                { "NZ", new Tuple<string, int>("nz",1) },
                { "NG", new Tuple<string, int>("int",0) },
                { "NO", new Tuple<string, int>("no",1) },
                { "OM", new Tuple<string, int>("int",0) },
                { "PK", new Tuple<string, int>("int",0) },
                { "PE", new Tuple<string, int>("int",0) },
                { "PH", new Tuple<string, int>("ph",1) },
                { "PL", new Tuple<string, int>("pl",1) },
                { "PT", new Tuple<string, int>("pt",1) },
                { "QA", new Tuple<string, int>("int",0) },
                { "RO", new Tuple<string, int>("ro",0) },
                { "RU", new Tuple<string, int>("ru",0) },
                { "SA", new Tuple<string, int>("sa",0) },
                { "SN", new Tuple<string, int>("za",1) },
                { "RS", new Tuple<string, int>("int",0) },
                { "SG", new Tuple<string, int>("sg",1) },
                { "SK", new Tuple<string, int>("sk",0) },
                { "SI", new Tuple<string, int>("at",1) },
                { "SO", new Tuple<string, int>("export",0) },
                { "ZA", new Tuple<string, int>("za",1) },
                { "SS", new Tuple<string, int>("export",0) },
                { "ES", new Tuple<string, int>("es",1) },
                { "SE", new Tuple<string, int>("se",1) },
                { "CH", new Tuple<string, int>("ch ",1) },
                { "zh-TW", new Tuple<string, int>("twcn", 1) },
                { "en-TW", new Tuple<string, int>("twen", 1) },
                { "TZ", new Tuple<string, int>("za", 1) },
                { "TH", new Tuple<string, int>("TH",1) },
                { "TN", new Tuple<string, int>("int",0) },
                { "TR", new Tuple<string, int>("tr",0) },
                { "AE", new Tuple<string, int>("ae",0) },
                { "UG", new Tuple<string, int>("export",0) },
                { "UA", new Tuple<string, int>("ua",0) },
                { "GB", new Tuple<string, int>("uk",1) },
                { "US", new Tuple<string, int>("ex-en",2) },
                { "ZM", new Tuple<string, int>("za",1) },
                { "ZW", new Tuple<string, int>("za",1) }
            };

            var store = String.Empty;
            //Locales that need to be matched from the lower right two digits
            var localeNeedsLowerRightMatch = new List<string>() { "be", "hk", "tw" };

            // Adding 1 turns IndexOf's "not found" result of -1 into 0, so 0 means there is no
            // dash; otherwise index points just past the dash. For "fr-BE" the dash is at 2, so
            // index is 3 and Substring(3, 2) gives "BE". At least two characters must follow the
            // dash, or Substring throws.
            var index = locale.IndexOf('-') + 1;
            if (index != 0)
                store = locale.Substring(index, 2);
            else
                store = locale; //no second part to locale, the second part is the same as the first
            // The region is lowered only to test it against the split-region list. For example,
            // "nl-BE" gives "be", which is in the list, so the whole "nl-BE" string becomes the
            // key and must match the table's casing exactly. "de-DE" gives "de", which is not in
            // the list, so "DE" is looked up.
            if (!localeNeedsLowerRightMatch.Contains(store.ToLower()))
                return storeByLocale.TryGetValue(store, out value);
            else
                return storeByLocale.TryGetValue(locale, out value);
        }

        /// <summary>
        /// Splits an eStyle into the ribbon style and color scheme that DotNetBar uses. Every
        /// branch assigns both out parameters. eStyle.Office2016 maps to Office2013Dark with
        /// Silver, and any value not listed falls back to Office2007 with Silver.
        /// </summary>
        static void GetSettingsFromStyle(eStyle style, out RibbonStyle ribbonStyle, out RibbonColorScheme colorScheme)
        {
            switch (style)
            {
                case eStyle.Office2010Silver:
                    ribbonStyle = RibbonStyle.Office2010;
                    colorScheme = RibbonColorScheme.Silver;
                    break;
                case eStyle.Office2010Blue:
                    ribbonStyle = RibbonStyle.Office2010;
                    colorScheme = RibbonColorScheme.Blue;
                    break;
                case eStyle.Office2010Black:
                    ribbonStyle = RibbonStyle.Office2010;
                    colorScheme = RibbonColorScheme.Black;
                    break;
                case eStyle.Office2007Silver:
                    ribbonStyle = RibbonStyle.Office2007;
                    colorScheme = RibbonColorScheme.Silver;
                    break;
                case eStyle.Office2007Blue:
                    ribbonStyle = RibbonStyle.Office2007;
                    colorScheme = RibbonColorScheme.Blue;
                    break;
                case eStyle.Office2007Black:
                    ribbonStyle = RibbonStyle.Office2007;
                    colorScheme = RibbonColorScheme.Black;
                    break;
                case eStyle.Office2013:
                    ribbonStyle = RibbonStyle.Office2013;
                    colorScheme = RibbonColorScheme.Silver;
                    break;
                case eStyle.Office2016:
                    ribbonStyle = RibbonStyle.Office2013Dark;
                    colorScheme = RibbonColorScheme.Silver;
                    break;
                default:
                    ribbonStyle = RibbonStyle.Office2007;
                    colorScheme = RibbonColorScheme.Silver;
                    break;
            }

        }

        /// <summary>
        /// Performs the reverse mapping. An inner switch that meets an unlisted color scheme breaks
        /// to the final Office2007Silver return. Office2013 ignores the scheme, so Office2013 with
        /// Blue gives eStyle.Office2013, and converting that back yields Office2013 with Silver.
        /// Office2022Dark also returns Office2016, which GetSettingsFromStyle turns into
        /// Office2013Dark, not back into Office2022Dark.
        /// </summary>
        static eStyle GetStyleFromSettings(RibbonStyle ribbonStyle, RibbonColorScheme colorScheme)
        {
            switch (ribbonStyle)
            {
                case RibbonStyle.Office2007:
                    switch (colorScheme)
                    {
                        case RibbonColorScheme.Blue:
                            return eStyle.Office2007Blue;
                        case RibbonColorScheme.Black:
                            return eStyle.Office2007Black;
                        case RibbonColorScheme.Silver:
                            return eStyle.Office2007Silver;
                    }
                    break;
                case RibbonStyle.Office2010:
                    switch (colorScheme)
                    {
                        case RibbonColorScheme.Blue:
                            return eStyle.Office2010Blue;
                        case RibbonColorScheme.Black:
                            return eStyle.Office2010Black;
                        case RibbonColorScheme.Silver:
                            return eStyle.Office2010Silver;
                    }
                    break;
                case RibbonStyle.Office2013:
                    return eStyle.Office2013;
                case RibbonStyle.Office2013Dark:
                case RibbonStyle.Office2022Dark:
                    return eStyle.Office2016;
            }
            return eStyle.Office2007Silver;
        }
        /// <summary>
        /// Gets the icon based on a string based resource
        /// </summary>
        /// <param name="imgName">because resource images are different for different variable names</param>
        Bitmap GetThemeAwareImage(string imgName, RibbonStyle ribbonStyle)
        {
            // Stays null for a ribbon style outside both case groups, and when the resource set
            // has no entry of that name. Callers treat null as "keep the current image".
            Bitmap retIcon = null;
            switch (ribbonStyle)
            {
                case RibbonStyle.Office2007:
                case RibbonStyle.Office2010:
                    retIcon = (Bitmap)ImageResources.ResourceManager.GetObject(imgName, ImageResources.Culture);
                    break;
                case RibbonStyle.Office2013:
                case RibbonStyle.Office2013Dark:
                case RibbonStyle.Office2022Dark:
                    // The dark set is searched with the same resource name, so an icon can only
                    // swap with the theme if both resource sets define it under that name. The
                    // lookup still uses ImageResources.Culture. The cast throws if the stored
                    // object is not a Bitmap.
                    retIcon = (Bitmap)DarkThemeImageResources.ResourceManager.GetObject(imgName, ImageResources.Culture);
                    break;
            }
            return retIcon;
        }
        /// <summary>
        /// Commands which support monochrome icons
        /// should support the "DarkenImage" command format on a per command level
        /// </summary>
        void SetThemedCommandImages(RibbonStyle ribbonStyle)
        {
            // Each tuple holds a UI command name, the resource name for its small image, and the
            // resource name for its large image. The large image name is empty in every entry
            // here.
            List<Tuple<string, string, string>> uiCommandImageTuples = new List<Tuple<string, string, string>>()
            {
                { new Tuple<string, string, string>("Open","openToolStripButton_Image",string.Empty) },
                { new Tuple<string, string, string>("Save","saveToolStripButton_Image",string.Empty) },
                { new Tuple<string, string, string>("Undo","undo_Image",string.Empty) },
                { new Tuple<string, string, string>("Redo","redo_Image",string.Empty) },
                /// ButtonItem controls have an image and a hover image, but thats it.
                { new Tuple<string, string, string>("RevertSelection","RevertSelection",string.Empty) },
                { new Tuple<string, string, string>("SelectionFilter","SelectionFilter",string.Empty) },
                { new Tuple<string, string, string>("PickboxModeRectangle","SelectRectangle16",string.Empty) },
                { new Tuple<string, string, string>("PickboxModeLasso","SelectLasso16",string.Empty) },
                { new Tuple<string, string, string>("PickboxModePaint","SelectPaint16",string.Empty) },
                { new Tuple<string, string, string>("Rotate","RotateView",string.Empty) },
                { new Tuple<string, string, string>("Pan","PanView",string.Empty) },
                { new Tuple<string, string, string>("Zoom","ZoomView",string.Empty) },
                { new Tuple<string, string, string>("ZoomIn","ZoomAreaIn",string.Empty) },
                { new Tuple<string, string, string>("ZoomOut","ZoomAreaOut",string.Empty) },
                { new Tuple<string, string, string>("PreviousView","PreviousView",string.Empty) },
                { new Tuple<string, string, string>("NextView","NextView",string.Empty) }
            };

            /// "host" items which aren't images but should recieve dark themed images also
            List<ButtonItem> hostItems = new List<ButtonItem>();
            // These three ribbon buttons receive only a Tag flag, not new bitmaps. The loop below
            // sets the tag for the dark styles and resets it to null otherwise, so a switch back
            // to a light style removes a flag left by an earlier dark style.
            hostItems.Add(rotateButtonItem);
            hostItems.Add(panButtonItem);
            hostItems.Add(zoomButtonItem);

            /// find the host items and give them a tag with our "DarkImage Command"
            foreach (ButtonItem item in hostItems)
            {
                // The same three styles select the dark resource set in GetThemeAwareImage. When
                // IsMinimalSr is true, the tag is cleared even on a dark style.
                if (!MinimalHelper.Instance.IsMinimalSr && (ribbonStyle == RibbonStyle.Office2013 || ribbonStyle == RibbonStyle.Office2013Dark || ribbonStyle == RibbonStyle.Office2022Dark))
                    item.Tag = UICommandFormatAttributes.DarkenImage;
                else
                    item.Tag = null;
            }

            /// find the image based UICommands in the tuple list
            foreach (Tuple<string, string, string> tuple in uiCommandImageTuples)
            {
                /// get the uiComand
                var uicmd = UICommandManager.Instance.GetUICommand(tuple.Item1);
                /// Image
                Bitmap tempIcon = GetThemeAwareImage(tuple.Item2, ribbonStyle);
                // An image is replaced only when a resource was found. A missing name, or a style
                // outside both resource groups, therefore leaves the icon from the previous theme
                // in place.
                if (tempIcon != null)
                    uicmd.Image = tempIcon;
                /// Largeimage
                tempIcon = GetThemeAwareImage(tuple.Item3, ribbonStyle);
                if (tempIcon != null)
                    uicmd.LargeImage = tempIcon;
            }
        }
        /// <summary>
        /// Image.FromFile keeps its source file open for as long as the returned image lives.
        /// Copying it into a new Bitmap and letting the using block dispose the original closes the
        /// file. The caller owns the returned copy.
        /// </summary>
        static Image LoadImageUnlocked(string path)
        {
            using (Image img = global::System.Drawing.Image.FromFile(path))
            {
                return new Bitmap(img);
            }
        }

        /// <summary>
        /// Picks the application button images by a fixed priority, and the first matching branch
        /// wins. Office2010 returns at once and leaves the button as it is. After that come the
        /// license resource search path, then the OEM image paths, then the IsSyreVex, IsOblaVel
        /// and IsTorbeFen license flags in that order, and finally the color scheme. If the search
        /// path is set but none of its three files exist, nothing changes, and the later branches
        /// are not tried.
        /// </summary>
        void SetApplicationButtonImage(RibbonStyle style, RibbonColorScheme colorScheme)
        {
            if (style == RibbonStyle.Office2010)
            {
                return;
            }

            string resourceSearchPath = License.ResourceFileSearchPath;

            if (!string.IsNullOrEmpty(resourceSearchPath))
            {
                // Builds each file name by joining the search path and the file name with a
                // backslash, for example a search path "res" gives "res\logo.png".
                string path = resourceSearchPath + "\\logo.png";
                // Each of the three images is optional and is set independently. Each file is
                // copied into memory, so it is not kept open while the image is alive.
                if (System.IO.File.Exists(path))
                {
                    // The old image is taken before the new one is assigned and disposed only
                    // afterwards, so the button never holds an image that has already been
                    // disposed.
                    Image oldImage = fileButtonItem.Image;
                    fileButtonItem.Image = LoadImageUnlocked(path);
                    if (oldImage != null) oldImage.Dispose();
                }
                path = resourceSearchPath + "\\logo_hover.png";
                if (System.IO.File.Exists(path))
                {
                    Image oldHover = fileButtonItem.HoverImage;
                    fileButtonItem.HoverImage = LoadImageUnlocked(path);
                    if (oldHover != null) oldHover.Dispose();
                }
                path = resourceSearchPath + "\\logo_pressed.png";
                if (System.IO.File.Exists(path))
                {
                    Image oldPressed = fileButtonItem.PressedImage;
                    fileButtonItem.PressedImage = LoadImageUnlocked(path);
                    if (oldPressed != null) oldPressed.Dispose();
                }
            }
            else if (!string.IsNullOrEmpty(OEMConfig.Instance.OEMButtonImage))
            {
                // Each OEM file is checked on its own, so a configuration can supply only some of
                // the three states. File.Exists returns false for a null or empty path, which
                // skips an unset hover or pressed entry. The outer test looks only at
                // OEMButtonImage.
                if (System.IO.File.Exists(OEMConfig.Instance.OEMButtonImage))
                {
                    fileButtonItem.Image = global::System.Drawing.Image.FromFile(OEMConfig.Instance.OEMButtonImage);
                }
                if (System.IO.File.Exists(OEMConfig.Instance.OEMButtonHoverImage))
                {
                    fileButtonItem.HoverImage = global::System.Drawing.Image.FromFile(OEMConfig.Instance.OEMButtonHoverImage);
                }
                if (System.IO.File.Exists(OEMConfig.Instance.OEMButtonPressedImage))
                {
                    fileButtonItem.PressedImage = global::System.Drawing.Image.FromFile(OEMConfig.Instance.OEMButtonPressedImage);
                }
            }
            else if (License.Instance.IsSyreVex)
            {
                // One resource is used for all three states, so the button does not change its
                // look on hover or press.
                fileButtonItem.Image = global::OblaLio.Properties.ImageResources.Spark_Icon_Final_34;
                fileButtonItem.HoverImage = global::OblaLio.Properties.ImageResources.Spark_Icon_Final_34;
                fileButtonItem.PressedImage = global::OblaLio.Properties.ImageResources.Spark_Icon_Final_34;
            } //Do final branding
            else if (License.Instance.IsOblaVel)
            {
                this.fileButtonItem.HoverImage = ((System.Drawing.Image)(global::OblaLio.Properties.ImageResources.ITP_round_logo_hover));
                this.fileButtonItem.Image = ((System.Drawing.Image)(global::OblaLio.Properties.ImageResources.ITP_round_logo));
                this.fileButtonItem.PressedImage = ((System.Drawing.Image)(global::OblaLio.Properties.ImageResources.ITP_round_logo_pressed));
            }
            else if (License.Instance.IsTorbeFen)
            {
                this.fileButtonItem.HoverImage = ((System.Drawing.Image)(global::OblaLio.Properties.ImageResources.RS_round_logo_hover));
                this.fileButtonItem.Image = ((System.Drawing.Image)(global::OblaLio.Properties.ImageResources.RS_round_logo));
                this.fileButtonItem.PressedImage = ((System.Drawing.Image)(global::OblaLio.Properties.ImageResources.RS_round_logo_pressed));
            }
            else //Use theme colors
            {
                // Silver shares the black image set. A color scheme other than Silver, Black or
                // Blue matches no case and leaves the current images unchanged.
                switch (colorScheme)
                {
                    case RibbonColorScheme.Silver:
                    case RibbonColorScheme.Black:
                        this.fileButtonItem.HoverImage = ((System.Drawing.Image)OblaLio.Properties.ImageResources.ApplicationButton_hover_Black);
                        this.fileButtonItem.Image = ((System.Drawing.Image)OblaLio.Properties.ImageResources.ApplicationButton_idle_Black);
                        this.fileButtonItem.PressedImage = ((System.Drawing.Image)OblaLio.Properties.ImageResources.ApplicationButton_pressed_Black);
                        break;
                    case RibbonColorScheme.Blue:
                        this.fileButtonItem.HoverImage = ((System.Drawing.Image)OblaLio.Properties.ImageResources.ApplicationButton_hover_Blue);
                        this.fileButtonItem.Image = ((System.Drawing.Image)OblaLio.Properties.ImageResources.ApplicationButton_idle_Blue);
                        this.fileButtonItem.PressedImage = ((System.Drawing.Image)OblaLio.Properties.ImageResources.ApplicationButton_pressed_Blue);
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the regeneration against the active window first, and only then clears the journal
        /// manager's stored validation class.
        /// </summary>
        internal static void generateMassPropertiesCommand_Execute(object sender, UICommandEventArgs e)
        {
            RegenerateMassPropertiesValidationCommand.Execute(InteractionWindow.ActiveWindow);
            JournalManager.Instance.JournalMassPropertiesValidateClass = null;
        }

        /// <summary>
        /// Shows the current Session.BreakVal in a dialog and stores the new value only when the
        /// user presses OK. The empty catch swallows every exception, so text that Convert.ToInt32
        /// cannot parse, such as "abc" or an empty box, leaves BreakVal unchanged without any
        /// message.
        /// </summary>
        public static void ExecuteJournalBreakAt(object sender, UICommandEventArgs e)
        {
            try
            {
                using (BreakPointForm form = new BreakPointForm())
                {
                    form.BreakAtId = Convert.ToString(Session.BreakVal);
                    form.ShowDialog(ApplicationHelper.Instance.TopWindow);
                    if (form.DialogResult != DialogResult.OK)
                        return;
                    Session.BreakVal = Convert.ToInt32(form.BreakAtId);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does nothing unless the application is embedded and debug tools are enabled. Both must
        /// be true for the journal form to open.
        /// </summary>
        public static void ExecuteJournalRunnerWindow(object sender, UICommandEventArgs e)
        {
            if (ApplicationHelper.Instance.IsEmbedded &&
                ApplicationHelper.Instance.DebugToolsEnabled)
            {
                Forms.Journaling.JournalForm.ShowForm(ApplicationHelper.Instance.TopWindow);
            }   
        }

        /// <summary>
        /// Flips the debug flag before anything else and then installs a fresh MeasureTool under
        /// the command's own text, so the sender must be a UICommand. If the cast throws, the flag
        /// has already been flipped.
        /// </summary>
        internal static void ExecuteJournalDebug(object sender, UICommandEventArgs e)
        {
            JournalManager.Instance.IsDebugJournal = !JournalManager.Instance.IsDebugJournal;
            /// to start journal debugging need to reinitialize the measure tool command
            var uicmd = (UICommand)sender;
            SetToolCommand.Execute(InteractionWindow.ActiveWindow, new MeasureTool(InteractionWindow.ActiveWindow), uicmd.Text, SetToolOperation.AddAndCommit);
        }

        internal static void OnEchoJournalExecute(object sender, UICommandEventArgs e)
        {
            // Enable journal echoing.
            JournalManager.Instance.IsJournalEcho = true;

            // Create the journal file and start echoing to it.
            JournalRunner.Instance.InitializeEcho();

            // Make sure the method exists by setting it to the latest version
            LegacyBehavior.SetActiveVersion(LegacyBehavior.LatestVersion);
        }

        /// <summary>
        /// Only raises the InterruptJournal flag on the runner. Nothing is stopped here; the pause
        /// happens wherever JournalRunner reads that flag.
        /// </summary>
        public static void ExecuteJournalPause()
        {
            JournalRunner.Instance.InterruptJournal = true;
        }

        /// <summary>
        /// Adapts the parameterless pause to the UI-command event signature.
        /// </summary>
        public static void ExecuteJournalPause(object sender, UICommandEventArgs e)
        {
            ExecuteJournalPause();
        }


        /// <summary>
        /// Delegates to ExecuteJournalReplayWithDelay, so a plain replay also sets
        /// JournalSleepValue to 1 before the file dialog opens.
        /// </summary>
        public static void ExecuteJournalReplay(object sender, UICommandEventArgs e)
        {
            ExecuteJournalReplayWithDelay(sender, e);
        }

        public static void ExecuteJournalReplayCosmetic(object sender, UICommandEventArgs e)
        {
            // The cosmetic flag is set before the replay is queued and is not reset here, so it
            // stays on for later replays until something else clears it.
            Options.Default.JournalCosmeticReplay = true;
            ExecuteJournalReplayWithDelay(sender, e);
        }

        /// <summary>
        /// Replays a journal chosen by the user, using the delay given on the command line
        /// or no delay at all.
        /// </summary>
        internal static void journalReplayDebugCommand_Execute(object sender, UICommandEventArgs e)
        {
            //if journal delay set on command line
            if (CommandLine.Instance.JournalDelay != 0)
            {
                // A command-line delay is any value other than 0, and it replaces the stored sleep
                // value.
                Options.Default.JournalSleepValue = CommandLine.Instance.JournalDelay;
            }
            else
            {
                // Resetting to 0 stops a value left by an earlier command from carrying over; for
                // example, ExecuteJournalReplayWithDelay leaves it at 1.
                Options.Default.JournalSleepValue = 0;
            }

            ExecuteJournalReplayWithOrWithoutDelay();
        }

        /// <summary>
        /// Confirms with the user when running a journal could conflict with documents in the
        /// session, asks for a journal file, and queues it with the current break step. No sleep
        /// value is passed here; every shown caller sets Options.Default.JournalSleepValue before
        /// calling. Answering No, or returning no file name, ends the command without queuing
        /// anything.
        /// </summary>
        public static void ExecuteJournalReplayWithOrWithoutDelay()
        {
            if (runningJournalProblematic())
            {
                DialogResult replyValue = UIMessageBox.Show(ApplicationHelper.Instance.TopWindow, Properties.Resources.RunningJournalProblematic, MessageBoxButtons.YesNo);
                if (replyValue == DialogResult.No)
                {
                    return;
                }
            }

            string fileName = FileHelper.GetOpenFileNameFromUser(delegate (OpenFileDialogEx dialog)
            {
                // The delegate configures the dialog before it is shown. It starts in the last
                // journal directory stored in the user settings and limits the listing to the
                // journal file filter.
                FileDialogHelper.SetInitialDirectory(dialog, UserSettings.Default.JournalFileDialogInitialDirectory);
                dialog.Title = Resources.ReplayJournalFileDialogTitle;
                dialog.Filter = JournalFileDialogFilter;
            });

            if (!string.IsNullOrEmpty(fileName))
            {
                // Passes false and two zero delays, the same arguments that
                // ExecuteJournalReplayPrevious uses.
                JournalRunner.Instance.ReplayJournalFileLater(fileName, Session.BreakVal, false, 0, 0);
            }
        }

        public static void ExecuteDebugOpenJournal(object sender, UICommandEventArgs e)
        {
            // Passes the journal manager's current journal file path to the external editor
            // unchanged.
            OpenInNotepad(JournalManager.Instance.JournalFile);
        }

        public static void ExecuteDebugOpenLogFile(object sender, UICommandEventArgs e)
        {
            string logFile;
            // In this mode the log is Application.log in the same folder as Program.LogFile, so
            // "logs\run.log" becomes "logs\Application.log".
            if (ApplicationHelper.Instance.IsDisco)
            {
                logFile = Path.Combine(Path.GetDirectoryName(Program.LogFile), "Application.log");
            }
            else
            {
                logFile = Program.LogFile;
            }

            OpenInNotepad(logFile);
        }

        static void OpenInNotepad(string filename)
        {
            // Wraps the path in quotes so that a file name containing spaces reaches the editor as
            // one argument.
            string args = "\"" + filename + "\"";
            // The fallback to notepad.exe runs only when starting the first editor throws. If both
            // fail, nothing is reported to the user.
            if (!TryStartApplication("notepad++.exe", args))
            {
                TryStartApplication("notepad.exe", args);
            }
        }


        /// <summary>
        /// Returns true once Process.Start returns without throwing; the returned process object is
        /// not kept. Any exception, such as the one raised when the executable cannot be found, is
        /// turned into false.
        /// </summary>
        static bool TryStartApplication(string application, string arguments)
        {
            try
            {
                Process.Start(application, arguments);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Compares the docs in session to modeDocs in session.
        /// Or records the status of whether a doc was opened
        /// or saved during the session
        /// </summary>
        /// <returns></returns>
        public static bool runningJournalProblematic()
        {
            // Either condition is enough to report a problem. The flag covers documents opened or
            // saved during the session, and the count covers documents that are currently
            // modified. A true result makes every replay entry point ask before continuing.
            if (AnyDocBeenSavedOrOpened)
                return true;

            //locate any activeWindow (from list of all docs) that can be modified
            if (DocManager.GetModifiedDocumentsInSession().Count != 0)
                return true;

            return false;

        }

        /// <summary>
        /// Replays a journal with the slow-down step, break step, delay and recording
        /// options chosen by the user.
        /// </summary>
        internal static void ReplayWithDelayAtStepCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Uses the same Yes/No confirmation as the other replay entry points; answering No
            // leaves every setting untouched.
            if (runningJournalProblematic())
            {
                DialogResult replyValue = UIMessageBox.Show(ApplicationHelper.Instance.TopWindow, Properties.Resources.RunningJournalProblematic, MessageBoxButtons.YesNo);
                if (replyValue == DialogResult.No)
                { return; }
            }

            //must put sleepvalues back as they are not modal dialogs
            int saveThisJournalSleepValue = Session.ThisJournalSleepValue;
            // Together with the line above, this takes the restore point that the outer catch uses
            // and the values passed to ReplayJournalFileLater.
            int saveJournalSleepOption = Options.Default.JournalSleepValue;
            try
            {
                using (Forms.SlowDownAtStepForm form = new Forms.SlowDownAtStepForm())
                {
                    try
                    {
                        // Fills the form from the current session values. If this fails, the
                        // session is reset to its initial journal values and the dialog still
                        // opens.
                        form.JournalSlowDown = Convert.ToString(Session.JournalSlowDownStep);
                        form.BreakAtStepNumber = Convert.ToString(Session.BreakVal);
                        form.DelayAmount = Convert.ToString(Session.ThisJournalSleepValue);
                    }

                    catch (Exception exc)
                    {
                        Trace.WriteLine(exc.Message);
                        //continue with initial values
                        Session.SetInitialJournalValues();
                    }
                    // The form is modal here, so its DialogResult is known once ShowDialog
                    // returns. Cancel or closing the form returns before any setting has been
                    // changed.
                    form.ShowDialog(ApplicationHelper.Instance.TopWindow);
                    //interrupt this command if cancel button was pressed; 
                    //OK or any other buttons are interpreted as run
                    if (form.DialogResult != DialogResult.OK)
                        return;

                    try
                    {
                        //because only press ok changes things, but not dialog close
                        saveThisJournalSleepValue = Session.ThisJournalSleepValue;
                        // These are captured before the form's values are applied, so the replay
                        // receives the previous settings alongside the new ones. For example, an
                        // old delay of 0 and a DelayAmount of "200" leave
                        // Session.ThisJournalSleepValue at 200 while 0 is passed as the saved
                        // value.
                        saveJournalSleepOption = Options.Default.JournalSleepValue;

                        // An empty field keeps the current session value. Text that does not parse
                        // throws a FormatException, which is caught below; the session is then
                        // reset to its initial journal values and the replay still goes ahead.
                        if (!string.IsNullOrEmpty(form.JournalSlowDown))
                            Session.JournalSlowDownStep = Convert.ToInt32(form.JournalSlowDown);

                        if (!string.IsNullOrEmpty(form.BreakAtStepNumber))
                            Session.BreakVal = Convert.ToInt32(form.BreakAtStepNumber);

                        if (!string.IsNullOrEmpty(form.DelayAmount))
                            Session.ThisJournalSleepValue = Convert.ToInt32(form.DelayAmount);

                        Options.Default.JournalCosmeticReplay = form.DemoMode;
                        // Demo mode turns validation off, but clearing demo mode does not turn
                        // validation back on.
                        if (Options.Default.JournalCosmeticReplay)
                        {
                            Options.Default.ValidateDuringReplay = false;
                        }


                        if (form.IsMakeAVI)
                        {
                            // DelayAmount is parsed again here without the empty check used above.
                            // An empty box therefore throws at this point and is handled by the
                            // outer catch, not the AVI path catch.
                            Session.ThisJournalSleepValue = Convert.ToInt32(form.DelayAmount);
                            Session.AVINameSpecified = true;
                            Session.DoNotSkipFrames = form.DoNotSkipFrames;
                            try
                            {
                                //get filename from journal filename, change extension
                                string folder = Path.GetDirectoryName(form.JournalToPlay);
                                string file = Path.GetFileNameWithoutExtension(form.JournalToPlay);
                                // Derives the video name from the journal path by swapping the
                                // extension, so "runs\test.jnl" becomes "runs\test.avi". If the
                                // path cannot be split, the catch clears all three AVI settings so
                                // recording stays off.
                                Session.AVIName = folder + @"\" + file + ".avi";
                            }
                            catch (Exception exc)
                            {
                                Session.AVINameSpecified = false;
                                Session.AVIName = string.Empty;
                                Session.DoNotSkipFrames = false;
                                Trace.WriteLine(exc.Message);
                            }
                        }
                        else
                        {
                            // Clears the AVI settings so that a recording chosen for an earlier
                            // replay is not applied to this one.
                            Session.AVINameSpecified = false;
                            Session.AVIName = string.Empty;
                            Session.DoNotSkipFrames = false;
                        }
                    }

                    catch (Exception exc)
                    {
                        Trace.WriteLine(exc.Message);
                        //continue with initial values
                        Session.SetInitialJournalValues();
                    }
                    // Runs after both the success and the reset paths. It passes true where the
                    // other callers pass false, together with the sleep values captured before the
                    // form's values were applied.
                    JournalRunner.Instance.ReplayJournalFileLater(form.JournalToPlay, Session.BreakVal, true,
                        saveThisJournalSleepValue, saveJournalSleepOption);

                }
            }
            catch (Exception)
            {
                // Restores both sleep values when an exception escapes from building the form,
                // from the dialog or from queuing the replay. A cancelled dialog takes the early
                // return instead and does not pass through here.
                Session.ThisJournalSleepValue = saveThisJournalSleepValue;
                Options.Default.JournalSleepValue = saveJournalSleepOption;
            }
        }
        /// <summary>
        /// Replays a journal chosen by the user with a minimal delay between steps.
        /// </summary>
        internal static void ExecuteJournalReplayWithDelay(object sender, UICommandEventArgs e)
        {
            // Sets 1 as the minimal sleep value, which then applies to the replay that
            // ExecuteJournalReplayWithOrWithoutDelay queues.
            Options.Default.JournalSleepValue = 1;
            ExecuteJournalReplayWithOrWithoutDelay();
        }

        /// <summary>
        /// This is the traditional command, remembers the journal file from the last session.
        /// </summary>
        public static void ExecuteJournalReplayPrevious(object sender, UICommandEventArgs e)
        {
            // Uses the same confirmation as the other entry points before the replay is queued.
            if (runningJournalProblematic())
            {
                DialogResult replyValue = UIMessageBox.Show(ApplicationHelper.Instance.TopWindow, Properties.Resources.RunningJournalProblematic, MessageBoxButtons.YesNo);
                if (replyValue == DialogResult.No)
                {
                    return;
                }
            }
            // Replays the path stored in the user settings directly, without a file dialog, using
            // the current break step.
            JournalRunner.Instance.ReplayJournalFileLater(UserSettings.Default.PreviousJournalLocation, Session.BreakVal,
                false,      // isjournalPlaying
                0, 0);      // must default the delay in case there are images
        }
    }
}
