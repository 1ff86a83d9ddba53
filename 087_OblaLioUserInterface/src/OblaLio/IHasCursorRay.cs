using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Graphics that know the ray under the cursor (a scene, or a scene seen through a transform).
    /// </summary>
    public interface IHasCursorRay
    {
        ICursorRay CursorRay { get; }
    }
}
