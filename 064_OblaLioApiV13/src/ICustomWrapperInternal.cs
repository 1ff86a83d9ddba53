/*
 * Internal interface whose single Copy method returns a CustomWrapper.
 */
namespace OblaLio.Api.V13;

internal interface ICustomWrapperInternal
{
	CustomWrapper Copy();
}
