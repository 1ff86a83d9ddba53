/*
 * Shell kinds; Void aliases Inner (2), so General, Closed and Enclosure are 3 to 5.
 */
namespace OblaLio.Modeler
{
    public enum ShellType
    {
        Open,
        Outer,
        Inner,
        Void = Inner,
        General = Inner + 1,
        Closed,
        Enclosure,
    }
}
