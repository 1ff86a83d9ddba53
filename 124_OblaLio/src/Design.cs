/*
 * Provides the root design evaluation of a document and static helpers that find a document's
 * design through one fixed section key. Create builds the definition and its evaluation. The
 * instance caches its root part and clears visibility and skip-clip attributes, recursing through
 * child root evaluations.
 */
namespace OblaLio
{
	using System;
	using System.Collections.Generic;
	using OblaLio.Collections;
	using OblaLio.UserInterface;

	public class Design : Evaluation, IDesign, IRootEvaluation
	{
		public static IDesign Create(IEvalContext context)
		{
			Argument.IsNotNull("context", context);

			// Wraps a new definition around the context's document and the shared section, then
			// asks that definition for its evaluation in the same context.
			return ((IDesignDef)new DesignDef(context.Document, DocSection)).GetEvaluation(context);
		}

		public static IDesign GetDesign(IEvaluation obj)
		{
			Argument.IsNotNull("obj", obj);
			return GetDesign(obj.Context);
		}

		public static IDesignDef GetDesignDef(IDocument doc)
		{
			if (doc == null)
				return null;
			return doc.GetRoot(DocSection) as IDesignDef;
		}

		public static IDesign GetDesign(IEvalContext context)
		{
			Argument.IsNotNull("context", context);
			// The cast throws if the root stored under this section is not an IDesign.
			return (IDesign)context.GetRoot(DocSection);
		}

		/// <summary>
		/// Create, GetDesign and GetDesignDef all use this one section, so each finds the root that
		/// Create registered.
		/// </summary>
		protected static readonly DocSection DocSection = OblaLio.DocSection.DemandDocSection(new Guid("6AB505A9-1AFC-4b43-A7DB-EB0258EDDE3E"));

		#region Constructor

		protected internal Design(IEvalContext context, IDesignDef def) : base(context, def)
		{
		}
		#endregion

		#region IDesign Members
		protected IDesign IDesign => this;


		public IMoniker<IDesign> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IDesign>(sourceContext);
		}


		public IMoniker<IDesign> Moniker => GetMoniker<IDesign>(Context);


		public IDesignDef Definition => (IDesignDef)base.Definition;


		public ICollection<IPart> Parts => GetChildren<IPart>();


		public IPart RootPart
		{
			get
			{
				// Refetches when nothing is cached yet or when the cached part was deleted.
				// Otherwise the cached part is reused without scanning Parts again.
				if (cachedRootPart == null || cachedRootPart.IsDeleted)
				{
					// The first member of Parts becomes the root part. If Parts is empty, this
					// presumably yields no part and it is fetched again on the next call.
					cachedRootPart = CollectionHelper.GetFirstMember<IPart>(Parts);
				}
				return cachedRootPart;
			}
		}
		#endregion

		#region IDesignDef Members
		public int GenerateId()
		{
			return IDesign.Definition.GenerateId();
		}
		#endregion

		#region IEvaluation Members
		IPart cachedRootPart;


		public static ICollection<IDesign> Designs
		{
			// Maps every evaluation context held by the document manager to its design, one design
			// per context.
			get { return CollectionHelper.ConvertAll<IEvalContext, IDesign>(DocManager.Instance.EvalContexts, GetDesign); }
		}


		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new DesignOcc(instance, this);
		}

		public void RemoveAttributes(IEvaluation evaluation)
		{
			// Child root evaluations clear their own attributes first, then this design handles
			// the presentation attributes below.
			foreach (var child in GetChildren<IRootEvaluation>())
			{
				child.RemoveAttributes(evaluation);
			}

			IEvaluation master = Occurrence.GetMaster<IEvaluation>(evaluation);
			bool hasDMOV, usesVisualOverrides;
			AppearanceHelper.HasOccurrenceVisibilityAndUsesVisualOverrides(master, out hasDMOV, out usesVisualOverrides);
			// The visibility attribute is removed only when the master has occurrence visibility
			// and is not implicit.
			if (hasDMOV && !master.IsImplicit)
			{
				IPresentation presentation = Presentation.GetPresentation(evaluation.Context);
				if (presentation != null && presentation.AttributeTable != null)
				{
					IEvaluation visibilityHolder = evaluation;
					// Climbs the Original chain while each step is still an occurrence, so the
					// attribute is looked up on the outermost occurrence whose original is not an
					// occurrence.
					while (visibilityHolder is IOccurrence && (visibilityHolder as IOccurrence).Original is IOccurrence)
						visibilityHolder = (visibilityHolder as IOccurrence).Original as IHasLayer;

					VisibilityAttribute isHiddenAttribute = presentation.AttributeTable.GetAttribute<VisibilityAttribute>(visibilityHolder);
					if (isHiddenAttribute != null)
						presentation.AttributeTable.Remove(visibilityHolder, isHiddenAttribute);
				}
			}

			// Skip-clip cleanup runs whether or not the visibility branch applied.
			if (evaluation is ISkipClip)
				AppearanceHelper.RemoveSkipClip(evaluation);
		}
		#endregion
	}
}
