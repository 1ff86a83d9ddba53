using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Way of creating a direction, either from selection points or from a manual direction.
    /// </summary>
    public interface IDirectionCreateMethod : IScriptCreateMethod, ICloneable<IScriptCreateMethod>, ICloneable, ICloneable<IDirectionCreateMethod>
    {
        Direction ManualDirection { get; set; }

        string CommandName { get; }

        ICollection<IEvaluation> PrimaryEvaluations { get; set; }

        /// <summary>
        /// Returns whether the selection plus preselection gives a valid direction; the direction
        /// and its start point are output only on success and may be null.
        /// </summary>
        bool PreviewSelectionValid(ICollection<ISelectionPoint> points, ISelectionPoint preSelectionPoint, out Direction? direction, out Point3D? point);

        List<ISelectionPoint> SelectionPoints { get; set; }

        Point3D StartPoint { get; set; }

        bool Reversed { get; set; }
    }
}
