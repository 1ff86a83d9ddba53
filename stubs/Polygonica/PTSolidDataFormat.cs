// Stand-in for the Polygonica mesh modeler SDK's enumeration PTSolidDataFormat. The SDK is not here: the glue passes the value
// through to the engine's entry points. The members are the ones the glue names (the STL format a solid is written in, binary or text); their values are
// the SDK's, which are not here, so they are numbered in the order named.

internal enum PTSolidDataFormat
{
    StlBinary,
    StlAscii,
}
