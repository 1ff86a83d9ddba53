/*
 * Chooses between converting from and converting to; the enum is internal, so only its own
 * assembly can use it.
 */
namespace OblaLio.Xml.Serialization
{
	internal enum TypeConverterDirection
	{
		DoConvertFrom,
		DoConvertTo,
	}
}
