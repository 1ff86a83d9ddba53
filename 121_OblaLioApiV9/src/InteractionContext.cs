using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Api.V9
{
	/// <summary>
	/// Provides access to objects in the context of an interaction window: the part or component
	/// that changes are made to. Objects of the window's scene map into the context and back.
	/// </summary>
	public class InteractionContext : RemoteObject, IEquatable<InteractionContext>
	{
		/// <summary>
		/// The window the context belongs to.
		/// </summary>
		readonly InnerWindow window;
		/// <summary>
		/// Null means the context follows the window's active root, resolved on every access;
		/// non-null pins the context to this root.
		/// </summary>
		readonly IEvaluation contextRoot;

		public static bool operator ==(InteractionContext a, InteractionContext b)
		{
			if (ReferenceEquals(a, b))
				return true;
			if (a is null || b is null)
				return false;
			return a.Equals(b);
		}

		public static bool operator !=(InteractionContext a, InteractionContext b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Equal when made for the same window with the same root (or both following the active root).
		/// </summary>
		public bool Equals(InteractionContext other)
		{
			return !(other is null) &&
				window == other.window &&
				ReferenceEquals(contextRoot, other.contextRoot);
		}

		public override bool Equals(object other)
		{
			return Equals(other as InteractionContext);
		}

		public override int GetHashCode()
		{
			return window.Subject.GetHashCode();
		}

		internal InteractionContext(InnerWindow window, IDocObject contextRoot)
			: this(window, DocObjectGeneral.Unwrap("contextRoot", contextRoot))
		{
		}

		internal InteractionContext(InnerWindow window, IEvaluation contextRoot)
		{
			this.window = window;
			this.contextRoot = contextRoot;
		}

		/// <summary>
		/// A context made this way follows the window's active root.
		/// </summary>
		internal InteractionContext(InnerWindow window)
		{
			this.window = window;
			this.contextRoot = null;
		}

		IInteractionWindow Subject
		{
			get
			{
				var subject = InnerWindow.Unwrap("window", window);
				if (contextRoot is IDeleteStateProvider provider && provider.IsDeleted)
					throw new InvalidOperationException("The context has been deleted.");
				return subject;
			}
		}

		internal IEvaluation ContextRoot
		{
			get { return contextRoot ?? ActiveContextRoot; }
		}

		/// <summary>
		/// Inverse of the scene transform: a point in the scene goes through this to land in the
		/// context, and TransToScene takes it back.
		/// </summary>
		internal OblaLio.Geometry.Matrix TransToContext => TransToScene.Inverse;

		/// <summary>
		/// Master-to-occurrence transform of the current root, as V19's InteractionContext gives it.
		/// </summary>
		internal OblaLio.Geometry.Matrix TransToScene => TransformOcc.GetTransformFromMaster(ContextRoot);

		/// <summary>
		/// The occurrence of the part the window is editing (the tail of its current part instance
		/// path), else the window's own object.
		/// </summary>
		IEvaluation ActiveContextRoot
		{
			get
			{
				var subject = Subject;
				var path = subject.CurrentPartInstancePath;
				if (path != null && ListHelper.TryGetTail(path, out var tail))
					return Occurrence.GetEquivalentOccurrence(path, (IEvaluation)tail.Source);
				return subject.Object;
			}
		}

		/// <summary>
		/// Returns the equivalent object in this context; null for null, or when the object does not
		/// belong to the context.
		/// </summary>
		public TDocObject MapToContext<TDocObject>(TDocObject sceneObject)
			where TDocObject : class, IDocObject
		{
			if (sceneObject == null)
				return null;

			return Result<TDocObject>(Access.Read, UseThread.Any, () =>
				DocObjectGeneral.Wrap(ContextHelper.ToContext(DocObjectGeneral.Unwrap("sceneObject", sceneObject), ContextRoot)) as TDocObject);
		}

		/// <summary>
		/// Returns the equivalent object in the window's scene; null for null, or when the object
		/// does not belong to the context.
		/// </summary>
		public TDocObject MapToScene<TDocObject>(TDocObject contextObject)
			where TDocObject : class, IDocObject
		{
			if (contextObject == null)
				return null;

			return Result<TDocObject>(Access.Read, UseThread.Any, () =>
				DocObjectGeneral.Wrap(ContextHelper.ToScene(DocObjectGeneral.Unwrap("contextObject", contextObject), ContextRoot)) as TDocObject);
		}
	}
}
