// Stand-in for the Polygonica mesh modeler SDK's enumeration PTEntityType. The SDK is not here: the glue passes the value
// through to the engine's entry points. The members are the ones the glue names (the entity type of a face, which the glue lists a solid's faces by); their values are
// the SDK's, which are not here, so they are numbered in the order named.

internal enum PTEntityType
{
    Face,
}
