// Stand-in for the Polygonica mesh modeler SDK's enumeration PTLatticeQueryType. The SDK is not here: the glue passes the value
// through to the engine's entry points. The members are the ones the glue names (what a lattice query reads: the lattice's vertices or its edges); their values are
// the SDK's, which are not here, so they are numbered in the order named.

internal enum PTLatticeQueryType
{
    Vertices,
    Edges,
}
