/*
 * Replays recorded journal steps for special-results templates, solutions and calculators,
 * deviation analysis, custom properties, rendering and a few debug commands. Each method carries a
 * JournalMethod attribute naming a step and takes its recorded arguments as a string array, a
 * single string or a typed value. It parses them and forwards the result to a command, to MainForm
 * or to the active InteractionWindow. Most bool handlers return false when an argument fails to
 * parse or needed context is missing. The calculator create and redefine steps share one
 * positional parser, and relative paths are resolved against the folder of
 * JournalManager.Instance.CurrentRunningJournalFile.
 */
using System.IO;
using System.Numerics;
using ApolloAdapter;
using System;
using System.Linq;
using System.ComponentModel;
using OblaLio.Journal;
using OblaLio.Numeric;
using System.Diagnostics;
using System.Drawing;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;
using OblaLio.UserInterface;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Api.V19.Internal;
using System.Windows.Interop;
using OblaLio.Api.V21;
using Session = OblaLio.UserInterface.Session;

namespace OblaLio
{
    public partial class JournalRunner
    {
        /// <summary>
        /// When the path doesn't exist, keeps only its file name and looks beside the running
        /// journal, so "C:\old\wt.xml" becomes "&lt;journal folder&gt;\wt.xml"; the second path is
        /// returned even if it is missing too.
        /// </summary>
        private string AdjustFilePath(string filePath)
        {
            if (!File.Exists(filePath))
            {
                string fileName = Path.GetFileName(filePath);
                filePath = Path.Combine(Path.GetDirectoryName(JournalManager.Instance.CurrentRunningJournalFile), fileName);
            }

            return filePath;
        }
        /// <summary>
        /// Needs at least one argument and reads only args[0]; an empty array returns false before
        /// MainForm is called. The five template handlers below follow the same pattern.
        /// </summary>
        [JournalMethod("SpecialResultsWindTunnelCommand")]
        private bool OnJournalStepSpecialResultsWindTunnelCommand(string[] args)
        {
            if (!args.Any())
                return false;

            // Resolving the path lets a journal recorded elsewhere find a template stored next to
            // the journal file.
            string filePath = AdjustFilePath(args[0]);
            MainForm.Instance.JournalExecuteWindTunnelTemplate(filePath);
            return true;
        }
        [JournalMethod("SpecialResultsPartCoolingCommand")]
        private bool OnJournalStepSpecialResultsPartCoolingCommand(string[] args)
        {
            if (!args.Any())
                return false;

            string filePath = AdjustFilePath(args[0]);
            MainForm.Instance.JournalExecutePartCoolingTemplate(filePath);
            return true;
        }
        [JournalMethod("SpecialResultsInternalFluidFlowCommand")]
        private bool OnJournalStepSpecialResultsInternalFluidFlowCommand(string[] args)
        {
            if (!args.Any())
                return false;

            string filePath = AdjustFilePath(args[0]);
            MainForm.Instance.JournalExecuteInternalFluidFlowTemplate(filePath);
            return true;
        }
        [JournalMethod("SpecialResultsStructuralTemplateCommand")]
        private bool OnJournalStepSpecialResultsStructuralTemplateCommand(string[] args)
        {
            if (!args.Any())
                return false;

            string filePath = AdjustFilePath(args[0]);
            MainForm.Instance.JournalExecuteStructuralTemplate(filePath);
            return true;
        }
        [JournalMethod("SpecialResultsStructuralTopoOptTemplateCommand")]
        private bool OnJournalStepSpecialResultsStructuralTopoOptTemplateCommand(string[] args)
        {
            if (!args.Any())
                return false;

            string filePath = AdjustFilePath(args[0]);
            MainForm.Instance.JournalExecuteStructuralTopoOptTemplate(filePath);
            return true;
        }
        [JournalMethod("SpecialResultsModalTemplateCommand")]
        private bool OnJournalStepSpecialResultsModalTemplateCommand(string[] args)
        {
            if (!args.Any())
                return false;

            string filePath = AdjustFilePath(args[0]);
            MainForm.Instance.JournalExecuteModalTemplate(filePath);
            return true;
        }
        /// <summary>
        /// The scale arrives as unparsed text; converting it is left to the command.
        /// </summary>
        [JournalMethod("SetPartialDetailViewToolScaleCommand")]
        static void OnJournalStepSetPartialDetailViewToolScaleCommand(string scaleText)
        {
            SetPartialDetailViewToolScaleCommand.Execute(InteractionWindow.ActiveWindow, scaleText);
        }
        /// <summary>
        /// Any exception from the command is written to Trace and swallowed, so a failing step
        /// doesn't throw out of this handler, which has no return value to report failure.
        /// </summary>
        [JournalMethod("ModifyBoundaryConditionVectorValueCommand")]
        static void OnJournalStepModifyBoundaryConditionVectorValueCommand(OblaLio.Geometry.Vector vector)
        {
            try
            {
                ModifyBoundaryConditionVectorValueCommand.Execute(
                    InteractionWindow.ActiveWindow, vector, false);
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Sets only the Magnitude property, with the same trailing false flag as the vector
        /// variant above.
        /// </summary>
        [JournalMethod("ModifyBoundaryConditionValueCommand")]
        static void OnJournalStepModifyBoundaryConditionValueCommand(double value)
        {
            try
            {
                ModifyBoundaryConditionValueCommand.Execute(InteractionWindow.ActiveWindow, value, BcProperty.Magnitude, false);
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
            }
        }

        #region Journaling Steps for Creating a Solution

        /// <summary>
        /// args must hold at least four entries: [0] solution type as an integer, [1] name, [2]
        /// transient flag, [3] subcategory integer.
        /// </summary>
        [JournalMethod("CreateNewSolutionCommand")]
        bool OnJournalStepCreateNewSolutionCommand(string[] args)
        {
            // The integer is cast straight to SrSolutionType, so "2" selects the member whose
            // value is 2; C# enum casts accept values that match no member.
            if (!int.TryParse(args[0], out var position))
                return false;

            string newName = args[1];

            if (!bool.TryParse(args[2], out var isTransient))
                return false;

            if (!int.TryParse(args[3], out var typeSubCategory))
                return false;

            INewSolutionFormResults results = NewSolutionFormResults.Create((SrSolutionType) position, newName, isTransient, typeSubCategory);

            MainForm.SpecialResults.SolutionManager.CreateSolution(results);

            return true;
        }
        #endregion

        #region Journaling Steps for Creating and Redefining a Calculator
        /// <summary>
        /// Reads args by position with a running index i: 0 name, 1 calc type, 2 diagram type, 3
        /// research flag, 4 result type or "null", 5 and 6 domain types, 7 statistical operator, 8
        /// discrete operator, 9 integrant, 10 component, 11 direction, 12 display type, so thirteen
        /// entries are needed. The first failed parse returns false.
        /// </summary>
        private bool ParseJournaledCalcParameters(string[] args, out NewCalculationFormResults results, bool isEdit)
        {
            // Set up front so that every false return leaves the output null.
            results = null;
            int i = 0;

            // To (re-)define a calculator, we need the following
            // parameters. They are extracted in the same order as the journal's
            // commands.
            string name = args[i++];
            // Enum.TryParse matches member names case-sensitively and also accepts numeric
            // strings.
            if (!Enum.TryParse<QuickCalcType>(args[i++], out var calcType))
                return false;
            if (!int.TryParse(args[i++], out var diagramType))
                return false;
            if (!bool.TryParse(args[i++], out var researchFlag))
                return false;

            // Parsing stops when no result metadata is available, before the result type is read.
            if (!(ApolloResultMetadata.GetAvailableResults().Any()))
                return false;

            // The index is reserved and i moves past it whatever slot 4 holds, so the fields after
            // it stay aligned.
            int resultTypeParameterIndex = i++;

            // Default, if nothing gets resolved later on.
            var resultType = ResultType.Temperature;

            // args[4] is the same slot as resultTypeParameterIndex. "null" keeps Temperature; an
            // unparsable name makes TryParse set resultType to default(ResultType), the member
            // with value zero.
            if (args[4] != "null")
            {
                Enum.TryParse<ResultType>(args[resultTypeParameterIndex], out resultType);
            }

            if (!Enum.TryParse<CalculationDomainType>(args[i++], out var domainTypeArg1))
                return false;
            if (!Enum.TryParse<CalculationDomainType>(args[i++], out var domainTypeArg2))
                return false;
            if (!Enum.TryParse<StatisticalOperatorType>(args[i++], out var statsOp))
                return false;
            if (!Enum.TryParse<DiscreteOperatorType>(args[i++], out var discreteOp))
                return false;
            if (!Enum.TryParse<IntegrantType>(args[i++], out var integrant))
                return false;
            if (!Enum.TryParse<ComponentType>(args[i++], out var componentType))
                return false;

            // The direction is journaled as one of four options:
            //   XAXIS, YAXIS, ZAXIS, <0.1, 0.5, 1.0>
            // Convert it back to a Vector3.
            Vector3 direction3 = Vector3.Zero;
            // The catch covers short args and directions with fewer than three components
            // (comps[2] out of range); both log to Trace and return false.
            try
            {
                string directionString = args[i++];

                if (directionString == "XAXIS") direction3 = Vector3.UnitX;
                else if (directionString == "YAXIS") direction3 = Vector3.UnitY;
                else if (directionString == "ZAXIS") direction3 = Vector3.UnitZ;
                else
                {
                    // Trim strips only leading and trailing angle brackets, so "<0.1, 0.5, 1.0>"
                    // becomes "0.1, 0.5, 1.0" and splits into three parts; double.TryParse allows
                    // the leading spaces.
                    directionString = directionString.Trim(new char[] { '<', '>' });
                    var directionComps = directionString.Split(new char[] {','});
                    int length = directionComps.Length;
                    double[] comps = new double[length];
                    for (int j = 0; j < length; j++)
                    {
                        if (double.TryParse(directionComps[j], out var res))
                        {
                            comps[j] = res;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // Components beyond the third are parsed but dropped, and the doubles are
                    // narrowed to float.
                    direction3 = new Vector3((float)comps[0], (float)comps[1], (float)comps[2]);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                return false;
            }

            if (!Enum.TryParse<CalculatorDisplayType>(args[i++], out var displayType))
                return false;

            results = NewCalculationFormResults.Create(name, calcType, diagramType, researchFlag, resultType,
                domainTypeArg1, domainTypeArg2, statsOp, discreteOp, integrant, componentType, direction3, displayType, false);

            return true;
        }

        /// <summary>
        /// Uses the shared parser and builds a new calculator in the active window only when every
        /// field parsed.
        /// </summary>
        [JournalMethod("CreateNewSrCalculatorCommand")]
        bool OnJournalStepCreateNewSrCalculatorCommand(string[] args)
        {
            if (!ParseJournaledCalcParameters(args, out var results, false))
                return false;

            SpecialResultsCalculatorHelper.CreateCalculator(InteractionWindow.ActiveWindow, results);

            return true;
        }

        /// <summary>
        /// Parses the same layout as creation, then applies the result to the last calculation in
        /// the active window's selection.
        /// </summary>
        [JournalMethod("SpecialResultsRedefineCalcCommand")]
        bool OnJournalStepSpecialResultsRedefineCalcCommand(string[] args)
        {
            if (!ParseJournaledCalcParameters(args, out var results, true))
                return false;

            // Requires the active window to implement IHasRootContext and its root context
            // IHasSelection, or the casts throw; with no calculation selected, LastOrDefault
            // passes null to UpdateCalculator.
            var calc = ((IHasSelection)((IHasRootContext)InteractionWindow.ActiveWindow).RootContext).Selection.OfType<ISpecialResultsCalculation>().LastOrDefault();
            SpecialResultsCalculatorHelper.UpdateCalculator(results, calc);

            return true;
        }

        #endregion

        #region Journaling Steps related to Deviation Command
        /// <summary>
        /// data holds two mode names separated by a single space: redistribution mode first,
        /// initial sampling mode second. Enum.Parse throws on an unknown name and nothing here
        /// catches it.
        /// </summary>
        [JournalMethod("DeviationSamplingModeCommand")]
        bool OnJournalStepDeviationSamplingModeCommand(string data)
        {
            var dataList = data.Split(' ');
            var redistributionMode = (AnalysisDeviationSamplingMode)Enum.Parse(typeof(AnalysisDeviationSamplingMode), dataList[0]);
            var initialSamplingMode = (AnalysisDeviationSamplingMode)Enum.Parse(typeof(AnalysisDeviationSamplingMode), dataList[1]);
            DeviationSamplingModeCommand.Execute(redistributionMode, initialSamplingMode, true);
            return true;
        }

        /// <summary>
        /// The TryParse result is ignored, so unparsable text sends 0 to the command and the step
        /// still returns true.
        /// </summary>
        [JournalMethod("DeviationSamplingPercentageCommand")]
        bool OnJournalStepDeviationSamplingPercentageCommand(string data)
        {
            double.TryParse(data, out double parseResult);
            DeviationSamplingPercentageCommand.Execute(parseResult, true);
            return true;
        }

        /// <summary>
        /// Same as the percentage step: unparsable text becomes 0 and true is returned.
        /// </summary>
        [JournalMethod("DeviationSamplingLengthCommand")]
        bool OnJournalStepDeviationSamplingLengthCommand(string data)
        {
            double.TryParse(data, out double parseResult);
            DeviationSamplingLengthCommand.Execute(parseResult, true);
            return true;
        }

        /// <summary>
        /// Enum.Parse throws on a name that isn't an AnalysisDeviationGraphicsMode member.
        /// </summary>
        [JournalMethod("DeviationGraphicsCommand")]
        bool OnJournalStepDeviationGraphicsCommand(string data)
        {
            DeviationGraphicsCommand.Execute((AnalysisDeviationGraphicsMode)Enum.Parse(typeof(AnalysisDeviationGraphicsMode), data), true);
            return true;
        }

        /// <summary>
        /// The color is a decimal unsigned ARGB integer reinterpreted as int, e.g. 4294901760
        /// (0xFFFF0000) wraps to -65536 and FromArgb gives opaque red; unparsable text returns
        /// false and no command runs.
        /// </summary>
        [JournalMethod("DeviationInsideColorCommand")]
        bool OnJournalStepDeviationInsideColorCommand(string data)
        {
            if (uint.TryParse(data, out uint parseResult))
            {
                var color = System.Drawing.Color.FromArgb((int)parseResult);
                DeviationInsideColorCommand.Execute(ActiveWindow, color);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same decoding as the inside color, applied to the outside color.
        /// </summary>
        [JournalMethod("DeviationOutsideColorCommand")]
        bool OnJournalStepDeviationOutsideColorCommand(string data)
        {
            if (uint.TryParse(data, out uint parseResult))
            {
                var color = System.Drawing.Color.FromArgb((int)parseResult);
                DeviationOutsideColorCommand.Execute(ActiveWindow, color);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same decoding again, for the within-tolerance color.
        /// </summary>
        [JournalMethod("DeviationWithinToleranceColorCommand")]
        bool OnJournalStepDeviationWithinToleranceColorCommand(string data)
        {
            if (uint.TryParse(data, out uint parseResult))
            {
                var color = System.Drawing.Color.FromArgb((int)parseResult);
                DeviationWithinToleranceColorCommand.Execute(ActiveWindow, color);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike the sampling steps, an unparsable value returns false and the command is not run.
        /// </summary>
        [JournalMethod("DeviationColorTransitionCommand")]
        bool OnJournalStepDeviationColorTransitionCommand(string data)
        {
            if (float.TryParse(data, out float parseResult))
            {
                DeviationColorTransitionCommand.Execute(parseResult, true);
                return true;
            }
            return false;
        }

        [JournalMethod("DeviationToleranceCommand")]
        bool OnJournalStepDeviationToleranceCommand(string data)
        {
            if (double.TryParse(data, out double parseResult))
            {
                DeviationToleranceCommand.Execute(parseResult, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// bool.TryParse accepts "true" or "false" in any case, with surrounding whitespace;
        /// anything else returns false. The next two steps parse the same way.
        /// </summary>
        [JournalMethod("DeviationShowSamplingPointsCommand")]
        bool OnJournalStepDeviationShowSamplingPointsCommand(string data)
        {

            if (bool.TryParse(data, out bool parseResult))
            {
                DeviationShowSamplingPointsCommand.Execute(parseResult, true);
                return true;
            }
            return false;
        }

        [JournalMethod("DeviationShowTargetCommand")]
        bool OnJournalStepDeviationShowTargetCommand(string data)
        {
            if (bool.TryParse(data, out bool parseResult))
            {
                DeviationShowTargetCommand.Execute(parseResult, true);
                return true;
            }
            return false;
        }

        [JournalMethod("DeviationTransparentTargetCommand")]
        bool OnJournalStepDeviationTransparentTargetCommand(string data)
        {
            if (bool.TryParse(data, out bool parseResult))
            {
                DeviationTransparentTargetCommand.Execute(parseResult, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The parse result is ignored, so unparsable text swaps with false; the active tool must
        /// implement IHasCurrentContext or the cast throws.
        /// </summary>
        [JournalMethod("DeviationSwapSourceTargetCommand")]
        bool OnJournalStepDeviationSwapSourceTargetCommand(string data)
        {
            bool.TryParse(data, out bool parseResult);
            DeviationSwapSourceTargetCommand.Execute(parseResult, ((IHasCurrentContext)InteractionWindow.ActiveWindow.ActiveTool).CurrentContext);
            return true;
        }
        #endregion


        /// <summary>
        /// The XML is deserialized into ValidatePrintCommandData and the command runs against the
        /// active view of the active window.
        /// </summary>
        [JournalMethod("DebugValidatePrintCommand")]
        bool OnJournalStepDebugValidatePrintCommand(string xml)
        {
			var commandData = XmlNoNamespaceWriter.FromXmlString<ValidatePrintCommandData>(xml);
			DebugValidatePrintCommand.Execute(InteractionWindow.ActiveWindow.ActiveView, commandData, true);
			return true;
        }

        /// <summary>
        /// The XML goes to the command unparsed; exceptions are traced and swallowed.
        /// </summary>
        [JournalMethod("InitializeDetailSettingsCommand")]
        static void OnJournalStepSetDefaultTessellationCommand(string xml)
        {
            try
            {
                SetDefaultTessellationCommand.Execute(xml);
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// The command runs through the host window's session, so the active window must implement
        /// IHostWindow.
        /// </summary>
        [JournalMethod("DebugCreateTransformedPartCommand")]
        static void OnJournalStepDebugCreateTransformedPartCommand(string xml)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            ((IHostWindow) window).Session.ExecuteCommand(new DebugCreateTransformedPartCommand(window, xml));
        }

        /// <summary>
        /// The path is always combined with the running journal's folder, with no existence check;
        /// Path.Combine returns path unchanged when it is already absolute.
        /// </summary>
        [JournalMethod("DebugCheckSchemaCompatibility")]
        static void OnJournalStepDebugCheckSchemaCompatibility(string path)
        {
            XmlSchemaHelper.VerifyCompatibilityWithSavedSchemas(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(JournalManager.Instance.CurrentRunningJournalFile), path));
        }

        /// <summary>
        /// Returns quietly when there is no active window, no structure dock item or no structure
        /// panel, and otherwise lets the panel's tree view delete its selected items.
        /// </summary>
        [JournalMethod("DeleteSelectedStructureItemsCommand")]
        private void OnJournalStepDeleteSelectedStructureItemsCommand(string dummyString)
        {
            if (InteractionWindow.ActiveWindow == null)
                return;

            if (MainForm.StructureDockItem == null)
                return;

            var panel = MainForm.StructureDockItem.StructureViewPanel;
            if (panel != null)
            {
                panel.TreeView.OnJournalStepDeleteSelectedStructureItemsCommand();
            }
        }

        /// <summary>
        /// Target parts come from the properties grid's selected object read as a
        /// PartComponentPropertiesProxy; this add step doesn't pass the XML on, unlike the delete
        /// and attribute steps.
        /// </summary>
        [JournalMethod("AddCustomUserPropertyCommand")]
        private void OnJournalStepAddCustomUserPropertyCommand(string xml)
        {
            AddCustomUserPropertyCommand.Execute((MainForm.PropertiesDockItem.PropertyGridPanel.SelectedObject
                        as PartComponentPropertiesProxy).TargetParts);
        }

        [JournalMethod("DeleteCustomUserPropertyCommand")]
        private void OnJournalStepDeleteCustomUserPropertyCommand(string xml)
        {
            DeleteCustomUserPropertyCommand.Execute((MainForm.PropertiesDockItem.PropertyGridPanel.SelectedObject
                        as PartComponentPropertiesProxy).TargetParts, xml);
        }

        /// <summary>
        /// The only property step here that first checks for an active window and returns quietly
        /// without one.
        /// </summary>
        [JournalMethod("DeleteCustomPropertyCommand")]
        private void OnJournalStepDeleteCustomPropertyCommand(string xml)
        {
            if (InteractionWindow.ActiveWindow == null)
                return;

            DeleteCustomPropertyCommand.Execute((MainForm.PropertiesDockItem.PropertyGridPanel.SelectedObject
                        as PartComponentPropertiesProxy).TargetParts, xml);
        }

        [JournalMethod("UserAttributeNameCommand")]
        private void OnJournalStepUserAttributeNameCommand(string xml)
        {
            UserAttributeNameCommand.Execute((MainForm.PropertiesDockItem.PropertyGridPanel.SelectedObject
                        as PartComponentPropertiesProxy).TargetParts, xml);
        }

        [JournalMethod("UserAttributeValueCommand")]
        private void OnJournalStepUserAttributeValueCommand(string xml)
        {
            UserAttributeValueCommand.Execute((MainForm.PropertiesDockItem.PropertyGridPanel.SelectedObject
                        as PartComponentPropertiesProxy).TargetParts, xml);
        }

        [JournalMethod("UserAttributeTypeCommand")]
        private void OnJournalStepUserAttributeTypeCommand(string xml)
        {
            UserAttributeTypeCommand.Execute((MainForm.PropertiesDockItem.PropertyGridPanel.SelectedObject
                        as PartComponentPropertiesProxy).TargetParts, xml);
        }

        /// <summary>
        /// The XML goes to the command as is; exceptions are traced and swallowed.
        /// </summary>
        [JournalMethod("ChangeShortcutNamedViewCommand")]
        private void OnJournalStepChangeShortcutNamedViewCommand(string xml)
        {
            try
            {
                ChangeShortcutNamedViewCommand.Execute(xml);
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// The XML is a serialized string array; only a non-null array with at least two entries is
        /// forwarded, and shorter input is ignored without a message.
        /// </summary>
        [JournalMethod("ExternalizeComponentCommand")]
        private void OnJournalStepExternalizeComponentCommand(string xml)
        {
            try
            {
                var result = XmlNoNamespaceWriter.FromXmlString<string[]>(xml);
                if (result != null && result.Length >= 2)
                {
                    AssemblyUICommandHelper.ExternalizeComponents(result);
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc.Message);
            }
        }

        /// <summary>
        /// Only the exact lowercase "true" in args[0] sets the STL import unit, converted from
        /// args[1] with the invariant culture; any other value clears the setting to null.
        /// </summary>
        [JournalMethod("OverrideStlLengthType")]
        private void OnJournalStepOverrideStlLengthType(string[] args)
        {
            if (args[0] == "true") UserSettings.Default.ImportStlUnits = (LengthType)TypeDescriptor.GetConverter(typeof(LengthType)).ConvertFromInvariantString(args[1]);
            else UserSettings.Default.ImportStlUnits = null;
        }

        /// <summary>
        /// The flag is set to true regardless of args.
        /// </summary>
        [JournalMethod("SetForceRetessellationCommand")]
        private void OnJournalStepSetForceRetessellationCommand(string[] args)
        {
            GraphicsSceneContext.ForceRetessellation = true;
        }

        [JournalMethod("RecalculateRenderingCommand")]
        private void OnJournalStepRecalculateRenderingCommand(string[] args)
        {
            RecalculateRenderingCommand.Execute();
        }

        /// <summary>
        /// Selection is set up from the active view's cursor ray; the active window must be a
        /// GraphicsWindow.
        /// </summary>
        [JournalMethod("SetupSelectionForContextMenu")]
        private void OnJournalStepSetupSelectionForContextMenu()
        {
            GraphicsWindow window = (GraphicsWindow)InteractionWindow.ActiveWindow;
            GraphicsScene gs = window.ActiveView;
            window.SetupSelectionForContextMenu(gs, gs.CursorRay);
        }

        /// <summary>
        /// Does nothing unless the ValidateContextMenus option is on; MenuId values other than the
        /// two handled cases fall through the switch without effect.
        /// </summary>
        [JournalMethod("CreateContextMenuForValidation")]
        private void OnJournalStepCreateContextMenuForValidation(string[] args)
        {
            if (!Options.Default.ValidateContextMenus) return;

            var menu = (MenuId)TypeDescriptor.GetConverter(typeof(MenuId)).ConvertFromInvariantString(args[0]);
            switch (menu)
            {
                case MenuId.ContextMenu:
                    ((GraphicsWindow)InteractionWindow.ActiveWindow).CreateContextMenuForValidation();
                    break;
                case MenuId.StructureTreeContextMenu:
                    MainForm.StructureDockItem.StructureViewPanel.CreateContextMenuForValidation();
                    break;
            }
        }

        /// <summary>
        /// Builds a bill of materials for the master of the active window's root part and opens it
        /// in a TableEditTool; returns false on an empty name, a missing root part or a failed
        /// command.
        /// </summary>
        [JournalMethod("CreateCustomBillOfMaterialsCommand")]
        private bool OnJournalStepCreateCustomBillOfMaterialsCommand(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return false;

            IPart rootPart = Occurrence.GetMaster<IPart>(CurrentPartHelper.GetRootPart(ActiveWindow));
            if (rootPart == null)
                return false;

            // The recorded name is converted by ConvertToRightPath and then resolved, before the
            // command uses it.
            fileName = JournalHelper.ResolveName(JournalHelper.ConvertToRightPath(fileName), false);
            IBillOfMaterials bom;
            BOMTableTemplate template;

            if (!CreateCustomBillOfMaterialsCommand.Execute(rootPart, fileName, out bom, out template))
                return false;

            TableEditTool panel = new TableEditTool(ActiveWindow, bom, true, template);

            SetToolCommand.Execute(ActiveWindow, panel);
            return true;
        }

        /// <summary>
        /// Succeeds only with a non-empty link, an active window whose tool is NotesEditTool, and
        /// exactly one selected item that is a note whose hyperlink differs; a link equal to the
        /// current one returns false.
        /// </summary>
        [JournalMethod("EditHyperlinkCommand")]
        private bool OnJournalStepEditHyperlinkCommand(string hyperlink)
        {
            if (String.IsNullOrEmpty(hyperlink))
                return false;
            if (ActiveWindow == null || !(ActiveWindow.ActiveTool is NotesEditTool) ||
                ActiveWindow.RootContext.Selection.Count != 1)
                return false;
            // With the selection count already checked to be 1, this loop runs at most once.
            foreach (IEvaluation selected in ActiveWindow.RootContext.Selection)
            {
                var note = selected as Annotations.INote;
                if (note == null)
                    return false;
                if (hyperlink.Equals(note.NoteText.Properties.Hyperlink))
                    return false;
                EditHyperlinkCommand.Execute(note, hyperlink, false);
                return true;
            }
            return false;
        }


        /// <summary>
        /// When the recorded environment file is missing, a file of the same name in the default
        /// rendering-environments folder is used if it exists; otherwise the recorded path is kept.
        /// </summary>
        [JournalMethod("ChangeWindowBackgroundCommand")]
        private bool OnJournalStepChangeWindowBackgroundCommand(string options)
        {
            if (string.IsNullOrEmpty(options))
                return false;

            IInteractionWindow window = ActiveWindow;
            if (window == null)
                return false;

            var effectiveOptions = XmlNoNamespaceWriter
                .FromXmlString<ChangeWindowBackgroundCommand.Options>(options);

            if (!string.IsNullOrEmpty(effectiveOptions.Environment) && !System.IO.File.Exists(effectiveOptions.Environment))
            {
                string ambConfName = System.IO.Path.GetFileName(effectiveOptions.Environment);
                string ambConfPath = System.IO.Path.Combine(UserSettings.Default.RenderingEnvironmentsDefaultFolder, ambConfName);
                if (System.IO.File.Exists(ambConfPath))
                    effectiveOptions.Environment = ambConfPath;
            }

            OblaLio.Commands.ChangeWindowBackgroundCommand.Execute(window, effectiveOptions);

            return true;
        }

        [JournalMethod("ChangeLightingSchemeCommand")]
        private bool OnJournalStepChangeLightingSchemeCommand(string options)
        {
            if (string.IsNullOrEmpty(options))
                return false;

            // The options XML is deserialized and passed on without checks beyond the empty-string
            // test.
            var serializedOptions = XmlNoNamespaceWriter
                .FromXmlString<ChangeLightingSchemeCommand.Options>(options);
            ChangeLightingSchemeCommand.Execute(serializedOptions);
            return true;
        }

        #region Journaling Steps related to Mesh Export
        /// <summary>
        /// Returns false only when JournalCheckSaveDesignPath rejects the name; an empty name, no
        /// selected meshes or a traced exception still returns true without exporting.
        /// </summary>
        [JournalMethod("MeshExportCommand")]
        private bool OnJournalStepMeshExportCommand(string fileName)
        {
            try
            {
                var window = ActiveWindow;
                if (!JournalCheckSaveDesignPath(fileName))
                    return false;
                var selectedMeshes = AdditiveMfgModule.GetSelectedMeshes(window);
                if (!string.IsNullOrEmpty(fileName) && selectedMeshes.Any())
                {
                    Session.Current.ExecuteCommand(new MeshExportCommand(window, selectedMeshes.ToList(), fileName));
                }
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc.Message);
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Offers the options string to each handler in a fixed order, and the first one that
        /// claims it decides the result; false when none claims it. Reordering changes which
        /// handler wins a string that more than one could accept.
        /// </summary>
        [JournalMethod("ModifyCommand")]
        bool OnJournalStepModifyCommand(string journalOptionsString)
        {
            bool result;
            if (FeatureControlFrameToleranceValueMiniToolbar.TryOnJournalStepModifyToleranceValueCommand(journalOptionsString, ActiveWindow.RootContext.Selection, out result))
            {
                return result;
            }
            if (FeatureControlFrameToleranceValueMiniToolbar.TryOnJournalStepModifyUnequallyDisposedProfileValueCommand(journalOptionsString, ActiveWindow.RootContext.Selection, out result))
            {
                return result;
            }
            if (FeatureControlFrameToleranceValueMiniToolbar.TryOnJournalStepModifyMinimumProjectedToleranceZoneHeightCommand(journalOptionsString, ActiveWindow.RootContext.Selection, out result))
            {
                return result;
            }
            if (FeatureControlFrameToleranceValueMiniToolbar.TryOnJournalStepModifyToleranceValue2Command(journalOptionsString, ActiveWindow.RootContext.Selection, out result))
            {
                return result;
            }
            if (FeatureControlFrameToleranceValueMiniToolbar.TryOnJournalStepModifyUnitValueCommand(journalOptionsString, ActiveWindow.RootContext.Selection, out result))
            {
                return result;
            }
            if (AssemblyConfigurationsModule.TryOnJournalStepModifyAssemblyConfigurationsInputCommand(journalOptionsString, out result))
            {
                return result;
            }
            if (AssemblyConfigurationsModule.TryOnJournalStepModifyAssemblyConfigurationNameCommand(journalOptionsString, out result))
            {
                return result;
            }
            return false;
        }

        /// <summary>
        /// Only the assembly-configurations input handler is tried; any string it doesn't claim
        /// returns false.
        /// </summary>
        [JournalMethod("AnimatedChangeConfigurationCommand")]
        bool OnJournalStepAnimatedChangeConfigurationCommand(string journalOptionsString)
        {
            bool result;

            if (AssemblyConfigurationsModule.TryOnJournalStepModifyAssemblyConfigurationsInputCommand(journalOptionsString, out result))
            {
                return result;
            }

            return false;
        }
    }
}
