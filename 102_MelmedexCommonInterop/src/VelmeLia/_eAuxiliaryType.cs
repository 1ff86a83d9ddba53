/*
 * Node and element groups for a component. Values run from 0 in declaration order, so
 * kAllElementsComponent is 8, and inserting a member shifts every later value.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eAuxiliaryType
	{
		kCornerNodeComponent = 0,         
		kMidsideNodeComponent,            
		kAllNodesComponent,           
		kNoDElementsComponent,           
		k0DElementsComponent,              
		k1DElementsComponent,              
		k2DElementsComponent,             
		k3DElementsComponent,             
		kAllElementsComponent,          
	} 
}
