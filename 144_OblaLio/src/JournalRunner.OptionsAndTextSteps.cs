/*
 * Replays journal steps that change snap, option, user, application, grid and detail settings,
 * plus beam profile, text formatting and journal trimming steps; each handler carries a
 * JournalMethod attribute with its step name. Most handlers write into UserSettings.Default and
 * then call a command such as SetUserSettingsCommand.Execute to apply the change. The user
 * settings step patches the XML, applies it, runs CheckUpdateRenderer and, while the
 * checkShadedEnhanced field is set, CheckShadedEnhanced, and sets up the undo manager once,
 * guarded by replayUserSettingsHaveBeenSet. JournalWriteOptions goes the other way and writes the
 * starting snap, display and window steps into the journal. Key-value steps arrive as "name=value"
 * strings, parsed either by hand against JournalKeyNames or by matching property names through
 * reflection.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Controls;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using Point = OblaLio.Geometry.Point3D;
using System.Linq;

namespace OblaLio
{
    public partial class JournalRunner
    {
        /// <summary>
        /// Journal Step for snap settings
        /// </summary>
        /// <param name="parameters"></param>
        [JournalMethod("SnapOptionsCommand")]
        void OnJournalStepSnapOptionsCommand(params object[] parameters)
        {
            // Any failure while parsing or applying the snap options goes to OutputError and the
            // method returns normally; values assigned before the failure stay changed and
            // SetUserSettingsCommand is not run.
            try
            {
                string paramName = string.Empty;
                string paramValue = string.Empty;
                // Both branches write into ss, the SnapSettings taken from UserSettings.Default,
                // before SetUserSettingsCommand.Execute is called.
                SnapSettings ss = UserSettings.Default.SnapSettings;

                // When the legacy check for 1.086 passes, keys are the short JournalKeyNames codes
                // matched one by one; otherwise each key must equal a public property name of
                // SnapSettings and is set by reflection.
                if (LegacyBehavior.IsLegacy(1.086))
                {
                    // each item will be the "key=value"
                    foreach (string item in parameters)
                    {
                        // Only an item that splits into exactly two parts, such as "SE=True"
                        // giving "SE" and "True", sets paramName and paramValue.
                        string[] s = item.Split('=');
                        if (s.Length == 2)
                        {
                            paramName = s[0];
                            paramValue = s[1];
                        }

                        if (paramName.Equals(JournalKeyNames.SCR))
                            ss.SnapCylinderRadius = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SFR))
                            ss.SnapFilletRadius = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SF))
                            ss.SnapFaceParallel = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SE))
                            ss.SnapEdge = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SFP))
                            ss.SnapFaceRotateParallel = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SFPR))
                            ss.SnapFaceRotatePerpendicular = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SEP))
                            ss.SnapEndpoint = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SCV))
                            ss.SnapCurve = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SMP))
                            ss.SnapMidpoint = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SCTR))
                            ss.SnapCenter = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SEPP))
                            ss.SnapEndpointPerpendicular = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SEPT))
                            ss.SnapEndpointTangent = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SFG))
                            ss.SnapFaceGeometry = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SCVP))
                            ss.SnapCurveParallel = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SCA))
                            ss.SnapCurveAngle = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SGD))
                            ss.SnapGrid = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SGP))
                            ss.SnapGridParallel = JournalHelper.StringToBoolean(paramValue);
                        else if (paramName.Equals(JournalKeyNames.SAI))
                            ss.SnapSketchAngleIncrement = System.Convert.ToDouble(paramValue);
                    }
                    // Applies the snap values assigned in the loop through the user settings
                    // command.
                    SetUserSettingsCommand.Execute(); ;
                }
                else
                {
                    // Each parameter is matched to a SnapSettings property by exact name and
                    // converted to that property's type, so a journal item such as "SnapEdge=True"
                    // sets SnapEdge to true.
                    SerializeParametersToObjectProperties(parameters, ss);
                    SetUserSettingsCommand.Execute();
                }
            }
            catch (Exception excpetion)
            {
                // The message and the exception reach OutputError through JournalHelper's playback
                // trace message.
                OutputError(JournalHelper.OutputTraceDebugPlaybackMessage("Failed to parse snap options in journal", excpetion));
            }
        }

        /// <summary>
        /// method to handle setting snap options
        /// </summary>
        /// <param name="snapCylinderRadius"></param>
        /// <param name="snapFilletRadius"></param>
        /// <param name="snapFace"></param>
        /// <param name="snapEdge"></param>
        /// <param name="snapFaceParallel"></param>
        /// <param name="snapFacePerpendicular"></param>
        /// <param name="snapEndpoint"></param>
        /// <param name="snapCurve"></param>
        /// <param name="snapMidpoint"></param>
        /// <param name="snapCenter"></param>
        /// <param name="snapEndpointPerpendicular"></param>
        /// <param name="snapEndpointTangent"></param>
        /// <param name="snapCurveParallel"></param>
        /// <param name="snapCurveAngle"></param>
        /// <param name="snapGrid"></param>
        /// <param name="snapGridParallel"></param>
        [JournalMethod("SetSnapOptionsCommand")]
        static void OnJournalStepSetSnapOptionsCommand(bool snapCylinderRadius,
            bool snapFilletRadius, bool snapFace, bool snapEdge, bool snapFaceParallel,
            bool snapFacePerpendicular, bool snapEndpoint, bool snapCurve, bool snapMidpoint, bool snapCenter,
            bool snapEndpointPerpendicular, bool snapEndpointTangent, bool snapCurveParallel,
            bool snapCurveAngle, bool snapGrid, bool snapGridParallel)
        {
            // Writes straight into UserSettings.Default.SnapSettings and, unlike the
            // SnapOptionsCommand step, runs no command afterwards; SnapSketchAngleIncrement is not
            // set by this step.
            UserSettings.Default.SnapSettings.SnapCylinderRadius = snapCylinderRadius;
            UserSettings.Default.SnapSettings.SnapFilletRadius = snapFilletRadius;
            // Parameter and property names differ here: snapFace sets SnapFaceParallel, while
            // snapFaceParallel and snapFacePerpendicular set SnapFaceRotateParallel and
            // SnapFaceRotatePerpendicular, the same mapping the SF, SFP and SFPR keys use in the
            // SnapOptionsCommand step.
            UserSettings.Default.SnapSettings.SnapFaceParallel = snapFace;
            UserSettings.Default.SnapSettings.SnapEdge = snapEdge;
            UserSettings.Default.SnapSettings.SnapFaceRotateParallel = snapFaceParallel;
            UserSettings.Default.SnapSettings.SnapFaceRotatePerpendicular = snapFacePerpendicular;
            UserSettings.Default.SnapSettings.SnapEndpoint = snapEndpoint;
            UserSettings.Default.SnapSettings.SnapCurve = snapCurve;
            UserSettings.Default.SnapSettings.SnapMidpoint = snapMidpoint;
            UserSettings.Default.SnapSettings.SnapCenter = snapCenter;
            UserSettings.Default.SnapSettings.SnapEndpointPerpendicular = snapEndpointPerpendicular;
            UserSettings.Default.SnapSettings.SnapEndpointTangent = snapEndpointTangent;
            UserSettings.Default.SnapSettings.SnapCurveParallel = snapCurveParallel;
            UserSettings.Default.SnapSettings.SnapCurveAngle = snapCurveAngle;
            UserSettings.Default.SnapSettings.SnapGrid = snapGrid;
            UserSettings.Default.SnapSettings.SnapGridParallel = snapGridParallel;
        }

        /// <summary>
        /// Set contents of ApplicationSettings.xml.  This controls the bahavior of the application.
        /// </summary>
        /// <param name="xml"></param>
        [JournalMethod("SetApplicationSettingsCommand")]
        static void OnJournalStepSetApplicationSettingsCommand(string xml)
        {
            // Passes the XML text unchanged to SetApplicationSettingsCommand.
            SetApplicationSettingsCommand.Execute(xml);
        }

        /// <summary>
        /// Used during replay, when SetUserSettingsCommand is encountered.
        /// </summary>
        /// <param name="xml"></param>
        [JournalMethod("SetUserSettingsCommand")]
        void OnJournalStepSetUserSettingsCommand(string xml)
        {
            // Check for corrupted journal process emptying out the fractions separator
            xml = xml.Replace("<UnitsMetricFractionSeparator>\"\"</UnitsMetricFractionSeparator>", "<UnitsMetricFractionSeparator>63</UnitsMetricFractionSeparator>");
            // Together the three replacements catch a separator written as a pair of quote marks,
            // as an empty element and as a self-closing element, and give each the same fixed
            // value. Matching is on exact text, so a variant with other spacing or attributes is
            // left as it is.
            xml = xml.Replace("<UnitsMetricFractionSeparator></UnitsMetricFractionSeparator>", "<UnitsMetricFractionSeparator>63</UnitsMetricFractionSeparator>");
            xml = xml.Replace("<UnitsMetricFractionSeparator />", "<UnitsMetricFractionSeparator>63</UnitsMetricFractionSeparator>");

            // Modify existing journals, if 17.1 features are missing
            if (xml.IndexOf("<TextHeightUnits>") == -1)
            {
                // Both new elements are inserted just before the closing UserSettings tag with the
                // value POINTS; Replace changes every closing tag it finds, and XML without that
                // tag is left unchanged.
                xml = xml.Replace("</UserSettings>", "<TextHeightUnits>POINTS</TextHeightUnits><MetricTextHeightUnits>POINTS</MetricTextHeightUnits></UserSettings>");
                // The document units and paragraph changes below run only when an active window
                // exists; without one only the XML is patched.
                if(UserInterface.InteractionWindow.ActiveWindow != null)
                {
                    // Modify document units
                    if(((IHostWindow)UserInterface.InteractionWindow.ActiveWindow).Object != null)
                    {
                        // The units from CreateLocalCopy get MILLIMETERS text height and reach the
                        // document only through the assignment to DemandUnitsEval.Units below;
                        // when GetEffectiveUnitsParent returns null nothing is assigned.
                        Units units = DocumentUnitHelper.GetUnits(((IHostWindow)UserInterface.InteractionWindow.ActiveWindow).Object).CreateLocalCopy();
                        units.TextHeightUnits = TextHeightUnits.MILLIMETERS;
                        // The assignment is made inside a using block that holds a SetFlag for
                        // DisableBackupOfUnitsForRunningJournals, and that SetFlag is disposed as
                        // soon as the assignment is done.
                        using(new SetFlag(ObjectUnitsDef.DisableBackupOfUnitsForRunningJournals, true, true))
                        {
                            var component = DocumentUnitHelper.GetEffectiveUnitsParent(((IHostWindow)UserInterface.InteractionWindow.ActiveWindow).Object);
                            if(component != null)
                                component.DemandUnitsEval.Units = units;
                        }
                    }
                    
                    // Modify default editing text
                    ITextParagraphProperties paragraphProps;
                    // The default font size is adjusted only when the window has Windows paragraph
                    // properties.
                    if(TextParagraphProperties.TryGetWindowsParagraphProperties(((IHostWindow)UserInterface.InteractionWindow.ActiveWindow).Id, out paragraphProps))
                    {
                        // The size in meters is turned into an integer point size and back to
                        // meters, so the stored size becomes the meter value of a whole number of
                        // points.
                        int intSize = TextRunProperties.ConvertMetersToIntPoints(paragraphProps.TextProperties.FontSize);
                        paragraphProps.TextProperties.FontSize = TextRunProperties.ConvertIntPointsToMeters(intSize);
                    }
                }
            }

            // Add TQ=3 to older journals, if tq is not present
            if ((xml.IndexOf("TQ=") < 0) && (xml.IndexOf("<TessellationQuality") < 0))
            {
                // Tessellation quality 3 is added only when the XML has neither "TQ=" text nor a
                // TessellationQuality element, so a value already present is never overwritten.
                xml = xml.Replace("</UserSettings>", "<TessellationQuality>3</TessellationQuality></UserSettings>");
            }

            // The PreferShadedEnhanced value from before the XML is applied is kept so
            // CheckShadedEnhanced can tell whether this step changed it.
            bool? preferShadedEnhanced = UserSettings.Default.PreferShadedEnhanced;
            SetUserSettingsCommand.Execute(xml);
            // Runs after Execute, so the renderer it compares is the one the new XML has just set.
            CheckUpdateRenderer();
            // CheckShadedEnhanced clears checkShadedEnhanced on its first call, so only the first
            // user settings step after the field is set pushes the value to the windows.
            if (checkShadedEnhanced)
                CheckShadedEnhanced(preferShadedEnhanced);

            // The undo manager is initialized only on the first such step while
            // replayUserSettingsHaveBeenSet is false; later user settings steps do not initialize
            // it again.
            if (!replayUserSettingsHaveBeenSet)
            {
                // When the legacy check for 1.153 passes, the limit is fixed at 9999; otherwise it
                // is MaxUndoSteps from the settings just applied.
                var maxRedo = LegacyBehavior.IsLegacy(1.153) ? 9999 : UserSettings.Default.MaxUndoSteps;
                UndoManager.Instance.Initialize(maxRedo);
                replayUserSettingsHaveBeenSet = true;
            }
        }

        // Change the renderer, if the journal step changes one of the userSettings:
        private void CheckUpdateRenderer()
        {
            // The renderer is left alone when the command line asks to ignore journal renderers or
            // while special results are active in the scene.
            if (!CommandLine.Instance.IgnoreJournalRenderer && !GraphicsSceneContext.SpecialResultsActive)
            {
                Renderer scijournalRenderer = UserSettings.Default.Renderer;
                // The device is changed and the renderer menu refreshed only when the renderer in
                // the user settings differs from the active one.
                if (scijournalRenderer != OblaLio.UserInterface.GraphicsDevice.ActiveRenderer)
                {
                    GraphicsSceneContext.ChangeDevice(scijournalRenderer);
                    MainForm.UpdateShowRendererMenuCommand(null);
                }
            }
        }

        /// <summary>
        /// Compares the value captured before a user settings step with the current
        /// PreferShadedEnhanced and, when they differ, pushes the new value to every window in
        /// InteractionWindow.AllWindows.
        /// </summary>
        private void CheckShadedEnhanced(bool? preferShadedEnhanced)
        {
            // Cleared first, so the check runs once per setting of the field even if a later line
            // throws.
            checkShadedEnhanced = false;
            bool? newValue = UserSettings.Default.PreferShadedEnhanced;

            if (preferShadedEnhanced != newValue)
            {
                newValue = UserSettings.Default.PreferShadedEnhanced;
                // A null preference is treated as false. Two nullable values compare equal only
                // when both are null or both hold the same bool; for example null before and false
                // after counts as a change, and every window is set to false.
                bool value = (newValue ?? false);

                foreach (IInteractionWindow window in InteractionWindow.AllWindows)
                {
                    window.SetShadedEnhanced(value, false);
                }
            }
        }

        /// <summary>
        /// Replays the general options step: zoom factor and hit radius go back to their session
        /// defaults, and for journals that pass the 1.09 legacy check the listed keys then override
        /// settings one by one.
        /// </summary>
        [JournalMethod("OptionsCommand")]
        void OnJournalStepOptionsCommand(params object[] parameters)
        {
            string paramName = string.Empty;
            string paramValue = string.Empty;
            // These resets run before the try and outside the legacy checks, so every
            // OptionsCommand step restores both defaults even when no key is parsed; ZF and HR
            // later in the list can override them.
            UserSettings.Default.ZoomFactor = Session.ZoomFactorDefault;
            UserSettings.Default.HitRadius = Session.HitRadiusDefault;

            // These are the default settings. The journal options will
            // override the default settings.
            if (LegacyBehavior.IsLegacy(1.282))
            {
                // For journals that pass the 1.282 legacy check, QuerySelectLoopEdges is also
                // forced off before any key is read.
                UserSettings.Default.QuerySelectLoopEdges = false;
            }

            // An exception from any conversion stops the loop; keys already set keep their values,
            // SaveUserSettings is skipped, and the error goes to OutputError.
            try
            {
                // The first part of the journal option is needed as these are the options
                // that we want to journal. The rest of the commands is covered in the
                // User Setting Options Step

                // 1.9 does not have these settings, 1.10 onwards have these settings
                if (LegacyBehavior.IsLegacy(1.09))
                {
                    // ary holds each parameter's string form, so non-string parameters can be
                    // parsed too; Convert.ToString of a null object gives an empty string.
                    string[] ary = new string[parameters.Length];
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        ary[i] = Convert.ToString(parameters[i]);
                        //to break up the input parameters to two parts
                        //--> to find out the options we are trying to recreate
                        string[] s = ary[i].Split('=');
                        // Split always returns at least one element, so the name comes from each
                        // item; the value is taken from the second part only, so "TQ=3" gives "TQ"
                        // and "3", and "X=a=b" gives "X" and "a".
                        if (s.Length >= 1)
                            paramName = s[0];
                        if (s.Length >= 2)
                            paramValue = s[1];

                        // Keys are compared ordinally and case-sensitively; an unrecognized key is
                        // ignored.
                        if (paramName.Equals(JournalKeyNames.SSB))
                        {
                            UserSettings.Default.ShowScrollBars = JournalHelper.StringToBoolean(paramValue);
                        }
                        else if (paramName.Equals(JournalKeyNames.PS))
                        {
                            UserSettings.Default.PowerSelection = JournalHelper.StringToBoolean(paramValue);
                        }
                        else if (paramName.Equals(JournalKeyNames.MI))
                        {
                            // MI sets the modeler name on the journal manager rather than a user
                            // setting.
                            JournalManager.Instance.JournalsModeler = paramValue;
                        }
                        else if (paramName.Equals(JournalKeyNames.SOTG))
                        {
                            // A true SOTG value places the tool guide in the status bar; any other
                            // value places it near the mouse.
                            UserSettings.Default.ToolGuidePosition = (JournalHelper.StringToBoolean(paramValue) ? ToolGuidePosition.Statusbar : ToolGuidePosition.NearMouse);
                        }
                        else if (paramName.Equals(JournalKeyNames.RI))
                        {
                            // no longer used
                        }
                        else if (paramName.Equals(JournalKeyNames.DWGImport))
                        {
                            // DWG import and export values match "AutoCad" or "OpenDesignAlliance"
                            // ignoring case under the current culture; any other value, including
                            // an empty one, selects the built-in implementation.
                            AutocadFileSettings acadSettings = UserSettings.Default.FileSettings.Autocad;

                            //automate the import method
                            if (paramValue.Equals("AutoCad", StringComparison.CurrentCultureIgnoreCase))
                                acadSettings.DwgImport = DwgImplementation.AutoCad;
                            else if (paramValue.Equals("OpenDesignAlliance", StringComparison.CurrentCultureIgnoreCase))
                                acadSettings.DwgImport = DwgImplementation.OpenDesignAlliance;
                            else
                                acadSettings.DwgImport = DwgImplementation.BuiltIn;
                        }
                        else if (paramName.Equals(JournalKeyNames.DWGExport))
                        {
                            //automate the export method
                            AutocadFileSettings acadSettings = UserSettings.Default.FileSettings.Autocad;
                            if (paramValue.Equals("AutoCad", StringComparison.CurrentCultureIgnoreCase))
                                acadSettings.DwgExport = DwgImplementation.AutoCad;
                            else if (paramValue.Equals("OpenDesignAlliance", StringComparison.CurrentCultureIgnoreCase))
                                acadSettings.DwgExport = DwgImplementation.OpenDesignAlliance;
                            else
                                acadSettings.DwgExport = DwgImplementation.BuiltIn;
                        }
                        else if (paramName.Equals(JournalKeyNames.RS))
                        {
                            // Only the exact, case-sensitive text "ArcBall" selects that style;
                            // every other value falls back to Traditional.
                            if (paramValue.Equals("ArcBall"))
                                UserSettings.Default.RotationStyle = RotationStyle.ArcBall;
                            else
                                UserSettings.Default.RotationStyle = RotationStyle.Traditional;
                        }
                        else if (paramName.Equals(JournalKeyNames.TQ))
                        {
                            // TQ, DT and HR use Convert.ToInt32 with the current culture, so a
                            // value like "3.0" or an empty string throws and ends the loop.
                            UserSettings.Default.TessellationQuality = Convert.ToInt32(paramValue);
                        }
                        else if (paramName.Equals(JournalKeyNames.EIT))
                        {
                            UserSettings.Default.IncrementalTessellation = JournalHelper.StringToBoolean(paramValue);
                        }
                        else if (paramName.Equals(JournalKeyNames.DT))
                        {
                            // DT is the one key in this list stored in ApplicationSettings.Default
                            // rather than UserSettings.Default.
                            ApplicationSettings.Default.DragThreshold = Convert.ToInt32(paramValue);
                        }
                        else if (paramName.Equals(JournalKeyNames.ZF))
                        {
                            // The zoom factor is parsed with the invariant culture, so "1.5" reads
                            // as 1.5 whatever the machine's decimal separator.
                            UserSettings.Default.ZoomFactor = Convert.ToDouble(paramValue, System.Globalization.CultureInfo.InvariantCulture);
                        }
                        else if (paramName.Equals(JournalKeyNames.HR))
                        {
                            UserSettings.Default.HitRadius = Convert.ToInt32(paramValue);
                        }
                        else if (paramName.Equals(JournalKeyNames.CVR))
                        {
                            UserSettings.Default.Convergence = JournalHelper.StringToBoolean(paramValue);
                        }
                        else if (paramName.Equals(JournalKeyNames.ShowStoredSelection))
                        {
                            UserSettings.Default.ShowStoredSelection = JournalHelper.StringToBoolean(paramValue);
                        }
                    }
                    // Saved once, after every item in the legacy branch has been applied.
                    MainForm.SaveUserSettings();
                }
            }
            catch (Exception exception)
            {
                OutputError(JournalHelper.OutputTraceDebugPlaybackMessage("Failed to parse options in journal", exception));
            }
        }
        /// <summary>
        /// For each property of obj, scans the parameters for an item whose name equals the
        /// property name exactly, converts its value with Convert.ChangeType to the property type
        /// and sets it; properties with no matching item keep their values. For example
        /// "SnapGrid=False" on a bool property sets false, and a double property reads its text
        /// under the current culture. Each parameter must be a string, and a failed conversion or a
        /// property without a setter throws to the caller.
        /// </summary>
        private static void SerializeParametersToObjectProperties(object[] parameters, object obj)
        {
            string paramName = string.Empty;
            string paramValue = string.Empty;

            // Properties drive the outer loop, so the work is properties times parameters, and a
            // key that names no property is never used.
            foreach (PropertyInfo prop in obj.GetType().GetProperties())
            {
                foreach (string item in parameters)
                {
                    string[] s = item.Split('=');
                    if (s.Length == 2)
                    {
                        paramName = s[0];
                        paramValue = s[1];
                    }

                    // The break stops at the first match, so when a key appears twice only its
                    // first occurrence is applied.
                    if (prop.Name == paramName)
                    {
                        prop.SetValue(obj, Convert.ChangeType(paramValue, prop.PropertyType), null);
                        break;
                    }
                }
            }

        }
        /// <summary>
        /// This method is called from .scjournal replay.
        /// </summary>
        [JournalMethod("SetOblaLioOptionsCommand")]
        static void OnJournalStepSetOblaLioOptionsCommand(bool hideSourceQuilts, bool capWithQuilts, bool autoClaim, bool showScrollBars, bool powerSelection,
                ModelerImplementation modeler, int tessellationQuality, RotationStyle rotationStyle, bool validateDuringReplay)
        {
            // The scroll bar, power selection, tessellation, rotation and modeler values are
            // applied before SetUserSettingsCommand runs; any exception is written to the trace
            // and the step returns normally.
            try
            {
                UserSettings.Default.ShowScrollBars = showScrollBars;
                UserSettings.Default.PowerSelection = powerSelection;
                UserSettings.Default.TessellationQuality = tessellationQuality;
                UserSettings.Default.RotationStyle = rotationStyle;
                // The modeler enum is stored by its name through ToString.
                JournalManager.Instance.JournalsModeler = modeler.ToString();
                SetUserSettingsCommand.Execute();
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Journal step to perform set Grid Size
        /// </summary>
        /// <param name="minorGridSize"></param>
        /// <param name="minorsInMajor"></param>
        [JournalMethod("SetGridSizeCommand")]
        static void OnJournalStepSetGridSizeCommand(double minorGridSize, int minorsInMajor)
        {
            // Passes the size and count straight to the active window's legacy grid setter.
            InteractionWindow.ActiveWindow.LegacySetGridSize(minorGridSize, minorsInMajor);
        }

        /// <summary>
        /// Journal step to perform set Grid Size
        /// </summary>
        /// <param name="minorGridSize"></param>
        /// <param name="minorsInMajor"></param>
        [JournalMethod("SetGridMinorMajorCommand")]
        static void OnJournalStepSetGridMinorMajorCommand(string minorGridSize, int minorsInMajor)
        {
            // The text and count are stored in the settings before parsing, so they are kept even
            // when the text cannot be read as a length.
            UserSettings.Default.MinorGridSize = minorGridSize;
            UserSettings.Default.MinorsInMajor = minorsInMajor;

            // Length.Parse reads the text against Units.Default and the invariant culture into
            // length; on failure the window's grid is left as it was.
            double length;
            // If the units fail to parse, just do nothing
            if (!Length.Parse(minorGridSize, Units.Default, System.Globalization.CultureInfo.InvariantCulture, out length))
                return;

            // The window's grid is set from the parsed length, not from the stored text.
            if (InteractionWindow.ActiveWindow != null)// we can be called even if MainForm is 'empty'
                InteractionWindow.ActiveWindow.LegacySetGridSize(length, minorsInMajor);
        }

        /// <summary>
        /// Journal step for Baseline
        /// </summary>
        /// <param name="options"></param>
        [JournalMethod("AssignThinBaselineCommand")]
        void OnJournalStepAssignThinBaselineCommand(BaselineOptions options)
        {
            // Builds an AssignThinBaselineCommand for the active window with the replayed options
            // and runs it through Session.Current.
            Session.Current.ExecuteCommand(new AssignThinBaselineCommand(ActiveWindow, options));
        }

        /// <summary>
        /// Journal step for Insert Beam Profile Command.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="name"></param>
        [JournalMethod("InsertBeamProfileCommand")]
        void OnJournalStepInsertBeamProfileCommand(string fileName, string name)
        {
            // The journal path is first converted by ConvertToRightPath and then resolved with
            // ResolveName before the profile is inserted.
            fileName = JournalHelper.ResolveName(JournalHelper.ConvertToRightPath(fileName), false);
            Session.Current.ExecuteCommand(new InsertBeamProfileCommand(ActiveWindow, fileName, name, true));
        }

        /// <summary>
        /// Journal step for Save Beam Profile Command.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="name"></param>
        [JournalMethod("SaveBeamProfileCommand")]
        void OnJournalStepSaveBeamProfileCommand(string fileName, string name)
        {
            // The path is resolved the same way as in the insert step, before the checks below.
            fileName = JournalHelper.ResolveName(JournalHelper.ConvertToRightPath(fileName), false);
            // Nothing is saved without an active window or when GetEditBeamProfileData reports no
            // part.
            if (ActiveWindow == null)
                return;

            IPart part;
            if (!CoreCommandContainer.GetEditBeamProfileData(out part))
                return;

            // The part found by GetEditBeamProfileData is saved under the resolved file name.
            Session.Current.ExecuteCommand(new SaveBeamProfileCommand(part, fileName));

        }

        /// <summary>
        /// Gets the journal string that determines rendering mode settings at the time when journaling is started, and writes the string to the journal file.
        /// This string is used during journal replay to restore the initial settings for "journal replay starts" step,
        /// until the first setting change occurs while playing the journal steps.
        /// </summary>
        /// <param name="window"></param>
        static internal void JournalWriteOptions(IInteractionWindow window)
        {
            if (!UndoManager.Instance.IsRolling)
            {
                // only save settings if we're recording, otherwise it can disturb replay.
                MainForm.SaveUserSettings();
            }

            // The snap handler below both sets SnapSketchEnabled and writes a journal click; the
            // display and window handlers follow with the window's rendering mode name and the
            // graphics window type as an int.
            OnJournalStepSnapOnOffOptions(UserSettings.Default.SnapSettings.SnapSketchEnabled);
            OnJournalStepDisplay(window.RenderingMode.ToString());
            OnJournalStepWindow((int)WindowType.GraphicsWindow);
        }

        /// <summary>
        /// Journal step to turn sketch snapping on or off
        /// </summary>
        /// <param name="snapOption"></param>
        [JournalMethod("SnapOnOffOptions")]
        static void OnJournalStepSnapOnOffOptions(bool snapOption)
        {
            // A failure in setting or writing is written to the trace and the step returns
            // normally.
            try
            {
                // The value is set before the click is written, so a failed write leaves the new
                // setting in place.
                UserSettings.Default.SnapSettings.SnapSketchEnabled = snapOption;

                object[] val = new object[1];
                // The bool is journaled in its string form, "True" or "False".
                val[0] = snapOption.ToString();

                JournalManager.Instance.WriteJournalClick(JournalKeyNames.WC, JournalScenes.MainForm,
                    JournalKeyValues.OS, JournalKeyNames.DC, val);
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Journal step to set the replay delay
        /// </summary>
        /// <param name="delayValue"></param>
        [JournalMethod("SetDelay")]
        static void OnJournalStepSetDelay(int delayValue)
        {
            try
            {
                // The sleep value is changed first; then a line joining the Delay key and the
                // value with '=' is written, so a delay of 500 gives the key followed by "=500".
                Options.Default.JournalSleepValue = delayValue;

                JournalManager.Instance.WriteToJournal(ShortCutJournalLines.Delay + "=" + delayValue, null);
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Journal step to set a property value from the Properties pane
        /// </summary>
        [JournalMethod("SetProperty")]
        void OnJournalStepSetProperty(string name, string value)
        {
            try
            {
                // The name and value are applied to the objects currently selected in the
                // Properties pane grid, so the outcome depends on what is selected when the step
                // replays; failures go to the trace only.
                PropertyGridJournaler.SetPropertyFromJournal(MainForm.PropertiesDockItem.PropertyGridPanel.SelectedObjects, name, value);
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Journal step to modify diameter of given circular feature
        /// </summary>
        /// <param name="diameter"></param>
        [JournalMethod("ModifyDiameterCommand")]
        internal static void OnJournalStepModifyDiameterCommand(double diameter)
        {
            // Passes the diameter unchanged to ModifyDiameterCommand.
            ModifyDiameterCommand.Execute(diameter);
        }

        /// <summary>
        /// Journal step for set text size.
        /// </summary>
        /// <param name="size"></param>
        [JournalMethod("SetFontSizeCommand")]
        static void OnJournalStepSetFontSizeCommand(double size)
        {
            // This and the following font and text steps up to InsertSymbolCommand each hand their
            // single value unchanged to the matching command's Execute, with no error handling, so
            // an exception leaves the step.
            SetFontSizeCommand.Execute(size);
        }

        /// <summary>
        /// Journal step for set text width factor .
        /// </summary>
        /// <param name="widthFactor"></param>
        [JournalMethod("SetFontWidthFactorCommand")]
        static void OnJournalStepSetFontWidthFactorCommand(double widthFactor)
        {
            SetFontWidthFactorCommand.Execute(widthFactor);
        }


        /// <summary>
        /// Journal step for set text font face.
        /// </summary>
        /// <param name="name"></param>
        [JournalMethod("SetFontFaceCommand")]
        static void OnJournalStepSetFontFaceCommand(string name)
        {
            SetFontFaceCommand.Execute(name);
        }

        /// <summary>
        /// Journal step for set font bold.
        /// </summary>
        /// <param name="bold"></param>
        [JournalMethod("SetFontBoldCommand")]
        static void OnJournalStepSetFontBoldCommand(bool bold)
        {
            SetFontBoldCommand.Execute(bold);
        }

        /// <summary>
        /// Journal step for set font italic.
        /// </summary>
        /// <param name="italic"></param>
        [JournalMethod("SetFontItalicCommand")]
        static void OnJournalStepSetFontItalicCommand(bool italic)
        {
            SetFontItalicCommand.Execute(italic);
        }

        /// <summary>
        /// Journal step for set text font underline.
        /// </summary>
        /// <param name="underline"></param>
        [JournalMethod("SetFontUnderlineCommand")]
        static void OnJournalStepSetFontUnderlineCommand(bool underline)
        {
            SetFontUnderlineCommand.Execute(underline);
        }

        /// <summary>
        /// Journal step for set text font strikethrough.
        /// </summary>
        /// <param name="strikethrough"></param>
        [JournalMethod("SetFontStrikethroughCommand")]
        static void OnJournalStepSetFontStrikethroughCommand(bool strikethrough)
        {
            SetFontStrikethroughCommand.Execute(strikethrough);
        }

        /// <summary>
        /// Journal step for set text vertical offset.
        /// </summary>
        /// <param name="offset"></param>
        [JournalMethod("SetTextVerticalOffsetCommand")]
        static void OnJournalStepSetTextVerticalOffsetCommand(double offset)
        {
            SetTextVerticalOffsetCommand.Execute(offset);
        }

        /// <summary>
        /// Hands the replayed BBoxLimits value to SetTextBoundingBoxLimitsCommand.
        /// </summary>
        [JournalMethod("SetTextBoundingBoxLimitsCommand")]
        static void OnJournalStepSetTextBoundingBoxLimitsCommand(BBoxLimits textToFit)
        {
            SetTextBoundingBoxLimitsCommand.Execute(textToFit);
        }

        /// <summary>
        /// Journal step for inserting a symbol into text.
        /// </summary>
        /// <param name="symbol"></param>
        [JournalMethod("InsertSymbolCommand")]
        static void OnJournalStepInsertSymbolCommand(char symbol)
        {
            // The symbol arrives as a single char and is passed on as given.
            InsertSymbolCommand.Execute(symbol);
        }

        /// <summary>
        /// Journal step for editing the content of a feature frame.
        /// </summary>
        /// <param name="frameIndex"></param>
        /// <param name="compartment"></param>
        /// <param name="text"></param>
        [JournalMethod("FeatureControlFrameCommand")]
        static void OnJournalStepFeatureControlFrameCommand(int frameIndex, int compartment, string text)
        {
            // Text shorter than two characters cannot hold the surrounding quote marks, so the
            // step does nothing.
            if (text.Length < 2)
                return;

            // When custom text is saved, it becomes surrounded by quote marks.
            text = text.Substring(1, text.Length - 2);
            // The first and last characters have been removed whatever they were; for example
            // "\"0.05\"" becomes "0.05" and "\"\"" becomes an empty string.
            FeatureControlFrameCommand.Execute(frameIndex, compartment, text);
        }

        /// <summary>
        /// Journal step for changing the composite property of a feature
        /// control frame.
        /// </summary>
        /// <param name="compositeFrame"></param>
        [JournalMethod("CompositeFrameCommand")]
        static void OnJournalStepCompositeFrameCommand(bool compositeFrame)
        {
            // Passes the flag unchanged to CompositeFrameCommand.
            CompositeFrameCommand.Execute(compositeFrame);
        }

        /// <summary>
        /// Journal step to validate the attribute table at the end of replay.
        /// </summary>
        /// <param name="dummyArgument"></param>
        [JournalMethod("ValidateAttributeTableCommand")]
        void OnJournalStepValidateAttributeTableCommand(string dummyArgument)
        {
            // Validation runs against the runner's ActiveWindow.
            ValidateAttributeTableCommand.Execute(ActiveWindow);
        }

        /// <summary>
        /// This journal step is created when user use record-trim journal function
        /// </summary>
        /// <param name="name"></param>
        [JournalMethod("TrimJournal")]
        void OnJournalStepTrimJournal(string name)
        {
            // Both are declared outside the try so the finally block can close whichever was
            // opened.
            StreamWriter fsTrimJournal = null;
            StreamReader originalJournalFile = null;
            try
            {
                // Saves the design of the active window under name before any journal file is
                // written.
                SaveDesignCommand.Execute(InteractionWindow.ActiveWindow, name);

                // The trimmed journal starts by opening the saved document
                string fileName;
                // The journal name is name up to the last occurrence of the OblaLio file
                // extension, trimmed, plus ".scjournal"; for example "Part" followed by the
                // extension becomes "Part.scjournal", and a name without the extension keeps its
                // full text, so "Part" also becomes "Part.scjournal".
                int trimSceneStepIndex = name.LastIndexOf(FileName.OblaLioFileExtension);
                if (trimSceneStepIndex < 0)
                    fileName = name;
                else
                    fileName = name.Substring(0, trimSceneStepIndex).Trim();

                fileName = fileName + ".scjournal";

                // The second argument false makes StreamWriter overwrite any existing file of that
                // name.
                fsTrimJournal = new StreamWriter(fileName, false);
                // The header comes first, then the open step, the view matrix step and the copied
                // lines, in that order.
                JournalManager.Instance.CreateJournalHeader(fsTrimJournal);
                object[] val = new object[1];
                val[0] = name;

                // The open step carries name, the design just saved, as its only argument.
                JournalManager.Instance.WriteJournalClick(fsTrimJournal, JournalKeyNames.WC, JournalScenes.MainForm, "OpenDesignCommand", JournalKeyNames.DC, val);
                // requiredStep is the step-number text of the step now being replayed; copying
                // starts at the first line that contains it.
                string requiredStep = JournalKeyNames.S + "=" + JournalManager.Instance.JournalReplayingStepNumber;
                // The active view's scene matrix at full precision and its scene index are written
                // as a SetViewMatrix step, so the trimmed journal carries the current view right
                // after the open step.
                Matrix matrix = ActiveWindow.ActiveView.CurrentSceneMatrix();
                string setViewMatrixCommand = matrix.ToStringFullPrecision();
                string currentSceneIndex = string.Format("DS-{0}", ActiveWindow.ActiveView.SceneIndex);
                // JournalStepNumber++ uses the current number for this line and then advances it,
                // so later steps get higher numbers.
                JournalManager.Instance.WriteToSpecifiedJournal(fsTrimJournal, "S=" + JournalManager.Instance.JournalStepNumber++ +
                        ",WC=" + currentSceneIndex +
                        ",MC=SetViewMatrix," + setViewMatrixCommand);


                // Read the journals from the current journal from step of user activity passed to trim file
                originalJournalFile = new StreamReader(JournalManager.Instance.CurrentRunningJournalFile);
                // The running journal file is read again from its first line.
                string line;
                // Flag to make check after the required step in name journal page starts writing
                bool requiredUserStepFound = false;
                // Every line from the first one containing requiredStep to the end is copied
                // unchanged, except any line containing "TrimJournal", which is skipped even after
                // copying has begun.
                while ((line = originalJournalFile.ReadLine()) != null)
                {
                    // Skip the trim step itself
                    if (!line.Contains("TrimJournal"))
                    {
                        if (requiredUserStepFound || line.Contains(requiredStep))
                        {
                            // Once set, the flag keeps copying on for all later lines, whatever
                            // they contain.
                            requiredUserStepFound = true;
                            JournalManager.Instance.WriteToSpecifiedJournal(fsTrimJournal, line);
                        }
                    }
                }

                // Both files are closed here on success. On an exception the finally block closes
                // them, and the exception is only traced.
                originalJournalFile.Close();
                fsTrimJournal.Close();
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
            }
            finally
            {
                // Close runs here even after the normal close above; closing a StreamReader or
                // StreamWriter a second time raises no error.
                if (originalJournalFile != null)
                    originalJournalFile.Close();
                if (fsTrimJournal != null)
                    fsTrimJournal.Close();
            }
        }

        /// <summary>
        /// Applies detail settings XML to the active window; an exception is traced and the step
        /// returns normally, the same as the user modify step below.
        /// </summary>
        [JournalMethod("InitializeDetailSettingsCommand")]
        static void OnJournalStepInitializeDetailSettingsCommand(string xml)
        {
            try
            {
                InitializeDetailSettingsCommand.Execute(InteractionWindow.ActiveWindow, xml);
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// This journal step is created when user occurs a UserModifyDetailSettingsCommand
        /// </summary>
        /// <param name="xml"></param>
        [JournalMethod("UserModifyDetailSettingsCommand")]
        static void OnJournalStepUserModifyDetailSettingsCommand(string xml)
        {
            try
            {
                UserModifyDetailSettingsCommand.Execute(InteractionWindow.ActiveWindow, xml);
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Unlike the detail settings steps, the sheet scale and broken view gap steps have no try
        /// block, so a failure in the command leaves the handler.
        /// </summary>
        [JournalMethod("SetSheetScaleCommand")]
        static void OnJournalStepSetSheetScaleCommand(string userScale)
        {
            // The scale arrives as text and is passed to the command for the active window without
            // parsing here.
            SetSheetScaleCommand.Execute(InteractionWindow.ActiveWindow, userScale);
        }

        [JournalMethod("SetBrokenViewToolDefaultGapCommand")]
        static void OnJournalStepSetBrokenViewToolDefaultGapCommand(string gapText)
        {
            // The gap is passed as text to the command for the active window.
            SetBrokenViewToolDefaultGapCommand.Execute(InteractionWindow.ActiveWindow, gapText);
        }
    }
}
