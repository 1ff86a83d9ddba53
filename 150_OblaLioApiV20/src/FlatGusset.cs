/*
 * Serializable RegularGusset subtype with no state of its own; its constructor passes width and
 * depth unchanged to the base.
 */
using System;




namespace OblaLio.Api.V20
{
	[Serializable]
	public class FlatGusset : RegularGusset
	{	
		public FlatGusset( double width, double depth):base(width,depth)
		{

		}




	}
}
