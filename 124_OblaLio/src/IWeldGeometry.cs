/*
 * Weld geometry as a collection of WeldWire values that can be cleared or replaced wholesale. It
 * can be cloned, copied with a transform for an occurrence, compared for equality and checked with
 * IsValid.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	public interface IWeldGeometry : IEquatable<IWeldGeometry>, OblaLio.Geometry.IBounded, IHasXmlUnknownData, IXmlUnknownDataEventProvider, OblaLio.Geometry.ITransformable
	{
		bool IsValid { get; }

		IWeldGeometry CreateTransformedCopy(IOccurrence occ);

		ICollection<WeldWire> Wires { get; }

		IWeldGeometry Clone();

		void ClearWires();

		void SetWires(ICollection<WeldWire> newWire);
	}
}
