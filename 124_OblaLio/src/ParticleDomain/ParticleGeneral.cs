using System.Runtime.CompilerServices;

namespace OblaLio.ParticleDomain
{
	/// <summary>
	/// The analyses of meshes: each mesh keeps the analysis last attached to it for as long as the mesh lives.
	/// </summary>
	public static class ParticleGeneral
	{
		static readonly ConditionalWeakTable<IMesh, IAnalysis> analyses = new ConditionalWeakTable<IMesh, IAnalysis>();

		/// <summary>
		/// The mesh's analysis, or null when it has none.
		/// </summary>
		public static IAnalysis GetAnalysis(IMesh mesh)
		{
			IAnalysis analysis;
			if (mesh != null && analyses.TryGetValue(mesh, out analysis))
			{
				return analysis;
			}
			return null;
		}

		internal static void SetAnalysis(IMesh mesh, IAnalysis analysis)
		{
			lock (analyses)
			{
				analyses.Remove(mesh);
				analyses.Add(mesh, analysis);
			}
		}
	}
}
