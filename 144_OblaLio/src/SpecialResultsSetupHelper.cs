/*
 * Connects the active document to the special results service and then applies the document's
 * units. It can also push the user's interface language to that service and raise LanguageChanged.
 * Connecting is skipped when the root part has no bodies and no meshes. Units are set only after a
 * connection succeeds, and object trackers start at most once for each document.
 */
namespace OblaLio
{
    using Geometry;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using OblaLio.Modeler;
    using OblaLio.Properties;
    using OblaLio.SpecialResultsFoundation;
    using OblaLio.UserInterface;

    internal class SpecialResultsSetupHelper
    {
        public static event EventHandler LanguageChanged;

        /// <summary>
        /// Both the bodies test and the meshes test must find nothing before the method returns
        /// early, so a part with only meshes still connects.
        /// </summary>
        public static void ConnectToSpecialResults()
        {
            if (!CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow).WalkAllBodies.Any() &&
                !CurrentPartHelper.GetRootPart(InteractionWindow.ActiveWindow).WalkChildren<IMesh>().Any())
            {
                return;
            }
            if (ConnectToSpecialResultsIfNecessary(InteractionWindow.ActiveWindow.Document))
                SetUnits();
        }

        internal static void SetUnits()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;
            ApolloUnitsSettings.GetDocumentApolloUnits(window.Document).SetUnits();
        }

        /// <summary>
        /// The saved UICulture is used unless this is the initial call and the command line names a
        /// culture. The value is lowercased only for the lookup, so "zh-Hans" becomes "zh-CN" and
        /// "de-DE" passes on unchanged. When the proxy is null, no locale is set and no event is
        /// raised.
        /// </summary>
        internal static void SetRhLanguage(bool isInitial)
        {
            if (GraphicsSceneContext.SpecialResultsProxy == null)
                return;
            var convertFromDotNetDictionary = new Dictionary<string, string>();
            convertFromDotNetDictionary.Add("zh-hans", "zh-CN");
            convertFromDotNetDictionary.Add("zh-hant", "zh-TW");
            convertFromDotNetDictionary.Add("default", string.Empty);

            var desiredLanguage = UserSettings.Default.UICulture;

            var commandLineDesiredLanguage = CommandLine.Instance.UiCulture;
            if (isInitial)
                if (!string.IsNullOrEmpty(commandLineDesiredLanguage))
                    desiredLanguage = commandLineDesiredLanguage;

            string convertedLanguage;
            var spResLanguage = desiredLanguage.ToLower();
            if (convertFromDotNetDictionary.TryGetValue(spResLanguage, out convertedLanguage))
                desiredLanguage = convertedLanguage;
            InputManagerHelper.SetLocale(desiredLanguage);

            // Labels are redrawn only when a scene is active.
            if (GraphicsSceneContext.SpecialResultsProxy.ActiveScene() != null)
            {
                ApolloGraphicsHelper.SetDrawFlags(ApolloAdapter.DrawFlags.LABELS);
                GraphicsSceneContext.SpecialResultsProxy.ActiveScene().UpdateScene(OblaLio.UserInterface.UpdateSceneType.Refresh, false, false);
            }

            // The resulting language string is passed as the event's sender.
            if (LanguageChanged != null)
                LanguageChanged(desiredLanguage, EventArgs.Empty);
        }

        /// <summary>
        /// Returns false and starts nothing when the service is absent or not connected.
        /// </summary>
        internal static bool ConnectToSpecialResultsIfNecessary(IDocument document)
        {
            if (!SpecialResultsUtilities.SpecialResultsPresentAndConnected())
                return false;
            StartObjectTrackers(document);
            return true;
        }

        private static void StartObjectTrackers(IDocument document)
        {
            if (!SpecialResultsObjectTrackers.IsSpecialResultsObjectTrackersStarted(document))
            {
                SpecialResultsObjectTrackers.SpecialResultsStartObjectTrackers(document);
            }
        }
    }
}
