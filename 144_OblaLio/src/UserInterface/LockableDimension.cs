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

        public LockableDimension()
        {
        }

        /// <summary>
        /// The dimension of the given type; its command is set later (null until then).
        /// </summary>
        public LockableDimension(UIDimension dimension, LockableDimensionType type)
        {
            Dimension = dimension;
            Type = type;
        }
    }
}
