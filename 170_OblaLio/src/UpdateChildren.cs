/*
 * Three levels, with None and IfVisible aliasing No and IfExpanded.
 */
namespace OblaLio
{
    public enum UpdateChildren
    {
        No = 0,
        IfExpanded = 1,
        Yes = 2,
        None = No,
        IfVisible = IfExpanded,
    }
}
