/*
 * Three outcomes: Created, Modified, Deleted, with default values 0, 1 and 2.
 */
namespace OblaLio.UserInterface
{
    public enum ReplayBlockResultModifierType
    {
        Created,
        Modified,
        Deleted
    }
}
