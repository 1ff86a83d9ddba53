/*
 * Evaluation-side root of the presentation section of a document. It reaches layers, captions,
 * keywords, folders, line styles and the attribute table as children of this evaluation through a
 * shared CachedChildren. The static lookups find the presentation root for an evaluation context,
 * and on the main thread they keep the last context and presentation in thread-static weak
 * references. Caption collections and tables are created lazily with Interlocked.CompareExchange
 * and all share one CaptionIdTable, which also supplies CheckUpdateAndSuspend. Layer and
 * appearance colors come from the definition's hue counters, and all use one fixed saturation and
 * value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using OblaLio.Collections;

namespace OblaLio
{
	public class Presentation : Evaluation, IPresentation, IHasMoniker<IPresentation>, IHasAttributeTable, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		/// <summary>
		/// Section key passed to GetRoot on both the context and the document, so evaluation and
		/// definition lookups resolve the same root.
		/// </summary>
		public new static readonly DocSection DocSection = DocSection.DemandDocSection(new Guid("595F79A0-E194-4d77-946D-55F551B8663A"));

		/// <summary>
		/// Weak and thread-static, so the one-entry cache neither keeps a context alive nor is
		/// shared across threads.
		/// </summary>
		[ThreadStatic]
		private static WeakReference<IEvalContext> cachedContext;

		[ThreadStatic]
		private static WeakReference<IPresentation> cachedPres;

		/// <summary>
		/// Default hue of the first layer, also the starting value of PresentationDef.nextLayerHue.
		/// It is public and mutable, so changing it affects later definitions and
		/// OblaLioFirstLayerColor.
		/// </summary>
		public static int FirstLayerHue = 120;

		private CachedChildren cachedChildren = new CachedChildren(true);

		private ActiveCaptionCollection activeCaptionCollection;

		private ActiveCaptionDefCollection activeCaptionDefCollection;

		private IAttributeTable cachedAttributeTable;

		/// <summary>
		/// UpdateState of the definition at the last AttributeTable lookup; an equal state means
		/// the cached table is returned without searching.
		/// </summary>
		private ObjectId lastGetAttributeTableUpdateState = ObjectId.Empty;

		private CaptionIdTable captionIdTable;

		private CaptionTable captionTable;

		private CaptionDefTable captionDefTable;

		protected IPresentation IPresentation => this;

		/// <summary>
		/// Clears both cached references only while the cached context is still alive. With a dead
		/// or absent context the stale entries are left, and GetPresentation's IsAlive checks
		/// already treat those as a miss.
		/// </summary>
		public static void ClearCache()
		{
			if (((WeakReference)cachedContext)?.IsAlive ?? false)
			{
				cachedContext = null;
				cachedPres = null;
			}
		}

		/// <summary>
		/// Builds the definition, evaluates it, and then adds an attribute table and one layer
		/// named with the LayerName resource followed by "0". That first GenerateLayerColor call
		/// advances the definition's layer hue.
		/// </summary>
		public static IPresentation Create(IEvalContext context)
		{
			IPresentation presentation = (IPresentation)new PresentationDef(context.Document, DocSection).GetEvaluation(context);
			AttributeTable.Create(presentation);
			string name = string.Format("{0}0", Properties.Resources.LayerName);
			Layer.Create(presentation, name, presentation.GenerateLayerColor());
			return presentation;
		}

		public override sealed IOccurrence CreateOccurrence(IInstance instance)
		{
			return null;
		}

		public static IPresentation GetPresentation(IEvaluation obj)
		{
			Argument.IsNotNull("obj", obj);
			return GetPresentation(obj.Context);
		}

		/// <summary>
		/// Unlike GetPresentation(IEvaluation), this does not check obj for null before reading
		/// obj.Context.
		/// </summary>
		public static IPresentation DemandPresentation(IEvaluation obj)
		{
			return GetPresentation(obj.Context) ?? Create(obj.Context);
		}

		/// <summary>
		/// The cache hits only when both weak references are alive and the cached context is the
		/// same reference as context. It holds one entry, so alternating between two contexts
		/// replaces it on every call. Off the main thread the root is always looked up directly and
		/// the cache is neither read nor changed.
		/// </summary>
		public static IPresentation GetPresentation(IEvalContext context)
		{
			if (ThreadHelper.IsMainThread)
			{
				if (cachedContext != null && ((WeakReference)cachedContext).IsAlive && cachedPres != null && ((WeakReference)cachedPres).IsAlive && (object)context == cachedContext.Target)
				{
					return cachedPres.Target;
				}
				cachedContext = new WeakReference<IEvalContext>(context);
				IPresentation presentation = (IPresentation)context.GetRoot(DocSection);
				cachedPres = new WeakReference<IPresentation>(presentation);
				return presentation;
			}
			return (IPresentation)context.GetRoot(DocSection);
		}

		public static IPresentationDef GetPresentationDef(IDocument doc)
		{
			return (IPresentationDef)doc.GetRoot(DocSection);
		}

		/// <summary>
		/// Returns null when eval is null or its context has no presentation. The hint is used only
		/// when it belongs to the same context, which saves a lookup.
		/// </summary>
		public static IDisposable CheckUpdateAndSuspend(IEvaluation eval, IPresentation hintPresentation)
		{
			if (eval == null)
			{
				return null;
			}
			IEvalContext context = eval.Context;
			IPresentation presentation;
			if (hintPresentation != null && hintPresentation.Context == context)
			{
				presentation = hintPresentation;
			}
			else
			{
				presentation = GetPresentation(context);
			}
			if (presentation == null)
			{
				return null;
			}
			return presentation.CheckUpdateAndSuspend();
		}

		protected internal Presentation(IEvalContext context, IPresentationDef def)
			: base(context, (IDefinition)(object)def)
		{
		}

		/// <summary>
		/// Delegates to the shared caption id table, creating it on first use.
		/// </summary>
		public IDisposable CheckUpdateAndSuspend()
		{
			return CaptionIdTable.CheckUpdateAndSuspend();
		}

		public IMoniker<IPresentation> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IPresentation>(sourceContext);
		}

		public IMoniker<IPresentation> Moniker
		{
			get
			{
				return GetMoniker<IPresentation>(base.Context);
			}
		}

		IPresentationDef IPresentation.Definition => (IPresentationDef)Definition;

		public ICollection<ILayer> Layers => GetChildren<ILayer>();

		ICollection<ICaption> IPresentation.Captions => GetChildren<ICaption>();

		/// <summary>
		/// When two threads race, each may build a collection, but CompareExchange keeps only the
		/// first one stored, and every caller returns that stored instance.
		/// </summary>
		ICollection<ICaption> IPresentation.ActiveCaptions
		{
			get
			{
				if (activeCaptionCollection == null)
				{
					Interlocked.CompareExchange(ref activeCaptionCollection, new ActiveCaptionCollection(base.Context, CaptionIdTable), null);
				}
				return activeCaptionCollection;
			}
		}

		ICollection<ICaptionDef> IPresentation.ActiveCaptionDefinitions
		{
			get
			{
				if (activeCaptionDefCollection == null)
				{
					Interlocked.CompareExchange(ref activeCaptionDefCollection, new ActiveCaptionDefCollection(base.Context, CaptionIdTable), null);
				}
				return activeCaptionDefCollection;
			}
		}

		ICollection<IKeyword> IPresentation.Keywords => GetChildren<IKeyword>();

		ICollection<IFolder> IPresentation.Folders
		{
			get
			{
				// Until any folder has been allocated this session, a shared empty array is
				// returned and the child lookup is skipped.
				if (!FolderDef.AnyFoldersAllocatedThisSession)
				{
					return EmptyArray<IFolder>.Default;
				}
				return GetChildren<IFolder>();
			}
		}

		ICollection<ICustomLineStyle> IPresentation.LineStyles => GetChildren<ICustomLineStyle>();

		IAttributeTable IHasAttributeTable.AttributeTable
		{
			// The cache is keyed on the definition's update state, and a match returns the cached
			// value even when it is null. After a state change the cached table is kept only if it
			// is not deleted and its definition is still parented to this presentation. Otherwise
			// the first child attribute table is taken, or null when there is none.
			get
			{
				ObjectId updateState = Definition.UpdateState;
				if (updateState == lastGetAttributeTableUpdateState)
				{
					return cachedAttributeTable;
				}
				lastGetAttributeTableUpdateState = updateState;
				if (cachedAttributeTable != null && !cachedAttributeTable.IsDeleted)
				{
					IDefinition definition = cachedAttributeTable.Definition;
					if (definition != null && definition.ParentId == base.Id)
					{
						return cachedAttributeTable;
					}
				}
				cachedAttributeTable = null;
				IList<IAttributeTable> children = GetChildren<IAttributeTable>();
				if (children.Count < 1)
				{
					cachedAttributeTable = null;
				}
				else
				{
					cachedAttributeTable = CollectionHelper.GetFirstMember(children);
				}
				return cachedAttributeTable;
			}
		}

		/// <summary>
		/// Creates a table only when the AttributeTable lookup found none.
		/// </summary>
		IAttributeTable IHasAttributeTable.DemandAttributeTable()
		{
			IAttributeTable attributeTable = ((IHasAttributeTable)this).AttributeTable;
			if (attributeTable != null)
			{
				return attributeTable;
			}
			return AttributeTable.Create(this);
		}

		/// <summary>
		/// Built from this presentation's definition. CaptionTable, CaptionDefTable and both active
		/// caption collections are constructed with this same instance.
		/// </summary>
		private CaptionIdTable CaptionIdTable
		{
			get
			{
				if (captionIdTable == null)
				{
					Interlocked.CompareExchange(ref captionIdTable, new CaptionIdTable(IPresentation.Definition), null);
				}
				return captionIdTable;
			}
		}

		private CaptionTable CaptionTable
		{
			get
			{
				if (captionTable == null)
				{
					Interlocked.CompareExchange(ref captionTable, new CaptionTable(base.Context, CaptionIdTable), null);
				}
				return captionTable;
			}
		}

		private CaptionDefTable CaptionDefTable
		{
			get
			{
				if (captionDefTable == null)
				{
					Interlocked.CompareExchange(ref captionDefTable, new CaptionDefTable(base.Context, CaptionIdTable), null);
				}
				return captionDefTable;
			}
		}

		IDictionary<IEvaluation, ICaption> IPresentation.CaptionTable => CaptionTable;

		IDictionary<IEvaluation, ICaptionDef> IPresentation.CaptionDefinitionTable => CaptionDefTable;

		IDictionary<string, Decoration> IPresentation.DecorationTable => IPresentation.Definition.DecorationTable;

		ILayer IPresentation.DefaultLayer
		{
			get
			{
				IEnumerable<ILayerDef> enumerable = Definition.WalkChildren<ILayerDef>();
				// Takes the first layer definition among the children and returns its evaluation
				// in this context.
				return (ILayer)base.Context.GetEvaluation(CollectionHelper.GetFirstMember(enumerable));
			}
		}

		/// <summary>
		/// Adds a layer only when the definition has no layer children. Its color uses hue 120
		/// directly instead of GenerateLayerColor, so the definition's hue counter is not advanced.
		/// Then it clears the document's modified state, so this automatic layer does not count as
		/// a user edit.
		/// </summary>
		void IPresentation.CheckDefaultLayer()
		{
			string name = string.Format("{0}0", Properties.Resources.LayerName);
			IEnumerable<ILayerDef> layerDefs = Definition.WalkChildren<ILayerDef>();
			if (layerDefs == null || !layerDefs.Any())
			{
				Layer.Create(this, name, (Color)new ColorHsv(120f, 0.18f, 0.685f));
				base.Context.Document.ClearModified(ClearModifiedReason.Manual);
			}
		}

		Color IPresentation.GenerateLayerColor()
		{
			return IPresentation.Definition.GenerateLayerColor();
		}

		Color IPresentation.GenerateAppearanceColor()
		{
			return IPresentation.Definition.GenerateAppearanceColor();
		}

		public override IList<TChild> GetChildren<TChild>()
		{
			return cachedChildren.GetChildren<TChild>(this);
		}

		/// <summary>
		/// Adds each layer's update state, so a change in any layer also changes the state recorded
		/// for the presentation.
		/// </summary>
		public void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
			foreach (ILayer layer in IPresentation.Layers)
			{
				state.AddState(layer.UpdateState);
			}
		}

		public new void Update()
		{
			base.Update();
		}

		/// <summary>
		/// Only the hue varies; saturation 0.18 and value 0.685 are fixed, the same values
		/// CheckDefaultLayer uses.
		/// </summary>
		public static Color GetOblaLioColor(int hue)
		{
			return new ColorHsv(hue, 0.18f, 0.685f).Color;
		}

		public static Color OblaLioFirstLayerColor => GetOblaLioColor(FirstLayerHue);
	}
}
