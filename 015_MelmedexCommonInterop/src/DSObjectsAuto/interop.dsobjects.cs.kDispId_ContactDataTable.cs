namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Dispatch IDs for contact data table members. The values are sparse, jumping from 0x0C to
    /// 0x22 and from 0x4A to 0x64. Each gap must stay unused unless the host defines that number.
    /// </summary>
    public enum kDispId_ContactDataTable
    {
        DISPID_ContactDataTableComment				                = 0x0000000A,
        /// <summary>
        /// This value exists only on the managed side, going by its own comment. A C++ caller
        /// cannot expect it to be declared there.
        /// </summary>
        DISPID_ContactDataTableUnitString			                = 0x0000000B, // Don't use it in C++, it is not declared
        DISPID_ContactDataTableAddComment			                = 0x0000000C,
        DISPID_ContactDataTableGeometryNum                          = 0x00000022,  // Geometry Selection
        DISPID_ContactDataTableUseParentScoping                     = 0x00000023,   // Use Parent Scoping
        DISPID_ContactDataTableScopingMethod                        = 0x00000025,
        DISPID_ContactDataTableGeometrySelection                    = 0x00000028, //Geometry selection
        DISPID_ContactDataTableScopedType                           = 0x00000049, // Scoped types (Solid or Surface or Virtual)
        DISPID_ContactDataTablePrototypes			                = 0x0000004A,
        /// <summary>
        /// From here on the get and set pairs sit on separate, widely spaced numbers, for example
        /// 0x64 and 0x6E. Each must match the host's value on its own.
        /// </summary>
        DISPID_ContactDataTableGetField				                = 0x00000064, 
        DISPID_ContactDataTableSetField				                = 0x0000006E,
        DISPID_ContactDataTableGetColumnName                        = 0x00000078,
        DISPID_ContactDataTableSetColumnName                        = 0x0000007D,
        DISPID_ContactDataTableNumEntries                           = 0x00000082,
        DISPID_ContactDataTableNumColumns                           = 0x00000087,
        DISPID_ContactDataTableEntryId                              = 0x0000008C,
        DISPID_ContactDataTableContactSide                          = 0x00000096,
        DISPID_ContactDataTableRefreshScoping                       = 0x000000A0,
        DISPID_ContactDataTableShowForce                            = 0x000000AA, //Show force at contact locations
        DISPID_ContactDataTableShowMoment                           = 0x000000AB, //Show moment at contact locations
        DISPID_ContactDataTableShowSummationPoint                   = 0x000000AC, //Show summation point
        DISPID_ContactDataTableShowFMMagnitude                      = 0x000000AD, //Show legend for contact forces
        DISPID_ContactDataTableShowFMComponents                     = 0x000000AE, //Show legend for contact moments
        DISPID_ContactDataTableIsSolved                             = 0x000000AF, //True if contact tool has been solved
        DISPID_ContactDataTableFigure                               = 0x000000B0, //Query figure by index
        DISPID_ContactDataTableAddFigure                            = 0x000000B1,
        DISPID_ContactDataTableResultTableType                      = 0x000000B2, //Type of result table
        DISPID_ContactDataTableParameterizeEntry                    = 0x000000B3, // Make the entry parametric
        DISPID_ContactDataTableIsEntryParameterized                 = 0x000000B4, // Check if the entry is parametric
        DISPID_ContactDataTableCoordinateSystemSelection            = 0x000000B5,
        DISPID_ContactDataTableUpdateParameter                      = 0x000000B6, // ReLoad the entry in the contact data table
        DISPID_ContactDataTableGetDefaultParameterValue             = 0x000000B7,
        /// <summary>
        /// This returns false for bolt and pinned search types, so callers must not treat false as
        /// meaning no summation point was asked for.
        /// </summary>
        DISPID_ContactDataTableMomentsAtSummationPoint              = 0x000000B8, // Boolean on the contact data table and the result tables. FALSE if contactsearchtype = bolt or pinned
        /// <summary>
        /// This only has a meaning for bolt and pinned search types, which is the opposite case
        /// from the flag above.
        /// </summary>
        DISPID_ContactDataTableSequenceNumber                       = 0x000000B9, // Sequence number for contact data table, only valid for bolt and pinned contactsearchtype
        DISPID_ContactDataTableGetReactionEntry                     = 0x000000BA, // Method for result tables to get reaction force, moment, etc
        DISPID_ContactDataTableGetReactionName                      = 0x000000BB, // Method for result tables to get reaction name tag
        DISPID_ContactDataTableConvertLegacyParameterIndex          = 0x000000BC, // Method for result tables to convert the comobox index from legacy to new versions
        DISPID_ContactDataTableTimeDisplayType                      = 0x000000BD, // Time display type: final - default, or peak
        DISPID_ContactDataTableResultType                           = 0x000000BE,
        DISPID_ContactDataTableNumContactScoping                    = 0x000000BF,
        DISPID_ContactDataTableContactScopingId                     = 0x000000C0,
        DISPID_ContactDataTableGetDataForResultType                 = 0x000000C1,
        DISPID_ContactDataTableUnitTypeByDispid                     = 0x000000C2,
        DISPID_ContactDataTableUnitStringByDispid                   = 0x000000C3,
        DISPID_ContactDataTableParamNameByDispid                    = 0x000000C4,
    }
}
