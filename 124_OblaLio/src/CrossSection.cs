/*
 * Defines the abstract base for cross-section evaluations, which expose a moniker and a typed
 * definition. Before reading cached data, subclasses call CheckUpdate.
 */
namespace OblaLio
{
	using System.Drawing.Design;
	using OblaLio.Collections;
	using OblaLio.Geometry;
	using OblaLio.UserInterface;

	public abstract class CrossSection : Evaluation, ICrossSection
	{
		private CachedDataState cachedDataState;

		#region NAME
		public abstract string Name
		{
			get;
			set;
		}
		#endregion

		#region Constructor
		protected internal CrossSection(IEvalContext context, ICrossSectionDef def)
			: base(context, def)
		{
		}
		#endregion

		#region ICrossSection Members
		public IMoniker<ICrossSection> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<ICrossSection>(sourceContext);
		}

		public IMoniker<ICrossSection> Moniker => GetMoniker<ICrossSection>(Context);


		public ICrossSectionDef Definition => (ICrossSectionDef)base.Definition;
		#endregion

		#region ICrossSectionDef Members
		protected void CheckUpdate()
		{
			// Passes this section to the cached-data state so it can decide whether the cached
			// values need rebuilding.
			cachedDataState.CheckUpdate(this);
		}
		#endregion
	}
}
