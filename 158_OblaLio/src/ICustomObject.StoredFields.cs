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

        /// <summary>
        /// The fields stored under the named value of the object (a derived value the API's
        /// custom wrappers keep), by field name.
        /// </summary>
        IDictionary<string, object> GetValueFields(string valueName);

        /// <summary>
        /// Replaces the fields stored under the named value of the object.
        /// </summary>
        void SetValueFields(string valueName, IDictionary<string, object> fields);

        /// <summary>
        /// Whether what the named value was computed from has changed since its fields were last
        /// set, so that the value must be computed again.
        /// </summary>
        bool ValueIsChanged(string valueName);
    }
}
