/*
 * Holds two collections of line chains, one for fast and one for real rendering, and returns the
 * matching collection by reference. The default constructor, and equal inputs to the two-argument
 * constructor, make both modes share one collection.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
//------------------------------------------------------------   
/// <summary>La class LineStyleRenderItem.</summary>
public class LineStyleRenderItem : ILineStyleRenderItem {
	//------------------------------------------------------
	public LineStyleRenderItem() {
		fastRendering = new System.Collections.Generic.List<System.Collections.Generic.ICollection<Geometry.Point3D[]>>();
		realRendering = fastRendering;
	}

	//------------------------------------------------------
	public LineStyleRenderItem(System.Collections.Generic.ICollection<System.Collections.Generic.ICollection<Geometry.Point3D[]>> realRendering, System.Collections.Generic.ICollection<System.Collections.Generic.ICollection<Geometry.Point3D[]>> fastRendering) {
		// When CollectionHelper.Equals reports the inputs equal, the fast collection is stored for
		// both modes, so they share one reference.
		if (OblaLio.Collections.CollectionHelper.Equals(realRendering, fastRendering))
		{
			this.fastRendering = fastRendering;
			this.realRendering = fastRendering;
		}
		else
		{
			this.fastRendering = fastRendering;
			this.realRendering = realRendering;
		}
	}

	//---------------------------------------------
	public System.Collections.Generic.ICollection<System.Collections.Generic.ICollection<Geometry.Point3D[]>> GetRendering(bool requestFast) {
		if (requestFast)
		{
			return fastRendering;
		}
		else
		{
			return realRendering;
		}
	}
	private System.Collections.Generic.ICollection<System.Collections.Generic.ICollection<Geometry.Point3D[]>> fastRendering;
	private System.Collections.Generic.ICollection<System.Collections.Generic.ICollection<Geometry.Point3D[]>> realRendering;
	//----------------
	public bool IsValid
	{ get
		{
		// Valid only when both collections are non-null; the two-argument constructor stores its
		// arguments without null checks.
		return (!object.ReferenceEquals(fastRendering, null) && !object.ReferenceEquals(realRendering, null));

		}
	}

}

}
