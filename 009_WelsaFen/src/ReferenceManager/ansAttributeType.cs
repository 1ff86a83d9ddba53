/*
 * Lists the kinds of data an attribute can hold; members get implicit values 0 through 8 in
 * declaration order, with ATTR_TYPE_EMPTY as 0.
 */
using System;

namespace WelsaFen.ReferenceManager
{
    /// <summary>
    /// Type of attribute data
    /// </summary>
    public enum ansAttributeType
    {
        ATTR_TYPE_EMPTY,
        ATTR_TYPE_DOUBLE,
        ATTR_TYPE_INT,
        ATTR_TYPE_STRING,
        ATTR_TYPE_BOOL,
        ATTR_TYPE_DOUBLECOLL,
        ATTR_TYPE_XML,
        ATTR_TYPE_UINTCOLL,
        ATTR_TYPE_STRINGCOLL,
    }
}
