/*
 * Decides which optional features are on from a comma-separated list kept in a per-user
 * environment variable. The static constructor reads that list once, on first use of the class,
 * and fills EnabledFeatures. IsFeatureEnabled only checks this cached list, so changing the
 * variable later has no effect until the process restarts. GetFriendlyDescription gives display
 * text for a feature.
 */
namespace Melmedex.Toolkit.Common.Extensions.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Attributes;

    public static class FeatureManager
    {
        private const string WpfToolkitFeatures = "WpfToolkitFeatures";
        private static List<FeatureName> EnabledFeatures { get; set; } = new List<FeatureName>();

        static FeatureManager()
        {
            GetEnabledFeatures();
        }

        private static void GetEnabledFeatures()
        {
            // Get features from environment variable
            var envFeatures = Environment.GetEnvironmentVariable(WpfToolkitFeatures, EnvironmentVariableTarget.User);
            // When the variable is unset or blank the list stays empty, so every feature reports
            // as disabled.
            if (string.IsNullOrWhiteSpace(envFeatures))
            {
                return;
            }

            // Add features
            foreach (var feature in envFeatures.Split(','))
            {
                // Names are matched case-insensitively, text that does not parse is skipped, and a
                // name listed twice is added only once.
                if (Enum.TryParse(feature, true, out FeatureName featureName) && !EnabledFeatures.Contains(featureName))
                {
                    EnabledFeatures.Add(featureName);
                }
            }
        }

        public static bool IsFeatureEnabled(FeatureName featureName)
        {
            return EnabledFeatures.Contains(featureName);
        }

        public static string GetFriendlyDescription(FeatureName featureName)
        {
            var field = typeof(FeatureName).GetField(featureName.ToString());
            var descriptionAttribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;

            if (descriptionAttribute != null)
            {
                return descriptionAttribute.Description;
            }

            // A member without a Description attribute falls back to its enum name.
            return featureName.ToString();
        }
    }
}
