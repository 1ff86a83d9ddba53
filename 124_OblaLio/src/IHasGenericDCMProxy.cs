/*
 * Gives read-only access to the IGenericDCMProxy that owns the implementing object.
 */
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IHasGenericDCMProxy
	{
		IGenericDCMProxy Owner { get; }
	}
}
