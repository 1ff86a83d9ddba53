/*
 * Sort order, ascending or descending, for arranging a named selection tree.
 */
using OblaLio.Api.V20;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal enum ArrangeNamedSelectionTreeType
    {
        SortAscending,
        SortDescending
    }   
}
