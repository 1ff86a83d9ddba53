/*
 * Parses journal lines and replays each recorded step against live objects. The simpler steps are
 * handled directly: incubator and translator option lines, delay steps and pause steps. For a
 * control step, DoControlJournalIn resolves the recorded control and method names through the
 * JournalActionManager dictionaries and picks a target object: a graphics scene, the active
 * window, a found control, this runner or Adapter. It then finds a JournalMethodAttribute-marked
 * method through GetMethodInfo, converts the following tokens to that method's parameter types and
 * invokes it. The mouse fields (mouseDown, mouseUp, doingNavigation, endCounter) carry over
 * between calls, so the order of steps changes what later steps do. Results are reported through
 * JournalManager.Instance (OnReplayOutcome, SetLastError) and are also returned as a
 * ReplayOutcome.
 */
#pragma warning disable IDE1006

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Translator;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Helper class responsible for running OblaLio UI Watchdog journal
    /// </summary>
    public partial class JournalRunner
    {
        #region "IncubatorAndTranslatorMethods"

        /// <summary>
        /// Because of Conditional("DEBUG"), calls to this wrapper and the evaluation of their
        /// arguments are removed from builds compiled without the DEBUG symbol, so options applied
        /// through it take effect only in debug builds.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugProcessIncubatorOption(string line)
        {
            ProcessIncubatorOption(line);
        }

        #endregion
        /// <summary>
        /// The line is split on commas and the first field is skipped; every later field is treated
        /// as a name=value pair. For example, "key,optA=Yes,optB=0" sets optA to true, while optB
        /// throws "Unknown value", which is caught so that any remaining pairs are still applied.
        /// </summary>
        private static void ProcessIncubatorOption(string line)
        {
            try
            {
                string[] str = line.Split(',');
                bool first = true;
                foreach (string property in str)
                {
                    if (first)
                    {
                        first = false;
                        continue;
                    }
                    // A field must split into exactly two parts, so a field with no '=' or with
                    // more than one '=' is skipped silently.
                    string[] nameAndValue = property.Split('=');
                    if (nameAndValue.Length != 2)
                    {
                        continue;
                    }
                    try
                    {
                        string name = nameAndValue[0];
                        // The value is lowercased with the invariant culture and trimmed, so "
                        // YES" and "Yes" both become "yes" before the prefix tests below.
                        string strValue = nameAndValue[1].ToLower(System.Globalization.CultureInfo.InvariantCulture).Trim();
                        bool value;
                        // The value is matched by prefix, so any value starting with "true" or
                        // "yes" gives true and any starting with "false" or "no" gives false.
                        if (strValue.StartsWith("true") || strValue.StartsWith("yes"))
                        {
                            value = true;
                        }
                        else if (strValue.StartsWith("false") || strValue.StartsWith("no"))
                        {
                            value = false;
                        }
                        else
                        {
                            throw new System.ApplicationException("Unknown value: " + strValue);
                        }
                        // An unknown option name (GetOption returns null) and a rejected SetOption
                        // call both throw; the inner catch swallows the exception, so a bad pair
                        // never stops the loop.
                        if (IncubatorOptions.GetOption(name) == null || !IncubatorOptions.Default.SetOption(name, value))
                        {
                            throw new System.ApplicationException("Cannot set property " + name);
                        }
                    }
                    catch (System.Exception) {}
                }
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// This uses the same layout as the incubator options, but each pair maps a file type to an
        /// import type. Both names are parsed as enum members, ignoring case, and an unmatched name
        /// makes Enum.Parse throw, so that pair is ignored.
        /// </summary>
        private static void ProcessTranslatorOption(string line)
        {
            try
            {
                string[] str = line.Split(',');
                bool first = true;
                foreach (string property in str)
                {
                    if (first)
                    {
                        first = false;
                        continue;
                    }
                    string[] nameAndValue = property.Split('=');
                    if (nameAndValue.Length != 2)
                    {
                        continue;
                    }
                    try
                    {
                        string name = nameAndValue[0];
                        string value = nameAndValue[1].Trim();
                        FileTypes fRead = (FileTypes)System.Enum.Parse(typeof(FileTypes), name, true);
                        TranslatorOptions.ImportType infoRead = (TranslatorOptions.ImportType)System.Enum.Parse(typeof(TranslatorOptions.ImportType), value, true);
                                    
                        TranslatorOptions.Instance.SetImportTypeForFileType(fRead, infoRead);
                    }
                    catch (System.Exception) {}
                }
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// A "key=N" line sets the delay to N, and a line with no '=' gives 1. Whenever an AVI name
        /// is specified for the session, the delay is forced to 10 whatever was parsed. A
        /// non-numeric N makes Convert.ToInt32 throw, and that exception is not caught here.
        /// </summary>
        private static void ProcessDelay(string line)
        {
            int delay;
            string[] splits = line.Split('=');
            if (splits.Length < 2)
            {
                delay = 1;
            }
            else
            {
                delay = System.Convert.ToInt32(splits[1]);
            }
            if (UserInterface.Session.AVINameSpecified)
            {
                // Fixed delay for movies.
                delay = 10;
            }
            OnJournalStepSetDelay(delay);
        }

        /// <summary>
        /// Blocks the calling thread for the number of milliseconds after '='. A line that does not
        /// split into exactly two parts does nothing.
        /// </summary>
        private static void ProcessPause(string line)
        {
            string[] splits = line.Split('=');
            if (splits.Length != 2)
            {
                return;
            }
            System.Threading.Thread.Sleep(System.Convert.ToInt32(splits[1]));
        }

        /// <summary>
        /// Only the token at index 0 can be the step-number token. It qualifies when it contains
        /// either JournalKeys.STEP or JournalKeyNames.S.
        /// </summary>
        private static bool IsJournalStepNumberToken(int stringIndex, string[] tokens)
        {
            if (stringIndex != 0 || tokens.Length < 1)
            {
                return false;
            }
            return tokens[0].Contains(JournalKeys.STEP) || tokens[0].Contains(JournalKeyNames.S);
        }

        /// <summary>
        /// Returns null for a null line, or when the second field does not contain UI_CMD.
        /// Otherwise it returns the fields unchanged, or only the first two when a trailing "//"
        /// comment has to be cut from the second field.
        /// </summary>
        private static string[] TokenizeCommandLine(string line)
        {
            if (line == null)
            {
                return null;
            }
            // The count of 3 splits off only the first two fields on ',' or ';'. Everything after
            // the second separator stays together, unsplit, in the third element.
            string[] splits = line.Split(new char[] { ',', ';' }, 3);
            if (splits.Length > 1 && splits[1].Contains(JournalKeys.UI_CMD))
            {
                int commentIdx = splits[1].IndexOf("//");
                if (commentIdx >= 0)
                {
                    // When a comment is cut off, any third element is dropped and the second field
                    // is trimmed up to the "//". For example, "1;UI_CMD x // note" becomes ["1",
                    // "UI_CMD x"].
                    return new string[] { splits[0], splits[1].Substring(0, commentIdx).TrimEnd() };
                }
                return splits;
            }
            return null;
        }

        /// <summary>
        /// The array is sized to the number of regex matches, but i advances only for non-empty
        /// tokens. For example, three matches with one of them empty give a length-3 array whose
        /// last slot is null.
        /// </summary>
        internal static string[] TokenizeJournalLine(string line)
        {
            MatchCollection matchCollection = journalParserRegex.Matches(line);
            string[] tokens = new string[matchCollection.Count];
            int i = 0;
            foreach (Match match in matchCollection)
            {
                string token = match.Value;
                if (!string.IsNullOrEmpty(token))
                {
                    int length = token.Length;
                    // Trim('"') strips every leading and trailing quote, not just one pair. A
                    // token that is a lone '"' also passes this test because its first and last
                    // characters are the same character, and it becomes empty.
                    if (token[0] == '\"' && token[length - 1] == '\"')
                    {
                        token = token.Trim(new char[] { '\"' });
                    }
                    tokens[i++] = token.Trim(journalTrimChars);
                }
            }
            return tokens;
        }

        /// <summary>
        /// The first lookup is in controlDictionary, keyed by the control instance, which holds for
        /// each method name a list of methods resolved earlier; a cached entry is returned only
        /// when its parameter count matches. On a miss, the attributed methods of the control's
        /// type are scanned, preferring an exact parameter count and otherwise falling back to the
        /// last method with the same name. Any result is added to the cache list, and null is
        /// returned when no attributed method has the name.
        /// </summary>
        private MethodInfo GetMethodInfo(int passedInArgumentCount, object control, string methodName)
        {
            Dictionary<string, ICollection<MethodInfo>> controlMethods;
            ICollection<MethodInfo> matchMethodInfos = null;

            // The per-control dictionary is created on the first lookup for that control, even if
            // the method is never found.
            if (controlDictionary.ContainsKey(control))
            {
                controlMethods = controlDictionary[control];
            }
            else
            {
                controlMethods = new Dictionary<string, ICollection<MethodInfo>>();
                controlDictionary.Add(control, controlMethods);
            }
            if (controlMethods.ContainsKey(methodName))
            {
                matchMethodInfos = controlMethods[methodName];
                foreach (MethodInfo methodInfo in matchMethodInfos)
                {
                    if (methodInfo.GetParameters().Length == passedInArgumentCount)
                    {
                        return methodInfo;
                    }
                }
            }
            MethodInfo overloadedMethodInfo = null;
            MethodInfo methodInfoFound = null;

            System.Type type = control.GetType();
            // this is almost the main attraction here, we can cache the methods
            MethodInfo[] methodInfos;
            // This is a single-entry cache of the last type scanned. Consecutive lookups on the
            // same type reuse its method array, but alternating between two types rescans each
            // time.
            if (type == previousControlType)
            {
                methodInfos = previousControlMethods;
            }
            else
            {
                // The search covers public, non-public, instance and static methods, and the
                // filter keeps only those carrying JournalMethodAttribute directly on the method,
                // because inherit is false.
                MethodInfo[] newControlMethods =
                    Array.ConvertAll(
                        type.FindMembers(MemberTypes.Method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static, FilterMembersByAttributeType, typeof(JournalMethodAttribute)),
                        original => original as MethodInfo);
                previousControlMethods = methodInfos = newControlMethods;
                previousControlType = type;
            }
            foreach (MethodInfo methodInfo in methodInfos)
            {
                if (methodInfo.Name.Equals(methodName))
                {
                    methodInfoFound = methodInfo;
                    // methodInfoFound is overwritten on every name match until an exact count ends
                    // the loop, so the fallback is the last same-named method in array order.
                    if (methodInfo.GetParameters().Length == passedInArgumentCount)
                    {
                        overloadedMethodInfo = methodInfo;
                        break;
                    }
                }
            }
            // A method whose parameter count differs can still be returned; the conversion loop in
            // DoControlJournalIn then fills or skips its parameters.
            MethodInfo returnMethodInfo = overloadedMethodInfo != null ? overloadedMethodInfo : methodInfoFound;
            if (returnMethodInfo != null)
            {
                if (matchMethodInfos == null)
                {
                    matchMethodInfos = new List<MethodInfo>();
                    controlMethods.Add(methodName, matchMethodInfos);
                }
                matchMethodInfos.Add(returnMethodInfo);
            }
            return returnMethodInfo;
        }

        /// <summary>
        /// This is the filter delegate for FindMembers: state carries the attribute Type, and a
        /// member passes when it has at least one attribute of that type.
        /// </summary>
        private static bool FilterMembersByAttributeType(MemberInfo info, object state)
        {
            System.Type attributeType = (System.Type)state;
            object[] attributes = info.GetCustomAttributes(attributeType, false);
            return attributes.Length > 0;
        }

        /// <summary>
        /// parameters[0] is the index of the control token, and parameters[1] is the token array.
        /// tokens[2] holds the mouse code and tokens[7] (when present) the button;
        /// tokens[stepNumberIndex] and tokens[stepNumberIndex + 1] are "key=control" and
        /// "key=method", and the arguments follow them. Steps that are deliberately skipped still
        /// return ParseSuccessful.
        /// </summary>
        private ReplayOutcome DoControlJournalIn(params object[] parameters)
        {
            try
            {
                const string defaultAction = "OnJournalStep";
                // Anything other than exactly two parameters is reported as a parse error both
                // through JournalManager and through the return value.
                if (parameters.Length != 2)
                {
                    JournalManager.Instance.OnReplayOutcome(ReplayOutcome.JournalParseError);
                    JournalManager.Instance.SetLastError(ReplayOutcome.JournalParseError, "Journal parse error. Wrong number of parameters.");
                    return ReplayOutcome.JournalParseError;
                }
                int stepNumberIndex = System.Convert.ToInt32(parameters[0]);
                string[] tokens = (string[])parameters[1];
                // %VAR% references are expanded in place, which changes the caller's token array
                // as well.
                for (int i = 0; i < tokens.Length; i++)
                {
                    if (tokens[i].Contains("%"))
                    {
                        tokens[i] = Environment.ExpandEnvironmentVariables(tokens[i]);
                    }
                }
                // A token array shorter than three elements throws IndexOutOfRangeException here,
                // and the catch at the bottom turns it into JournalParseError.
                SetMouseFlags(tokens[2]);

                // Once a middle-button press has started navigation (see below), a later step with
                // the left button held animates the navigation.
                if (mouseDown && tokens.Length > 7 && tokens[7] == "Left" && doingNavigation)
                {
                    AnimateNavigation();
                }
                // visibleAction is false only for an "MC=MM" step taken while no button is held.
                visibleAction = mouseDown || (tokens[2] != "MC=MM");


                // For middle-button steps, a release increments endCounter. A press records the
                // active view's projection as startMatrix and sets doingNavigation, and this
                // happens only once, while navigation is not already active.
                if (tokens.Length > 7 && tokens[7] == "Middle")
                {
                    if (recentUICmd)
                    {
                        recentUICmd = false;
                    }
                    if (mouseUp)
                    {
                        endCounter++;
                    }
                    else if (tokens[2] == "MC=MD")
                    {
                        var window = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveView;
                        if (window != null && !doingNavigation)
                        {
                            Trace.WriteLine("At start, projection matrix is " + window.Projection);

                            doingNavigation = true;
                            startMatrix = window.Projection;
                        }
                    }
                }

                // Split('=')[1] requires the token to contain '='. When it doesn't, an
                // IndexOutOfRangeException is thrown and reported as a parse error.
                string nativeControlName = tokens[stepNumberIndex].Split('=')[1];
                // The recorded name is mapped through the view dictionary; when there is no entry,
                // the recorded name is used unchanged.
                string controlName = JournalManager.Instance.JournalActionManager.FindViewDictionaryItem(nativeControlName);
                if (string.IsNullOrEmpty(controlName))
                {
                    // As JournalProxy does not have a default handling of ViewDictionary if not found in tblViewType --> tblViewId 
                    controlName = nativeControlName; 
                }


                string methodName = tokens[stepNumberIndex + 1].Split('=')[1];
                string methodNameMinusActionPref = methodName;

                // The action prefix is added unless the name already contains it. For example,
                // "Click" becomes "OnJournalStepClick".
                if (!methodName.Contains(defaultAction))
                {
                    methodName = defaultAction + methodName;
                }

                object control;
                // Scene names go to FindGraphicsScene. Otherwise the active window is used when
                // its journal name matches or the name contains "GraphicsWindow", and a control is
                // looked up by name in every other case; if nothing is found, this runner becomes
                // the target.
                if (controlName.Contains("DesignScene") || controlName.Contains("DrawingScene"))
                {
                    control = FindGraphicsScene(controlName);
                }
                else if (ActiveWindow != null)
                {
                    if (ActiveWindow.NameToJournal == controlName || controlName.Contains("GraphicsWindow"))
                    {
                        control = ActiveWindow;
                    }
                    else
                    {
                        control = JournalManager.Instance.JournalActionManager.FindControl(controlName);
                    }
                    if (control == null)
                    {
                        control = this;
                    }
                }
                else
                {
                    control = this;
                }

                // Given the branches above, control can be null here only when FindGraphicsScene
                // found no scene, and such a step is skipped.
                if (control == null)
                {
                    return ReplayOutcome.ParseSuccessful;
                }

                // For example, 6 tokens give 3. The count serves only to choose between overloads
                // in GetMethodInfo.
                int passedInArgumentCount = tokens.Length - 3; // remove the three we skip

                /********    Allow for backwards compatibility    ***********/
                if (IsLegacyMethod(methodNameMinusActionPref))
                {
                    return ReplayOutcome.ParseSuccessful; // for now skip that we don't know how to handle
                }

                // The lookup order is: the mapped name on the control, then on Adapter when the
                // target is this runner, then the prefixed recorded name on the control, then on
                // Adapter. When Adapter supplies the method, it also becomes the invocation
                // target.
                string realMethod = JournalManager.Instance.JournalActionManager.FindMethodDictionaryItem(methodNameMinusActionPref);
                realMethod = defaultAction + realMethod;

                MethodInfo methodInfo = GetMethodInfo(passedInArgumentCount, control, realMethod);
                if (methodInfo == null && control == this && Adapter != null)
                {
                    methodInfo = GetMethodInfo(passedInArgumentCount, Adapter, realMethod);
                    if (methodInfo != null)
                    {
                        control = Adapter;
                    }
                }
                if (methodInfo == null)
                {
                    methodInfo = GetMethodInfo(passedInArgumentCount, control, methodName);
                }
                if (methodInfo == null && control == this && Adapter != null)
                {
                    methodInfo = GetMethodInfo(passedInArgumentCount, Adapter, methodName);
                    if (methodInfo != null)
                    {
                        control = Adapter;
                    }
                }

                if (methodInfo != null)
                {
                    methodName = realMethod;
                }

                if (methodInfo == null)
                {
                    // When no method is found and there is no active window, the step is skipped
                    // silently; with an active window, it is reported as a parse error.
                    if (ActiveWindow == null)
                    {
                        // during commands which have a WIZARD  active window is the Design Window
                        // when journaling in the driver we call DoControlJournalIn directly
                        // because there is no UI window...therefore the active window is null for filters when journaling in control.
                        return ReplayOutcome.ParseSuccessful;
                    }

                    string reason = "Cannot lookup key related to " + methodName;
                    
                    JournalManager.Instance.SetLastError(ReplayOutcome.JournalParseError, reason);
                    Trace.WriteLine(reason);

                    JournalManager.Instance.OnReplayOutcome(ReplayOutcome.JournalParseError);
                    return ReplayOutcome.JournalParseError;
                }

                /*******  gobble up the parameters passed to the method  *********/
                int parameterCount = methodInfo.GetParameters().Length;
                // journalTokens stays null for a method with no parameters, and Invoke accepts
                // null arguments for such a method.
                object[] journalTokens = null;
                if (parameterCount > 0)
                {
                    journalTokens = new object[parameterCount];
                }
                // copyIndex is the parameter slot being filled, while copyOffset is the token
                // position relative to stepNumberIndex.
                int copyIndex = 0;
                // Arguments are read from stepNumberIndex + 2 on, skipping the control and method
                // tokens. copyOffset advances for every parameter read, so an argument that fails
                // to convert leaves a null and the next parameter reads the following token.
                int copyOffset = 2; // start at 2 and begin grabbing parameters.
                foreach (ParameterInfo parameterInfo in methodInfo.GetParameters())
                {
                    // Once the tokens run out, the remaining parameters are left null and no error
                    // is reported.
                    if (stepNumberIndex + copyOffset >= tokens.Length)
                    {
                        continue;
                    }
                    string parameter = tokens[stepNumberIndex + copyOffset];

                    object value = null;
                    // An enum value that cannot be converted ends the step at once with
                    // JournalParseError. It sets the last error, but OnReplayOutcome is not raised
                    // here.
                    if (parameterInfo.ParameterType.IsEnum)
                    {
                        try
                        {
                            value = StringHelper.ConvertFromInvariantString(parameterInfo.ParameterType, parameter);
                        }
                        catch (System.Exception) // not a valid enumeration value.
                        {
                            string reason = "Bad Type " + parameterInfo.ParameterType.Name;

                            JournalManager.Instance.SetLastError(ReplayOutcome.JournalParseError, reason);
                            Trace.WriteLine(reason);

                            return ReplayOutcome.JournalParseError;
                        }

                    }
                    else if (parameterInfo.ParameterType.Name.Equals("Int32"))
                    {
                        value = System.Convert.ToInt32(parameter);
                    }
                    else if (parameterInfo.ParameterType.Name.Equals("Boolean"))
                    {
                        value = System.Convert.ToBoolean(parameter);
                    }
                    else if (parameterInfo.ParameterType.Name.Equals("Double"))
                    {
                        value = System.Convert.ToDouble(parameter, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (parameterInfo.ParameterType.Name.Equals("char", StringComparison.CurrentCultureIgnoreCase))
                    {
                        value = System.Convert.ToChar(parameter);
                    }
                    else if (parameterInfo.ParameterType.Name.Equals("String[]"))
                    {
                        // A String[] parameter takes every remaining token from the current
                        // position. For example, with 8 tokens, stepNumberIndex 1 and copyOffset
                        // 3, size is 4 and the array holds tokens[4] to tokens[7].
                        int size = tokens.Length - stepNumberIndex - copyOffset;
                        string[] vals = new string[size];
                        for (int i = 0; i < size; i++)
                        {
                            vals[i] = tokens[i + copyOffset + stepNumberIndex];
                        }
                        value = vals;
                    }
                    else if (parameterInfo.ParameterType.Name.Equals("String"))
                    {
                        value = System.Convert.ToString(parameter);
                    }
                    else if (parameterInfo.ParameterType.Name.Equals("Vector"))
                    {
                        // A Vector takes three consecutive tokens, and copyOffset advances past
                        // all three, so the next parameter reads the token after z.
                        double x = System.Convert.ToDouble(tokens[stepNumberIndex + copyOffset], System.Globalization.CultureInfo.InvariantCulture);
                        double y = System.Convert.ToDouble(tokens[stepNumberIndex + copyOffset + 1], System.Globalization.CultureInfo.InvariantCulture);
                        double z = System.Convert.ToDouble(tokens[stepNumberIndex + copyOffset + 2], System.Globalization.CultureInfo.InvariantCulture);
                        value = new Vector(x, y, z);
                        copyOffset += 2;
                    }
                    else if (parameterInfo.ParameterType.Name.Equals("SuffixAndType"))
                    {
                        // When FindTypeFromName fails, value stays null, and the step takes the
                        // "Bad Type" path below.
                        TranUtil.SuffixAndType type;
                        if (TranUtil.SuffixAndType.FindTypeFromName(parameter, out type))
                        {
                            value = type;
                        }
                    }
                    else if (parameterInfo.ParameterType.Name.Equals("Object[]"))
                    {
                        int size = tokens.Length - stepNumberIndex - copyOffset;
                        object[] objs = new object[size];
                        for (int i = 0; i < size; i++)
                        {
                            objs[i] = tokens[i + copyOffset + stepNumberIndex];
                        }
                        value = objs;
                    }
                    // A null value leaves the slot null, traces "Bad Type", raises InnerInterrupt
                    // and moves on to the next token, so a single bad argument does not stop the
                    // invocation.
                    if (value != null)
                    {
                        journalTokens[copyIndex] = value;
                    }
                    else
                    {
                        System.Diagnostics.Trace.WriteLine("Bad Type " + parameterInfo.ParameterType.Name);
                        JournalManager.Instance.OnReplayOutcome(ReplayOutcome.InnerInterrupt);
                        copyOffset++;
                        copyIndex++;
                        continue;
                    }
                    copyOffset++;
                    copyIndex++;
                }

                try
                {
                    // A method returning bool is checked only when JournalsMissingFile is set: a
                    // false result then becomes JournalMissingFileError. A false result without
                    // that setting is otherwise ignored.
                    if (methodInfo.ReturnType.FullName.Equals("System.Boolean"))
                    {
                        bool success = System.Convert.ToBoolean(methodInfo.Invoke(control, journalTokens));
                        if (!string.IsNullOrEmpty(JournalManager.Instance.JournalsMissingFile) && !success)
                        {
                            JournalManager.Instance.OnReplayOutcome(ReplayOutcome.JournalMissingFileError);
                            JournalManager.Instance.SetLastError(ReplayOutcome.JournalMissingFileError, "Journal missing files error. " + JournalManager.Instance.JournalsMissingFile);
                            return ReplayOutcome.JournalMissingFileError;
                        }
                    }
                    else
                    {
                        if (control is PowerSelectionTree powerSelectionTree)
                        {
                            // For journals we don't want an atomic update of [global] selection *MID COMMAND*.
                            // Recording the action and playing it back results in *many* selection changes, sometimes hardly visible to the user.
                            // Disable the selection updates *during* the journal playback, so we see only the end result.
                            powerSelectionTree.ProcessPostponedSelectionChange();
                        }
                        // Exceptions thrown by the invoked method reach the catch below wrapped in
                        // TargetInvocationException, so e.Message is the wrapper's message.
                        methodInfo.Invoke(control, journalTokens);
                    }
                }
                catch (System.Exception e)
                {
                    // Both branches record JournalInterrupt; they differ only in the message text,
                    // which notes whether the application is closing.
                    if (MainForm.IsClosing)
                    {
                        JournalManager.Instance.SetLastError(ReplayOutcome.JournalInterrupt, "Failed to invoke method (while closing app). " + e.Message);
                        OutputError(JournalHelper.OutputTraceDebugPlaybackMessage("Failed to invoke method (while closing app) in", e));
                    }
                    else
                    {
                        JournalManager.Instance.SetLastError(ReplayOutcome.JournalInterrupt, "Failed to invoke method. " + e.Message);
                        OutputError(JournalHelper.OutputTraceDebugPlaybackMessage("Failed to invoke method in", e));
                    }
                    JournalManager.Instance.OnReplayOutcome(ReplayOutcome.JournalInterrupt);
                    return ReplayOutcome.JournalInterrupt;
                }
            }
            catch (System.IndexOutOfRangeException e)
            {
                // Any token index past the end, from any of the accesses above, ends up here as
                // JournalParseError. Other exception types, such as a FormatException from Convert
                // on a bad argument, are not caught here and reach the caller.
                string reason = "Failed to parse - index out of range";
                OutputError(JournalHelper.OutputTraceDebugPlaybackMessage(reason, e));
                JournalManager.Instance.OnReplayOutcome(ReplayOutcome.JournalParseError);
                JournalManager.Instance.SetLastError(ReplayOutcome.JournalParseError, reason);
                return ReplayOutcome.JournalParseError;
            }
            catch (System.IO.IOException e)
            {
                // I/O failures are also reported as a parse error, with their own message.
                string reason = "Failed to parse journal file";
                OutputError(JournalHelper.OutputTraceDebugPlaybackMessage(reason, e));
                JournalManager.Instance.OnReplayOutcome(ReplayOutcome.JournalParseError);
                JournalManager.Instance.SetLastError(ReplayOutcome.JournalParseError, reason);
                return ReplayOutcome.JournalParseError;
            }
            return ReplayOutcome.ParseSuccessful;
        }

        /// <summary>
        /// "MC=MD" sets mouseDown and clears mouseUp, while "MC=MU" sets mouseUp and clears
        /// mouseDown. Any other token clears mouseUp and leaves mouseDown as it is, so a press
        /// persists across "MC=MM" steps until a release.
        /// </summary>
        private void SetMouseFlags(string token)
        {
            if (token == "MC=MD")
            {
                mouseDown = true;
            }
            if (token == "MC=MU")
            {
                mouseUp = true;
                mouseDown = false;
                return;
            }
            mouseUp = false;
        }

        /// <summary>
        /// Steps naming these methods are skipped by the caller. "SetScriptCommand" is always
        /// skipped, and the other name is skipped only when LegacyBehavior.IsLegacy(1.158) returns
        /// true.
        /// </summary>
        private static bool IsLegacyMethod(string methodName)
        {
            if (LegacyBehavior.IsLegacy(1.158) && methodName == "InitializeLoadSaveFileSettingsCommand") // changed for AISCSW-22379
            {
                return true;
            }
            if (methodName == "SetScriptCommand") // support playback from 15.1+
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// For example, "DesignScene-2:7" gives scene index 2 and id 7, while "DesignScene-2"
        /// leaves sceneId at -1, which matches any id. A name with no '-' or more than one '-', or
        /// with a non-numeric part, returns null.
        /// </summary>
        private object FindGraphicsScene(string controlName)
        {
            string[] parts = controlName.Split('-');
            if (parts.Length != 2)
            {
                return null;
            }
            int sceneNumber;
            int sceneId = -1;
            try
            {
                string[] sceneParts = parts[1].Split(new char[] { ':' });
                sceneNumber = System.Convert.ToInt32(sceneParts[0]);
                if (sceneParts.Length > 1)
                {
                    sceneId = System.Convert.ToInt32(sceneParts[1]);
                }
            }
            catch (System.FormatException)
            {
                return null;
            }

            // The result is null if the active window is not a GraphicsWindow, and then no
            // scene is returned.
            var activeWindow = ActiveWindow as GraphicsWindow;
            // Scenes can be found only in a GraphicsWindow; any other active window, or none,
            // gives null.
            if (activeWindow == null)
            {
                return null;
            }
            object graphicsScene = null;
            foreach (GraphicsScene testScene in activeWindow.Scenes)
            {
                if (testScene.SceneIndex == sceneNumber)
                {
                    // The first scene in Scenes order with a matching index is returned. sceneId
                    // is non-negative on this path, so the uint cast keeps its value.
                    if (sceneId < 0 || testScene.SceneId == (uint)sceneId)
                    {
                        graphicsScene = testScene;
                        break;
                    }
                }
            }
            return graphicsScene;
        }

        /// <summary>
        /// The string is split at the first separator only. For example, "a=b=c" with '=' gives "a"
        /// and "b=c"; with no separator, both outputs are empty and the result is false.
        /// </summary>
        private bool Split(string str, char separator, out string token1, out string token2)
        {
            int pos = str.IndexOf(separator);
            if (pos == -1)
            {
                token1 = string.Empty;
                token2 = string.Empty;
                return false;
            }
            token1 = str.Substring(0, pos);
            token2 = str.Substring(pos + 1);
            return true;
        }
    }
}
