/*
 * Adds the CustomObject constructor and CustomObjectStatic, a lazily created singleton obtained
 * through SingleCall.Create. CustomObjectStatic creates new custom objects under a parent and
 * forwards field reads, writes and change queries to the internal CustomObject members.
 */
namespace OblaLio.Api.V23
{
    public partial class CustomObject : DocObject, ICustomObject
    {
        public CustomObject(OblaLio.ICustomObject subject)
            : base(subject)
        {
        }
    }

    internal class CustomObjectStatic : RemoteStatic
    {
        #region Public members

        static CustomObjectStatic instance;
        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static CustomObjectStatic Instance
        {
            get { return instance ?? (instance = SingleCall.Create<CustomObjectStatic>()); }
        }

        #endregion

        #region Internal members

        public CustomObject Create(OblaLio.Api.V23.ICustomObjectParentMaster parent, string type, bool isSerialized)
        {
            Argument.ObjectIsNotNull("parent", parent);
            // Trimmed before the emptiness check, so a type made only of spaces is rejected as
            // empty.
            type = type.Trim();
            Argument.StringIsNotEmpty("type", type);
            
            // The parent is unwrapped to its internal object and the new internal custom object is
            // wrapped on return, all inside one write call.
            return RemoteObject.Result<CustomObject>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate() { return CustomObject.Wrap(OblaLio.CustomObject.Create(OblaLio.Api.V23.DocObject.Unwrap("parent", (DocObject)parent), type, isSerialized)); });
        }

        #endregion

        /// <summary>
        /// These pass straight through to the matching internal CustomObject members.
        /// </summary>
        public System.Collections.Generic.IDictionary<string,object> GetFields(global::OblaLio.Api.V23.CustomObject custom, string valueName)
        {
            return custom.GetFields(valueName);
        }
        public void SetFields(global::OblaLio.Api.V23.CustomObject custom, string valueName, System.Collections.Generic.IDictionary<string, object> fields)
        {
            custom.SetFields(valueName, fields);
        }
        public bool ValueIsChanged(global::OblaLio.Api.V23.CustomObject custom, string valueName)
        {
            return custom.ValueIsChanged(valueName);
        }
    }
}
