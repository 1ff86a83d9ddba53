using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A custom object seen through an occurrence of its parent.
    /// </summary>
    internal class CustomObjectGeneral : DocObjectGeneral, ICustomObject
    {
        internal CustomObjectGeneral(OblaLio.ICustomObjectOcc subject) : base(subject) { }

        internal new OblaLio.ICustomObjectOcc RawSubject { get { return (OblaLio.ICustomObjectOcc)base.RawSubject; } }

        OblaLio.ICustomObjectOcc Subject { get { return (OblaLio.ICustomObjectOcc)Unwrap("this", this); } }

        #region Static Members

        internal static ICustomObject Wrap(OblaLio.ICustomObject subject)
        {
            return (ICustomObject)DocObjectGeneral.Wrap((IEvaluation)subject);
        }

        internal static OblaLio.ICustomObject Unwrap(string argName, ICustomObject wrapper)
        {
            return (OblaLio.ICustomObject)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region ICustomObject Members

        public new Moniker<ICustomObject> Moniker { get { return Moniker<ICustomObject>.GetMoniker(Subject); } }

        public new ICustomObject Original { get { return (ICustomObject)base.Original; } }

        public new CustomObject Master { get { return (CustomObject)base.Master; } }

        public new ICustomObject GetOccurrence(IList<Instance> instancePath) { return (ICustomObject)base.GetOccurrence(instancePath); }

        public new ICustomObject GetOccurrence(Instance instance) { return (ICustomObject)base.GetOccurrence(instance); }

        public new ICustomObject GetOccurrence(IDocObject companionOcc) { return (ICustomObject)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The type name the add-in gave the object.
        /// </summary>
        public string Type
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ((OblaLio.ICustomObject)Subject).Type; }); }
        }

        #endregion

        [Extension(typeof(OblaLio.ICustomObjectOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new CustomObjectGeneral((OblaLio.ICustomObjectOcc)subject);
            }
        }
    }
}
