using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Journal;

namespace OblaLio
{
    /// <summary>
    /// Writes property values changed in the properties panel to the journal as "SetProperty" steps
    /// (journal name and value), and sets them again when the journal is replayed.
    /// </summary>
    public static class PropertyGridJournaler
    {
        const string SetPropertyStep = "SetProperty";

        public static void JournalPropertyValueChanged(IList<Pair<PropertyData, object>> delegateList)
        {
            foreach (Pair<PropertyData, object> pair in delegateList)
                JournalPropertyValueChanged(pair.First, pair.Second);
        }

        public static void JournalPropertyValueChanged(PropertyData propertyData, object value)
        {
            JournalManager.Instance.WriteJournalStepLine(string.Empty, SetPropertyStep, propertyData.JournalName, value);
        }

        /// <summary>
        /// Sets the property of that journal name on the property lists shown, the value converted from
        /// its journal text to the property's type, as one command.
        /// </summary>
        public static void SetPropertyFromJournal(object[] selectedObjects, string name, string value)
        {
            if (selectedObjects == null)
                return;

            var pairs = new List<Pair<PropertyData, object>>();
            foreach (DynamicPropertyList list in selectedObjects.OfType<DynamicPropertyList>())
            {
                foreach (PropertyData property in list.Properties)
                {
                    if (property.JournalName == name && property.SetterDelegate != null)
                        pairs.Add(new Pair<PropertyData, object>(property, ConvertValue(property, value)));
                }
            }
            if (pairs.Count > 0)
                ExecuteSetterDelegateListCommand.Execute(pairs, pairs[0].First.UndoTag);
        }

        static object ConvertValue(PropertyData property, string value)
        {
            Type type = property.TypeName == null ? null : Type.GetType(property.TypeName);
            if (type == null || type == typeof(string))
                return value;
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
        }
    }
}
