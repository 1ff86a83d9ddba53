using System.Collections.Generic;
using System;
using OblaLio.SpecialResultsFoundation;
using System.Windows;

namespace OblaLio.ViewModels.Overlay
{
    /// <summary>
    /// Helper class to maintain the legend settings per result type. 
    /// </summary>
    internal class LegendSettingsHelper
    {
        /// <summary>
        /// Shared by all callers. It is null until LoadSettings succeeds and null again after
        /// ClearSettings.
        /// </summary>
        private static IDictionary<ApolloAdapter.ResultType, LegendSettings> settingsPerResult;
        
        
        /// <summary>
        /// Loads all of the stored legend settings for current results into the local settings dictionary.
        /// </summary>
        /// <returns>
        /// true if sucessfully loaded, otherwise false
        /// </returns>
        public static bool LoadSettings()
        {
            // With no active result proxy, or tool data that is not ISrResultData, loading fails
            // and the cache is left as it was.
            var resultToolData = ActiveResultToolData;
            if (resultToolData == null)
            {
                return false;
            }

            // Rebuilt from scratch on every load. Entries that GetSettings created without a
            // stored counterpart are dropped here.
            settingsPerResult = new Dictionary<ApolloAdapter.ResultType, LegendSettings>();
            //convert stored legend settings to legend settings and save them locally
            var legendSettings = GetStoredLegendSettings();
            foreach(var item in legendSettings)
            {
                // Stored keys are ints cast to ResultType. The new object reads through to the
                // stored entry rather than holding values itself.
                settingsPerResult.Add((ApolloAdapter.ResultType)item.Key, LegendSettings.Create(ActiveResultToolData, (ApolloAdapter.ResultType)item.Key));
            }

            return true;
        }

        /// <summary>
        /// Clears the local settings that are currently stored.
        /// </summary>
        public static void ClearSettings()
        {
            if (settingsPerResult == null)
            {
                return;
            }
            settingsPerResult.Clear();
            settingsPerResult = null;
        }

        /// <summary>
        /// Returns the settings with the given result type
        /// </summary>
        /// <param name="resultType"></param>
        /// <returns></returns>
        public static LegendSettings GetSettings(ApolloAdapter.ResultType resultType)
        {
            // Every call reloads, so the returned object is bound to whichever result is active
            // now. Null means there is no active result data.
            if(!LoadSettings())
            {
                return null;
            }
            //if there are no settings, we'll need to create them
            if(!settingsPerResult.TryGetValue(resultType, out var settings))
            {
                // Cached only in the local dictionary. Nothing is written to the stored settings
                // until one of its properties is set.
                settings = LegendSettings.Create(ActiveResultToolData, resultType);
                settingsPerResult.Add(resultType, settings);
            }

            return settings;
        }

        /// <summary>
        /// Removes the custom legend settings is they exist from the stored content
        /// </summary>
        /// <param name="resultType"></param>
        public static void Remove(ApolloAdapter.ResultType resultType)
        {
            // Does nothing if settings were never loaded or were cleared. In that case the stored
            // entry is also left in place.
            if(settingsPerResult == null)
            {
                return;
            }
            var resultToolData = ActiveResultToolData;
            if (resultToolData==null)
            {
                return;
            }
            settingsPerResult.Remove(resultType);
            // Removes the persisted entry by its integer key as well, so a later reload will not
            // bring it back.
            GetStoredLegendSettings()?.Remove((int)resultType);
        }

        /// <summary>
        /// Resolved through MainForm.Instance on every access, so it always follows the current
        /// module.
        /// </summary>
        private static OblaLio.SpecialResultsModule SrModule => MainForm.Instance.SpecialResults;
        private static ISpecialResultsSolutionManager SolutionManager => SrModule.SolutionManager;
        /// <summary>
        /// Runs once, on first use of the class. MainForm.Instance and its SpecialResults module
        /// must already exist by then.
        /// </summary>
        static LegendSettingsHelper()
        {
            // Weak subscription, so the module holds no strong reference to this handler.
            WeakEventManager<SpecialResultsModule, EventArgs>.AddHandler(SrModule, nameof(SrModule.VisToolProxiesUpdated), VisToolProxiesUpdated);
            
        }
        private static void VisToolProxiesUpdated(object sender, EventArgs e)
        {
            // Refreshes the cache whenever the visualization proxies change. A false result (no
            // active data) is ignored.
            LoadSettings();
        }
        private static IDictionary<int, StoredLegendSettings> GetStoredLegendSettings() => ActiveResultToolData?.LegendSettings;
        /// <summary>
        /// Null when there is no active result proxy or its tool data is not ISrResultData.
        /// </summary>
        private static ISrResultData ActiveResultToolData => SrModule.ActiveResultProxy?.ToolData as ISrResultData;
    }

    internal partial class LegendSettings
    {
        /// <summary>
        /// This object holds no values of its own. Each property reads and writes the entry for
        /// resultType in resultToolData.LegendSettings.
        /// </summary>
        private readonly ISrResultData resultToolData;
        private readonly ApolloAdapter.ResultType resultType;

        private LegendSettings(ISrResultData resultToolData, ApolloAdapter.ResultType resultType)
        {
            this.resultToolData = resultToolData;
            this.resultType = resultType;
        }

        /// <summary>
        /// Generates a new <see cref="LegendSettings"/>
        /// </summary>
        /// <param name="resultToolData"></param>
        /// <param name="resultType"></param>
        public static LegendSettings Create(ISrResultData resultToolData, ApolloAdapter.ResultType resultType)
        {
            return new LegendSettings(resultToolData, resultType);
        }

        /// <summary>
        /// Returns the stored legend settings for the given result type
        /// </summary>
        private StoredLegendSettings StoredSettings
        {
            get
            {
                return resultToolData.LegendSettings.TryGetValue((int)resultType, out var stored) ? stored : new StoredLegendSettings();
            }
            set
            {
                resultToolData.LegendSettings[(int)resultType] = value;
            }
        }

        public bool IsUserDefinedMax
        {
            get
            {
                return StoredSettings.IsUserDefinedMax;
            }
            set
            {
                // Read, change one field, write back through the indexer. The write-back is what
                // stores the change if entries are value types. The other setters do the same.
                var settings = StoredSettings;
                settings.IsUserDefinedMax = value;
                StoredSettings = settings;
            }
        }

        public bool IsUserDefinedMin
        {
            get
            {
                return StoredSettings.IsUserDefinedMin;
            }
            set
            {
                var settings = StoredSettings;
                settings.IsUserDefinedMin = value;
                StoredSettings = settings;
            }
        }

        //top of legend value
        public double HighValue
        {
            get
            {
                return StoredSettings.HighValue;
            }
            set
            {
                var settings = StoredSettings;
                settings.HighValue = value;
                StoredSettings = settings;
            }
        }
        //low end of legend value
        public double LowValue
        {
            get
            {
                return StoredSettings.LowValue;
            }
            set
            {
                var settings = StoredSettings;
                settings.LowValue = value;
                StoredSettings = settings;
            }
        }

        //last known max of result
        public double LastKnownMax
        {
            get
            {
                return StoredSettings.LastKnownMax;
            }
            set
            {
                var settings = StoredSettings;
                settings.LastKnownMax = value;
                StoredSettings = settings;
            }
        }
        //last known min of result
        public double LastKnownMin
        {
            get
            {
                return StoredSettings.LastKnownMin;
            }
            set
            {
                var settings = StoredSettings;
                settings.LastKnownMin = value;
                StoredSettings = settings;
            }
        }

        //has the user edited max setting at all
        public bool UserEditedMax
        {
            get
            {
                return StoredSettings.UserEditedMax;
            }
            set
            {
                var settings = StoredSettings;
                settings.UserEditedMax = value;
                StoredSettings = settings;
            }
        }

        //has the user edited minimum setting at all
        public bool UserEditedMin
        {
            get
            {
                return StoredSettings.UserEditedMin;
            }
            set
            {
                var settings = StoredSettings;
                settings.UserEditedMin = value;
                StoredSettings = settings;
            }
        }
    }
}
