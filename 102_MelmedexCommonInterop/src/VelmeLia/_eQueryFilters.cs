namespace Melmedex.Common.Interop.VelmeLia
{
	/// <summary>
	/// Bit flags combined with OR; members are declared out of numeric order, so the values are the
	/// contract.
	/// </summary>
	public enum _eQueryFilters
	{
		/// <summary>
		/// The By flags choose how the second parameter is read and should not be combined with
		/// each other.
		/// </summary>
		kByIndex = 1,                 //!< apply the second parameter as an index of the node or element
		kReturnIndex = 2,             //!< return the index and assembly index and the real ID of the node or element that is being queried
		kByAssemblyIndex = 0x08,      //!< apply the second parameter as the assembly index
		kReturnAssemblyIndex = 0x10,  //!< return the assembly index
		kByPartIndex = 0x20,		   //!< apply second parameter as the part index
		kReturnPartIndex = 0x40,	   //!< return the part index
	    kReturnBodyIndex = 0x100,     //!< return the body index
		kForceCopy = 0x200,           //!< Used to break references to internal pieces of data
		/// <summary>
		/// Node kind filters use separate bits, so several kinds can be requested at once, e.g.
		/// kCorner | kMid is 0x40400.
		/// </summary>
		kCorner = 0x400,              //!< Only return corner elements nodes
		kAccurateNodeList = 0x20000,  //!< This forces the API to build an accurate node list reguardless of the reference state of the mesh
		kMid = 0x40000,               //!< Return only mid nodes
		kMP = 0x80000,                //!< Return only multi-purpose nodes
		kZombie = 0x100000,           //!< Only return the zombies
		kSP = 0x200000,               //!< Only return the special purpose nodes
		/// <summary>
		/// 0x2000, 0x4000 and 0x10000 lie between the node filter bits.
		/// </summary>
		kIndependent = 0x2000,        //!< Only return the independent nodes or elements
		kCommitted = 0x10000,         //!< Only return committed elements returnd by APpiget{NodeElement}
		kDecoupled = 0x4000,          //!< Only return the decoupled nodes
		/// <summary>
		/// Bits 24 to 26 select id-based lookups.
		/// </summary>
		kByPartId = 0x01000000,       //!< apply second parameter as the part id
		kByBodyId = 0x02000000,       //!< apply second parameter as the body id
		kByReference = 0x04000000,    //!< Search the mesh for mesh control collections or APDL commands that are using this refid. Return the id of the control and the hopper
		/// <summary>
		/// Same bit as kCommitOption in the commit filters.
		/// </summary>
		kQueryOption = 0x20000000     //!< Used by APDL commands
	} 
}
