/*
 * Describes a cloneable point create method that holds a manual point, selection points and
 * primary evaluations.
 */
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IPointCreateMethod : IScriptCreateMethod, ICloneable<IScriptCreateMethod>, ICloneable, ICloneable<IPointCreateMethod>
    {
        Point3D ManualPoint { get; set; }

        string CommandName { get; }

        ICollection<IEvaluation> PrimaryEvaluations { get; set; }
        /// <summary>
        /// Returns whether the given points and preselection point form a valid preview, and the
        /// out point is nullable, so it can come back without a value.
        /// </summary>
        bool PreviewSelectionValid(ICollection<ISelectionPoint> points, ISelectionPoint preselectionPoint, out Point3D? point);

        List<ISelectionPoint> SelectionPoints { get; set; }
    }
}
