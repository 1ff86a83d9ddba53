// Stand-in for the ACIS modeler kernel's native type MESH_MANAGER_SEARCH_ORDER. The kernel is not here: the glue
// reaches the type through pointers only.

internal enum MESH_MANAGER_SEARCH_ORDER
{
    // The only order the glue answers with: the mesh manager is given the faces first.
    FACE_FIRST = 0
}
