/*
 * Carries a nominal body and its part type as event arguments; both are fixed at construction and
 * exposed read-only.
 */
using System;

using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
	public class SheetMetalTextChanged : EventArgs
	{
		readonly INominalBody nomBody;
		readonly PartType partType;

		public INominalBody Body
		{
			get { return nomBody; }
		}

		public PartType PartType
		{
			get { return partType; }
		}

		public SheetMetalTextChanged(INominalBody nomBody, PartType partType)
		{
			this.nomBody = nomBody;
			this.partType = partType;
		}
	}
}
