using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A window that holds the lightweight (implicit) custom objects of add-ins, drawn and
    /// hit-tested by its scenes.
    /// </summary>
    public interface IImplicitCustomObjectContainer
    {
        ICollection<IImplicitCustomObject> ImplicitCustomObjects { get; }

        void AddImplicitCustomObject(IImplicitCustomObject custom);
    }
}
