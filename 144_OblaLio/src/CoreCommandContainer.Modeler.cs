/*
 * Wires ribbon commands for beam modeling and a few mesh and body tools to their Execute and
 * Update handlers. Execute handlers act on the active window: they pick cross sections from a
 * library, remove beams, apply a beam profile to the selection, insert standard profiles or switch
 * to an interaction tool. Update handlers, and the gallery's Initialize handler, set each
 * command's Enabled, Checked, text and image. Several fields carry state between these calls.
 * prevProfileGalleryCommand records what the gallery label last showed, and profileGalleryImage
 * caches its default icon. standardBeamsInitialized lets the standard profile files be scanned
 * only once, and enableBeamProfileLogging is cleared after that first scan.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using OblaLio.Commands;
using OblaLio.Commands.CAE.Beams;
using System.Linq;  
using OblaLio.Core;

namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    public partial class CoreCommandContainer : Component
    {

        /// <summary>
        /// Opens the cross-section manager on the Eurocode library file under the library folder.
        /// If the dialog returns OK, each selected item is executed as its own
        /// CreateBeamProfileFromLibraryCommand, so three selected sections run three commands.
        /// Cancelling the dialog executes nothing.
        /// </summary>
        private void caeBeamStandardLibraryEurocodeCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            // The loop body runs at most once, because of the break at its end; the loop only
            // serves to skip everything when no window is active.
            while (window != null)
            {
                string path = Path.Combine(LoadDocumentWorker.OblaLioLibraryFolder, "BeamProfiles\\IndustryStandardLibraries\\Eurocode.csl");
                var crossSectionLibraryManager = new CrossSectionLibraryManager(path);
                   
                // The using block disposes the dialog once the selected items have been turned
                // into commands, whether or not the user confirmed.
                using (CrossSectionManagerDialog crossSection = new CrossSectionManagerDialog(crossSectionLibraryManager))
                {
                    if (crossSection.ShowDialog() == DialogResult.OK)
                    {
                        foreach (var item in crossSection.SelectedCrossSectionItems)
                        {
                            CrossSectionItem.eCreationType creationType = CrossSectionItem.eCreationType.SectionDatabase;
                            CreateBeamProfileFromLibraryCommand command = CreateBeamProfileFromLibraryCommand.Create(window, item, creationType, false);
                            Session.Current.ExecuteCommand(command);
                        }
                    }
                }
                break;
            }
        }

        /// <summary>
        /// The same TryGetArguments call both decides whether the selection holds removable beams
        /// and collects them, so the command runs only when that call succeeds.
        /// </summary>
        private void caeRemoveBeamProfileCommand_Execute(object sender, UICommandEventArgs e)
        {
            IDesignContext context = GetActiveContext<IDesignContext>();
            if (context != null)
            {
                ICollection<IBeam> beams;
                if (RemoveBeamsCommand.TryGetArguments(context, context.Selection, out beams))
                {
                    Session.Current.ExecuteCommand(new RemoveBeamsCommand(beams));
                }
            }
        }

        /// <summary>
        /// Uses the identical TryGetArguments test as the Execute handler, so the button is enabled
        /// exactly when Execute would remove something; with no design context it stays disabled.
        /// </summary>
        private void caeRemoveBeamProfileCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            bool enabled = false;
            IDesignContext context = GetActiveContext<IDesignContext>();
            if (context != null)
            {
                ICollection<IBeam> beams;
                enabled = RemoveBeamsCommand.TryGetArguments(context, context.Selection, out beams);
            }
            uiCommand.Enabled = enabled;
        }

        /// <summary>
        /// Checked shows whether the active tool is a FixSplitBeamsTool. Enabled needs both an
        /// active window and IsCaeToolEnabled.
        /// </summary>
        private void CaeSplitBeamsCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            IInteractionTool tool = ActiveTool as FixSplitBeamsTool;
            uiCommand.Checked = tool != null;
            uiCommand.Enabled = ActiveWindow != null && IsCaeToolEnabled();
        }

        private void CaeSplitBeamsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            // A fresh FixSplitBeamsTool is built on every execution, and the command text is
            // passed along with it to SetToolCommand.
            SetToolCommand.Execute(ActiveWindow, new FixSplitBeamsTool(ActiveWindow), uiCommand.Text);
        }

        /// <summary>
        /// Handles a click on the gallery button itself. It applies the window's current profile to
        /// the selection only when a current profile exists and the selection has no common
        /// profile. For example, if every selected beam already uses profile X,
        /// GetBeamProfileForSelection returns X and nothing is applied.
        /// </summary>
        private void caeBeamProfileGalleryCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = ActiveWindow;
            while (window != null)
            {
                if (window.BeamProfileManager.CurrentProfile == null)
                {
                    break;
                }

                IDesignContext context = GetActiveContext<IDesignContext>();
                if (GetBeamProfileForSelection(context) != null)
                {
                    break;
                }

                ApplyBeamProfile(window.BeamProfileManager.CurrentProfile);
                break;
            }
        }

        /// <summary>
        /// Enables the gallery only when the root part's type is Beams, and checks it when the
        /// selection resolves to a profile already used in the model. It then refreshes the gallery
        /// text and image when the profile shown changes. The single-pass loop exits at once with
        /// no active window, leaving the command untouched.
        /// </summary>
        private void caeBeamProfileGalleryCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;

            IInteractionWindow window = ActiveWindow;
            while (window != null)
            {
                bool enabled = false;
                IDesignContext context = GetActiveContext<IDesignContext>();
                if (context != null && context.RootPart != null)
                {
                    enabled = context.RootPart.Type == PartType.Beams;
                }
                uiCommand.Enabled = enabled;

                UICommand selectedProfileCommand = null;
                bool selectedProfileIsInModel = false;
                if (enabled)
                {
                    IPart profileForSelection = GetBeamProfileForSelection(context);
                    selectedProfileIsInModel = profileForSelection != null;

                    // A profile taken from the selection wins over the window's current profile,
                    // so selecting existing beams shows their profile rather than the one last
                    // picked.
                    IPart profile = profileForSelection ?? window.BeamProfileManager.CurrentProfile;
                    UICommand profileCommand;
                    if (profile != null && window.BeamProfileManager.TryGetCommand(profile,
                        selectBeamProfileCommand_Execute, selectBeamProfileCommand_Update,
                        out profileCommand))
                    {
                        selectedProfileCommand = profileCommand;
                    }

                    // autoExpand is set when a current profile exists, the selection has no common
                    // profile, and CreateBeamsCommand accepts the selection as curves. The button
                    // then stops opening its popup on click, so the click reaches the Execute
                    // handler and the profile is applied straight away.
                    bool autoExpand = false;
                    ICollection<IDerivedTrimmedCurveGeometry> curves;
                    ICollection<IBeam> existingBeams;
                    if (profile != null && profileForSelection == null &&
                        CreateBeamsCommand.TryGetArguments(context.Selection, out curves, out existingBeams))
                    {
                        autoExpand = true;
                    }

                    foreach (IComponent component in caeBeamProfileGalleryCommand.Components)
                    {
                        ButtonItem buttonItem = component as ButtonItem;
                        if (buttonItem != null)
                        {
                            buttonItem.AutoExpandOnClick = !autoExpand;
                        }
                    }
                }
                // Checked stays false whenever the gallery is disabled, because
                // selectedProfileIsInModel is only set inside the enabled branch.
                uiCommand.Checked = selectedProfileIsInModel;

                // If we have a selected profile, its image and name in the beam profiles gallery need
                // updating to reflect this.  Also, we need to recalculate the RibbonBar layout to accommodate
                // any change in item sizes.
                if (prevProfileGalleryCommand == null || (selectedProfileCommand == null && prevProfileGalleryCommand != caeBeamProfileGalleryCommand) || (selectedProfileCommand != null && prevProfileGalleryCommand != selectedProfileCommand))
                {
                    string name;
                    Image image;
                    if (selectedProfileCommand == null)
                    {
                        // Set the text and image back to defaults.
                        name = Resources.ProfilesButtonLabel;
                        if (profileGalleryImage == null)
                        {
                            // The icon we use in the profile gallery is not the same as the one in
                            // the beam profile menu
                            profileGalleryImage = ImageResources.CaeSelectBeamProfile;
                        }
                        image = profileGalleryImage;
                        prevProfileGalleryCommand = uiCommand;
                    }
                    else
                    {
                        name = selectedProfileCommand.Text;
                        image = selectedProfileCommand.Image;
                        prevProfileGalleryCommand = selectedProfileCommand;
                    }

                    // The size is read before the text and image change, so growth caused by the
                    // new label can be detected below.
                    Size oldSize = beamProfileGalleryItemContainer.Value.Size;

                    if (beamProfileGalleryItemContainer.Value.MinimumSize.IsEmpty)
                    {
                        // Store off the initial size, which should be the largest size we need.  This
                        // is used to ensure the ribbon bar doesn't "jump" around as profiles are
                        // selected/deselected.
                        beamProfileGalleryItemContainer.Value.MinimumSize = oldSize;
                    }

                    uiCommand.Text = name;
                    uiCommand.Image = image;

                    Size newSize = beamProfileGalleryItemContainer.Value.Size;
                    // Only growth triggers a relayout. A smaller label is held at the stored
                    // MinimumSize, so the ribbon keeps its width.
                    if (newSize.Width > oldSize.Width)
                    {
                        // Ensure the new larger size isn't lost, so that we don't so any size jumping later.
                        beamProfileGalleryItemContainer.Value.MinimumSize = beamProfileGalleryItemContainer.Value.Size;

                        caeBeamsRibbonBar.Value.RecalcLayout();

                        // Invoke PerformLayout on the parent control so that the RibbonBar gets centered correctly.
                        caeBeamsRibbonBar.Value.Parent.PerformLayout();
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Rebuilds the gallery popup each time it initializes. On the first call it creates the
        /// ItemPanel that hosts the profile buttons. Each call then refills the panel from the
        /// profiles in the active context and marks the selected one. It also sizes the panel,
        /// loads the standard profiles on their first use, and rebuilds the standard-library
        /// submenu.
        /// </summary>
        private void caeBeamProfileGalleryCommand_Initialize(object sender, EventArgs e)
        {
            while (true)
            {
                // The ItemPanel is created only once, while the container has no control; later
                // calls reuse it through the cast below.
                if (profileGalleryControlContainerItem.Value.ContainerControl == null)
                {
                    ItemPanel itemPanel = new ItemPanel();
                    itemPanel.AutoScroll = true;
                    itemPanel.Name = "beamProfileItemPanel";
                    itemPanel.LayoutOrientation = eOrientation.Vertical;
                    itemPanel.Dock = DockStyle.Fill;
                    // Set an initial size so that DotNetBar doesn't flip out about an item being set to width 0.
                    // This was seen in some circumstances where the gallery failed to show all possible profiles
                    // when opened the first time.
                    itemPanel.MinimumSize = new Size(150, 50);
                    itemPanel.Margin = new Padding(0, 0, 0, 0);
                    itemPanel.Padding = new Padding(0, 0, 0, 0);
                    profileGalleryControlContainerItem.Value.Control = itemPanel;

                    profileGalleryLabelItem.Value.Width = itemPanel.Width;
                }

                ItemPanel panel = profileGalleryControlContainerItem.Value.Control as ItemPanel;
                // The panel is cleared before the window and context checks, so with no window or
                // context the gallery opens empty instead of showing stale buttons.
                UICommandHelper.ClearItems(panel.Items);

                IInteractionWindow window = ActiveWindow;
                if (window == null)
                {
                    break;
                }

                IDesignContext context = GetActiveContext<IDesignContext>();
                if (context == null)
                {
                    break;
                }

                // The same selection-first rule as in the Update handler decides which button gets
                // highlighted.
                IPart selectedProfile = GetBeamProfileForSelection(context) ?? window.BeamProfileManager.CurrentProfile;
                // count goes up only for buttons that were added, so skipped parts leave no gap in
                // the index passed to MakeBeamProfileButton.
                int count = 0;
                ButtonItem selectedButtonItem = null;
                foreach (IPart part in BeamProfileManager.WalkBeamProfiles(context))
                {
                    UICommand uiCommand;
                    // MakeBeamProfileButton returns null when no command exists for a part, and
                    // that part is left out of the panel.
                    var item = MakeBeamProfileButton(window, part, count, out uiCommand);
                    if (item == null)
                    {
                        continue;
                    }
                    panel.Items.Add(item);
                    if (ReferenceEquals(selectedProfile, part))
                    {
                        selectedButtonItem = item;
                    }

                    ++count;
                }

                // Sorting reorders the items but keeps the same button objects, so
                // selectedButtonItem still refers to the one to scroll to.
                panel.Items.Sort();

                if (selectedButtonItem != null)
                {
                    // Make sure that the selected beam profile is visible.
                    InvokeHelper.BeginInvoke(new MethodInvoker(() =>
                   {
                       panel.EnsureVisible(selectedButtonItem);

                    }));
                }

                SetProfilePanelSize(panel);

                // Returns at once after the first successful load, so the standard profile buttons
                // are not rebuilt on every gallery opening.
                PopulateStandardProfiles();

                // The submenu is cleared and refilled on each call, so the AISC and Eurocode
                // entries appear once no matter how often the gallery initializes.
                ButtonItem popupButtonItem = UICommandHelper.GetSingleComponent(caeBeamStandardLibraryCommand) as ButtonItem;
                popupButtonItem.SubItems.Clear();

                var aiscButtonItem = new ButtonItem("AISCButtonItem");
                UICommandManager.Instance.SetUICommand(aiscButtonItem, caeBeamStandardLibraryAISCCommand);
                popupButtonItem.SubItems.Add(aiscButtonItem);

                var eurocodeButtonItem = new ButtonItem("EurocodeButtonItem");
                UICommandManager.Instance.SetUICommand(eurocodeButtonItem, caeBeamStandardLibraryEurocodeCommand);
                popupButtonItem.SubItems.Add(eurocodeButtonItem);


                break;
            }
        }

        /// <summary>
        /// Width is the larger of the panel's current width and the widest button plus 10. Height
        /// is capped at five rows. Example: seven buttons of height 22 with spacing 2 give a height
        /// of 5 × 24 = 120, and because the sixth button exceeds the cap the system scroll bar
        /// width is added. With no buttons the height becomes 0 and the width stays as it was.
        /// </summary>
        private void SetProfilePanelSize(ItemPanel itemPanel)
        {
            // Set the size of itemPanel so that it is wide enough for its buttons and tall enough
            // for at most maxRows of them.  The width of itemPanel will be used by
            // several popups.

            int minWidthForVerticalScroll = 10;
            int maxRows = 5;
            bool showVerticalScroll = false;
            int width = itemPanel.Width;
            int height = 0;
            int space = itemPanel.ItemSpacing;
            int count = 0;
            foreach (BaseItem item in itemPanel.Items)
            {
                item.RecalcSize();
                // Each button's size is recalculated first, so its width reflects its current text
                // and image.
                width = System.Math.Max(width, item.Size.Width + minWidthForVerticalScroll);

                if (count < maxRows)
                {
                    // The spacing is added after every counted row, including the last, so five
                    // rows of height 22 with spacing 2 come to 120, not 118.
                    height += item.Size.Height + space;
                }
                else
                {
                    // If we have more items than we want to display, the container would display a scroll bar.
                    // Included the size of that scroll bar in our calculations.
                    showVerticalScroll = true;
                }

                ++count;
            }

            if (showVerticalScroll)
            {
                width += SystemInformation.VerticalScrollBarWidth;
            }

            itemPanel.Width = width;
            itemPanel.Height = height;

            // The label above the panel is kept as wide as the panel so the two line up in the
            // popup.
            profileGalleryLabelItem.Value.Width = itemPanel.Width;
        }

        /// <summary>
        /// Builds one gallery button for a part. The window's BeamProfileManager must supply a
        /// command for the part, which also fills the out parameter; without one the method returns
        /// null and the caller leaves the part out. The button takes its text and image from that
        /// command through SetUICommand.
        /// </summary>
        private ButtonItem MakeBeamProfileButton(IInteractionWindow window, IPart part, int index, out UICommand command)
        {
            if (!window.BeamProfileManager.TryGetCommand(part,
                selectBeamProfileCommand_Execute, selectBeamProfileCommand_Update, out command))
            {
                return null;
            }

            var item = new TruncatedButtonItem();
            item.Style = eDotNetBarStyle.Office2007;
            item.ButtonStyle = eButtonStyle.ImageAndText;
            item.ImagePosition = eImagePosition.Left;
            item.Stretch = true;
            item.Name = command.CommandName + "ButtonItem";
            item.Tag = UICommandFormatAttributes.LargeImage;
            item.CanCustomize = false;
            item.MaxTextLength = 50;

            UICommandManager.Instance.SetUICommand(item, command);
            return item;
        }

        /// <summary>
        /// Maps every selected evaluation to a profile source. A beam gives its own SectionSource,
        /// and a segment gives the SectionSource of the beam that BeamReferenceHelper finds for it.
        /// A segment with no beam, and anything else, give null. The result is whatever
        /// TryGetCommonNonNullValue yields over those values, or null when that call returns false.
        /// </summary>
        private IPart GetBeamProfileForSelection(IDesignContext context)
        {
            IPart profile;
            if (CollectionHelper.TryGetCommonNonNullValue(context.Selection, delegate (IEvaluation eval)
            {
                IBeam beam = eval as IBeam;
                if (beam != null)
                {
                    return beam.SectionSource;
                }

                ISegment segment = eval as ISegment;
                if (segment != null)
                {
                    IBeam beamForSegment = BeamReferenceHelper.GetBeamForSegment(segment);

                    if (beamForSegment == null)
                    {
                        return null;
                    }

                    return beamForSegment.SectionSource;
                }

                return null;
            }, out profile))
            {
                return profile;
            }

            return null;
        }

        /// <summary>
        /// Handles a click on a profile button. A command whose Tag is not an IPart clears the
        /// window's current profile and applies nothing. Otherwise the part becomes the current
        /// profile, is applied to the selection, and every gallery popup is closed.
        /// </summary>
        private void selectBeamProfileCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand item = (UICommand)sender;

            IInteractionWindow window = ActiveWindow;

            while (window != null)
            {
                var newProfile = item.Tag as IPart;
                if (newProfile == null)
                {
                    // Clearing takes the early break, so the popup stays open in that case.
                    window.BeamProfileManager.CurrentProfile = null;
                    break;
                }

                window.BeamProfileManager.CurrentProfile = newProfile;
                ApplyBeamProfile(window.BeamProfileManager.CurrentProfile);
                

                if (caeBeamProfileGalleryCommand != null)
                {
                    foreach (IComponent component in caeBeamProfileGalleryCommand.Components)
                    {
                        ButtonItem buttonItem = component as ButtonItem;
                        if (buttonItem != null)
                        {
                            buttonItem.ClosePopup();
                        }
                    }
                }

                break;
            }
        }
        /// <summary>
        /// Builds beams from the active root context's selection points with the given profile.
        /// When CreateBeamsCommand.Create returns null nothing is executed, so the profile stays
        /// current without creating anything.
        /// </summary>
        private void ApplyBeamProfile(IPart beamProfile)
        {
            IRootContext context = ActiveRootContext;
            if (context != null)
            {
                CreateBeamsCommand cmd = CreateBeamsCommand.Create(context,
                    context.SelectionPoints, beamProfile);

                if (cmd != null)
                {
                    Session.Current.ExecuteCommand(cmd);
                }
            }
        }

        /// <summary>
        /// Checks a profile command when its Tag is the very same object as the resolved profile.
        /// The comparison is by reference, so an equal but distinct part stays unchecked.
        /// </summary>
        private void selectBeamProfileCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            IInteractionWindow window = ActiveWindow;
            while (window != null)
            {
                IDesignContext context = GetActiveContext<IDesignContext>();
                if (context == null)
                {
                    break;
                }

                IPart selectedProfile = GetBeamProfileForSelection(context) ?? window.BeamProfileManager.CurrentProfile;
                command.Checked = (ReferenceEquals(command.Tag, selectedProfile));
                break;
            }
        }

        /// <summary>
        /// Traces only while enableBeamProfileLogging is set. PopulateStandardProfiles clears that
        /// flag after its first run, so only the first load is traced.
        /// </summary>
        private void LogBeamProfileLibraryRead(string message)
        {
            if (enableBeamProfileLogging)
            {
                Trace.WriteLine("Loading standard beam profiles: " + message);
            }
        }

        /// <summary>
        /// Returns a shared empty list when the directory does not exist. Otherwise it lists the
        /// top-level files with the program's document extension and loads each one. Files that
        /// fail to load or are not beam profiles give null and are skipped, so they never appear in
        /// the result.
        /// </summary>
        private IList<BeamProfileInfo> FindStandardBeamProfiles(string dir)
        {
            while (true)
            {
                if (!Directory.Exists(dir))
                {
                    return EmptyList<BeamProfileInfo>.Default;
                }

                LogBeamProfileLibraryRead(string.Format("  Looking in directory '{0}'", dir));

                LazyList<BeamProfileInfo> profiles = new LazyList<BeamProfileInfo>();
                var search = new SearchScope(dir, "*" + FileName.OblaLioFileExtension,
                    SearchOption.TopDirectoryOnly);
                DirectoryInfo dirInfo = new DirectoryInfo(search.SearchFolder);
                foreach (FileInfo info in dirInfo.GetFiles(search.SearchPattern,
                    search.SearchOption))
                {
                    BeamProfileInfo beamProfileInfo = LoadBeamProfileInfo(info.FullName);

                    if (beamProfileInfo != null)
                    {
                        profiles.Add(beamProfileInfo);
                    }
                }

                return profiles.List;
            }
        }

        /// <summary>
        /// Opens the package read-only and hands it to the package overload. A null or empty path
        /// gives null. Any exception is reported to the status queue with the file name and written
        /// to the trace, and the method returns null, so one bad file does not stop the directory
        /// scan.
        /// </summary>
        private BeamProfileInfo LoadBeamProfileInfo(string filePath)
        {
            while (true)
            {
                if (string.IsNullOrEmpty(filePath))
                {
                    return null;
                }

                LogBeamProfileLibraryRead(string.Format("    Loading profile info from file: '{0}'", filePath));

                try
                {
                    using (IDocPackage package = FilePackageDatabase.Instance.OpenPackage(filePath, FileMode.Open, FileAccess.Read))
                    {
                        // If OpenPackage gives null, control falls through to the break and the
                        // method returns null.
                        if (package != null)
                        {
                            return LoadBeamProfileInfo(package);
                        }
                    }

                }
                catch (Exception e)
                {
                    string fileName = System.IO.Path.GetFileName(filePath);
                    string errorMessage = string.Format(Resources.ErrorReadingBeamProfile, fileName, e.Message);
                    Session.Current.StatusQueue.ReportStatus(errorMessage, StatusMessageType.Error);
                    LogBeamProfileLibraryRead(string.Format(string.Format("    An error occurred while loading: '{0}'", filePath)));
                    Trace.WriteLine(Debug.FormatExceptionDebugOutput(e, string.Empty));
                }

                break;
            }

            return null;
        }
        /// <summary>
        /// Reads the profile name, resource key and image path from the package's ProfileProperties
        /// part. A package without that part is not treated as a profile. Each storage in the part
        /// is read in turn, and a property found in a later storage overwrites the value from an
        /// earlier one.
        /// </summary>
        private BeamProfileInfo LoadBeamProfileInfo(IDocPackage package)
        {
            while (true)
            {
                if (package == null)
                {
                    return null;
                }

                string profileName = string.Empty;
                string resourceString = string.Empty;
                Image image = null;

                using (IDocPackagePart part = package.GetPart(DocPackagePartId.ProfileProperties))
                {
                    if (part == null)
                    {
                        // It's not a beam profile.
                        return null;
                    }

                    foreach (DocPackageStorage storage in part.Storages)
                    {
                        // Use the XmlSerializer directly instead of 'storage.GetContent' as that method returns a COM pointer and
                        // there is concern that outside of native code it won't resolve properly under .NET Core 3.1.0
                        CustomDocumentProperties customProperties;
                        using (var stream = storage.Open(FileMode.Open, FileAccess.Read))
                        {
                            customProperties = new XmlSerializer<CustomDocumentProperties>().Deserialize(stream);
                            stream.Close();
                        }

                        // The property names are matched exactly and case-sensitively; a missing
                        // property leaves the matching variable at its empty default.
                        CustomDocumentProperty nameProp = customProperties.Properties.Find(prop => prop.Name == "BeamProfileName");
                        if (nameProp != null)
                        {
                            profileName = nameProp.StringValue();
                        }

                        CustomDocumentProperty resourceProp = customProperties.Properties.Find(prop => prop.Name == "BeamProfileResourceKey");
                        if (resourceProp != null)
                        {
                            resourceString = resourceProp.StringValue();
                        }

                        CustomDocumentProperty imageProp =
                            customProperties.Properties.Find(prop => prop.Name == "BeamProfileImage");
                        if (imageProp != null)
                        {
                            string imagePath = imageProp.StringValue();
                            if (!string.IsNullOrEmpty(imagePath))
                            {
                                // The image path is resolved against the package's own folder. If
                                // that file does not exist the image stays null and the default
                                // unknown-profile image is used below.
                                string directoryName = System.IO.Path.GetDirectoryName(package.Path);
                                string fullFilePath = System.IO.Path.Combine(directoryName, imagePath);
                                if (File.Exists(fullFilePath))
                                {
                                    image = Image.FromFile(fullFilePath);
                                }
                            }
                        }
                    }
                }

                // Determine the name to show in the UI.
                string internalName = System.IO.Path.GetFileNameWithoutExtension(package.Path);
                string name = string.Empty;
                if (!string.IsNullOrEmpty(resourceString))
                {
                    // In all likelihood, profileName is the same as this string, but could someone
                    // else check profiles into the star trek standard profile directory?  If so,
                    // we'd rather use a name internal than what is in that file.
                    name = Resources.ResourceManager.GetString(resourceString, Resources.Culture);
                }

                if (string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(profileName))
                {
                    name = profileName;
                }

                if (string.IsNullOrEmpty(name))
                {
                    name = internalName;
                }

                return new BeamProfileInfo
                {
                    Name = name,
                    Image = image == null ? ImageResources.UnknownBeamProfile : image,
                    Filename = package.Path,
                    InternalName = internalName
                };
            }
        }

        /// <summary>
        /// Scans the Standard subfolder of every folder on the beam profile search path and fills
        /// two button containers. The first half of the profiles, index below Count / 2, goes into
        /// the bottom container and the rest into the top one. With five profiles, half is 2:
        /// indices 0 and 1 go to the bottom and 2 to 4 to the top. A single profile goes to the
        /// top, and none leaves both containers empty.
        /// </summary>
        private void PopulateStandardProfiles()
        {
            while (true)
            {
                if (standardBeamsInitialized)
                {
                    return;
                }

                LogBeamProfileLibraryRead("Loading standard profiles");

                List<BeamProfileInfo> profiles = new List<BeamProfileInfo>();
                foreach (string folder in LoadDocumentWorker.BeamProfileSearchPath)
                {
                    string path = Path.Combine(folder, "Standard");
                    profiles.AddRange(FindStandardBeamProfiles(path));
                }

                LogBeamProfileLibraryRead("  Adding buttons");

                // Both containers are cleared before filling, so the buttons are never duplicated.
                standardProfilesTopItemContainer.Value.SubItems.Clear();
                standardProfilesBottomItemContainer.Value.SubItems.Clear();

                int half = profiles.Count / 2;
                int index = 0;
                foreach (BeamProfileInfo info in profiles)
                {
                    ItemContainer container = index >= half ? standardProfilesTopItemContainer.Value : standardProfilesBottomItemContainer.Value;
                    LogBeamProfileLibraryRead(string.Format("    Adding button '{0}'", info.Name));
                    AddStandardProfileItem(container, info);
                    ++index;
                }

                standardProfilesTopItemContainer.Value.RecalcSize();
                standardProfilesBottomItemContainer.Value.RecalcSize();
                standardProfilesItemContainer.Value.RecalcSize();

                // Logging is switched off after this first load, and the flag set next makes later
                // calls return before any scan.
                enableBeamProfileLogging = false;

                standardBeamsInitialized = true;
                break;
            }
        }

        /// <summary>
        /// Reuses an existing UICommand when one is already registered under "StandardBeamProfile_"
        /// plus the internal name. Only a newly created command gets its text, image, hint and
        /// handlers. A fresh ButtonItem is still built on every call and bound to that command. The
        /// command's Tag holds the BeamProfileInfo that the Execute handler reads back.
        /// </summary>
        private void AddStandardProfileItem(ItemContainer containerItem, BeamProfileInfo info)
        {
            while (true)
            {
                string internalName = info.InternalName;
                string commandName = string.Format("StandardBeamProfile_{0}", internalName);
                UICommand command = UICommandManager.Instance.GetUICommand(commandName);
                if (command == null)
                {
                    command = new UICommand();
                    command.CommandName = commandName;
                    command.Text = info.Name;
                    command.Image = info.Image;
                    command.Tag = info;
                    command.Hint = string.Format(Resources.InsertBeamProfileTooltip, info.Name);

                    command.Execute += standardProfileCommand_Execute;
                    command.Update += standardProfileCommand_Update;
                }

                var item = new ButtonItem();
                item.Style = eDotNetBarStyle.Office2007;
                item.ButtonStyle = eButtonStyle.Default;
                item.ImagePosition = eImagePosition.Left;
                item.Name = "standardBeamProfile" + internalName + "ButtonItem";
                item.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
                item.CanCustomize = false;

                UICommandManager.Instance.SetUICommand(item, command);
                containerItem.SubItems.Add(item);
                break;
            }
        }

        /// <summary>
        /// Inserts the standard profile stored in the command's Tag. It does nothing when there is
        /// no active window or when the Tag is not a BeamProfileInfo.
        /// </summary>
        private void standardProfileCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;

            IInteractionWindow window = ActiveWindow;
            if (window == null)
            {
                return;
            }

            BeamProfileInfo info = command.Tag as BeamProfileInfo;
            if (info == null)
            {
                return;
            }
            // Passes false for the journal flag on this click path.
            InsertBeamProfile(window, info, false);
        }

        /// <summary>
        /// Executes an InsertBeamProfileCommand built from the profile's file path and display
        /// name, through the session so it runs like every other command here.
        /// </summary>
        private void InsertBeamProfile(IInteractionWindow window, BeamProfileInfo info, bool journal)
        {
            InsertBeamProfileCommand beamProfileCommand = new InsertBeamProfileCommand(ActiveWindow, info.Filename, info.Name, journal);
            Session.Current.ExecuteCommand(beamProfileCommand);
        }

        private void standardProfileCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switches the active window to a new AlignMeshTool, labelled with the command text.
        /// </summary>
        private void meshAlignCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new AlignMeshTool(ActiveWindow),
                uiCommand.Text);
        }

        /// <summary>
        /// Enabled only when the update info reports meshes, and checked while an AlignMeshTool is
        /// the active tool.
        /// </summary>
        private void meshAlignCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            uiCommand.Enabled = this.UpdateInfo.HasMeshes;
            uiCommand.Checked = ActiveTool is AlignMeshTool;
        }

        private void orientBodyToWorldOriginCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new OrientBodyToWorldOriginTool(ActiveWindow), uiCommand.Text);
        }

        /// <summary>
        /// Enabled only when there is geometry and the active sheet is not a drawing sheet, and
        /// checked while an OrientBodyToWorldOriginTool is active.
        /// </summary>
        private void orientBodyToWorldOriginCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            uiCommand.Enabled = !this.UpdateInfo.IsGeometryEmpty && !UpdateInfo.IsADrawingSheet;
            uiCommand.Checked = ActiveTool is OrientBodyToWorldOriginTool;
        }

        /// <summary>
        /// Switches the active window to a new WorkpieceCreationTool, labelled with the command
        /// text, in the same way as the other tool commands.
        /// </summary>
        private void workpieceCreationCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new WorkpieceCreationTool(ActiveWindow), uiCommand.Text);
        }
    }
}
