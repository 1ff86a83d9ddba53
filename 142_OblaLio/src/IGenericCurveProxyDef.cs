namespace OblaLio
{
	/// <summary>
	/// Definition of a curve proxy that is added to the DCM solver.
	/// </summary>
	public interface IGenericCurveProxyDef : IGenericDCMProxyDef
	{
	}
}
