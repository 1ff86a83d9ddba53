using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Links a lockable dimension type to its command and dimension.
    /// </summary>
    public class LockableDimension
    {
        public LockableDimensionType Type;
        public UICommand Command;
        public UIDimension Dimension;
    }
}
