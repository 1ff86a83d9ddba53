using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Structure;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// A puller is associated with a specific PullTool, and is responsible for actually preforming the pull operation.
	/// This is a base class that contains several "do nothing" methods that can be overridden as needed.	
	/// </summary>
	internal abstract class BasePuller : IPuller, ICustomRender, IDisposable
	{
		public abstract string Text
		{
			get;
		}

		public abstract ICommand Pull(IInteractionHandler handle, double distance, PullResults pullResults);

		public abstract PullAction Action
		{
			get;
		}

		private readonly PullTool tool;

		protected BasePuller(PullTool tool)
		{
			this.tool = tool;
			// Starts as an empty list so subclasses can read it before StartPull replaces it.
			isolatedSelectedEdges = new List<OblaLio.INominalEdge>();
		}

		protected IInteractionContext CurrentContext
		{
			get
			{
				return tool.CurrentContext;
			}
		}

		#region IDisposable Members

		[NonSerialized]
		private bool disposed;

		~BasePuller()
		{
			Dispose(false);
		}

		[Browsable(false)]
		public bool IsDisposed
		{
			get { return disposed; }
		}

		public void Dispose()
		{
			// Repeated Dispose calls do nothing after the first.
			if (disposed)
				return;
			try
			{
				Dispose(true);
			}
			finally
			{
				GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// The scheme is disposed only on an explicit Dispose, not from the finalizer. The finally
		/// block clears it and marks the puller disposed even if that Dispose throws.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (dimensioningScheme != null)
						dimensioningScheme.Dispose();
				}
			}
			finally
			{
				dimensioningScheme = null;
				disposed = true;
			}
		}

		#endregion

		/// <summary>
		/// Call UpdateDimensioningScheme to update the scheme
		/// </summary>
		public virtual void Activate()
		{
			UpdateDimensioningScheme();
		}

		public virtual bool IgnorePreselection
		{
			get
			{
				return false;
			}
		}

		private List<IInteractionHandler> handles;
		private DimensioningScheme dimensioningScheme;

		public virtual List<IInteractionHandler> Handles
		{
			get
			{
				if (handles == null)
				{
					handles = new List<IInteractionHandler>();
				}
				return handles;
			}
		}

		protected PullTool Tool
		{
			get { return tool; }
		}

		/// <summary>
		/// Return the first iteraction handle or null.
		/// </summary>
		public virtual IInteractionHandler SelectedHandle
		{
			get
			{
				return Handles.Count > 0 ? Handles[0] : null;
			}
		}

		public virtual void SetupHandles()
		{
			this.Handles.Clear();

			// The relationship map is used only for baseline rendering, so it is cleared only when
			// that option is on.
			if (IncubatorOptions.ShowOffsetBaselinesInPullTool)
			{
				thinRenderRelationshipsToParts.Clear();
			}
		}

		protected void SetupThinRendering(INominalFace nomFace)
		{
			// Only live offset relationships are recorded, each once, mapped to the part owning
			// the face.
			var existingRelationship = OffsetRelationshipHelper.FindRelationship(nomFace, null);

			if (existingRelationship != null && ! existingRelationship.IsDeleted)
			{
				if (!thinRenderRelationshipsToParts.ContainsKey(existingRelationship))
				{
					thinRenderRelationshipsToParts.Add(existingRelationship, nomFace.GetParent<IPart>());
				}
			}
		}

		private readonly MultiValueDictionary<IOffsetRelationship, IPart> thinRenderRelationshipsToParts = new MultiValueDictionary<IOffsetRelationship, IPart>();

		public virtual void StartPull(IInteractionHandler handle)
		{

			// Snapshots the isolated edges when the pull begins.
			isolatedSelectedEdges = this.SelectionCache.IsolatedSelectedEdges;
		}

		public virtual bool AllowRulerDimensions
		{
			get { return false; }
		}

		/// <summary>
		/// Return null for no special scheme.
		/// </summary>
		public virtual DimensioningScheme CreateDimensioningScheme()
		{
			return null;
		}

		public void UpdateDimensioningScheme()
		{
			// The old scheme is disposed before being replaced. The new one may be null.
			if (dimensioningScheme != null)
				dimensioningScheme.Dispose();
			dimensioningScheme = CreateDimensioningScheme();
		}

		public virtual void EndPull(IInteractionHandler handle)
		{
		}

		public virtual void PullCompleted(IInteractionHandler handle)
		{
		}

		/// <summary>
		/// Indicates whether the specified target is a valid pull up to target.
		/// </summary>
		/// <param name="target">The target evaluation to pull up to.</param>
		/// <returns>True if the target is a valid pull up to target, false otherwise.</returns>
		public virtual bool IsValidPullUpToTarget(IEvaluation target)
		{
			// Section curves are rejected whether passed directly or reached through their master.
			return !(target is ISectionCurve) && !(Occurrence.GetMaster<IEvaluation>(target) is OblaLio.Sketch.ISectionCurve);
		}

		public virtual bool TryPullUpTo(IInteractionHandler handle, IEvaluation target, PullResults pullResults, out ICommand command)
		{
			command = null;
			return false;
		}

		public virtual bool IsFullPullEnabled
		{
			get { return false; }
		}

		public virtual bool TryFullPull()
		{
			return false;
		}


		public virtual bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			if(IncubatorOptions.ShowOffsetBaselinesInPullTool)
			{
				// Each flag includes the one before it. Outlines are drawn only with a renderer
				// that is not in ShowAll mode and outside sheet-metal parts, and true is returned
				// only when they are drawn.
				var shouldRenderBaselineOfOffsetFaces = this.Tool.OffsetBaselineRenderer != null;
				var shouldRenderBaselineOfOffsetFacesAccordingOption = shouldRenderBaselineOfOffsetFaces && !this.Tool.OffsetBaselineRenderer.ShowAll;
				var notInSheetMetalToAvoidDoubledOutlines = shouldRenderBaselineOfOffsetFacesAccordingOption && !this.Tool.SelectionCache.IsSheetMetalPart;

				if (shouldRenderBaselineOfOffsetFaces && shouldRenderBaselineOfOffsetFacesAccordingOption && notInSheetMetalToAvoidDoubledOutlines)
				{
					ThinHelper.DrawBaselineFaces(render, thinRenderRelationshipsToParts);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Just to avoid calling Tool.Window all the time.
		/// </summary>
		protected IInteractionWindow Window
		{
			get { return tool.Window; }
		}

		/// <summary>
		/// The window's root context, which the pull commands are made in.
		/// </summary>
		protected IRootContext RootContext
		{
			get { return tool.Window.RootContext; }
		}

		protected ICollection<INominalEdge> isolatedSelectedEdges;


		public PullSelectionCache SelectionCache => tool.SelectionCache;
	}
}
