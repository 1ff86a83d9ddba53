/*
 * Turns settings scopes into localized display text and fills a combo box with the scopes that are
 * allowed for a window object, listed in the order that WalkValidScopes produces them.
 */
namespace OblaLio
{
    using System.Collections.Generic;
    using DevComponents.DotNetBar.Controls;

    internal static class SettingsScopeHelper
    {
        internal static string GetScopeText(SettingsScope scope)
        {
            switch (scope)
            {
                case SettingsScope.Default:
                    return Properties.Resources.SettingsScope_Default;
                case SettingsScope.Document:
                    return Properties.Resources.SettingsScope_Document;
                case SettingsScope.Sheet:
                    return Properties.Resources.SettingsScope_Sheet;
                default:
                    // Any value other than the three known scopes gives an empty string instead of
                    // throwing.
                    return string.Empty;
            }
        }

        internal static void LoadScopeTexts(IEvaluation windowObj, ComboBoxEx scopeComboBox, bool canOverride)
        {
            // Items are appended without clearing, so each item's position matches the walk order
            // only if the combo box starts empty.
            foreach (var scope in WalkValidScopes(windowObj, canOverride))
            {
                scopeComboBox.Items.Add(GetScopeText(scope));
            }
        }

        internal static IEnumerable<SettingsScope> WalkValidScopes(IEvaluation windowObj, bool canOverride)
        {
            // Default is always offered. A null windowObj stops after Default. Sheet needs both a
            // non-null windowObj and canOverride set to true.
            yield return SettingsScope.Default;
            if (windowObj != null)
            {
                yield return SettingsScope.Document;
                if (canOverride)
                {
                    yield return SettingsScope.Sheet;
                }
            }
        }
    }
}
