using System.Collections.Generic;
using OblaLio.Scripting;

namespace OblaLio
{
    /// <summary>
    /// This class tracks custom property changes that occur in a document. It keeps a snapshot of the property values to keep track of what has been
    /// added, deleted, or changed.
    /// </summary>
    internal class CustomPropertyTracker
    {
        /// <summary>
        /// Only read through the document's custom properties, so the set of names compared here
        /// follows whatever that document holds at each call.
        /// </summary>
        private readonly IDocument doc;

        private readonly TrackedProperties trackedObjects = new TrackedProperties();

        /// <summary>
        /// A class used to hold the property names and values.
        /// </summary>
        private class TrackedProperties : Dictionary<string, string>
        {
        }

        internal CustomPropertyTracker(IDocument doc)
        {
            this.doc = doc;
        }

        /// <summary>
        /// Records the current properties as the baseline; the lists it fills are discarded, so the
        /// first real GetChanges call reports only differences made after this point.
        /// </summary>
        internal void Initialize()
        {
            PropertyList added = new PropertyList();
            PropertyList deleted = new PropertyList();
            PropertyList changed = new PropertyList();

            GetChanges(added, deleted, changed);
        }

        /// <summary>
        /// Compares the current properties with the snapshot, fills the three lists by name and
        /// updates the snapshot so the next call reports only newer changes. The lists are cleared
        /// first, so callers may reuse them.
        /// </summary>
        internal void GetChanges(PropertyList added, PropertyList deleted, PropertyList changed)
        {
            added.Clear();
            deleted.Clear();
            changed.Clear();

            TrackedProperties newProps = new TrackedProperties();

            foreach (var prop in doc.CustomProperties.Properties)
            {
                // Add throws on a duplicate key, so two properties sharing a name would stop the
                // scan with an exception.
                newProps.Add(prop.Name, prop.StringValue());
            }

            foreach (KeyValuePair<string, string> kv in newProps)
            {
                string value;
                if (trackedObjects.TryGetValue(kv.Key, out value))
                {
                    // Values are compared as strings, so a property whose value changes but prints
                    // the same text is not reported as changed.
                    if (value != kv.Value)
                    {
                        changed.Add(kv.Key);
                        trackedObjects[kv.Key] = kv.Value;
                    }
                }
                else
                {
                    trackedObjects.Add(kv.Key, kv.Value);
                    added.Add(kv.Key);
                }
            }

            foreach (KeyValuePair<string, string> kv in trackedObjects)
            {
                string value;
                if (!newProps.TryGetValue(kv.Key, out value))
                    deleted.Add(kv.Key);
            }

            // Removal runs after the loop over trackedObjects because removing entries while
            // enumerating a Dictionary throws.
            foreach (string str in deleted)
                trackedObjects.Remove(str);

            newProps.Clear();
        }
    }
}
