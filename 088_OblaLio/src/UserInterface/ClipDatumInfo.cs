/*
 * Serializable value pairing a datum moniker with two flags, Union and Inverse, which the
 * constructor sets together.
 */
using System;
using System.Xml.Serialization;

namespace OblaLio.UserInterface
{
	[Serializable]
	public struct ClipDatumInfo
	{
		public IMoniker<IDatum> Datum;
		public bool Union;
		public bool Inverse;

		public ClipDatumInfo(IMoniker<IDatum> datum, bool union, bool inverse)
		{
			Datum = datum;
			Union = union;
			Inverse = inverse;
		}
	}
}
