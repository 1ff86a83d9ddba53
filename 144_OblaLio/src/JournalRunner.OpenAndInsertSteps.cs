/*
 * Replays recorded journal steps that open, import or insert files and that apply unit settings,
 * by turning each step's recorded arguments into a command run through
 * Session.Current.ExecuteCommand. Recorded paths are converted first, and some steps also resolve
 * them, before a command is built. The open steps check that every file exists and, if any is
 * missing, store the list on JournalManager.Instance.JournalsMissingFile and return false without
 * opening anything. On success they set the shared documentLoaded field.
 * SetUnitsFromJournalParameters writes key=value entries into the Units objects passed in,
 * switching the target object whenever a marker key appears.
 */
namespace OblaLio
{
    #region Using directives

    using DevComponents.AdvTree;
    using DevComponents.DotNetBar;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Forms;
    using Commands;
    using Core;
    using Journal;
    using Numeric;
    using Unity;
    using Properties;
    using TranslatorUtilities;
    using UserInterface;
    using Button = DevComponents.DotNetBar.ButtonItem;
    using Color = System.Drawing.Color;
    using Brushes = DevComponents.DotNetBar.Command.Brushes;
    using Control = System.Windows.Forms.Control;
    using IUnits = Numeric.IUnits;
    using Keys = System.Windows.Forms.Keys;
    using Margins = System.Drawing.Printing.Margins;
    using MessageBox = System.Windows.MessageBox;
    using MessageBoxButton = System.Windows.MessageBoxButton;
    using MessageBoxResult = System.Windows.MessageBoxResult;
    using Panel = DevComponents.DotNetBar.Panel;

    #endregion

    public partial class JournalRunner
    {
        #region Utilities

        /// <summary>
        /// Changes the four Units objects in place and reports three settings through out
        /// parameters. It returns false only when an IOException is caught during parsing. Any
        /// other exception reaches the caller, for example a FormatException from Convert.ToInt32
        /// on a non-numeric value. The legacy block runs after parsing whenever the legacy check
        /// holds.
        /// </summary>
        private bool SetUnitsFromJournalParameters(Units units, Units alternateUnits, Units unitsSecondary, Units alternateUnitsSecondary, out bool alternateModified, out bool applyToAllFutureDocuments, out bool applyToCurrentObject, out bool? hasIndependentOverrideSettings, params object[] parameters)
        {
            // Defaults when a key is absent: both apply flags are true, alternateModified is
            // false, and hasIndependentOverrideSettings stays null so the caller can tell "not
            // recorded" from false.
            alternateModified = false;
            applyToAllFutureDocuments = true;
            applyToCurrentObject = true;
            hasIndependentOverrideSettings = null;

            try
            {
                // Entries that come before any marker key go to the primary units.
                var activeUnits = units;

                object[] paramsAndArray = null;
                // The last parameter may hold several comma-separated entries. Its pieces are
                // spliced in only when the first piece is exactly the UAlternate key, with no
                // "=value". An empty parameters array throws IndexOutOfRangeException here, which
                // the IOException handler does not catch.
                String[] unitParameter = Convert.ToString(parameters[parameters.Length - 1]).Split(',');
                if (unitParameter != null && unitParameter.Length > 0 && unitParameter[0].Equals(JournalKeyNames.UAlternate))
                {
                    // Example: three parameters where the last is
                    // "<UAlternate>,x=3,<UEndAlternate>" give 2 + 3 = 5 slots. They are filled as
                    // p0, p1, UAlternate, x=3, UEndAlternate. The array is a string[], so every
                    // copied leading parameter must already be a string or the store throws
                    // ArrayTypeMismatchException.
                    paramsAndArray = new string[(parameters.Length - 1) + unitParameter.Length];
                    for (int i = 0; i < parameters.Length - 1; i++)
                    {
                        paramsAndArray[i] = parameters[i];
                    }
                    // Offsets the index so the pieces start at slot parameters.Length - 1. In the
                    // example that is slot 2, which takes piece 0.
                    for (int i = parameters.Length - 1; i < paramsAndArray.Length; i++)
                    {
                        paramsAndArray[i] = unitParameter[i - (parameters.Length - 1)];
                    }
                }
                else
                {
                    paramsAndArray = parameters;
                }

                string[] args = new string[paramsAndArray.Length];
                // Both key and val live outside the loop. An entry without '=' therefore keeps the
                // previous entry's val. For example, "UDP=3" followed by "UAlternate" leaves val
                // as "3".
                string key = string.Empty;
                string val = string.Empty;

                for (int i = 0; i < paramsAndArray.Length; i++)
                {
                    args[i] = Convert.ToString(paramsAndArray[i]);
                    // Only the first two pieces are used, so "a=1=2" gives key "a" and val "1".
                    string[] unitEntries = args[i].Split('=');
                    // String.Split always returns at least one element, so key is updated on every
                    // entry.
                    if (unitEntries.Length >= 1)
                        key = unitEntries[0];
                    if (unitEntries.Length >= 2)
                        val = unitEntries[1];
                    // Marker keys only switch which Units object later entries write to; they
                    // change no setting themselves.
                    if (key.Equals(JournalKeyNames.UAlternate))
                    {
                        activeUnits = alternateUnits;// alternate units
                    }
                    else if (key.Equals(JournalKeyNames.UEndAlternate))
                    {
                        // Only the closing alternate marker sets alternateModified. An opening
                        // UAlternate with no matching end leaves it false even though alternate
                        // values were written.
                        alternateModified = true;
                        // End markers always return to the primary units rather than to the
                        // previous target. A secondary block nested inside an alternate block
                        // therefore sends the remaining alternate entries to the primary units.
                        activeUnits = units;// primary units
                    }
                    else if (key.Equals(JournalKeyNames.USecondary))
                    {
                        activeUnits = unitsSecondary;// secondary units
                    }
                    else if (key.Equals(JournalKeyNames.UEndSecondary))
                    {
                        activeUnits = units;// primary units
                    }
                    else if (key.Equals(JournalKeyNames.UAlternateSecondary))
                    {
                        activeUnits = alternateUnitsSecondary;// alternate secondary units
                    }
                    else if (key.Equals(JournalKeyNames.UEndAlternateSecondary))
                    {
                        activeUnits = units;// primary units
                    }
                    else if (key.Equals(JournalKeyNames.UTZ))
                    {
                        // Every value key below writes to whichever Units object is currently
                        // active. Entries run in order, so a later duplicate key overwrites an
                        // earlier one.
                        activeUnits.LengthProperties.TrailingZeros = JournalHelper.StringToBoolean(val);
                    }
                    else if (key.Equals(JournalKeyNames.UDP))
                    {
                        // Convert.ToInt32 on a string uses the current culture and throws
                        // FormatException for text such as "3.5".
                        activeUnits.LengthProperties.DecimalPlaces = Convert.ToInt32(val);
                    }
                    else if (key.Equals(JournalKeyNames.ULD))
                    {
                        activeUnits.LengthProperties.LargestDenominator = Convert.ToInt32(val);
                    }
                    else if (key.Equals(JournalKeyNames.USM))
                    {
                        activeUnits.LengthProperties.Symbol = Convert.ToString(val);
                    }
                    else if (key.Equals(JournalKeyNames.USS))
                    {
                        activeUnits.LengthProperties.SecondSymbol = Convert.ToString(val);
                    }
                    else if (key.Equals(JournalKeyNames.UAS))
                    {
                        activeUnits.LengthProperties.AnnotationSymbolDisplay = JournalHelper.StringToBoolean(val);
                    }
                    else if (key.Equals(JournalKeyNames.UAP))
                    {
                        activeUnits.LengthProperties.AngularPrecision = Convert.ToInt32(val);
                    }
                    else if (key.Equals(JournalKeyNames.UAZ))
                    {
                        activeUnits.LengthProperties.AngularTrailingZeros = JournalHelper.StringToBoolean(val);
                    }
                    else if (key.Equals(JournalKeyNames.UDD))
                    {
                        // UDD is the boolean form: true maps to DualDimensions and false to None.
                        // UED below can also select NearestFraction. If both appear, the later
                        // entry wins.
                        activeUnits.ExtendedDisplay = JournalHelper.StringToBoolean(val) ? ExtendedDimensionDisplay.DualDimensions : ExtendedDimensionDisplay.None;
                    }
                    else if (key.Equals(JournalKeyNames.UED))
                    {
                        // The comparison ignores case. A value that matches none of the names
                        // leaves ExtendedDisplay unchanged instead of failing.
                        if (val.Equals("None", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.ExtendedDisplay = ExtendedDimensionDisplay.None;
                        else if (val.Equals("DualDimensions", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.ExtendedDisplay = ExtendedDimensionDisplay.DualDimensions;
                        else if (val.Equals("NearestFraction", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.ExtendedDisplay = ExtendedDimensionDisplay.NearestFraction;
                    }
                    else if (key.Equals(JournalKeyNames.USB))
                    {
                        activeUnits.ShowNearestFromBothSides = JournalHelper.StringToBoolean(val);
                    }
                    else if (key.Equals(JournalKeyNames.UNL))
                    {
                        activeUnits.NearestFractionLargestDenominator = Convert.ToInt32(val);
                    }
                    else if (key.Equals(JournalKeyNames.UTT))
                    {
                        activeUnits.UseTightTolerance = JournalHelper.StringToBoolean(val);
                    }
                    else if (key.Equals(JournalKeyNames.USD))
                    {
                        activeUnits.LengthProperties.SymbolDisplay = JournalHelper.StringToBoolean(val);
                    }
                    else if (key.Equals(JournalKeyNames.ULS))
                    {
                        if (val.Equals("Normal", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.LengthProperties.LengthScale = LengthScale.Normal;
                        else if (val.Equals("Small", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.LengthProperties.LengthScale = LengthScale.Small;
                        else if (val.Equals("Large", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.LengthProperties.LengthScale = LengthScale.Large;
                    }
                    else if (key.Equals(JournalKeyNames.ULT))
                    {
                        // Accepts eleven length names, ignoring case. For example "mm" selects
                        // LengthType.MM and "um" selects LengthType.UM. Any other text leaves the
                        // type as it was.
                        if (val.Equals("Inches", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.LengthProperties.Type = LengthType.Inches;
                        else if (val.Equals("Feet", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.LengthProperties.Type = LengthType.Feet;
                        else if (val.Equals("Feetandinch", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.LengthProperties.Type = LengthType.Feetandinch;
                        else if (val.Equals("MM", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.LengthProperties.Type = LengthType.MM;
                        else if (val.Equals("CM", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.LengthProperties.Type = LengthType.CM;
                        else if (val.Equals("M", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.LengthProperties.Type = LengthType.M;
                        else if (val.Equals("uM", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.LengthProperties.Type = LengthType.UM;
                        else if (val.Equals("nM", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.LengthProperties.Type = LengthType.NM;
                        else if (val.Equals("MILS", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.LengthProperties.Type = LengthType.MILS;
                        else if (val.Equals("KM", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.LengthProperties.Type = LengthType.KM;
                        else if (val.Equals("MILE", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.LengthProperties.Type = LengthType.MILE;
                    }
                    else if (key.Equals(JournalKeyNames.UAT))
                    {
                        // These are independent ifs rather than else-ifs. The enum names differ,
                        // so at most one of them matches.
                        if (val.Equals(AngularUnits.Degrees.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.AngularUnits = AngularUnits.Degrees;
                        if (val.Equals(AngularUnits.Grads.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.AngularUnits = AngularUnits.Grads;
                        if (val.Equals(AngularUnits.Radians.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.AngularUnits = AngularUnits.Radians;
                    }
                    else if (key.Equals(JournalKeyNames.UFS))
                    {
                        // The separator text is decoded by the command class's journal helper, not
                        // parsed here.
                        activeUnits.LengthProperties.FractionSeparator = AbstractSetUnitsCommand.DecodeUnitFractionalSeparatorForJournal(Convert.ToString(val));
                    }
                    else if (key.Equals(JournalKeyNames.UApplyToFutureDocuments))
                    {
                        // These three keys only set out parameters and never touch a Units object,
                        // so where they sit between markers makes no difference.
                        applyToAllFutureDocuments = JournalHelper.StringToBoolean(val);
                    }
                    else if (key.Equals(JournalKeyNames.UApplyToCurrentObject))
                    {
                        applyToCurrentObject = JournalHelper.StringToBoolean(val);
                    }
                    else if (key.Equals(JournalKeyNames.UHasOverrideUnits))
                    {
                        hasIndependentOverrideSettings = JournalHelper.StringToBoolean(val);
                    }
                    else if (key.Equals(JournalKeyNames.UnitsMinorsInMajor))
                    {
                        activeUnits.LengthProperties.MinorsInMajor = Convert.ToInt32(val);
                    }
                    else if (key.Equals(JournalKeyNames.UnitsMinorTickInterval))
                    {
                        // Uses the invariant culture, so "0.25" parses with a '.' decimal point
                        // whatever the machine's locale is.
                        activeUnits.LengthProperties.MinorTickInterval = Convert.ToDouble(val, CultureInfo.InvariantCulture);
                    }
                    else if (key.Equals(JournalKeyNames.UMassType))
                    {
                        // Mass names are compared against the enum's own ToString text, ignoring
                        // case. An unknown name leaves MassType unchanged.
                        if (val.Equals(MassType.PoundMass.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.MassType = MassType.PoundMass;
                        else if (val.Equals(MassType.KilogramMass.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.MassType = MassType.KilogramMass;
                        else if (val.Equals(MassType.GramMass.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.MassType = MassType.GramMass;
                        else if (val.Equals(MassType.Metric.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.MassType = MassType.Metric;
                    }
                    else if (key.Equals(JournalKeyNames.UDensityMass))
                    {
                        if (val.Equals(MassType.PoundMass.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.DensityTypeMass = MassType.PoundMass;
                        else if (val.Equals(MassType.KilogramMass.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.DensityTypeMass = MassType.KilogramMass;
                        else if (val.Equals(MassType.GramMass.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.DensityTypeMass = MassType.GramMass;
                        else if (val.Equals(MassType.Metric.ToString(), StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.DensityTypeMass = MassType.Metric;
                    }
                    else if (key.Equals(JournalKeyNames.UDensityLength))
                    {
                        // Density length accepts only six of the names that ULT accepts. For
                        // example "KM" is ignored here and the previous DensityTypeLength stays.
                        if (val.Equals("Inches", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.DensityTypeLength = LengthType.Inches;
                        else if (val.Equals("Feet", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.DensityTypeLength = LengthType.Feet;
                        else if (val.Equals("Feetandinch", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.DensityTypeLength = LengthType.Feetandinch;
                        else if (val.Equals("MM", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.DensityTypeLength = LengthType.MM;
                        else if (val.Equals("CM", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.DensityTypeLength = LengthType.CM;
                        else if (val.Equals("M", StringComparison.CurrentCultureIgnoreCase))
                            activeUnits.DensityTypeLength = LengthType.M;
                    }
                    else if (key.Equals(JournalKeyNames.UDensityDerived))
                    {
                        activeUnits.DerivedDensity = JournalHelper.StringToBoolean(val);
                    }
                }
            }
            catch (IOException exception)
            {
                // Units objects and out parameters keep whatever was assigned before the failure,
                // so the caller may see partial changes.
                OutputError(JournalHelper.OutputTraceDebugPlaybackMessage("Failed to parse units options in journal", exception));
                return false;
            }
            // Runs after parsing, so for legacy journals these user settings override any
            // MinorsInMajor or MinorTickInterval entries just read. It applies to the primary and
            // alternate units only; the secondary units are left as parsed.
            if (LegacyBehavior.IsLegacy(1.186))
            {
                units.LengthProperties.MinorsInMajor = OblaLio.UserSettings.Default.MinorsInMajor;
                alternateUnits.LengthProperties.MinorsInMajor = OblaLio.UserSettings.Default.MinorsInMajor;
                // If the grid size text does not parse for these units, MinorTickInterval keeps
                // its current value.
                if (Length.Parse(OblaLio.UserSettings.Default.MinorGridSize, units, out double minorGridSize))
                {
                    units.LengthProperties.MinorTickInterval = minorGridSize;
                }

                if (Length.Parse(OblaLio.UserSettings.Default.MinorGridSize, alternateUnits, out minorGridSize))
                {
                    alternateUnits.LengthProperties.MinorTickInterval = minorGridSize;
                }
            }

            return true;
        }

        #endregion

        #region Journal Methods

        /// <summary>
        /// Records step: Journal - OpenDesignCommand
        /// </summary>
        /// <param name="fileName">
        /// OpenDesignCommand's file name
        /// eg: OblaLio\Examples\Blowout Preventer\Blowout Preventer.scdoc
        /// </param>
        [JournalMethod("OpenDesignCommand")]
        private bool OnJournalStepOpenDesignCommand(string fileName)
        {
            // Wraps the single name in a one-element array, so it goes through the same existence
            // checks and Acis substitution as a multi-file open.
            return OnJournalStepOpenDocumentCommand(new string[] { fileName });
        }

        /// <summary>
        /// Only fileNames is used. The modeler name, the entry and the directory are accepted to
        /// match the recorded step but do not affect the open.
        /// </summary>
        [JournalMethod("ImportDesignCommand")]
        private bool OnJournalStepImportDesignCommand(string modelerName, TranUtil.SuffixAndType entry, string directoryName, string[] fileNames)
        {
            return OnJournalStepOpenDocumentCommand(fileNames);
        }

        /// <summary>
        /// Records step: Journal - OpenDocumentCommand
        /// </summary>
        /// <param name="fileName">
        /// OpenDocumentCommand's file name
        /// eg: OblaLio\Examples\Blowout Preventer\Blowout Preventer.scdoc, "OblaLio\Examples\toys.iges"
        /// </param>
        [JournalMethod("OpenDocumentCommand")]
        private bool OnJournalStepOpenDocumentCommand(string[] fileNames)
        {
            // Paths are converted before the Acis lookup and existence checks, so those checks see
            // the converted paths.
            fileNames = JournalHelper.ConvertArrayToRightPaths(fileNames);

            // if we have a single file and the modeler is Acis then see if there is a corresponding _Acis file that already exists; if so use that instead of find/convert happening
            if (fileNames.Length == 1)
            {
                String modelerArgs = CommandLine.Instance.ModelerArguments;
                if (Modeler.DefaultModeler.IsAcis || (!String.IsNullOrEmpty(modelerArgs) && modelerArgs.Equals("Acis", StringComparison.CurrentCultureIgnoreCase)))
                {
                    // Example: "C:\Models\Part.iges" becomes "C:\Models\Part_Acis" plus the
                    // product extension. The original extension is dropped, and the substitute is
                    // used only if that file exists.
                    String fileUnoExt = Path.GetFileNameWithoutExtension(fileNames[0]);
                    String directory = Path.GetDirectoryName(fileNames[0]);
                    // A bare file name has an empty directory, which gets no separator, so the
                    // suggested path is relative.
                    if (!String.IsNullOrEmpty(directory) && !directory.EndsWith("\\"))
                        directory = directory + "\\";
                    String suggestedPath = directory + fileUnoExt + @"_Acis" + FileName.OblaLioFileExtension;
                    if (File.Exists(suggestedPath))
                        fileNames[0] = suggestedPath;
                }
            }

            // All names are checked before anything runs, so one missing file stops the whole open
            // and the manager receives every missing name.
            string missingFiles = RunningJournalsUnfoundFiles(fileNames);
            if (!string.IsNullOrEmpty(missingFiles))
            {
                JournalManager.Instance.JournalsMissingFile = missingFiles;
                return false;
            }
            // Custom-handler files are separated from regular ones. Persistence data is built from
            // the first regular file, or from null when there are none.
            var customHandlers = FileHelper.GetCustomHandlers(fileNames, out ICollection<string> regularFiles);
            var importPersistenceData = ImportFilePersistenceData.CreatePersistenceData(regularFiles.FirstOrDefault());
            var command = new OpenDocumentCommand(regularFiles, importPersistenceData);

            // The custom files must be attached before execution so the same command opens them.
            command.SetCustomFiles(customHandlers);
            Session.Current.ExecuteCommand(command);

            // Reached only if ExecuteCommand returns normally; it tells the runner that a document
            // is now loaded.
            documentLoaded = true;

            return true;
        }

        /// <summary>
        /// Records step: Journal - OpenScriptCommand
        /// </summary>
        /// <param name="fileName">
        /// OpenScriptCommand's file name
        /// </param>
        [JournalMethod("OpenScriptCommand")]
        private bool OnJournalStepOpenScriptCommand(string fileName)
        {
            // Unlike the document open, a single missing script name is recorded as is, with no
            // leading space.
            fileName = JournalHelper.ConvertFilenameToRightFilename(fileName);
            if (!File.Exists(fileName))
            {
                JournalManager.Instance.JournalsMissingFile = fileName;
                return false;
            }

            var command = new OpenScriptCommand(fileName);

            Session.Current.ExecuteCommand(command);

            documentLoaded = true;

            return true;
        }

        /// <summary>
        /// Builds a space-prefixed list of missing names, for example " a.scdoc b.iges" when both
        /// are absent. It returns an empty string when every file exists or the array is empty.
        /// </summary>
        private static string RunningJournalsUnfoundFiles(string[] fileNames)
        {
            string missingFiles = String.Empty;
            foreach (string fileName in fileNames)
            {
                if (!File.Exists(fileName))
                {
                    missingFiles += " " + fileName;
                }
            }

            if (!string.IsNullOrEmpty(missingFiles))
            {
                return missingFiles;
            }
            return string.Empty;
        }

        [JournalMethod("InsertFromFileCommand")]
        private void OnJournalStepInsertFromFileCommand(string fileName)
        {
            // The path is converted and then resolved. No existence check is made, and because the
            // method returns void, playback gets no failure result from this step.
            fileName = JournalHelper.ResolveName(JournalHelper.ConvertToRightPath(fileName), false);
            Session.Current.ExecuteCommand(new InsertFromFileCommand(ActiveWindow, fileName, null, true, false, true, null));
        }

        [JournalMethod("InsertManyFilesWrapperCommand")]
        private void OnJournalStepInsertManyFilesWrapperCommand(string xml)
        {
            try
            {
                // Any exception is reduced to a trace message, so playback continues with the next
                // step.
                InsertManyFilesWrapperCommand.Execute(InteractionWindow.ActiveWindow, xml);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        [JournalMethod("MaterialSelectionApplyChangesCommand")]
        private void OnJournalStepMaterialSelectionApplyChangesCommand(string xml)
        {
            try
            {
                // Nothing is applied when the properties dock item is absent.
                if (MainForm.PropertiesDockItem != null)
                {
                    // The as-cast yields null when the selected grid object is not a material
                    // proxy, and that null is passed on to Execute.
                    IMaterialPropertiesProxy proxy = MainForm.PropertiesDockItem.PropertyGridPanel.SelectedObject as IMaterialPropertiesProxy;
                    MaterialSelectionApplyChangesCommand.Execute(xml, DocumentSettings.GetDocumentSettings(ActiveWindow.EvalContext), proxy);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        [JournalMethod("InsertImageFromFileCommand")]
        private void OnJournalStepInsertImageFromFileCommand(string fileName)
        {
            fileName = JournalHelper.ResolveName(JournalHelper.ConvertToRightPath(fileName), false);
            // Uses the same convert-then-resolve path handling as the other insert steps.
            Session.Current.ExecuteCommand(new InsertImageFromFileCommand(ActiveWindow, fileName, true));
        }

        [JournalMethod("ReplaceComponentsCommand")]
        private void OnJournalStepReplaceComponentsCommand(string fileName)
        {
            fileName = JournalHelper.ResolveName(JournalHelper.ConvertToRightPath(fileName), false);

            IInteractionWindow window = ActiveWindow;
            // The replacement runs only when arguments can be taken from the active window's
            // current state; otherwise the step does nothing.
            if (ReplaceComponentsCommand.TryGetArguments(window, out ICollection<IComponent> persistentComponents))
            {
                Session.Current.ExecuteCommand(new ReplaceComponentsCommand(window, persistentComponents, fileName));
            }
        }

        [JournalMethod("UpdateSourceCommand")]
        private void OnJournalStepUpdateSourceCommand(string fileName)
        {
            fileName = JournalHelper.ResolveName(JournalHelper.ConvertToRightPath(fileName), false);

            IInteractionWindow window = ActiveWindow;
            // The update runs only if a part can be taken from the active window; otherwise the
            // step is skipped silently.
            if (UpdateSourceCommand.TryGetArguments(window, out IPart persistentPart))
            {
                Session.Current.ExecuteCommand(new UpdateSourceCommand(window, persistentPart, fileName));
            }
        }

        [JournalMethod("ChangeDrawingFormatCommand")]
        private void OnJournalStepChangeDrawingFormatCommand(string fileName)
        {
            // These overloads fill in defaults: sheet -1, and copying of BOMs and views off. All
            // of them end in the four-argument form.
            OnJournalStepChangeDrawingFormatCommand(fileName, -1);
        }

        [JournalMethod("ChangeDrawingFormatCommand")]
        private void OnJournalStepChangeDrawingFormatCommand(string fileName, int sheetNumber)
        {
            OnJournalStepChangeDrawingFormatCommand(fileName, sheetNumber, false);
        }

        [JournalMethod("ChangeDrawingFormatCommand")]
        private void OnJournalStepChangeDrawingFormatCommand(string fileName, int sheetNumber, bool copyBoms)
        {
            OnJournalStepChangeDrawingFormatCommand(fileName, sheetNumber, copyBoms, false);
        }

        [JournalMethod("ChangeDrawingFormatCommand")]
        private void OnJournalStepChangeDrawingFormatCommand(string fileName, int sheetNumber, bool copyBoms, bool copyViews)
        {
            // A name that CompressFormatPath changes is passed on unchanged. Only a name it leaves
            // the same, compared ignoring case, is converted and resolved as an ordinary path.
            string originalFileName = FileSettings.CompressFormatPath(fileName);
            if (fileName.Equals(originalFileName, StringComparison.InvariantCultureIgnoreCase))
            {
                fileName = JournalHelper.ResolveName(JournalHelper.ConvertToRightPath(fileName), false);
            }

            // Execution goes through the command container's handler rather than
            // Session.Current.ExecuteCommand.
            CommandContainer.moreFormatsCommand_Execute(fileName, sheetNumber, copyBoms, copyViews);
        }

        [JournalMethod("InsertDrawingFromFileCommand")]
        private void OnJournalStepInsertDrawingFromFileCommand(string fileName)
        {
            // The path is converted and resolved the same way as the other insert steps, with no
            // existence check before the command runs.
            fileName = JournalHelper.ResolveName(JournalHelper.ConvertToRightPath(fileName), false);

            Session.Current.ExecuteCommand(new InsertDrawingFromFileCommand(ActiveWindow, fileName));
        }

        #endregion
    }
}
