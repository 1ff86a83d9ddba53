using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Properties are identified by name only, so handlers see which keys were added, deleted or
    /// changed but not their old or new values.
    /// </summary>
    [Serializable]
    public class PropertiesChangedEventArgs : EventArgs
    {
        readonly Document doc;
        readonly ICollection<string> addedProperties;
        readonly ICollection<string> deletedProperties;
        readonly ICollection<string> changedProperties;

        public PropertiesChangedEventArgs(Document doc, ICollection<string> addedProperties, ICollection<string> deletedProperties,
                                     ICollection<string> changedProperties)
        {
            this.doc = doc;
            this.addedProperties = addedProperties;
            this.deletedProperties = deletedProperties;
            this.changedProperties = changedProperties;
        }

        public Document Document
        {
            get { return this.doc; }
        }

        public ICollection<string> AddedProperties
        {
            get { return this.addedProperties; }
        }

        public ICollection<string> DeletedProperties
        {
            get { return this.deletedProperties; }
        }

        public ICollection<string> ChangedProperties
        {
            get { return this.changedProperties; }
        }
    }
}
