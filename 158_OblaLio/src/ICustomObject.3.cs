using System.Collections.Generic;

namespace OblaLio
{
    public partial interface ICustomObject
    {
        /// <summary>
        /// The add-in's data stored on the object, by field name; the API's custom wrappers read
        /// and write it.
        /// </summary>
        IDictionary<string, object> Fields { get; set; }

        /// <summary>
        /// The update state of the objects the object was last computed from, as the API's custom
        /// wrappers saved it; null when none is saved.
        /// </summary>
        IUpdateState State { get; set; }
    }
}
