/*
 * Default is 0; Mesh, Wire and MeshTextured use separate bits: 1, 2 and 4.
 */
namespace OblaLio.UserInterface
{
    public enum BodyDrawMode
    {
        Default   = 0,

        Mesh      = 0x01,
        Wire      = 0x02,
        MeshTextured = 0x04,
    }
  
}
