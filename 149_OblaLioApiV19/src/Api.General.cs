#pragma warning disable SA1402
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Extensibility;
using OblaLio.Geometry;

namespace OblaLio.Api.V19
{
    #region AlignConditionGeneral
    /// <summary>
    /// This is a typed view over the general geometric condition wrapper. The casts rely on the
    /// base creating AlignConditionGeneral instances for mating-condition occurrences.
    /// </summary>
    internal class AlignConditionGeneral : GeometricConditionGeneral, OblaLio.Api.V19.IAlignCondition
    {
        internal static new OblaLio.Api.V19.IAlignCondition Wrap(OblaLio.IMatingCondition subject)
        {
            // The cast succeeds only when the base Wrap returns an object that implements
            // IAlignCondition.
            return (OblaLio.Api.V19.IAlignCondition)GeometricConditionGeneral.Wrap(subject);
        }
        internal static new System.Collections.Generic.ICollection<OblaLio.Api.V19.IAlignCondition> Wrap(System.Collections.Generic.ICollection<OblaLio.IMatingCondition> subjects)
        {
            // Each element is wrapped one by one. The result is an array, which is why the cast to
            // an array type is made.
            return (OblaLio.Api.V19.IAlignCondition[])OblaLio.Collections.CollectionHelper.ToArray<OblaLio.IMatingCondition, OblaLio.Api.V19.IAlignCondition>(subjects, new System.Converter<OblaLio.IMatingCondition, OblaLio.Api.V19.IAlignCondition>(OblaLio.Api.V19.AlignConditionGeneral.Wrap));
        }
        internal static new System.Collections.Generic.IList<OblaLio.Api.V19.IAlignCondition> Wrap(System.Collections.Generic.IList<OblaLio.IMatingCondition> subjects)
        {
            return (OblaLio.Api.V19.IAlignCondition[])OblaLio.Collections.CollectionHelper.ToArray<OblaLio.IMatingCondition, OblaLio.Api.V19.IAlignCondition>((System.Collections.Generic.ICollection<OblaLio.IMatingCondition>)subjects, new System.Converter<OblaLio.IMatingCondition, OblaLio.Api.V19.IAlignCondition>(OblaLio.Api.V19.AlignConditionGeneral.Wrap));
        }
        internal static new OblaLio.IMatingCondition Unwrap(string argName, OblaLio.Api.V19.IAlignCondition wrapper)
        {
            // Unwrapping goes through the general condition unwrap, so argName is used in its
            // argument errors.
            return GeometricConditionGeneral.Unwrap(argName, (IGeometricCondition)wrapper);
        }
        internal static new System.Collections.Generic.ICollection<OblaLio.IMatingCondition> Unwrap(string argName, System.Collections.Generic.ICollection<OblaLio.Api.V19.IAlignCondition> wrappers)
        {
            return (OblaLio.IMatingCondition[])OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Api.V19.IAlignCondition, OblaLio.IMatingCondition>(wrappers, (OblaLio.Api.V19.IAlignCondition wrapper) => AlignConditionGeneral.Unwrap(argName, wrapper));
        }
        internal static new System.Collections.Generic.IList<OblaLio.IMatingCondition> Unwrap(string argName, System.Collections.Generic.IList<OblaLio.Api.V19.IAlignCondition> wrappers)
        {
            return (OblaLio.IMatingCondition[])OblaLio.Collections.CollectionHelper.ToArray<OblaLio.Api.V19.IAlignCondition, OblaLio.IMatingCondition>((System.Collections.Generic.ICollection<OblaLio.Api.V19.IAlignCondition>)wrappers, (OblaLio.Api.V19.IAlignCondition wrapper) => AlignConditionGeneral.Unwrap(argName, wrapper));
        }
        internal AlignConditionGeneral(OblaLio.IMatingConditionOcc subject) : base(subject)
        {
        }

        private OblaLio.IMatingConditionOcc Subject
        {
            get
            {
                // The subject is re-read through Unwrap on every access rather than being stored,
                // so it follows the base wrapper's checks.
                return (OblaLio.IMatingConditionOcc)AlignConditionGeneral.Unwrap("this", this);
            }
        }

        #region IAlignCondition Members
        /// <summary>Gets a *moniker* that can be used to access the wrapper object from a scripting context.</summary>
        /// <value>A *moniker* that can be used to access the wrapper object from a scripting context.</value>
        /// <remarks><para>Not all objects can be represented as moniker references. The primary use for object monikers is in creating a moniker string which can be passed through the app.ExecuteScript() method.</para>
        /// </remarks>
        public Moniker<OblaLio.Api.V19.IAlignCondition> Moniker
        {
            get
            {
                return OblaLio.Api.V19.Moniker<OblaLio.Api.V19.IAlignCondition>.GetMoniker(this.Subject);
            }
        }

        /// <summary>Gets the document occurrence of the align-condition from the root design of the document.</summary>
        /// <value>the document occurrence of the align-condition from the root design of the document.</value>
        public new OblaLio.Api.V19.IAlignCondition Original
        {
            get
            {
                // These members narrow the base results to align-condition types. The casts assume
                // the base returns wrappers made by Creator below.
                return (OblaLio.Api.V19.IAlignCondition)base.Original;
            }
        }

        /// <summary>Gets the master align-condition for the document that owns this assembly node object.</summary>
        /// <value>the master align-condition for the document that owns this assembly node object.</value>
        public new OblaLio.Api.V19.AlignCondition Master
        {
            get
            {
                return (OblaLio.Api.V19.AlignCondition)base.Master;
            }
        }

        /// <summary>Gets the occurrence of the align-condition from the specified occurrence context.</summary>
        /// <param name="instancePath">The path to the context the align-condition exists relative to. Use this overload of GetOccurrence (instead of the other overloads) if your context path is something other than a hierarchical path (e.g. equivalence).</param>
        /// <returns>An occurrence of the align-condition which exists in the specified context.</returns>
        public new OblaLio.Api.V19.IAlignCondition GetOccurrence(System.Collections.Generic.IList<OblaLio.Api.V19.Instance> instancePath)
        {
            return (OblaLio.Api.V19.IAlignCondition)base.GetOccurrence(instancePath);
        }

        /// <summary>Gets the occurrence of the align-condition from the specified context instance.</summary>
        /// <param name="instance">The context to retrieve the occurrence from. The owner document of the instance must be the same as the align-condition where GetOccurrence is called.</param>
        /// <returns>An occurrence of the align-condition which exists in the specified context.</returns>
        public new OblaLio.Api.V19.IAlignCondition GetOccurrence(OblaLio.Api.V19.Instance instance)
        {
            return (OblaLio.Api.V19.IAlignCondition)base.GetOccurrence(instance);
        }

        /// <summary>Gets the occurrence of the align-condition from the specified occurrence context.</summary>
        /// <param name="companionOcc">An occurrence which exists in the context the align-condition occurrence is to be retrieved from.</param>
        /// <returns>An occurrence of the align-condition which exists in the specified context.</returns>
        public new OblaLio.Api.V19.IAlignCondition GetOccurrence(OblaLio.Api.V19.IDocObject companionOcc)
        {
            return (OblaLio.Api.V19.IAlignCondition)base.GetOccurrence(companionOcc);
        }

        /// <summary>Gets and sets the offset (gap/distance) between the two mating entities.</summary>
        /// <value>The offset (gap/distance)of the align-condition.</value>
        public double Offset
        {
            get
            {
                // The offset is read through RemoteObject so that access is serialized with other
                // remote calls.
                return RemoteObject.Result<double>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => this.Subject.Offset);
            }

            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    this.Subject.Offset = value;
                });
            }
        }
        #endregion

        /// <summary>
        /// The attribute registers this creator for IMatingConditionOcc subjects, so wrapping such
        /// a subject yields an AlignConditionGeneral.
        /// </summary>
        [ExtensionAttribute(typeof(OblaLio.IMatingConditionOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            #region WrapperCreator<IEvaluation,IDocObject> Members
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // The subject must be an IMatingConditionOcc; any other evaluation fails the cast.
                return new AlignConditionGeneral((OblaLio.IMatingConditionOcc)subject);
            }
            #endregion
        }
    }
    #endregion
}
#pragma warning restore SA1402
