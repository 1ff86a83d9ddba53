/*
 * Checks what a journal replay step actually produced against what the journal recorded, for UV
 * grids, selections, fix results, context menus, mini toolbars, mass properties, area or length
 * sets and view snapshots. Each check returns a ReplayOutcome. A mismatch is logged and, when
 * validating during replay, either shown in a form that lets the user continue or recorded through
 * JournalManager.Instance.SetLastError. The mass-property check works on two lists that share
 * Tagged and Error flags, so its ResetTags, TagMassPropertyLists and SetErrors calls must run in
 * the order shown. Tolerance helpers loosen the numeric comparison when the journal was recorded
 * with a different modeler than the one now running.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using OblaLio.Commands;
using OblaLio.Forms;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Journal;
using OblaLio.Modeler;
using DxWrapper;

namespace OblaLio
{
    public partial class JournalRunner
    {
        /// <summary>
        /// Returns Success when the actual UV grid info equals the journal's. A mismatch, or no
        /// actual info at all, only becomes an Error when Options.Default.ValidateDuringReplay is
        /// set; otherwise replay goes on as if it had matched.
        /// </summary>
        private static ReplayOutcome CompareUVGridInfo(ValidationData<JournalUVGridInfo> uvGridValidationData)
        {
            if (uvGridValidationData.ActualInfo != null)
            {
                if (JournalUVGridInfo.Equals(uvGridValidationData.ActualInfo, uvGridValidationData.JournalInfo))
                {
                    return ReplayOutcome.Success;
                }
                if (Options.Default.ValidateDuringReplay)
                {
                    // The step number is padded to five digits, so step 42 reads "step#00042#".
                    JournalManager.ShowValidationError(string.Format("Validation error: step#{0:D5}# during validation of UV Grid.\n  Expected Info: {1}\n  Actual Info:   {2}",
                    JournalManager.Instance.JournalReplayingStepNumber, uvGridValidationData.JournalInfo, uvGridValidationData.ActualInfo));
                    return ReplayOutcome.Error;
                }
            }
            else
            {
                // No actual info was captured. This is treated like a mismatch, and the message
                // prints the missing actual value next to the expected one.
                if (Options.Default.ValidateDuringReplay)
                {
                    JournalManager.ShowValidationError(string.Format("Validation error: step#{0:D5}# during validation of UV Grid.\n  Expected Info: {1}\n  Actual Info:   {2}",
                    JournalManager.Instance.JournalReplayingStepNumber, uvGridValidationData.JournalInfo, uvGridValidationData.ActualInfo));
                    return ReplayOutcome.Error;
                }
            }

            return ReplayOutcome.Success;
        }
        /// <summary>
        /// Compares the current selection with the journaled one and reports every failure from
        /// ValidationInfo.Compare. The failure is logged whether or not validation during replay is
        /// on.
        /// </summary>
        private static ReplayOutcome ComputeSelectionDifferences(ValidationData<ValidationInfo> selectionValidationData)
        {
            ValidationResults results = ValidationInfo.Compare(selectionValidationData.ActualInfo, selectionValidationData.JournalInfo);
            if (!results.AnyFailures)
            {
                return ReplayOutcome.Success;
            }

            string errorMsg = results.GenerateBriefErrorMessage();
            JournalManager.LogValidationError(errorMsg);

            // The actual info is truncated before it goes into the validation-step text that the
            // form offers, so that text stays short.
            ValidationInfo validateInfo = ValidationInfo.Truncate(selectionValidationData.ActualInfo);
            // This is the fallback class name for the VC field. It is kept when no validate class
            // is set or when its type name is empty.
            string validateClassName = "SetSelectionCommand";
            if (JournalManager.Instance.JournalValidateClass != null)
            {
                string temp = JournalManager.Instance.JournalValidateClass.GetType().Name;
                if (!String.IsNullOrEmpty(temp))
                {
                    validateClassName = temp;
                }
            }
            // Builds one journal line in the form S=<step>;VC=<class>;"ValidationInfo=<info>"
            // followed by a newline. For example, step 12 with no validate class gives
            // S=12;VC=SetSelectionCommand;"ValidationInfo=...".
            String validationSteps = string.Format(@"S={0};VC={1};""ValidationInfo={2}""" + "\n", JournalManager.Instance.JournalReplayingStepNumber, validateClassName, validateInfo);

            if (Options.Default.ValidateDuringReplay)
            {
                // Regression test runs never show the form, so they go straight to recording the
                // error and returning Error.
                if (!JournalHelper.IsJournalRunningRegressionTests)
                {
                    // Only a Continue choice in the form turns the failure into Success. Any other
                    // choice falls through to the recorded error.
                    if (SelectionValidationForm.Show(results, validationSteps) == SelectionValidationForm.FormResult.Continue)
                    {
                        return ReplayOutcome.Success;
                    }
                }

                JournalManager.Instance.SetLastError(ReplayOutcome.Error, errorMsg);
                return ReplayOutcome.Error;
            }

            return ReplayOutcome.Success;
        }

        /// <summary>
        /// Compares find/fix results. When validating, the user is offered the choice of rewriting
        /// the journal line with the actual values.
        /// </summary>
        private static ReplayOutcome ComputeFixValidationDifferences(ValidationData<FindFixValidationInfo> validationData)
        {
            FixValidationResults results = FindFixValidationInfo.Compare(validationData.ActualInfo, validationData.JournalInfo);

            if (!results.AnyFailures)
            {
                return ReplayOutcome.Success;
            }

            JournalManager.LogValidationError(results.GenerateBriefErrorMessage());
            // When not validating during replay, the logged failure is the only effect and replay
            // continues.
            if (!Options.Default.ValidateDuringReplay)
            {
                return ReplayOutcome.Success;
            }

            bool outcome = false;
            // The bool out value reports whether the user asked for the journal line to be
            // updated. The returned outcome is passed back unchanged whatever that choice was.
            ReplayOutcome replayOutcome = JournalManager.ShowNiceValidationError(results.GenerateBriefErrorMessage(), true, Session.JournalReader.AutoUpdating, out outcome);
            // The rewrite replaces the journal info's ToString text inside the current line with
            // the actual info's text. It is queued as a single-line ChangeIt at the reader's
            // current line number, not written at once.
            if (outcome)
            {
                // replace journal reader string with actual data string
                String newLine = Session.JournalReader.CurrentLine.Replace(validationData.JournalInfo.ToString(), validationData.ActualInfo.ToString());
                // add this change by line number
                Session.JournalReader.AddOneUpdateInformation(
                    Session.JournalReader.LineNumber, 
                    1, 
                    JournalUpdater.UpdatingType.ChangeIt, 
                    Session.JournalReader.CurrentLine, 
                    newLine,
                    false, 
                    null,
                    true);
                
            }
            return replayOutcome;
            
        }

        /// <summary>
        /// Compares the shown context menu with the journaled one. It follows the same log, form
        /// and SetLastError pattern as the selection check, but shows a side-by-side comparison in
        /// ContextMenuValidationForm.
        /// </summary>
        private static ReplayOutcome ComputeMenuValidationDifferences(ValidationData<MenuValidation.MenuValidationInfo> validationData)
        {
            MenuValidation.MenuValidationResults results = MenuValidation.MenuValidationInfo.Compare(validationData.ActualInfo, validationData.JournalInfo);

            // Only a Same result counts as a pass. Any other ComparisonResult goes on to logging.
            if (results.Compare() == MenuValidation.MenuValidationResults.ComparisonResult.Same)
            {
                return ReplayOutcome.Success;
            }

            JournalManager.LogValidationError(results.GenerateBriefErrorMessage());

            // VC stays empty when no validate class is set. There is no default class name here,
            // unlike the selection check.
            string validateClassName = string.Empty;
            if (JournalManager.Instance.JournalValidateClass != null)
            {
                validateClassName = JournalManager.Instance.JournalValidateClass.GetType().Name;
            }
            var stepNumber = JournalManager.Instance.JournalReplayingStepNumber;

            // Unlike the selection check, the actual info goes into the step text untruncated.
            String validationSteps = string.Format(@"S={0};VC={1};""ValidationInfo={2}""" + "\n", stepNumber, validateClassName, validationData.ActualInfo);

            if (Options.Default.ValidateDuringReplay)
            {
                if (!JournalHelper.IsJournalRunningRegressionTests)
                {
                    if (ContextMenuValidationForm.Show(results.GenerateBriefErrorMessage(), results.GetSideBySideComparison(),
                        validationSteps, stepNumber) == ContextMenuValidationForm.FormResult.Continue)
                    {
                        return ReplayOutcome.Success;
                    }
                }

                JournalManager.Instance.SetLastError(ReplayOutcome.Error, results.GenerateBriefErrorMessage());
                return ReplayOutcome.Error;
            }
            return ReplayOutcome.Success;
        }

        /// <summary>
        /// Mini-toolbar version of the menu check. It takes the VC name from
        /// JournalMiniToolbarValidateClass rather than JournalValidateClass, and shows the same
        /// ContextMenuValidationForm.
        /// </summary>
        private static ReplayOutcome ComputeMiniToolbarValidationDifferences(ValidationData<MiniToolbarValidation.MiniToolbarValidationInfo> validationData)
        {
            MiniToolbarValidation.MiniToolbarValidationResults results = MiniToolbarValidation.MiniToolbarValidationInfo.Compare(validationData.ActualInfo, validationData.JournalInfo);

            if (results.Compare() == MiniToolbarValidation.MiniToolbarValidationResults.ComparisonResult.Same)
            {
                return ReplayOutcome.Success;
            }

            JournalManager.LogValidationError(results.GenerateBriefErrorMessage());

            string validateClassName = string.Empty;
            if (JournalManager.Instance.JournalMiniToolbarValidateClass != null)
            {
                validateClassName = JournalManager.Instance.JournalMiniToolbarValidateClass.GetType().Name;
            }
            var stepNumber = JournalManager.Instance.JournalReplayingStepNumber;

            String validationSteps = string.Format(@"S={0};VC={1};""ValidationInfo={2}""" + "\n", stepNumber, validateClassName, validationData.ActualInfo);

            if (Options.Default.ValidateDuringReplay)
            {
                if (!JournalHelper.IsJournalRunningRegressionTests)
                {
                    // Mini-toolbar mismatches reuse the context menu form. Continue is still the
                    // only choice that yields Success.
                    if (ContextMenuValidationForm.Show(results.GenerateBriefErrorMessage(), results.GetSideBySideComparison(),
                        validationSteps, stepNumber) == ContextMenuValidationForm.FormResult.Continue)
                    {
                        return ReplayOutcome.Success;
                    }
                }

                JournalManager.Instance.SetLastError(ReplayOutcome.Error, results.GenerateBriefErrorMessage());
                return ReplayOutcome.Error;
            }
            return ReplayOutcome.Success;
        }

        /// <summary>
        /// Compares the mass properties measured now (massPropertiesInfoList) with those held by
        /// the journal's RegenerateMassPropertiesValidationCommand. Each side is matched against
        /// the other so that unmatched entries on both sides end up flagged Error before the
        /// differences are shown.
        /// </summary>
        private ReplayOutcome ComputeMassPropertyDifferences()
        {
            object testMassPropertyClass;
            // A dedicated mass-properties validate class takes precedence. Otherwise the general
            // validate class is used.
            if (JournalManager.Instance.JournalMassPropertiesValidateClass != null)         //If this is not null, 
            {                                                                               //we need to know it
                testMassPropertyClass = JournalManager.Instance.JournalMassPropertiesValidateClass;
            }
            else
            {
                testMassPropertyClass = JournalManager.Instance.JournalValidateClass;
            }

            // With no class at all, this is an Error only when validating. Note that
            // JournalMassPropertiesValidateClass is not cleared on this path.
            if (testMassPropertyClass == null)
            {
                if (JournalManager.Instance.ValidateDuringReplay)
                {
                    JournalManager.Instance.SetLastError(ReplayOutcome.Error, "Journal mass properties validation error. \"journalValidateClass\" is null.");
                    return ReplayOutcome.Error;
                }

                return ReplayOutcome.Success;
            }

            // The chosen object must be a RegenerateMassPropertiesValidationCommand. Any other
            // type is an Error when validating; otherwise the dedicated class is cleared so no
            // mass validation is pending.
            var validateCommand = testMassPropertyClass as RegenerateMassPropertiesValidationCommand;
            if (validateCommand == null)
            {
                if (JournalManager.Instance.ValidateDuringReplay)
                {
                    JournalManager.Instance.SetLastError(ReplayOutcome.Error, "Journal mass properties validation error. \"validateCommand\" is null.");
                    return ReplayOutcome.Error;
                }

                JournalManager.Instance.JournalMassPropertiesValidateClass = null;   //Don't validate
                return ReplayOutcome.Success;
            }

            // When not validating during replay, the pending class is cleared without comparing
            // anything.
            if (!JournalManager.Instance.ValidateDuringReplay)
            {
                JournalManager.Instance.JournalMassPropertiesValidateClass = null;
                return ReplayOutcome.Success;
            }
            bool areTheyDifferent = false;
            // Tags must be cleared before each matching pass. TagMassPropertyLists only ever sets
            // Tagged, so stale tags from an earlier pass would hide unmatched entries.
            ResetTags(validateCommand);

            // First pass: journal entries look for a match among the measured entries, and every
            // matched measured entry is tagged. The measured entries left untagged have no
            // counterpart, so they are flagged Error.
            if (TagMassPropertyLists(validateCommand.MassPropertiesInfoList, massPropertiesInfoList))
            {
                areTheyDifferent = true;
                SetErrors(massPropertiesInfoList);
            }

            ResetTags(validateCommand);

            // Second pass, in the reverse direction: the journal entries left untagged after
            // matching are flagged Error. Together the two passes mark unmatched items on both
            // sides.
            if (TagMassPropertyLists(massPropertiesInfoList, validateCommand.MassPropertiesInfoList))
            {
                areTheyDifferent = true;
                SetErrors(validateCommand.MassPropertiesInfoList);
            }
            
            if (areTheyDifferent)
            {
                ReplayOutcome replayOutcome = ShowMassPropertyDifferences(massPropertiesInfoList, validateCommand.MassPropertiesInfoList);
                // After a failed comparison, a command-line option asks each journal body to write
                // its mass-property journal for offline inspection.
                if (replayOutcome == ReplayOutcome.Error && CommandLine.Instance.WriteAcisJournalOnMasspropFailure)
                {
                    // The counter is appended to the file name so that each body gets its own
                    // file.
                    int acisJournalCount = 0;			//If we have multiple bodies, but don't find incorrect mass properties on all of them.
                    foreach(var info in validateCommand.MassPropertiesInfoList)
                    {
                        var nomBody = info.nomBody;
                        if(nomBody != null)
                        {
                            // The running journal path plus the counter is flattened into one file
                            // name. For example, C:\j\a.jrn with counter 0 becomes C__j_a.jrn0
                            // once ':' and '\' are replaced by '_'. It is placed under
                            // OblaLio\AcisJournals in the AppData folder.
                            var journalFileName = JournalManager.Instance.CurrentRunningJournalFile + acisJournalCount;
                            ++acisJournalCount;
                            journalFileName = journalFileName.Replace(":", "_");
                            journalFileName = journalFileName.Replace("\\", "_");
                            var journalFilePath = Environment.GetEnvironmentVariable("AppData") + "\\OblaLio\\AcisJournals\\" + journalFileName;
                            ((nomBody.Form as IBodyForm).Body as IBodyInternal).JournalMassProperties(journalFilePath);
                        }
                    }
                }

                // The pending validate class is cleared on every path that compares, so the next
                // step does not reuse it.
                JournalManager.Instance.JournalMassPropertiesValidateClass = null;
                return replayOutcome;
            }

            JournalManager.Instance.JournalMassPropertiesValidateClass = null;
            return ReplayOutcome.Success;
        }

        /// <summary>
        /// Reports mass-property differences. Interactive sessions get
        /// MassPropertiesValidationErrorForm, where Continue gives Success. Otherwise a text
        /// message goes to ShowValidationError and the result is Error.
        /// </summary>
        private ReplayOutcome ShowMassPropertyDifferences(List<JournalMassPropertiesInfo> originalList, List<JournalMassPropertiesInfo> actualList)
        {
            var showMsgBox = ReplayOutcome.Error;
            // The form is skipped only when the journal came from the command line with
            // exit-after-run set, or when regression tests are running.
            if (!JournalHelper.ExitAfterRunningJournal || !Session.IsJournalCmdLineSpecified)
            {
                if (!JournalHelper.IsJournalRunningRegressionTests)
                {
                    using (MassPropertiesValidationErrorForm massPropDiff = new MassPropertiesValidationErrorForm(originalList, actualList))
                    {
                        massPropDiff.ShowDialog(this.MainForm);

                        if (massPropDiff.Result == MassPropertiesValidationErrorForm.FormResult.Continue)
                        {
                            showMsgBox = ReplayOutcome.Success;
                        }
                    }

                    return showMsgBox;
                }
            }

            String messageString = String.Empty;
            // When ApplicationHelper.Instance.IsAIM is set, the message carries no step number.
            if (ApplicationHelper.Instance.IsAIM)
            {
                messageString += "Validation error during replay validation of Mass Properties.\n";
            }
            else
            {
                messageString += string.Format("Validation error: step#{0:D5}# During replay validation of Mass Properties.\n", JournalManager.Instance.JournalReplayingStepNumber);
            }

            messageString += "   Expected Info: ";
            // Every entry of each list is concatenated with no separator between entries, expected
            // first and then actual.
            foreach (JournalMassPropertiesInfo info in originalList)
            {
                messageString += info.ToString();
            }
            messageString += "\n   Actual Info:   ";

            foreach (JournalMassPropertiesInfo info in actualList)
            {
                messageString += info.ToString();
            }
            messageString += "\n";

            JournalManager.ShowValidationError(messageString);
            return showMsgBox;
        }

        /// <summary>
        /// Tags every item of list1, and tags the first Equals match in list2 for each. It returns
        /// true when any list1 item found no match. Items of list2 that were already tagged can
        /// still match again, so duplicates on one side are not counted against each other.
        /// </summary>
        private static bool TagMassPropertyLists(ICollection<JournalMassPropertiesInfo> list1, ICollection<JournalMassPropertiesInfo> list2)
        {
            bool areDiffs = false;

            foreach (JournalMassPropertiesInfo info1 in list1)
            {
                info1.Tagged = true;
                bool foundInList2 = false;
                foreach (JournalMassPropertiesInfo info2 in list2)
                {
                    if (info2.Equals(info1))
                    {
                        foundInList2 = true;
                        info2.Tagged = true;
                        break;
                    }
                }
                if (!foundInList2)
                {
                    areDiffs = true;
                }
            }
            return areDiffs;
        }

        /// <summary>
        /// Flags Error on every item left untagged by the preceding TagMassPropertyLists pass.
        /// Error is only ever set here, never cleared.
        /// </summary>
        private void SetErrors(ICollection<JournalMassPropertiesInfo> infoList)
        {
            foreach (JournalMassPropertiesInfo info in infoList)
            {
                if (!info.Tagged)
                {
                    info.Error = true;
                }
            }
        }
        /// <summary>
        /// Clears Tagged on both the journal list and the measured list, which gives every matching
        /// pass a clean start.
        /// </summary>
        private void ResetTags(RegenerateMassPropertiesValidationCommand theMassPropValidationClass)
        {
            foreach (JournalMassPropertiesInfo info in theMassPropValidationClass.MassPropertiesInfoList)
            {
                info.Tagged = false;
            }
            foreach (JournalMassPropertiesInfo info in massPropertiesInfoList)
            {
                info.Tagged = false;
            }
        }

        /// <summary>
        /// Journal values are used for auto-scale info when the running modeler and the journal's
        /// modeler differ, Acis against Parasolid in either direction, or when JournalHelper asks
        /// for it. The names are compared ignoring case.
        /// </summary>
        private static bool AutoScaleInfoUseJournalValues()
        {
            if (DefaultModeler.IsAcis && JournalManager.Instance.JournalsModeler.Equals("Parasolid", StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            if (DefaultModeler.IsParasolid && JournalManager.Instance.JournalsModeler.Equals("Acis", StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            if (JournalHelper.AutoScaleInfoUseJournalValues)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This uses the same cross-modeler rule as the auto-scale check, but with its own
        /// JournalHelper override flag for rotation info.
        /// </summary>
        private static bool RotationInfoUseJournalValues()
        {
            if (DefaultModeler.IsAcis && JournalManager.Instance.JournalsModeler.Equals("Parasolid", StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            if (DefaultModeler.IsParasolid && JournalManager.Instance.JournalsModeler.Equals("Acis", StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            if (JournalHelper.RotationInfoUseJournalValues)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks up the readable nouns and adjectives used in validation messages. Each noun falls
        /// back to the raw class or method name when the dictionary has no entry. An empty
        /// className yields null for both class outputs.
        /// </summary>
        private static void BuildOperationInfo(string propertymethodName, string className, out string classNoun, out string classAdjective, out string opNoun, out string opVerb, out string expectedParent)
        {
            if (className.Length != 0)
            {
                classNoun = JournalManager.Instance.JournalActionManager.FindClassNounDictionaryItem(className);
                if (String.IsNullOrEmpty(classNoun) && !String.IsNullOrEmpty(className))
                {
                    classNoun = className;
                }
                classAdjective = JournalManager.Instance.JournalActionManager.FindClassAdjectiveDictionaryItem(className);
            }
            else
            {
                classNoun = null;
                classAdjective = null;
            }
            opNoun = JournalManager.Instance.JournalActionManager.FindOpNounDictionaryItem(propertymethodName);
            if (string.IsNullOrEmpty(opNoun) && !String.IsNullOrEmpty(propertymethodName))
            {
                opNoun = propertymethodName;
            }
            opVerb = JournalManager.Instance.JournalActionManager.FindOpAdjectiveDictionaryItem(propertymethodName);
            expectedParent = JournalManager.Instance.JournalActionManager.FindOpAdjectiveDictionaryItem(propertymethodName);
        }

        /// <summary>
        /// Shows the error as overriding status text for JournalStatusDelayLength.
        /// </summary>
        private void OutputError(string error)
        {
            OblaLio.MainForm.MainFormManager.SetOverrideStatusText(error, JournalStatusDelayLength, true);
        }

        /// <summary>
        /// True only when the running modeler and the journal's modeler are both Parasolid or both
        /// Acis. A JournalsModeler value naming anything else counts as a different modeler, which
        /// loosens the tolerances below.
        /// </summary>
        private static bool JournalIsSameModeler()
        {
            if (DefaultModeler.IsParasolid && JournalManager.Instance.JournalsModeler.Equals("Parasolid", StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }
            if (DefaultModeler.IsAcis && JournalManager.Instance.JournalsModeler.Equals("Acis", StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Compares the areas or lengths the journal lists with those measured now as sets: each expected value
        /// must match (CompareAreaOrLength) a measured value not matched yet, and none may be left over. A
        /// mismatch is added to errorMessages (the text mismatches found before), so one report covers all.
        /// </summary>
        private ReplayOutcome CheckValidationSets(JournalValidation journalValidation, List<double> expected, List<double> actual, string commandName, string journalClassName, string errorMessages)
        {
            // Working on a copy leaves the caller's actual list untouched. Removing each matched
            // value stops one measured value from satisfying two expected ones. For example,
            // expected [1, 1] against actual [1] leaves the second expected value missing.
            List<double> unmatched = new List<double>(actual);
            bool missing = false;
            foreach (double expectedValue in expected)
            {
                // The first remaining actual value within tolerance is taken. Order does not
                // matter, so expected [2, 1] matches actual [1, 2].
                int index = unmatched.FindIndex(actualValue => CompareAreaOrLength(journalValidation, actualValue, expectedValue));
                if (index < 0)
                {
                    missing = true;
                }
                else
                {
                    unmatched.RemoveAt(index);
                }
            }
            // Success needs every expected value matched and no actual value left over. An extra
            // measured value fails the check just as a missing one does.
            if (!missing && unmatched.Count == 0)
            {
                return ReplayOutcome.Success;
            }

            string className, operation, subject, property, action;
            BuildOperationInfo(commandName, journalClassName, out className, out operation, out subject, out property, out action);
            // The new mismatch text is appended to the earlier error text, so SetLastError and the
            // shown message carry every failure found for this step.
            errorMessages += string.Format("Validation error: step#{0:D5}# while {1} of {2}.\nExpected {3} of {4}:{5}\nReturned {6} of {7}:{8}\n",
                JournalManager.Instance.JournalReplayingStepNumber, operation, className, journalValidation, subject, FormatValidationSet(expected),
                journalValidation, subject, FormatValidationSet(actual));
            JournalManager.Instance.SetLastError(ReplayOutcome.ReplayValidationFailure, errorMessages);
            bool updateLine;
            // Replay is never auto-updating here. The user's update choice is read but not acted
            // on.
            return JournalManager.ShowNiceValidationError(errorMessages, true, false, out updateLine);
        }

        /// <summary>
        /// Joins the values with commas, using round-trip "R" formatting in the invariant culture.
        /// For example, [1.5, 2] becomes "1.5,2" whatever the current locale.
        /// </summary>
        private static string FormatValidationSet(List<double> values)
        {
            return string.Join(",", values.ConvertAll(value => value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)).ToArray());
        }

        /// <summary>
        /// Dispatches to the area or length tolerance test. Any other JournalValidation kind never
        /// matches, so every expected value would count as missing.
        /// </summary>
        private static bool CompareAreaOrLength(JournalValidation journalValidation, double returnedVal, double readInVal)
        {
            if (journalValidation == JournalValidation.Area)
            {
                if (EqualAreas(returnedVal, readInVal))
                {
                    return true;
                }
                return false;
            }
            if (journalValidation == JournalValidation.Length)
            {
                if (EqualLengths(returnedVal, readInVal))
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Two lengths are equal when they are within an absolute tolerance or within a relative
        /// one. Between different modelers the relative part becomes 0.0001 of b. For example, with
        /// an absolute tolerance of 1e-6, 100.00005 and 100 fail the absolute test but pass the
        /// relative one (0.01).
        /// </summary>
        private static bool EqualLengths(double a, double b)
        {
            double lengthTol = Options.Default.ValidationLengthAccuracy;

            double epsilon = Options.Default.ValidationLengthAccuracy;
            if (!JournalIsSameModeler())
            {
                epsilon = 0.0001;
            }

            // The relative test scales by b, the value read from the journal, so the comparison is
            // not symmetric in its arguments.
            return Math.Abs(a - b) < lengthTol || Math.Abs(a - b) < epsilon * Math.Abs(b);
        }

        /// <summary>
        /// This is the area counterpart of EqualLengths. Between different modelers it uses a
        /// looser relative tolerance, 0.001 of b.
        /// </summary>
        private static bool EqualAreas(double a, double b)
        {
            double areaTol = Options.Default.ValidationAreaAccuracy;

            double epsilon = Options.Default.ValidationAreaAccuracy;
            if (!JournalIsSameModeler())
            {
                epsilon = 0.001;
            }

            return Math.Abs(a - b) < areaTol || Math.Abs(a - b) < epsilon * Math.Abs(b);
        }

        /// <summary>
        /// Compares the snapshot just taken with the baseline image. Equal images leave no actual
        /// or diff file behind unless the image updater is running. Differing images get actual and
        /// diff files saved next to the baseline, then are reported to the log or shown in
        /// ImageCompareValidationForm.
        /// </summary>
        private static ReplayOutcome ComputeImageDifferences(ValidationData<JournalImageInfo> validationData)
        {
            Bitmap actual = null;
            Bitmap baseline = null;
            Bitmap result = null;
            try
            {
                string localname = AbstractValidateImageCommand.GetPreviousFileName(validationData.ActualInfo);
                string snapshotFolder = AbstractValidateImageCommand.JournalFolder;
                // The actual image is located from the previous snapshot name in
                // AbstractValidateImageCommand.JournalFolder.
                string actualFileName = snapshotFolder + System.IO.Path.DirectorySeparatorChar + localname;

                localname = validationData.JournalInfo.ImageName;
                snapshotFolder = CommandLine.Instance.JournalSnapshotFolder;
                // The baseline comes from the command-line snapshot folder when that exists.
                // Otherwise it is taken from the folder of the running journal file.
                if (String.IsNullOrEmpty(snapshotFolder) || !System.IO.Directory.Exists(snapshotFolder))
                {
                    snapshotFolder = System.IO.Path.GetDirectoryName(JournalManager.Instance.CurrentRunningJournalFile);
                }

                String baselineFileName = snapshotFolder + System.IO.Path.DirectorySeparatorChar + localname;

                String message = String.Empty;
                String diffFileName = String.Empty;

                // A missing file skips the comparison. The message alone then goes through the
                // reporting below, and the result is Error unless Continue is chosen or the image
                // updater is running.
                if (!System.IO.File.Exists(actualFileName))
                {
                    message += "Actual image file missing for comparison. Expected " + actualFileName;
                }
                else if (!System.IO.File.Exists(baselineFileName))
                {
                    message += "Baseline image file missing for comparison. Expected " + baselineFileName;
                }
                else
                {
                    double colorTolerance;
                    int pixelTolerance;
                    int diffPixelCount;

                    // Bitmaps are opened through a helper named for not locking the file, so the
                    // same paths can be overwritten or deleted below.
                    actual = ImageCompareHelper.OpenBitmapWithoutLockingFile(actualFileName);
                    baseline = ImageCompareHelper.OpenBitmapWithoutLockingFile(baselineFileName);

                    JournalAnalysisImageInfo imageInfo = validationData.JournalInfo as JournalAnalysisImageInfo;
                    ImageCompareResult compareResult;
                    if (imageInfo != null) // analysis view - with suppressible silhouette edges - support percent/count in addition to tight ab pixel tolerance
                    {
                        AnalysisImageCompareTolerance tol = AnalysisImageCompareTolerance.Default;
                        // Analysis views use the analysis comparer and its default tolerance.
                        // Differing pixels can then be forgiven by the journal's per-image limit.
                        compareResult = Gx.CompareAnalysisBitmaps(actual, baseline, ref tol, out result, out diffPixelCount);
                        if (compareResult == ImageCompareResult.DifferentPixels)
                        {
                            double limit = imageInfo.DiffPixelCountLimit;
                            if (limit > 0)
                            {
                                // A limit below 1 is a fraction of the image's pixel count. For
                                // example, 0.01 on a 200x100 image allows fewer than 200 differing
                                // pixels, while a limit of 50 allows fewer than 50. A limit of
                                // zero or less forgives nothing.
                                if (limit < 1)
                                {
                                    limit *= (actual.Width * actual.Height);
                                }
                                if (diffPixelCount < (int)limit)
                                {
                                    compareResult = ImageCompareResult.Equal;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Environment variables override the color and pixel-count tolerances.
                        // Otherwise user settings and the command line supply them. A value that
                        // does not parse throws from Convert and leaves this method.
                        string colorString = System.Environment.GetEnvironmentVariable("IMAGE_COMPARE_COLOR_TOLERANCE");
                        if (String.IsNullOrEmpty(colorString))
                        {
                            colorTolerance = UserSettings.Default.ImageCompareTolerance;
                        }
                        else
                        {
                            colorTolerance = Convert.ToDouble(colorString);
                        }

                        string pixelString = System.Environment.GetEnvironmentVariable("IMAGE_COMPARE_PIXELCOUNT_TOLERANCE");
                        if (String.IsNullOrEmpty(pixelString))
                        {
                            pixelTolerance = CommandLine.Instance.ImageValidationPixelTolerance;
                        }
                        else
                        {
                            pixelTolerance = Convert.ToInt32(pixelString);
                        }
                        compareResult = Gx.CompareBitmaps(actual, baseline, colorTolerance, pixelTolerance, out result, out diffPixelCount);
                    }

                    if (compareResult == ImageCompareResult.Equal)
                    {
                        try
                        {
                            // The actual-file name is now derived from the baseline path. The
                            // image updater saves the matching image there; other runs delete any
                            // earlier copy along with any stale diff file.
                            actualFileName = ValidateViewSnapshotCommand.GetActualFilename(baselineFileName);
                            if (CommandLine.Instance.RunByImageUpdater)
                            {
                                actual.Save(actualFileName);
                            }
                            else
                            {
                                System.IO.File.Delete(actualFileName);
                            }

                            diffFileName = ValidateViewSnapshotCommand.GetDiffFilename(baselineFileName);
                            if (System.IO.File.Exists(diffFileName))
                            {
                                System.IO.File.Delete(diffFileName);
                            }
                        }
                        catch (System.Exception e)
                        {
                            System.Diagnostics.Trace.WriteLine(e.ToString());

                            // Failing to delete is not a fatal error
                        }
                        finally
                        {
                            actual.Dispose();
                        }
                        return ReplayOutcome.Success;
                    }
                    else
                    {
                        // On a mismatch the actual and diff images are saved beside the baseline.
                        // A save failure is only traced, so reporting still happens.
                        actualFileName = ValidateViewSnapshotCommand.GetActualFilename(baselineFileName);
                        try
                        {
                            actual.Save(actualFileName);
                        }
                        catch (System.Exception e)
                        {
                            System.Diagnostics.Trace.WriteLine(String.Format("Exception saving actual {0}: {1}", actualFileName, e.Message));
                        }

                        diffFileName = ValidateViewSnapshotCommand.GetDiffFilename(baselineFileName);
                        try
                        {
                            result.Save(diffFileName);
                        }
                        catch (System.Exception e)
                        {
                            System.Diagnostics.Trace.WriteLine(String.Format("Exception saving diff {0}: {1}", diffFileName, e.Message));
                        }

                        String padding = "";
                        // compareResult is a flag set. Size and pixel differences can both be
                        // present, and padding inserts ", " between the two phrases.
                        if (Convert.ToBoolean(compareResult & ImageCompareResult.DifferentSize))
                        {
                            message += "Different image size";
                            padding = ", ";
                        }
                        if (Convert.ToBoolean(compareResult & ImageCompareResult.DifferentPixels))
                        {
                            message += String.Format("{0}Images differ by {1} pixel{2}", padding, diffPixelCount, (diffPixelCount == 1 ? "" : "s"));
                        }
                    }
                }

                // Regression runs, and image-updater runs that exit when done, only log the error
                // and never show the form. The image updater returns Success so its run carries on
                // after recording the error.
                if (JournalHelper.IsJournalRunningRegressionTests || CommandLine.Instance.RunByImageUpdater && CommandLine.Instance.JournalExitWhenDone)
                {
                    String verboseMessage = string.Format("Validation error: step#{0:D5}# during validation of {1}. {2}\n", JournalManager.Instance.JournalReplayingStepNumber,
                        validationData.JournalInfo.ImageName, message);
                    JournalManager.Instance.SetLastError(ReplayOutcome.Error, verboseMessage);

                    if (CommandLine.Instance.RunByImageUpdater)
                    {
                        JournalManager.Instance.WriteToLog(verboseMessage);
                        return ReplayOutcome.Success;
                    }

                    JournalManager.LogValidationError(verboseMessage);
                }
                else
                {
                    string briefMessage = String.Format("Validation error at step#{0:D5}#: {1} - {2}", JournalManager.Instance.JournalReplayingStepNumber, message, System.IO.Path.GetFileName(baselineFileName));
                    if (ImageCompareValidationForm.Show(actual, actualFileName, baseline, baselineFileName, result, diffFileName, briefMessage) == ImageCompareValidationForm.FormResult.Continue)
                    {
                        return ReplayOutcome.Success;
                    }
                }

                // Reached on a declined form or a logged regression failure. The outer finally
                // then disposes whichever bitmaps were created.
                return ReplayOutcome.Error;
            }
            finally
            {
                if (actual != null)
                {
                    actual.Dispose();
                }
                if (baseline != null)
                {
                    baseline.Dispose();
                }
                if (result != null)
                {
                    result.Dispose();
                }
            }
        }

        /// <summary>
        /// True once window-size items have been stored, which DoWindowSizeChangeJournalIn reads
        /// back.
        /// </summary>
        internal bool HasOriginalWindowSizeItems
        {
            get { return this.originalWindowSizeItems != null; }
        }

        /// <summary>
        /// Replays the stored window-size tokens from the stored index, without checking the next
        /// line.
        /// </summary>
        internal bool DoWindowSizeChangeJournalIn()
        {
            return DoWindowSizeChangeJournalIn(this.originalWindowSizeItems, this.originalWindowSizeIndex, false);
        }

        /// <summary>
        /// The resize runs inside a using scope of SetFlag on
        /// GraphicsWindow.JournalReplayResizingWindow. Lightweight adapters take a separate path
        /// from the main form.
        /// </summary>
        private bool DoWindowSizeChangeJournalIn(string[] tokens, int i, bool checkNextLine)
        {
            bool retval;
            using (new SetFlag(GraphicsWindow.JournalReplayResizingWindow, true, true))
            {
                if (this.Adapter.IsLightweight)
                {
                    retval =  DoWindowSizeChangeJournalInLightweight(tokens, i, checkNextLine);
                }
                else
                {
                    retval = DoWindowSizeChangeJournalInMainForm(tokens, i, checkNextLine);
                }
            }

            return retval;
        }
    }
}
