/*
 * Takes a collection of selection points for pick-box selection and returns another such
 * collection.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    interface IPickboxUpselectable
    {
        ICollection<SelectionPoint> UpselectPickbox(ICollection<SelectionPoint> selection);
    }
}
