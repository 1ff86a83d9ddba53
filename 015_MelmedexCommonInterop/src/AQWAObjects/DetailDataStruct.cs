/*
 * Carries one detail record across the COM boundary by value. It holds a name, a data type,
 * integer and real minimum, maximum and step values, three integer fields ending in Ptr and a
 * group name, and both strings marshal as BSTRs.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    public struct DetailDataStruct
    {
        [MarshalAs(UnmanagedType.BStr)]
	    public String                   name;
	    public AQWAUserObjectDetailType	DataType;
	    public Int32					imin;
	    public Int32					imax;
	    public Int32					istep;
	    public Double					rmin;
	    public Double					rmax;
	    public Double					rstep;
	    public Int32				    classesPtr;
	    public Int32				    comboPtr;
        public UInt32                   TopoListPtr;
        [MarshalAs(UnmanagedType.BStr)]
        public String                   GroupName;
    };
}
