/*
 * Selection-change modes for group entity picks: add, replace, toggle or remove.
 */
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    public enum GroupEntitySelectMode
    {
        Add,
        Replace,
        Toggle,
        Remove
    }   
}
