// Stand-in for the Polygonica mesh modeler SDK's enumeration PTDataType. The SDK is not here: the glue passes the value
// through to the engine's entry points and reads no member of it.

internal enum PTDataType
{
}
