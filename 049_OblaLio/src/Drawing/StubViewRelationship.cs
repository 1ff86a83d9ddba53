using System;
using System.Collections.Generic;

namespace OblaLio.Drawing
{
    /// <summary>
    /// A base class for view relationships with a bare minimum of implementation, for
    /// dormant behaviors.
    /// </summary>
    /// <remarks>
    /// Deriving from <see cref="ExtensibleData"/> allows saving relationships without
    /// losing custom extensions which are not activated anymore.  The base methods always
    /// behave as if the relationship is empty.
    /// </remarks>
    [Serializable]
    internal class StubViewRelationship : ExtensibleData, IViewRelationship
    {
        /// <summary>
        /// Derived relationships call one of these constructors; the class itself cannot be created
        /// on its own.
        /// </summary>
        protected StubViewRelationship()
        {
        }
        /// <summary>
        /// Keeps the unknown XML data of the source object, so extensions that are no longer active
        /// still survive a save.
        /// </summary>
        protected StubViewRelationship(OblaLio.Xml.Serialization.IHasXmlUnknownData other)
            : base(other)
        {
        }

        #region IViewRelationship implementation
        public bool DeterminedBy<TEvaluation>(TEvaluation reference) where TEvaluation : class, IEvaluation
        {
            // A stub depends on nothing, so no evaluation ever determines it.
            return false;
        }
        public IEnumerable<TEvaluation> Determinants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation
        {
            yield break;
        }
        public IEnumerable<TEvaluation> UpdateStateDeterminants<TEvaluation>(IEvaluation parent) where TEvaluation : class, IEvaluation
        {
            yield break;
        }

        /// <summary>
        /// There is never a copy to make; callers get false and a null copy.
        /// </summary>
        public bool TryCreateRemappedCopy(IEvaluation parent, RemapEvaluation remapper, out IViewRelationship copy)
        {
            copy = null;
            return false;
        }
        public bool IsValid(IEvalContext context)
        {
            // Always false, so a stub never counts as a live relationship.
            return false;
        }
        #endregion

    }
}
