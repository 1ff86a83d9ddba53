/*
 * Selects the modeler, and only the first assignment to Current takes effect. Until then, reads
 * return Parasolid under the Disco runtime and Acis otherwise.
 */
namespace OblaLio
{
	public static class ModelerEnvironment
	{
		public static readonly string OblaLioModeEnvKey = "OBLALIO_MODE";

		private static ModelerImplementation? current = null;

		public static ModelerImplementation Current
		{
			get => current ?? (RuntimeHelper.Current == RuntimeEnvironment.Disco ? ModelerImplementation.Parasolid : ModelerImplementation.Acis);
			set
			{
				if (current != null) return;
				current = value;
			}
		}
	}
}
