namespace OblaLio
{
	/// <summary>
	/// Definition of a constraint proxy that is added to the DCM solver.
	/// </summary>
	public interface IGenericConstraintProxyDef : IGenericDCMProxyDef
	{
	}
}
