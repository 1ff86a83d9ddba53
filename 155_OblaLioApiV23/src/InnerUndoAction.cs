/*
 * Wraps an InternalUndoAction for the public side and routes all its work through one shared
 * UndoActionStatic. Create builds a new internal action together with its wrapper, and Initialize
 * hands the underlying action to the current session's undo list. The Add and Remove methods
 * register applying and redo handlers with UndoActionStatic, keyed by the wrapped action. The Wrap
 * and Unwrap overloads convert between wrapper and internal action, one at a time or element by
 * element for collections.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    [Serializable]
    internal class InnerUndoAction : Base
    {
        /// <summary>
        /// Created on first access to Static and then shared by every InnerUndoAction.
        /// </summary>
        private static UndoActionStatic _factory;

        #region internal,GENERAL_OPT
        /// <exclude/>
        public void AddApplying(EventHandlerShim<EventArgs> handler)
        {
            Static.AddApplying(handler, this);
        }

        /// <exclude/>
        public void RemoveApplying(EventHandlerShim<EventArgs> handler, InnerUndoAction action)
        {
            Static.RemoveApplying(handler, this);
        }

        /// <exclude/>
        public void AddGetRedo(EventHandlerShim<GetRedoEventArgs> handler)
        {
            Static.AddGetRedo(handler, this);
        }

        /// <exclude/>
        public void RemoveGetRedo(EventHandlerShim<GetRedoEventArgs> handler)
        {
            Static.RemoveGetRedo(handler, this);
        }
        #endregion


        #region internal,IPL_DECLARATIONS
        /// <exclude/>
        private InnerUndoAction(InternalUndoAction subject) : base(subject)
        {
        }
        private new InternalUndoAction RawSubject
        {
            get
            {
                // The cast holds because the private constructor only accepts an
                // InternalUndoAction.
                return (InternalUndoAction)base.RawSubject;
            }
        }
        internal new InternalUndoAction Subject
        {
            get
            {
                // Goes through Unwrap, which returns RawSubject for a non-null wrapper.
                return Unwrap("this", this);
            }
        }
        /// <exclude/>
        public static InnerUndoAction Wrap(InternalUndoAction subject)
        {
            // The cast assumes the wrapper built for this subject is an InnerUndoAction, which is
            // what the Creator class below produces.
            return (InnerUndoAction)CreateWrapper(subject);
        }
        /// <exclude/>
        public static System.Collections.Generic.ICollection<InnerUndoAction> Wrap(System.Collections.Generic.ICollection<InternalUndoAction> subjects)
        {
            // Each element passes through the single-item Wrap, and the result is a new collection
            // built by CollectionHelper.ToArray rather than the input.
            return OblaLio.Collections.CollectionHelper.ToArray<InternalUndoAction, InnerUndoAction>(subjects, new System.Converter<InternalUndoAction, InnerUndoAction>(Wrap));
        }
        /// <exclude/>
        public static IList<InnerUndoAction> Wrap(IList<InternalUndoAction> subjects)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<InternalUndoAction, InnerUndoAction>((ICollection<InternalUndoAction>)subjects, new Converter<InternalUndoAction, InnerUndoAction>(Wrap));
        }
        /// <exclude/>
        public static InternalUndoAction Unwrap(string argName, InnerUndoAction wrapper)
        {
            // A null wrapper maps to a null action instead of throwing.
            if (wrapper == null)
            {
                return null;
            }
            return wrapper.RawSubject;
        }
        /// <exclude/>
        public static System.Collections.Generic.ICollection<InternalUndoAction> Unwrap(string argName, System.Collections.Generic.ICollection<InnerUndoAction> wrappers)
        {
            // The lambda captures argName, so every element is unwrapped with the same argument
            // name.
            return OblaLio.Collections.CollectionHelper.ToArray<InnerUndoAction, InternalUndoAction>(wrappers, new System.Converter<InnerUndoAction, InternalUndoAction>(wrapper => Unwrap(argName, wrapper)));
        }
        /// <exclude/>
        public static IList<InternalUndoAction> Unwrap(string argName, IList<InnerUndoAction> wrappers)
        {
            return OblaLio.Collections.CollectionHelper.ToArray<InnerUndoAction, InternalUndoAction>((ICollection<InnerUndoAction>)wrappers, new Converter<InnerUndoAction, InternalUndoAction>(wrapper => Unwrap(argName, wrapper)));
        }
        /// <exclude/>
        internal static UndoActionStatic Static
        {
            get
            {
                // Lazily creates the UndoActionStatic through SingleCall.Create on first use and
                // reuses it afterwards.
                return _factory ?? (_factory = SingleCall.Create<UndoActionStatic>());
            }
        }
        /// <exclude/>
        public static InnerUndoAction Create()
        {
            return Static.Create();
        }
        /// <exclude/>
        public void Initialize()
        {
            // Registers the underlying action with the session; handlers added through this
            // wrapper act on that same internal action.
            Static.Initialize(this);
        }
        /// <exclude/>
        [Extension(typeof(InternalUndoAction))]
        public class Creator : WrapperCreator<object, Base>
        {
            /// <exclude/>
            public override Base CreateWrapper(object subject)
            {
                return new InnerUndoAction((InternalUndoAction)subject);
            }
        }
        #endregion

    }
}
