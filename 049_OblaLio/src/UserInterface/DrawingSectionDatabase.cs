/*
 * Caches one cross-section result for each pair of drawing view and cross section, shared through
 * a singleton instance. DemandResult builds and stores a CrossSectionDesignSection when nothing is
 * cached, or when the cached one's root part is missing or deleted, or when its evaluation context
 * differs from the view source's. TryGetResult only reads the cache. On every session update,
 * Update drops entries whose view or section is deleted, whose view's sheet is not shown in any
 * window, or whose section the view no longer walks.
 */
using System;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.SessionCore;

namespace OblaLio.UserInterface
{
	internal sealed class DrawingSectionDatabase
	{
		/// <summary>
		/// Subscribing here ties pruning to every session update from the moment the instance is
		/// first created.
		/// </summary>
		private DrawingSectionDatabase()
		{
			((ISessionCore)Session.Current).Updated += this.Session_Current_Updated;
		}

		public static DrawingSectionDatabase Instance
		{
			get
			{
				return Singleton<DrawingSectionDatabase>.Instance;
			}
		}

		private void Session_Current_Updated(object sender, EventArgs e)
		{
			this.Update();
		}

		public void Update()
		{
			// An empty cache has nothing to prune, so the window walk is skipped.
			if (this.xsecToResults.Count < 1)
			{
				return;
			}
			// Collects the sheets shown in interaction windows, ignoring deleted sheets.
			Set<IDrawingSheet> set = new Set<IDrawingSheet>();
			foreach (IInteractionWindow interactionWindow in InteractionWindow.AllWindows)
			{
				IDrawingSheet drawingSheet = ((IHostWindow)interactionWindow).Object as IDrawingSheet;
				if (drawingSheet != null && !((IDeleteStateProvider)drawingSheet).IsDeleted)
				{
					set.Add(drawingSheet);
				}
			}
			// When no sheet is shown, every entry is dropped at once.
			if (set.Count <= 0)
			{
				this.xsecToResults.Clear();
				return;
			}
			// Keys to drop are gathered first and removed after the loop, so the Keys collection
			// is not changed while it is being enumerated.
			LazyList<Pair<IDrawingView, ICrossSection>> lazyList = default(LazyList<Pair<IDrawingView, ICrossSection>>);
			foreach (Pair<IDrawingView, ICrossSection> pair in this.xsecToResults.Keys)
			{
				if (((IDeleteStateProvider)pair.First).IsDeleted || ((IDeleteStateProvider)pair.Second).IsDeleted)
				{
					lazyList.Add(pair);
				}
				else if (!set.Contains(pair.First.Parent))
				{
					lazyList.Add(pair);
				}
				else
				{
					bool found = false;
					// The entry survives only if the view still yields this exact section
					// instance.
					foreach (ICrossSection crossSection in pair.First.WalkSections(true))
					{
						if (crossSection == pair.Second)
						{
							found = true;
							break;
						}
					}
					if (!found)
					{
						lazyList.Add(pair);
					}
				}
			}
			foreach (Pair<IDrawingView, ICrossSection> key in lazyList)
			{
				this.xsecToResults.RemoveKey(key);
			}
		}

		/// <summary>
		/// Never builds a result. A null view or section, or a pair with nothing cached, fails.
		/// </summary>
		public bool TryGetResult(IDrawingView view, ICrossSection xsec, out IDesignSection xsecResult)
		{
			if (view == null || xsec == null)
			{
				return TryGetHelper.Failed<IDesignSection>(out xsecResult);
			}
			CrossSectionDesignSection crossSectionDesignSection;
			if (this.xsecToResults.TryGetValue(new Pair<IDrawingView, ICrossSection>(view, xsec), out crossSectionDesignSection))
			{
				xsecResult = crossSectionDesignSection;
				return true;
			}
			return TryGetHelper.Failed<IDesignSection>(out xsecResult);
		}

		/// <summary>
		/// A null view or section returns a null-object design section from the factory, but a view
		/// without a root part master returns a null reference, so callers must handle both.
		/// </summary>
		public IDesignSection DemandResult(IDrawingView view, ICrossSection xsec)
		{
			if (view == null || xsec == null)
			{
				return DesignSectionFactory.CreateNull();
			}
			if (view.RootPartMaster == null)
			{
				return null;
			}
			CrossSectionDesignSection crossSectionDesignSection;
			Pair<IDrawingView, ICrossSection> key = new Pair<IDrawingView, ICrossSection>(view, xsec);
			// A cached result is reused only when its root part is present and not deleted, the
			// view has a source, and both evaluate in the same context.
			if (this.xsecToResults.TryGetValue(key, out crossSectionDesignSection) && crossSectionDesignSection.RootPart != null && !((IDeleteStateProvider)crossSectionDesignSection.RootPart).IsDeleted && ((IComponent)view).Source != null && ((IEvaluation)crossSectionDesignSection.RootPart).Context == ((IEvaluation)((IComponent)view).Source).Context)
			{
				return crossSectionDesignSection;
			}
			IPart rootPartMaster = view.RootPartMaster;
			IHatchSettings hatchSettings;
			// If building the view's hatch settings throws, for instance when the section's info
			// cannot be read from the table, default hatch settings are used instead.
			try
			{
				hatchSettings = new DrawingViewHatchSettingsProxyProxy(view, (ICrossSectionInfo)view.CrossSectionInfoTable[xsec]);
			}
			catch (Exception)
			{
				hatchSettings = new DefaultHatchSettingsProxy(false, false);
			}
			crossSectionDesignSection = new CrossSectionDesignSection(rootPartMaster, xsec, hatchSettings, new DrawingSectionDatabase.DrawingViewBodySectionFactory(view, xsec));
			this.xsecToResults.Add(key, crossSectionDesignSection);
			return crossSectionDesignSection;
		}

		private Association<Pair<IDrawingView, ICrossSection>, CrossSectionDesignSection> xsecToResults = new Association<Pair<IDrawingView, ICrossSection>, CrossSectionDesignSection>();

		/// <summary>
		/// Gives every body section it creates the view and cross section it was built for.
		/// </summary>
		internal class DrawingViewBodySectionFactory : IBodySectionFactory
		{
			public DrawingViewBodySectionFactory(IDrawingView view, ICrossSection xsec)
			{
				this.view = view;
				this.xsec = xsec;
			}

			/// <summary>
			/// Passes null for the known transform and master plane; whatever DrawingBodySection
			/// assigns to them is discarded with the locals.
			/// </summary>
			public IBodySection CreateBodySection(IPlane sectionPlane, INominalBody nomBody, IHatchSettings settings, int tessellationQuality)
			{
				Matrix matrix = null;
				IPlane plane = null;
				return this.CreateBodySection(sectionPlane, nomBody, ref matrix, ref plane, settings, tessellationQuality);
			}

			/// <summary>
			/// The two ref parameters are forwarded by reference, so any value DrawingBodySection
			/// assigns to them reaches this caller.
			/// </summary>
			public IBodySection CreateBodySection(IPlane sectionPlane, INominalBody nomBody, ref Matrix knownTransFromMaster, ref IPlane knownMasterSectionPlane, IHatchSettings settings, int tessellationQuality)
			{
				return new DrawingBodySection(sectionPlane, nomBody, ref knownTransFromMaster, ref knownMasterSectionPlane, settings, tessellationQuality, this.view, this.xsec);
			}

			private IDrawingView view;

			private ICrossSection xsec;
		}
	}
}
