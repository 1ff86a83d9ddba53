/*
 * Gives static-style entry points for custom objects: creating one under a parent, and reading,
 * writing or change-checking its fields. A single instance is made by SingleCall.Create the first
 * time Instance is read and reused afterwards. The field methods only forward to the matching
 * CustomObject methods, which do the remote calls and value conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V19
{
    internal class CustomObjectStatic : RemoteStatic
    {
        static CustomObjectStatic instance;
        public static CustomObjectStatic Instance
        {
            // Created lazily on first read, then returned from the static field.
            get { return instance ?? (instance = OblaLio.Api.V19.SingleCall.Create<CustomObjectStatic>()); }
        }

        #region CustomObject Members

        /// <summary>
        /// The parent is unwrapped to its internal object and the new internal custom object is
        /// wrapped before return.
        /// </summary>
        public CustomObject Create(ICustomObjectParentMaster parent, string type, bool isSerialized)
        {
            Argument.ObjectIsNotNull("parent", parent);

            // Trimming before the emptiness check makes a whitespace-only type such as "  " fail
            // as empty.
            type = type.Trim();
            Argument.StringIsNotEmpty("type", type);

            return RemoteObject.Result(
                RemoteObject.Access.Write,
                RemoteObject.UseThread.Any,
                () => CustomObject.Wrap(OblaLio.CustomObject.Create(DocObject.Unwrap("parent", (DocObject)parent), type, isSerialized)));
        }
        /// <summary>
        /// Forwards to the instance method, which handles conversion and access.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, object> GetFields(CustomObject custom, string valueName)
        {
            return custom.GetFields(valueName);
        }
        public void SetFields(CustomObject custom, string valueName, System.Collections.Generic.IDictionary<string, object> fields)
        {
            custom.SetFields(valueName, fields);
        }
        public bool ValueIsChanged(CustomObject custom, string valueName)
        {
            return custom.ValueIsChanged(valueName);
        }
        #endregion
    }
}
