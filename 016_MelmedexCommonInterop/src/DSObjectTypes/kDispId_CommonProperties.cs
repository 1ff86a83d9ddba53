using System;
using System.Linq;

namespace Melmedex.Common.Interop.DSObjectTypes
{
	/// <summary>
	/// These ids form the dispatch numbering of common properties; they must stay unique and
	/// unchanged.
	/// </summary>
	public enum kDispId_CommonProperties
    {
        DISPID_ObjectName           =  1,
        DISPID_ObjectId             =  2,
        DISPID_ObjectClass          =  3,
        DISPID_ObjectParent         =  4,
        DISPID_ObjectChildren       =  5,
        DISPID_ObjectParameters     =  6,
        DISPID_ObjectState          =  7,

        /// <summary>
        /// Value 9 is unused; the numbers jump from 8 straight to 10000.
        /// </summary>
        DISPID_ObjectParameterSet   = 8,

        /// <summary>
        /// Ids from 10000 on run consecutively; the next free one is 10010.
        /// </summary>
        DISPID_ObjectCellId         = 10000,

        DISPID_ObjectDisplayName    = 10001,
        
        DISPID_ObjectTagCount       = 10002,
        DISPID_ObjectAddTag         = 10003,
        DISPID_ObjectRemoveTag      = 10004,
        DISPID_ObjectIsTagInUse     = 10005,
        DISPID_ObjectTag            = 10006,
        
        /// <summary>Properties to manage object tree grouping folders</summary>
        DISPID_TreeGroupingFolderAdd    = 10007,
        
        /// <summary>Importable Object Source/Dependency.
        /// This property is applicable only to importable objects</summary>
        DISPID_ImportableObjectSource   = 10008,

        /// <summary>Readonly/locked information.
        /// Shows the object non-edit-able because it was imported 
        /// from a different application.
        /// </summary>
        DISPID_ImportableObjectReadOnly = 10009
    };
}
