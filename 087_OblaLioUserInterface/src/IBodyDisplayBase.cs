using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// What a scene draws of a body display through this interface: its mesh, or one face of it.
    /// </summary>
    public interface IBodyDisplayBase
    {
        void DrawMesh();
        void DrawFace(IFace face);
    }
}
