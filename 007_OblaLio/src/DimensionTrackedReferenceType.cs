/*
 * Common abstract base for the dimension tracked reference types; it adds no members.
 */
using System.Xml.Serialization;

namespace OblaLio
{
	internal abstract class DimensionTrackedReferenceType : TrackedReferenceType
	{
		protected DimensionTrackedReferenceType()
		{
		}
	}
}
