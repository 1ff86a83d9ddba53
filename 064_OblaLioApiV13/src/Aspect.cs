using System;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Base for an aspect of a document object; the aspect wraps the owner's evaluation, so every
    /// check below is made against that owner.
    /// </summary>
    public abstract class Aspect<TDocObject> : Base, IAspect<TDocObject>
        where TDocObject : IDocObject
    {
        internal Aspect(IEvaluation subject)
            : base(subject)
        {
        }

        internal new IEvaluation RawSubject
        {
            get { return (IEvaluation)base.RawSubject; }
        }

        internal IEvaluation Subject
        {
            get
            {
                IEvaluation subject = RawSubject;
                // Reading through Subject stops work on a deleted owner; RawSubject skips this
                // check and is used where only identity or parenthood matters.
                if (subject.IsDeleted)
                    throw Argument.ObjectIsNotDeletedViolation("this");
                return subject;
            }
        }

        /// <summary>
        /// Null passes through; an object that is not under the owner is refused.
        /// </summary>
        internal IEvaluation UnwrapChild<TChild>(string argName, TChild docObject) where TChild : class, IDocObject
        {
            IEvaluation target = DocObjectGeneral.Unwrap(argName, docObject);
            if (target != null && !RawSubject.IsParentOf(target))
                throw new ArgumentException(String.Format("The {0} does not belong to the {1}.", typeof(TChild).Name, typeof(TDocObject).Name), argName);
            return target;
        }

        public TDocObject Owner
        {
            get { return (TDocObject)DocObjectGeneral.Wrap(RawSubject); }
        }
    }
}
