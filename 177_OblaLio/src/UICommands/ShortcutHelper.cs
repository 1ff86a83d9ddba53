using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Linq;

using DevComponents.DotNetBar;

namespace OblaLio.UICommands
{
    /// <summary>
    /// Builds the command tree used for shortcut lists and search, and holds the single-key
    /// (mnemonic) and key-combination tables that map keys to command names.
    /// </summary>
    public static class ShortcutHelper
    {


        #region Nested classes

        private class RibbonInfo
        {
            public string Tab { get; set; }
            public string Group { get; set; }
        }

        private class PopularCommandItem
        {
            public string CommandName { get; set; }

            /// <summary>
            /// Optional prefix
            /// </summary>
            public string Prefix { get; set; }

            /// <summary>
            /// If true, the Prefix is also a Command name that needs to be resolved. This is used for commands that are hidden from view
            /// so their true name isn't found.
            /// </summary>
            public bool PrefixIsCommandName { get; set; }


            internal PopularCommandItem(string commandName, string prefix, bool prefixIsCommmandName = false)
            {
                CommandName = commandName;
                Prefix = prefix;
                PrefixIsCommandName = prefixIsCommmandName;
            }

        }

        #endregion

        private static CommandTree commandTree = new CommandTree();

        private const string ShortcutsFileName = @"OblaLio\CustomShortcuts.xml";
        private const string DiscoShortcutsFileName = @"Melmedex_Inc\Discovery\CustomShortcuts.xml";



        /// <summary>
        /// Case-insensitive regular expressions matched against full command names (with any
        /// prefix, as "Prefix/CommandName"); a match keeps the command out of the tree unless it
        /// appears in exceptionCommandList.
        /// </summary>
        private static readonly string[] ignoredCommandList = {
                "Mru[0-9]+", "^Color/.*", "Asv[0-9]+", "HyperShotRender", "HyperShotCameraPerspective", "HyperShotCameraOrthographic", "Shared face Color/ColorCustom", "Shared Edge Display/ColorCustom"
        };



        /// <summary>
        /// Exact, case-sensitive names that are kept even when a pattern in ignoredCommandList
        /// matches them, e.g. "Color/RandomizeColors" despite "^Color/.*".
        /// </summary>
        private static readonly string[] exceptionCommandList = { "Color/RandomizeColors" };

        /// <summary>
        /// Order here does not matter, because PopularCommandArray sorts the result by full name.
        /// Names that no longer resolve to a UICommand are skipped without error.
        /// </summary>
        private static readonly List<PopularCommandItem> popularCommands = new List<PopularCommandItem>()
        {
            new PopularCommandItem("PullTool",null),
            new PopularCommandItem("ToolGuidePullSelect","PullTool",true),
            new PopularCommandItem("ToolGuidePullDirection","PullTool",true),
            new PopularCommandItem("ToolGuideRotate","PullTool",true),
            new PopularCommandItem("ToolGuidePullDraft","PullTool",true),
            new PopularCommandItem("ToolGuideSweep","PullTool",true),
            new PopularCommandItem("ScaleBody","PullTool",true),
            new PopularCommandItem("ToolGuideUpTo","PullTool",true),
            new PopularCommandItem("ToolGuideCompleteLoft","PullTool",true),

            new PopularCommandItem("OpenComponent", Properties.Resources.ShortcutPathContextMenu),
            new PopularCommandItem("MakeActive", Properties.Resources.ShortcutPathContextMenu),
            new PopularCommandItem("Hide", Properties.Resources.ShortcutPathContextMenu),
            new PopularCommandItem("PlaceInComponent", Properties.Resources.ShortcutPathContextMenu),
            new PopularCommandItem("NewComponentNode", Properties.Resources.ShortcutPathContextMenu),
            new PopularCommandItem("CreateRulerDimension", Properties.Resources.ShortcutPathMiniToolbar),

            new PopularCommandItem("LocateInTree", Properties.Resources.ShortcutPathContextMenu),

            new PopularCommandItem("Transform",null),
            new PopularCommandItem("ToolGuideDirection","Transform",true),
            new PopularCommandItem("ToolGuideAnchor","Transform",true),
            new PopularCommandItem("ToolGuideAlongTrajectory","Transform",true),
            new PopularCommandItem("ToolGuideRadialMove","Transform",true),
            new PopularCommandItem("ToolGuideTransformSelect","Transform",true),
            new PopularCommandItem("ToolGuideSelectComponent","Transform",true),
            new PopularCommandItem("ToolGuideMoveDraft","Transform",true),
            new PopularCommandItem("ToolGuideUpTo","Transform",true),
            new PopularCommandItem("ToolGuideOrientTo","Transform",true),

            new PopularCommandItem("IntersectTool",null),
            new PopularCommandItem("FillToolTangentExtension","Fill",true),

            new PopularCommandItem("Orient",null),

            new PopularCommandItem("SplitBodyTool",null),

            new PopularCommandItem("StyleOpaque",null),
            new PopularCommandItem("StyleTransparent",null),
            new PopularCommandItem("AnnotationPlaneDimension",null),
            new PopularCommandItem("MeasureTool",null),

            new PopularCommandItem("CaeStitch",null),
            new PopularCommandItem("CheckGeometry",null),

            new PopularCommandItem("CaeRemoveFillets",null),

            new PopularCommandItem("HideFace",Properties.Resources.ShortcutPathContextMenu),
            new PopularCommandItem("HideOtherFaces",Properties.Resources.ShortcutPathContextMenu),
            new PopularCommandItem("InverseFaceVisibility",Properties.Resources.ShortcutPathContextMenu),
            new PopularCommandItem("ShowAllFaces",Properties.Resources.ShortcutPathContextMenu),
            new PopularCommandItem("InvertVisibility",Properties.Resources.ShortcutPathContextMenu)
        };

        private static bool initialized = false;
        private static string shortcutsFile = string.Empty;

        //Dictionaries used for checking modifier keys combinations/Mnemonic keys
        static Dictionary<Keys, bool> keyMap = null;
        public static Dictionary<Keys, bool> KeyMap
        {
            get { return keyMap; }
        }

        //Keyboard dictionary that combines all of default mnemonic commands with custom user shortcut assignments
        static Dictionary<char, string> mnemonicDict = null;
        public static Dictionary<char, string> MnemonicDict
        {
            get { return mnemonicDict; }
        }

        //Keyboard dictionary that combines all of default Modifier key shortcuts with custom user shortcut assignments
        static Dictionary<System.Windows.Forms.Keys, string> shortcutDict = null;
        public static Dictionary<System.Windows.Forms.Keys, string> ShortcutDict
        {
            get { return shortcutDict; }
        }

        private static KeysConverter keysConverter = new KeysConverter();

        static ShortcutHelper()
        {
            // Keys checked for key presses (true) or ignored (false)
            keyMap = new Dictionary<Keys, bool>();
            // Every range is inclusive and goes through Dictionary.Add, so two ranges that
            // overlap, or a single key added twice, throw in the static constructor and make the
            // whole class unusable.
            SetValidKeys(Keys.D0, Keys.D9, true);
            SetValidKeys(Keys.A, Keys.Z, true);
            SetValidKeys(Keys.NumPad0, Keys.NumPad9, true);
            SetValidKeys(Keys.Multiply, Keys.Divide, true);
            SetValidKeys(Keys.F1, Keys.F24, false);
            SetValidKeys(Keys.OemSemicolon, Keys.OemBackslash, true);
            SetValidKeys(Keys.Prior, Keys.Down, false);
            keyMap.Add(Keys.Return, false);
            keyMap.Add(Keys.Delete, false);
            keyMap.Add(Keys.Tab, false);
            keyMap.Add(Keys.Escape, true);

            // The file lives under the per-user local application data folder, and the product
            // flavour picks the subfolder. The folder is not created here, so SaveShortcuts fails
            // if it does not exist.
            shortcutsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                ApplicationHelper.Instance.IsDisco ? DiscoShortcutsFileName : ShortcutsFileName);
        }

        /// <summary>
        /// Builds the tree only once unless forceInitialization is set. A forced rebuild also
        /// clears commandArray and popularCommandArray, so they are rebuilt from the new tree.
        /// </summary>
        public static void Initialize(RibbonControl ribbon, bool forceInitialization = false)
        {
            if (initialized && !forceInitialization)
            {
                return;
            }

            CreateCommandTree(ribbon);
            commandArray = null;
            popularCommandArray = null;

            initialized = true;
        }

        /// <summary>
        /// Expands all of the UICommands in the UICommandManager.
        /// </summary>
        private static void CreateCommandTree(RibbonControl ribbon)
        {
            // Replaced rather than cleared, so a rebuild starts from an empty tree.
            commandTree = new CommandTree();

            foreach (BaseItem baseItem in ribbon.Items)
            {
                if (baseItem is RibbonTabItem)
                {
                    RibbonTabItem tabItem = baseItem as RibbonTabItem;
                    UICommand tabCommand = UICommandManager.Instance.GetUICommand(tabItem);
                    // The tab group is added before the null-Panel check, so a tab with no panel
                    // still shows up as an empty group.
                    CommandGroupItem tabGroup = commandTree.Root.AddGroup(tabCommand.CommandName, tabCommand.Text);

                    if (tabItem.Panel == null)
                    {
                        continue;
                    }

                    foreach (System.Windows.Forms.Control control in tabItem.Panel.Controls)
                    {
                        if (control is RibbonBar)
                        {
                            RibbonBar ribbonBar = control as RibbonBar;
                            UICommand ribbonBarCommand = UICommandManager.Instance.GetUICommand(ribbonBar);
                            string groupName; // Should be unique for identifiying customizations.
                            string groupText;
                            // Ribbon bars with icons can't have a name for identification. Their handles
                            // are unique per instance, so use that. They do have a text so we still display those.
                            if (string.IsNullOrEmpty(ribbonBarCommand.CommandName))
                            {
                                groupText = control.Text;
                                // A handle is only unique while the window exists, so a group
                                // named this way can differ from one session to the next. Reading
                                // Handle also forces the control's window to be created.
                                groupName = control.Handle.ToString();
                            }
                            else
                            {
                                groupText = ribbonBarCommand.Text;
                                groupName = ribbonBarCommand.CommandName;
                            }

                            CommandGroupItem ribbonBarGroup = tabGroup.AddGroup(groupName, groupText);
                            foreach (BaseItem barItem in ribbonBar.Items)
                            {
                                GetUICommands(ribbonBarGroup, barItem, null);
                            }
                        }
                    }
                }
                else if (baseItem is ApplicationButton)
                {
                    ApplicationButton appButton = baseItem as ApplicationButton;
                    UICommand appCommand = UICommandManager.Instance.GetUICommand(baseItem);
                    CommandGroupItem appGroup = commandTree.Root.AddGroup(appButton.Id.ToString(), appButton.Text);
                    // The application menu is walked by GetAppUICommands, which nests gallery
                    // groups, instead of GetUICommands, which prefixes commands.
                    GetAppUICommands(appGroup, baseItem);
                }
                else if (baseItem is ButtonItem)
                {
                    UICommand uiCmd = UICommandManager.Instance.GetUICommand(baseItem);
                    if (!UICommandHelper.IsNullOrEmpty(uiCmd))
                    {
                        // A top-level button that has sub-items turns into a group and is not
                        // added as a command itself.
                        if (baseItem.SubItems.Count > 0)
                        {
                            CommandGroupItem baseItemGroup = commandTree.Root.AddGroup(uiCmd.CommandName, uiCmd.Text);
                            foreach (BaseItem item in baseItem.SubItems)
                            {
                                GetUICommands(baseItemGroup, item, null);
                            }
                        }
                        else
                        {
                            commandTree.Root.AddCommand(uiCmd);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For debugging.. walks the command tree hierarchy recursively
        /// </summary>
        /// <param name="baseItem"></param>
        /// <param name="level"></param>
        private static void DumpCommandTree(CommandGroupItem baseItem, int level)
        {
            string tab = new string(' ', 4 * level);

            foreach (CommandTreeItem item in baseItem.Children)
            {
                if (item is CommandGroupItem)
                {
                    // The strings built in this method are never written anywhere, so the walk has
                    // no visible effect.
                    string groupName = (null != item.Name) ? string.Format("Group: {0}", item.Name) : string.Empty;
                    DumpCommandTree(item as CommandGroupItem, level + 1);
                }
                else if (item is CommandItem)
                {
                    string commandItem = "<" + item.Name + "> (" + item.Id + ")";
                }
            }
        }

        /// <summary>
        /// Helper function to recursively generate the UICommand tree for a given item.
        /// </summary>
        /// <param name="groupItem">Command tree group to add the commands to</param>
        /// <param name="item">Present item to search the commands from</param>
        /// <param name="prefix">Command prefix provided by the ctrl key splits</param>
        private static void GetUICommands(CommandGroupItem groupItem, BaseItem item, string prefix)
        {
            UICommand uiCommand = UICommandManager.Instance.GetUICommand(item);
            bool addUICommand = ((item is ButtonItem) || (item is CheckBoxItem)) && (!UICommandHelper.IsNullOrEmpty(uiCommand));
            bool isHandledByCtrl = false;

            // The first auto-expanding button met with no prefix becomes the prefix for everything
            // beneath it. The button itself is not added, and deeper auto-expanding buttons keep
            // the outer prefix.
            if (string.IsNullOrEmpty(prefix) && (item is ButtonItem) && (item as ButtonItem).AutoExpandOnClick && addUICommand)
            {
                // Ctrl usage... add this button as a group and prefix the following commands
                prefix = CommandTreeItem.Clean(uiCommand.Text);
                isHandledByCtrl = true;
            }

            if (addUICommand)
            {
                string fullCommandName = string.IsNullOrEmpty(prefix) ? uiCommand.CommandName : string.Format("{0}/{1}",
                    prefix, uiCommand.CommandName);
                // Commands with empty text are dropped. The ignore check uses the prefixed name,
                // which is how patterns such as "^Color/.*" match.
                if (!string.IsNullOrEmpty(uiCommand.Text) && !isHandledByCtrl && !IsIgnoredCommand(fullCommandName))
                {
                    groupItem.AddCommand(uiCommand, prefix);
                }
            }

            foreach (BaseItem subItem in item.SubItems)
            {
                GetUICommands(groupItem, subItem, prefix);
            }

            // prefix is a by-value parameter, so this reset has no effect on the caller or on the
            // recursion that has already run.
            if (!string.IsNullOrEmpty(prefix))
            {
                prefix = null; // New group, reset the prefix once that group it used
            }
        }

        /// <summary>
        /// Sets Specified Keys in the Keymap to true or false to indicate which keys to check in modifier key presses
        /// </summary>
        /// <param name="firstKey">First key in the inclusive range to disable/enable</param>
        /// <param name="lastKey">Last key in the inclusive range to disable/enable</param>
        /// <param name="keyPress">Enable/disable key press event checking</param>
        private static void SetValidKeys(Keys firstKey, Keys lastKey, bool keyPress)
        {
            for (int i = (int)firstKey; i <= (int)lastKey; i++)
                keyMap.Add((Keys)i, keyPress);
        }

        /// <summary>
        /// Clear & Fill the mnemonic & shortcut dictionaries with a list of existing commands with their assigned mnemonics
        /// </summary>
        public static void InitializeCommandDictionaries()
        {
            // char.MinValue means no mnemonic. Add throws if two commands share one mnemonic.
            var mnemonicCommands = UICommandManager.Instance.UICommands.Where(command => command.ShortcutMnemonic != char.MinValue);
            mnemonicDict = new Dictionary<char, string>();
            foreach (UICommand command in mnemonicCommands)
            {
                mnemonicDict.Add(command.ShortcutMnemonic, command.CommandName);
            }

            var shortcutCommands = UICommandManager.Instance.UICommands.Where(command => command.Shortcuts.Count > 0);
            shortcutDict = new Dictionary<Keys, string>();
            foreach (UICommand command in shortcutCommands)
            {
                foreach (Keys key in command.Shortcuts)
                {
                    // Uses the indexer, so when two commands claim the same keys, the command that
                    // comes later in UICommands wins without an error.
                    shortcutDict[key] = command.CommandName;
                }
            }
        }

        /// <summary>
        /// Add in the custom commands (from shortcut collection) to the respective mnemonic or modifier-key shortcut dictionaries
        /// </summary>
        /// <param name="shortcuts"></param>
        public static void AddCustomShortcutsToCommandDictionaries(ShortcutList shortcuts)
        {
            // Custom entries replace the defaults key by key. Running the remove-then-add step on
            // each entry means a duplicate key later in the list wins instead of throwing. Both
            // dictionaries must already be built by InitializeCommandDictionaries, or this throws
            // on null.
            foreach (Shortcut sc in shortcuts)
            {
                string existingCommandName = string.Empty;
                if (sc.IsMnemonic)
                {
                    if (mnemonicDict.TryGetValue(sc.MnemonicChar, out existingCommandName))
                    {
                        mnemonicDict.Remove(sc.MnemonicChar);
                    }
                    mnemonicDict.Add(sc.MnemonicChar, sc.CommandName);
                }
                else
                {
                    if (shortcutDict.TryGetValue(sc.Keys, out existingCommandName))
                    {
                        shortcutDict.Remove(sc.Keys);
                    }
                    shortcutDict.Add(sc.Keys, sc.CommandName);
                }
            }

        }

        /// <summary>
        /// Lookup a command in the ShortcutDict by it's command name, search by Value (commandName)
        /// </summary>
        /// <param name="commandName">Value to search for in the ShortcutDict</param>
        /// <param name="keyString">KeyString overload value to display</param>
        /// <returns>T/F if found or not</returns>
        public static bool SearchShortcuts(string commandName, out string keyString)
        {
            // Linear search by value; when one command has several key combinations, the first one
            // the dictionary enumerates is returned.
            foreach (KeyValuePair<System.Windows.Forms.Keys, string> kvPair in shortcutDict)
            {
                if (kvPair.Value == commandName)
                {
                    keyString = keysConverter.ConvertToString(kvPair.Key);
                    return true;
                }
            }
            keyString = string.Empty;
            return false;
        }

        /// <summary>
        /// Lookup a command in the MnemonicDict by it's command name, search by Value (commandName)
        /// </summary>
        /// <param name="commandName">Value to search for in the MnemonicDict</param>
        /// <param name="keyString">KeyString overload value to display</param>
        /// <returns></returns>
        public static bool SearchMnemonics(string commandName, out string keyString)
        {
            foreach (KeyValuePair<char, string> kvPair in mnemonicDict)
            {
                if (kvPair.Value == commandName)
                {
                    keyString = kvPair.Key.ToString();
                    return true;
                }
            }
            keyString = string.Empty;
            return false;
        }

        /// <summary>
        /// Helper function to reset any possibly assigned command by shortcut
        /// </summary>
        /// <param name="shortcut"></param>
        public static void DeleteShortcut(Shortcut shortcut)
        {
            // Restores both the shortcut's own command and any command that originally owned the
            // key, so neither keeps a stale binding.
            UICommandManager.Instance.RestoreShortcuts(shortcut.CommandName);
            UICommand originalSCCommand = UICommandManager.Instance.GetOriginalShortcutCommand(shortcut);
            if (originalSCCommand != null)
            {
                UICommandManager.Instance.RestoreShortcuts(originalSCCommand.CommandName);
            }
        }

        /// <summary>
        /// Triggers UI command overwites when a shortcut is setup or overwritten
        /// </summary>
        /// <param name="shortcut">Shortcut to add</param>
        public static void UpdateShortcut(Shortcut shortcut, bool initializeDictionaries = true)
        {
            // Pass false only when the dictionaries already reflect the current commands, for
            // example when applying several shortcuts in a row. Otherwise the conflict check runs
            // against stale data.
            if (initializeDictionaries)
            {
                InitializeCommandDictionaries();
            }

            // 0-9, A-Z, F1 to F12
            if (shortcut.IsMnemonic)
            {
                string existingCommandName;
                // Check to see if dictionary already contains the mnemonic key char
                if (mnemonicDict.TryGetValue(shortcut.MnemonicChar, out existingCommandName))
                {
                    if (existingCommandName == shortcut.CommandName)
                    {
                        // Commands Match, return, there is nothing more to do
                        return;
                    }

                    // Remove the old mnemonic first!
                    if (!string.IsNullOrEmpty(existingCommandName))
                    {
                        // Clears every shortcut and mnemonic of the previous owner, not only the
                        // conflicting key.
                        UICommandManager.Instance.RemoveAllShortcuts(existingCommandName);
                    }
                }

                // Create a new mnemonic bound to the new command
                UICommandManager.Instance.ChangeCommandMnemonic(shortcut.CommandName, shortcut.MnemonicChar);
            }
            else if (shortcut.Keys != Keys.None)
            {
                string existingCommandName;
                if (shortcutDict.TryGetValue(shortcut.Keys, out existingCommandName))
                {
                    if (existingCommandName == shortcut.CommandName)
                    {
                        // Commands Match, return, there is nothing more to do
                        return;
                    }

                    // Remove the old shortcut first!
                    if (!string.IsNullOrEmpty(existingCommandName))
                    {
                        UICommandManager.Instance.RemoveAllShortcuts(existingCommandName);
                    }
                }

                // Create a new shortcut bound to the new command
                UICommandManager.Instance.ChangeCommandShortcut(shortcut.CommandName, shortcut.Keys);
            }
        }

        /// <summary>
        /// Serialize the shortcut data structures out to an XML file
        /// </summary>
        /// <param name="shortcuts"></param>
        public static void SaveShortcuts(Shortcuts shortcuts)
        {
            XmlSerializer shortcutsSerializer = new XmlSerializer(typeof(Shortcuts));

            // FileMode.Create truncates an existing file, so a serialization failure partway
            // through leaves a partial file behind.
            using (Stream writer = new FileStream(shortcutsFile, FileMode.Create))
            {
                shortcutsSerializer.Serialize(writer, shortcuts);
            }
        }

        /// <summary>
        /// Deserialize the custom shortcut xml file into the shortcut data structures
        /// </summary>
        /// <returns>custom keyboard settings</returns>
        public static Shortcuts LoadShortcuts()
        {
            Shortcuts userShortcuts;
            // No shortcuts file exists to load, return a blank set automatically
            FileInfo shortcutLocation = new FileInfo(shortcutsFile);
            // A missing file counts as "no customizations". A corrupt file is not caught and
            // throws from Deserialize.
            if (!shortcutLocation.Exists)
            {
                return new Shortcuts();
            }

            XmlSerializer shortcutsSerializer = new XmlSerializer(typeof(Shortcuts));

            using (Stream reader = new FileStream(shortcutsFile, FileMode.Open))
            {
                userShortcuts = (Shortcuts)shortcutsSerializer.Deserialize(reader);
            }

            return userShortcuts;
        }

        /// <summary>
        /// Filter out unwanted commands before generating the command tree lists
        /// </summary>
        /// <param name="commandName">Command name to analyze for ignores</param>
        /// <returns>True if item's command name is in the list of ignored commands</returns>
        private static bool IsIgnoredCommand(string commandName)
        {
            // Returns true only when no exception name matches exactly and at least one ignore
            // pattern matches.
            return !exceptionCommandList.Any(cmd => cmd == commandName) &&
                ignoredCommandList.Any(regex => Regex.IsMatch(commandName, regex, RegexOptions.IgnoreCase));
        }

        private static CommandItem[] commandArray = null;

        public static CommandItem[] CommandArray
        {
            get
            {
                // Built lazily once and cached. It is rebuilt after the tree is recreated, but not
                // when updaters change state.
                if (commandArray == null)
                {
                    commandArray =
                    FilterOutDisabledCommands(commandTree.CommandItemArray)
                    .OrderBy(command => command.FullName)
                    .ToArray();
                }
                return commandArray;
            }
        }

        private static IEnumerable<CommandItem> FilterOutDisabledCommands(IEnumerable<CommandItem> commandItems)
        {
            var commands = new List<CommandItem>();
            //
            // Filter out any commands held by an active embedded command updater.
            //
            var updaters = UICommandManager.Instance.Updaters.ToList();
            foreach (var item in commandItems)
            {
                bool isAvailable = false;
                var commandTreeItem = (CommandTreeItem)item;
                // Walks up from the command through its parent groups. The command is hidden if
                // any ancestor is held by an active embedded-command updater.
                do
                {
                    foreach (UICommandUpdater updater in updaters)
                    {
                        // Matches on the updater's full type name string, so a derived or renamed
                        // type is not recognized.
                        var commmandUpdater = updater.GetType().ToString() == "OblaLio.EmbeddedCommandUpdater" ? updater as UICommandSetUpdater : null;
                        if (commmandUpdater != null && commmandUpdater.IsActive &&
                                commmandUpdater.ContainsCommand(commandTreeItem.Id))
                        {
                            isAvailable = true;
                            break;
                        }
                    }
                    commandTreeItem = commandTreeItem.Parent;
                } while (!isAvailable && commandTreeItem != null);
                if (!isAvailable)
                {
                    commands.Add(item);
                }
            }
            return commands;
        }

        private static CommandItem[] popularCommandArray = null;

        public static CommandItem[] PopularCommandArray
        {
            get
            {
                // Cached after the first build; it depends on CommandArray and so inherits its
                // caching.
                if (popularCommandArray == null)
                {
                    // Build up the popular commands array from the list of key commands
                    var commands = new List<CommandItem>();
                    foreach (var popular in popularCommands)
                    {
                        string name = popular.CommandName;

                        UICommand command = UICommandManager.Instance.GetUICommand(name);
                        if (command != null)
                        {
                            // Reference comparison, so the item is found only if the same
                            // UICommand instance is in the tree.
                            var item = CommandArray.FirstOrDefault(i => i.Command == command);
                            if (item != null)
                            {
                                // Command from primary list
                                commands.Add(item);
                            }
                            else if (!string.IsNullOrEmpty(popular.Prefix))
                            {
                                // Prefixed command not in the primary list since it's hidden on the ribbon, make a new one
                                if(popular.PrefixIsCommandName)
                                {
                                    // If the prefix is a command name, it needs to be resolved
                                    UICommand baseCommand = UICommandManager.Instance.GetUICommand(popular.Prefix);
                                    if (baseCommand != null)
                                    {
                                        string tooltipPath = null;
                                        var baseItem = CommandArray.FirstOrDefault(i => i.Command == baseCommand);
                                        if (baseItem != null)
                                        {
                                            tooltipPath = baseItem.Path;
                                        }
                                        // The hidden command takes the path of its base command as
                                        // its tooltip path. It is dropped if the base command name
                                        // does not resolve.
                                        commands.Add(new CommandItem(null, null, command, tooltipPath));
                                    }
                                }
                                else
                                {
                                    commands.Add(new CommandItem(null, null, command, popular.Prefix));
                                }
                            }
                        }
                        // else: command name does not exist, it was changed from the original list of commands
                    }

                    popularCommandArray =
                        FilterOutDisabledCommands(commands)
                        .OrderBy(cmd => cmd.FullName)
                        .ToArray();
                }

                return popularCommandArray;
            }
        }

        /// <summary>
        /// Construct the master command tree items for the Rapid Keys and the Command Search collections
        /// </summary>
        /// <remarks>
        /// This is recursive... calls and builds in the form the Customize UI / Keyboard
        /// interfaces expect to consume the data.
        /// </remarks>
        private static void GetAppUICommands(CommandGroupItem groupItem, BaseItem item)
        {
            UICommand uiCommand = UICommandManager.Instance.GetUICommand(item);
            // An item with exactly one sub-item is treated as a wrapper and is not added itself;
            // its child is still visited.
            if ((!UICommandHelper.IsNullOrEmpty(uiCommand)) &&
                (!string.IsNullOrEmpty(uiCommand.Text)) && (item.SubItems.Count != 1) && !(item is LabelItem) &&
                !IsIgnoredCommand(uiCommand.CommandName))
            {
                groupItem.AddCommand(uiCommand);
            }

            foreach (BaseItem subItem in item.SubItems)
            {
                CommandGroupItem targetGroup = groupItem;
                if (subItem is GalleryContainer)
                {
                    var tempCmd = UICommandManager.Instance.GetUICommand(subItem.Parent);
                    if (!UICommandHelper.IsNullOrEmpty(tempCmd))
                    {
                        // The new group receives only the gallery, not the later siblings in
                        // this loop.
                        targetGroup = groupItem.AddGroup(tempCmd.CommandName, tempCmd.Text);
                    }
                }
                GetAppUICommands(targetGroup, subItem);
            }
        }

    }
}
