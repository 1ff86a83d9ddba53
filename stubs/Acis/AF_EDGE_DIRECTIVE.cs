// Stand-in for the ACIS modeler kernel's native type AF_EDGE_DIRECTIVE. The kernel is not here: the glue reaches the
// type through pointers only.

internal enum AF_EDGE_DIRECTIVE
{
    // The only directive the glue answers with: go on to the next edge.
    AF_EDGE_CONTINUE = 0
}
