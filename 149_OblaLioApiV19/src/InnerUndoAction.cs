/*
 * Wraps an InternalUndoAction as a Base-derived public object and sends event subscriptions,
 * creation and session registration through a lazily created UndoActionStatic. Wrap calls
 * CreateWrapper, which the nested Creator answers by building a new InnerUndoAction. Unwrap reads
 * the raw subject back out. Handlers from AddApplying and AddGetRedo are stored against the
 * unwrapped action, and Initialize passes that action to the current session's AddUndoAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Extensibility;
using SC=OblaLio.Api.V19;
namespace OblaLio.Api.V19
{
	[System.Serializable]
	class InnerUndoAction : Base
	{
		static UndoActionStatic _factory;
		
		public void AddApplying(EventHandlerShim<System.EventArgs> handler)
		{
			Static.AddApplying(handler, this);
		}
		
		public void RemoveApplying(EventHandlerShim<System.EventArgs> handler, InnerUndoAction action)
		{
			Static.RemoveApplying(handler, this);
		}
		
		public void AddGetRedo(EventHandlerShim<GetRedoEventArgs> handler)
		{
			Static.AddGetRedo(handler, this);
		}
		
		public void RemoveGetRedo(EventHandlerShim<GetRedoEventArgs> handler)
		{
			Static.RemoveGetRedo(handler, this);
		}
		
		private InnerUndoAction(InternalUndoAction subject) : base (subject)
		{}
		
		private InternalUndoAction RawSubject
		{
			get
			{
				return (InternalUndoAction)base.RawSubject;
			}
		}
		
		internal InternalUndoAction Subject
		{
			get
			{
				return Unwrap("this", this);
			}
		}
		
		public static InnerUndoAction Wrap(InternalUndoAction subject)
		{
			return (InnerUndoAction)CreateWrapper(subject);
		}

		public static ICollection<InnerUndoAction> Wrap(ICollection<InternalUndoAction> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray<InternalUndoAction, InnerUndoAction>(subjects, Wrap);
		}

		public static IList<InnerUndoAction> Wrap(IList<InternalUndoAction> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray<InternalUndoAction, InnerUndoAction>(subjects, Wrap);
		}

		/// <summary>
		/// A null wrapper yields null rather than an error, and both collection overloads apply
		/// this rule to each element.
		/// </summary>
		public static InternalUndoAction Unwrap(string argName, InnerUndoAction wrapper)
		{
			if (wrapper == null)
				return null;
			return wrapper.RawSubject;
		}

		public static ICollection<InternalUndoAction> Unwrap(string argName, ICollection<InnerUndoAction> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray<InnerUndoAction, InternalUndoAction>(wrappers, (wrapper) => Unwrap(argName, wrapper));
		}

		public static IList<InternalUndoAction> Unwrap(string argName, IList<InnerUndoAction> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray<InnerUndoAction, InternalUndoAction>(wrappers, (wrapper) => Unwrap(argName, wrapper));
		}
		
		internal static UndoActionStatic Static
		{
			get
			{
				// Built once through SingleCall.Create, then reused by every instance and by the
				// static Create.
				return _factory ?? (_factory = SingleCall.Create<UndoActionStatic>());
			}
		}
		
		public static InnerUndoAction Create ()
		{
			return Static.Create();
		}
		
		public void Initialize()
		{
			Static.Initialize(this);
		}
		
		/// <summary>
		/// The Extension attribute ties this creator to InternalUndoAction, which is how
		/// CreateWrapper in Wrap produces an InnerUndoAction.
		/// </summary>
		[Extension(typeof (InternalUndoAction))]
		public new class Creator : WrapperCreator<object, Base>
		{

			public override Base CreateWrapper(object subject)
			{
				return new SC.InnerUndoAction((InternalUndoAction)subject);
			}

		}
		
	}
}
