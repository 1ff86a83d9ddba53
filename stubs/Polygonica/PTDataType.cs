// Stand-in for the Polygonica mesh modeler SDK's enumeration PTDataType. The SDK is not here: the glue passes the value
// through to the engine's entry points. The members are the ones the glue names (the type the read data is written in: doubles (points) or 32-bit integers (indices)); their values are
// the SDK's, which are not here, so they are numbered in the order named.

internal enum PTDataType
{
    Double,
    Int32,
}
