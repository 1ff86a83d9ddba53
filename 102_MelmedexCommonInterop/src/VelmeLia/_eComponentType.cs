namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// Selects which entities a face component is reported as; values 0 to 2.
	/// </summary>
	public enum _eComponentType
	{
		kNodeComponent = 0,           //!< Represents the nodes comprising a face component
		kElemComponent,               //!< Represents the elements comprising a face component
		kElemFaceComponent            //!< Represents the element faces comprising a face component
	}
}
