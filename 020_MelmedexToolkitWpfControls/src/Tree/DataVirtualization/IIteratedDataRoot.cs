namespace Melmedex.Toolkit.Wpf.Controls.Tree.DataVirtualization
{
    /// <summary>
    /// Marks the roots that flatten a tree into a window of rows (<see cref="IteratedDataBase"/>).
    /// </summary>
    public interface IIteratedDataRoot
    {
    }
}
