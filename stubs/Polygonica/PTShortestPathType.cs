// Stand-in for the Polygonica mesh modeler SDK's enumeration PTShortestPathType. The SDK is not here: the glue passes the value
// through to the engine's entry points. The members are the ones the glue names (a path along the mesh edges or the exact geodesic); their values are
// the SDK's, which are not here, so they are numbered in the order named.

internal enum PTShortestPathType
{
    Edges,
    Geodesic,
}
