/*
 * Supplies one shared render item that is always valid and returns an empty collection of line
 * chains, whether fast or real rendering is requested.
 */
using System.Collections.Generic;

namespace OblaLio
{
//------------------------------------------------------------   
/// <summary>La class EmptyLineStyleRenderItem.</summary>
public class EmptyLineStyleRenderItem : ILineStyleRenderItem {
	//------------------------------------
	private EmptyLineStyleRenderItem() {}
	//----------------------------
	public static EmptyLineStyleRenderItem Instance
	{ get
		{
		// The constructor is private, so the one instance comes from the generic Singleton holder
		// and every caller shares it.
		return Singleton<EmptyLineStyleRenderItem>.Instance;

		}

	}
	//--------------------
	public bool IsValid
	{ get
		{
		return true;

		}

	}
	//---------------------------------------------
	public System.Collections.Generic.ICollection<System.Collections.Generic.ICollection<Geometry.Point3D[]>> GetRendering(bool requestFast) {
		return OblaLio.Collections.EmptyCollection<System.Collections.Generic.ICollection<Geometry.Point3D[]>>.Default;

	}
	

}

}
