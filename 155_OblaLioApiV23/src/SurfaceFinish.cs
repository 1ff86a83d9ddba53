using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Collections;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Master-side surface finish wrapper exposing its machining type and named parameters.
    /// </summary>
    public class SurfaceFinish : DocObject, ISurfaceFinish
    {
        internal SurfaceFinish(OblaLio.Annotations.ISurfaceFinish subject)
            : base(subject)
        {
        }

        private OblaLio.Annotations.ISurfaceFinish Subject => Unwrap("this", this);

        internal new static OblaLio.Annotations.ISurfaceFinish Unwrap(string argName, SurfaceFinish wrapper) => (OblaLio.Annotations.ISurfaceFinish) DocObject.Unwrap(argName, wrapper);

        #region ISurfaceFinish Members

        // Covariant on concrete type
        public new Moniker<SurfaceFinish> Moniker => Moniker<SurfaceFinish>.GetMoniker(Subject);
        /// <summary>
        /// Explicit interface version returns the interface-typed moniker alongside the concrete
        /// one above.
        /// </summary>
        Moniker<ISurfaceFinish> ISurfaceFinish.Moniker => Moniker<ISurfaceFinish>.GetMoniker(Subject);
        /// <summary>
        /// A master is its own master.
        /// </summary>
        SurfaceFinish ISurfaceFinish.Master => this;
        /// <summary>
        /// A master has no original, so this is always null here.
        /// </summary>
        ISurfaceFinish ISurfaceFinish.Original => null;

        public new ISurfaceFinish GetOccurrence(IList<Instance> instancePath) =>
            (ISurfaceFinish) base.GetOccurrence(instancePath);

        public new ISurfaceFinish GetOccurrence(Instance instance) =>
            (ISurfaceFinish) base.GetOccurrence(instance);

        public new ISurfaceFinish GetOccurrence(IDocObject companionOcc) =>
            (ISurfaceFinish) base.GetOccurrence(companionOcc);

        // covariant return type
        public new IAnnotationParent Parent => (IAnnotationParentMaster) base.Parent;

        // covariant return type
        IAnnotationParent ISurfaceFinish.Parent => Parent;

        /// <summary>
        /// Read on the remote object's read access and mapped from the internal allowance enum.
        /// </summary>
        public SurfaceFinishType Type => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                                              delegate { return Subject.MaterialRemovalAllowance.ToExternal(); });

        public ICollection<SurfaceFinishParameter> Parameters => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
            delegate
            {
                var list = new List<SurfaceFinishParameter>();
                // Each field key is the parameter type's name; keys that do not parse as
                // SurfaceFinishParameterType become Unknown, so no field is dropped.
                foreach (var pair in Subject.Fields)
                {
                    var stringType = pair.Key;
                    if (!Enum.TryParse(stringType, out SurfaceFinishParameterType type))
                        type = SurfaceFinishParameterType.Unknown;
                    // Value is taken as the field's simple string, so non-text field content is
                    // flattened.
                    list.Add(new SurfaceFinishParameter(type, pair.Value.SimpleString));
                }
                // Returns a new list per call; changing it does not alter the finish.
                return (List<SurfaceFinishParameter>)list;
            });

        #endregion

        /// <summary>
        /// Registers this wrapper for master ISurfaceFinish subjects.
        /// </summary>
        [Extension(typeof(OblaLio.Annotations.ISurfaceFinish))]
        internal sealed class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject) => new SurfaceFinish((OblaLio.Annotations.ISurfaceFinish) subject);
        }
    }
}
