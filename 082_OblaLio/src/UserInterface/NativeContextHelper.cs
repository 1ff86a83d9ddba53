using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// NativeContextHelper provides helper methods to get and convert to and from native contexts.
	/// It differs from the NativeSpaceContextDataExtension class in that it provides static methods 
	/// that are compatible with plug-ins that cannot load the DesignPro objects.
	/// </summary>
	public static class NativeContextHelper
	{
		/// <summary>
		/// Gets the first context above of typeof <see cref="TInteractionContext"/>.
		/// </summary>
		public static TInteractionContext GetParent<TInteractionContext>(IInteractionContext context)
			where TInteractionContext : class, IInteractionContext
		{
			if (context == null)
				return null;

			while (true)
			{
				// The search starts at the parent, so the given context itself is never returned
				// even if it matches.
				context = context.Parent;
				if (context == null)
					break;

				TInteractionContext interactionContext = context as TInteractionContext;
				if (interactionContext != null)
					return interactionContext;
			}

			return null;
		}

		/// <summary>
		/// Gets the first native context with a sketching plane.
		/// </summary>
		/// <param name="hasRootContext">Any context within a document.</param>
		/// <returns>The context with the sketching plane.</returns>
		public static IInteractionContext GetNativeSketchingContext(IHasRootContext hasRootContext)
		{
			if (hasRootContext == null)
				return null;

			return GetNativeSketchingContext(hasRootContext.RootContext);
		}

		/// <summary>
		/// Gets the first native context with a sketching plane.
		/// </summary>
		/// <param name="rootContext">The context to search.</param>
		/// <returns>The context with the sketching plane.</returns>
		public static IInteractionContext GetNativeSketchingContext(IInteractionContext rootContext)
		{
			if (rootContext == null)
				return null;

			IInteractionContext nativeContext = null;
			// The first native context in walk order that has a sketching plane is returned; null
			// means no context is sketching.
			foreach (INativeSpaceInteractionContext context in rootContext.WalkContexts<INativeSpaceInteractionContext>())
			{
				if (context.SketchingPlane != null)
				{
					nativeContext = context;
					break;
				}
			}

			return nativeContext;
		}

		/// <summary>
		/// Calls <see cref="IHasSelection.ConvertToContext{TSelection}"/> to retrieve the specified evaluation.
		/// </summary>
		/// <typeparam name="TContext">Any interaction context.</typeparam>
		/// <param name="rootContext">Any context.</param>
		/// <param name="eval">Any evaluation.</param>
		/// <returns>The context where <paramref name="eval"/> was found, or Null if not found.</returns>
		public static TContext GetContext<TContext>(IHasRootContext rootContext, IEvaluation eval)
			where TContext : class, IInteractionContext
		{
			if (rootContext == null)
				return null;

			return GetContext<TContext>(rootContext.RootContext, eval);
		}

		/// <summary>
		/// Calls <see cref="IHasSelection.ConvertToContext{TSelection}"/> to retrieve the specified evaluation.
		/// </summary>
		/// <typeparam name="TContext">Any interaction context.</typeparam>
		/// <param name="rootContext">Any context.</param>
		/// <param name="eval">Any evaluation.</param>
		/// <returns>The context where <paramref name="eval"/> was found, or Null if not found.</returns>
		public static TContext GetContext<TContext>(IInteractionContext rootContext, IEvaluation eval)
			where TContext : class, IInteractionContext
		{
			if (eval == null)
				return null;

            if (eval.IsDeleted)
                return null;

            if( rootContext != null )
            {
				foreach( var context in rootContext.WalkContexts<TContext>() )
				{
					// A context owns the evaluation when converting it into that context gives
					// back the same reference.
					if( context.ConvertToContext(eval) == eval)
						return context;
				}
            }

			return null;
		}

		/// <summary>
		/// Calls <see cref="IHasSelection.ConvertToContext{TSelection}"/> on all evaluations in the specified collection 
		/// and returns the context only if they all exist on the same context.
		/// </summary>
		public static TContext GetContext<TContext, TEval>(IHasRootContext rootContext, IEnumerable<TEval> evals)
			where TContext : class, IInteractionContext
			where TEval : class, IEvaluation
		{
			if (rootContext == null)
				return null;

			return GetContext<TContext, TEval>(rootContext.RootContext, evals);
		}

		/// <summary>
		/// Calls <see cref="IHasSelection.ConvertToContext{TSelection}"/> on all evaluations in the specified collection 
		/// and returns the context only if they all exist on the same context.
		/// </summary>
		public static TContext GetContext<TContext, TEval>(this IInteractionContext rootContext, IEnumerable<TEval> evals)
			where TContext : class, IInteractionContext
			where TEval : class, IEvaluation
		{
			if (evals == null)
				return null;

			TContext dataContext = null;

			foreach (TEval eval in evals)
			{
                // Null or deleted evaluations are skipped, so they can neither pick nor veto the
                // shared context.
                if (eval == null || eval.IsDeleted)
                    continue;

				if (dataContext == null)
				{
					dataContext = GetContext<TContext>(rootContext, eval);
				}
				else
				{
					TContext testContext = GetContext<TContext>(rootContext, eval);
					// An evaluation found in no context does not veto the result. Only a
					// conflicting non-null context makes the result null. If the first usable
					// evaluation is in no context, a later one never replaces it.
					if (testContext != null && testContext != dataContext)
                        return null;
				}
			}

			return dataContext;
		}

		/// <summary>
		/// Gets the native evaluation corresponding to the specified evaluation.
		/// </summary>
		public static T GetNativeEval<T>(IHasRootContext rootContext, T eval)
			where T : class, IEvaluation
		{
			if (rootContext == null)
				return null;
			return GetNativeEval<T>(rootContext.RootContext, eval);
		}

		/// <summary>
		/// Gets the native evaluation corresponding to the specified evaluation.
		/// </summary>
		public static T GetNativeEval<T>(this IInteractionContext rootContext, T eval)
			where T : class, IEvaluation
		{
			T nativeEval;
			if (GetNativeContextAndNativeEval<T>(rootContext, eval, out nativeEval) != null)
				return nativeEval;

			return null;
		}

		/// <summary>
		/// Walks the path of the evaluation to find the native context, and the native evaluation.
		/// </summary>
		public static IInteractionContext GetNativeContextAndNativeEval<T>(this IHasRootContext rootContext, T eval,
			out T nativeEval) where T : class, IEvaluation
		{
			if (rootContext == null)
			{
				nativeEval = null;
				return null;
			}
			return GetNativeContextAndNativeEval<T>(rootContext.RootContext, eval, out nativeEval);
		}

		/// <summary>
		/// Walks the path of the evaluation to find the native context, and the native evaluation.
		/// </summary>
		public static IInteractionContext GetNativeContextAndNativeEval<T>(IInteractionContext rootContext, T eval,
			out T nativeEval) where T : class, IEvaluation
		{
			if (rootContext == null)
			{
				nativeEval = null;
				return null;
			}

			// On success, nativeEval holds the form that was found, possibly an original several
			// levels down, not the evaluation passed in.
			nativeEval = eval;

			// If no native context holds the evaluation, each occurrence is unwrapped to its
			// original and tried again. The loop ends when something that is not an occurrence is
			// also not found.
			while (nativeEval != null)
			{
				foreach (var context in rootContext.WalkContexts<INativeSpaceInteractionContext>())
				{
					if (context.ConvertToContext(nativeEval) == nativeEval)
						return context;
				}

				// Step to original component.
				if (nativeEval is IOccurrence occ)
					nativeEval = (T)occ.Original;
				else
					nativeEval = null;
			}

			return null;
		}

		/// <summary>
		/// Calls <see cref="IHasSelection.ConvertToContext{TSelection}"/> on all evaluations in the specified collection 
		/// and returns the context only if they all exist on the same context.
		/// </summary>
		public static IInteractionContext GetNativeContextAndNativeEval<T>(IHasRootContext rootContext,
			IEnumerable<T> evals, out ICollection<T> nativeEvals) where T : class, IEvaluation
		{
			if (rootContext == null)
			{
				nativeEvals = EmptyCollection<T>.Default;
				return null;
			}
			return GetNativeContextAndNativeEval<T>(rootContext.RootContext, evals, out nativeEvals);
		}

		/// <summary>
		/// Calls <see cref="IHasSelection.ConvertToContext{TSelection}"/> on all evaluations in the specified collection 
		/// and returns the context only if they all exist on the same context.
		/// </summary>
		public static IInteractionContext GetNativeContextAndNativeEval<T>(IInteractionContext rootContext,
			IEnumerable<T> evals, out ICollection<T> nativeEvals) where T : class, IEvaluation
		{
			return GetNativeContextAndNativeEval(rootContext, evals, true, out nativeEvals);
		}

		/// <summary>
		/// Calls <see cref="IHasSelection.ConvertToContext{TSelection}"/> on all evaluations in the specified collection 
		/// and returns the context only if they all exist on the same context.
		/// </summary>
		private static IInteractionContext GetNativeContextAndNativeEval<T>(IInteractionContext rootContext,
			IEnumerable<T> evals, bool wantEvals, out ICollection<T> nativeEvals)
			where T : class, IEvaluation
		{
			// Any evaluation with no native context, or with a context that differs from the
			// first, makes the whole result null. An empty sequence also gives null.
			IInteractionContext nativeContext = null;
			// wantEvals is not read here; the list is always filled.
			nativeEvals = new List<T>();

			foreach (T eval in evals)
			{
				T nativeEval;
				if (nativeContext == null)
				{
					nativeContext = GetNativeContextAndNativeEval(rootContext, eval, out nativeEval);
					if (nativeContext == null)
						return null;
				}
				else
				{
					if (nativeContext != GetNativeContextAndNativeEval(rootContext, eval, out nativeEval))
						return null;
				}
				nativeEvals.Add(nativeEval);
			}

			return nativeContext;
		}

		/// <summary>
		/// Gets the native context corresponding to the specified evaluation.
		/// </summary>
		public static IInteractionContext GetNativeContext(IHasRootContext rootContext, IEvaluation eval)
		{
			if (rootContext == null)
				return null;
			return GetNativeContext(rootContext.RootContext, eval);
		}

		/// <summary>
		/// Gets the native context corresponding to the specified evaluation.
		/// </summary>
		public static IInteractionContext GetNativeContext(this IInteractionContext rootContext, IEvaluation eval)
		{
			IEvaluation nativeEval;
			return GetNativeContextAndNativeEval<IEvaluation>(rootContext, eval, out nativeEval);
		}

		/// <summary>
		/// Gets the native context corresponding to the specified evaluations.
		/// </summary>
		public static IInteractionContext GetNativeContext(IHasRootContext rootContext, IEnumerable<IEvaluation> evals)
		{
			if (rootContext == null)
				return null;
			return GetNativeContext(rootContext.RootContext, evals);
		}

		/// <summary>
		/// Gets the native context corresponding to the specified evaluations.
		/// </summary>
		public static IInteractionContext GetNativeContext(IInteractionContext rootContext, IEnumerable<IEvaluation> evals)
		{
			ICollection<IEvaluation> dummy;
			return GetNativeContextAndNativeEval<IEvaluation>(rootContext, evals, false, out dummy);
		}

		/// <summary>
		/// Gets the native context corresponding to the specified evaluation.
		/// </summary>
		public static T GetNativeContextFromSelection<T>(IHasRootContext rootContext) where T : class, IInteractionContext
		{
			if (rootContext == null)
				return null;
			return GetNativeContextFromSelection<T>(rootContext.RootContext);
		}

		/// <summary>
		/// Gets the native context corresponding to the specified evaluation.
		/// </summary>
		public static T GetNativeContextFromSelection<T>(IInteractionContext rootContext)
			where T : class, IInteractionContext
		{
			// Preselection takes priority over selection, then secondary selection. A collection
			// whose native context is not a T falls through to the next one.
			T context = GetNativeContext(rootContext, rootContext.Preselection) as T;
			if (context == null)
			{
				context = GetNativeContext(rootContext, rootContext.Selection) as T;
				if (context == null)
				{
					context = GetNativeContext(rootContext, rootContext.SecondarySelection) as T;
				}
			}
			return context;
		}

		/// <summary>
		/// Gets the native context and uses it to convert a collection of evaluations.
		/// </summary>
		public static IEnumerable<KeyValuePair<IInteractionContext,
			List<Pair<IEvaluation, IEvaluation>>>> GroupEvalsByNativeContext(IRootContext rootContext,
			IEnumerable<IEvaluation> evals)
		{
			// Evaluations are grouped by their native context, and each original is paired with
			// its native form so the two can be matched afterwards.
			Dictionary<IInteractionContext, List<Pair<IEvaluation, IEvaluation>>> dictionary =
				new Dictionary<IInteractionContext, List<Pair<IEvaluation, IEvaluation>>>();

			foreach (IEvaluation originalEval in evals)
			{
				IEvaluation eval;
				IInteractionContext nativeContext = GetNativeContextAndNativeEval<IEvaluation>(rootContext,
					originalEval, out eval);

				List<Pair<IEvaluation, IEvaluation>> evalPairs;
				// An evaluation with no native context would yield a null key, which Dictionary
				// does not accept as a key, so it is left out of the groups.
				if (nativeContext == null)
					continue;
				if (!dictionary.TryGetValue(nativeContext, out evalPairs))
				{
					evalPairs = new List<Pair<IEvaluation, IEvaluation>>();
					dictionary[nativeContext] = evalPairs;
				}
				evalPairs.Add(new Pair<IEvaluation, IEvaluation>(originalEval, eval));
			}
			return dictionary;
		}

		/// <summary>
		/// Gets a list of the transformed graphics.
		/// </summary>
		public static IList<Pair<IList<IInstance>, IGraphics>> GetTransformedGraphics(IInteractionContext context,
			IGraphics graphics)
		{
			// Without a context, the graphics are returned untransformed with an empty instance
			// path.
			if (context == null)
				return ListHelper.Create(new Pair<IList<IInstance>, IGraphics>
					(EmptyList<IInstance>.Default, graphics));

			IHasInstancePathContext hasInstanceContext = context as IHasInstancePathContext;
			if (hasInstanceContext == null)
				return ListHelper.Create(new Pair<IList<IInstance>, IGraphics>(EmptyList<IInstance>.Default,
					new TransformedGraphics(graphics, context)));

			return hasInstanceContext.GetTransformedGraphics(context, graphics);
		}

		/// <summary>
		/// Gets the transformed ray.
		/// </summary>
		public static ICursorRay GetTransformedCursorRay(IInteractionContext context, ICursorRay ray)
		{
			// An identity transform returns the same ray object instead of making a copy.
			if (context == null || context.TransformToContext.IsIdentity)
				return ray;
			return ray.CreateTransformedCopy(context.TransformToContext);
		}

		/// <summary>
		/// Converts a selection points object to coordinates in the specified context.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="selectionPoints">A set of selection points.</param>
		/// <returns>A transformed set of selection points.</returns>
		public static SelectionPointSet ConvertToContext(IInteractionContext context, SelectionPointSet selectionPoints)
		{
			// Empty or null input, or a null context, returns the given set itself rather than a
			// copy.
			if (selectionPoints == null || selectionPoints.Count < 1)
				return selectionPoints;

			if (context == null)
				return selectionPoints;

			SelectionPointSet selectionPointSet = new SelectionPointSet();

			foreach (var selectionPoint in selectionPoints)
			{
				selectionPointSet.Add(context.ConvertToContext(selectionPoint));
			}

			return selectionPointSet;
		}

		/// <summary>
		/// Converts a selection points object to coordinates in the window's root context.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="selectionPoints">A set of selection points.</param>
		/// <returns>A transformed set of selection points.</returns>
		public static SelectionPointSet ConvertToWindow(IInteractionContext context, SelectionPointSet selectionPoints)
		{
			if (selectionPoints == null || selectionPoints.Count < 1)
				return selectionPoints;

			if (context == null)
				return selectionPoints;


			SelectionPointSet selectionPointSet = new SelectionPointSet();

			foreach (var selectionPoint in selectionPoints)
			{
				selectionPointSet.Add(context.ConvertToWindow(selectionPoint));
			}

			return selectionPointSet;
		}

		/// <summary>
		/// Converts to Eval to the eval space of native Source of the Context at the occurrence path.
		/// </summary>
		public static IEvalSpace GetNativeEvalSpace(this IRootContext rootContext, IEvaluation eval)
		{
			if (eval == null)
				return rootContext.Object;

			// A plain component whose source is the object of a native context maps straight to
			// its source occurrence. An occurrence skips this step so its own transform is
			// applied.
			if (eval is IComponent component && !(eval is IOccurrence))
			{
				var space = component.Source;
				if (rootContext.WalkContexts<INativeSpaceInteractionContext>().Any(
					nativeSpaceInteractionContext => nativeSpaceInteractionContext.Object == space))
				{
					return component.SourceOccurrence;
				}
			}

			IEvaluation originalEval;
			IInteractionContext originalContext = GetNativeContextAndNativeEval<IEvaluation>(rootContext, eval, out originalEval);
			if (originalContext == null)
				return null;


			// The transform carries the native evaluation back to the given one, so the native
			// space is rebuilt at the occurrence's position.
			var transform = OblaLio.OccurrenceTransform.GetTransform(originalEval, eval);

			// Get the old space of the originalEval, possibly transformed via occurrences
			return transform.GetTransformedVersion<IEvalSpace>(originalContext.Object);
		}
	}
}
