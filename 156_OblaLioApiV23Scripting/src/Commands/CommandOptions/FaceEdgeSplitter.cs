/*
 * Collects the places where face-splitting commands should split. Each AddSplitPoint overload
 * turns an edge or face, plus optional parameters, into a point and stores it in SplitPoints under
 * that edge or face, while Type records the chosen splitting mode. SplitterHelper maps that mode
 * to and from the OblaLio.Commands enum. SplitPoints is a Dictionary, so adding a second point for
 * the same edge or face throws ArgumentException, which keeps each object to at most one entry. A
 * null value marks an object that was stored without a specific point.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Extensions;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    using Session = OblaLio.UserInterface.Session;
    /// <exclude/>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.ExternalOnly)]
    public class FaceEdgeSplitter
    {
        public FaceEdgeSplitter(SplitterType type)
        {
            // The dictionary starts empty. Its setter is private, so callers can change its
            // entries but cannot replace the dictionary itself.
            SplitPoints = new Dictionary<IDocObject, Point?>();
            Type = type;
        }

        public Dictionary<IDocObject, Point?> SplitPoints { get; private set; }
        public SplitterType Type { get; set; }

        /// <summary>
        /// Adds a split point on the single edge or face held by the selection.
        /// </summary>
        public void AddSplitPoint(ISelection selection, double? paramU = null, double? paramV = null)
        {
            // Exactly one selected item is accepted; zero items or several items fall through to
            // the else branch and throw ArgumentException.
            if (selection.Items.Count == 1)
            {
                // An edge is looked for first, so a single edge item never reaches the face branch
                // below.
                var edge = selection.Items.OfType<IDesignEdge>().FirstOrDefault();
                if (edge != null)
                {
                    if (paramU != null)
                        SplitPoints.Add(edge, edge.EvalProportion(paramU.Value).Point);
                    else
                        SplitPoints.Add(edge, null);
                    return;
                }

                var face = selection.Items.OfType<IDesignFace>().FirstOrDefault();
                if (face == null)
                {
                    throw new ArgumentException("Selection must contain a face or edge.");
                }

                // A face point needs both parameters; passing only paramU stores the face with a
                // null point rather than failing.
                if (paramU != null  && paramV != null)
                    SplitPoints.Add(face, face.EvalProportion(paramU.Value, paramV.Value).Point);
                else
                    SplitPoints.Add(face, null);
            }
            else
                throw new ArgumentException("Selection must be a single edge or face");
        }

        /// <summary>
        /// Adds a split point on the face at the given parameters.
        /// </summary>
        public void AddSplitPoint(IDesignFace face, double paramU, double paramV)
        {
            // This overload calls Evaluate, whereas the selection overload calls EvalProportion,
            // so the two pass paramU and paramV to different face methods.
            SplitPoints.Add(face, face.Evaluate(paramU, paramV).Point);
        }

        /// <summary>
        /// Adds a split point on the first edge of the face that contains the point.
        /// </summary>
        public void AddSplitPoint(IDesignFace face, Point point)
        {
            // The point is stored against the first edge in face.Edges whose geometry contains it,
            // not against the face itself.
            foreach (IDesignEdge edge in face.Edges)
            {
                if (edge.Shape.Geometry.ContainsPoint(point))
                {
                    SplitPoints.Add(edge, point);
                    return;
                }
            }
            // When no edge contains the point, an error is reported to the active scripting
            // environment, nothing is added, and the method returns normally.
            Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Point is not on the face");
        }

        /// <summary>
        /// Adds a split point on the edge at the given parameter.
        /// </summary>
        public void AddSplitPoint(IDesignEdge edge, double paramU)
        {
            SplitPoints.Add(edge, edge.Evaluate(paramU).Point);
        }
    }

    /// <exclude/>
    internal static class SplitterHelper
    {
        /// <summary>
        /// Unlike the edge-category helper, this mapping has no default: any unlisted value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static OblaLio.Commands.SplitterType GetInternalInfillType(this SplitterType type)
        {
            switch (type)
            {
                case SplitterType.EdgeOrFacePoint:
                    return OblaLio.Commands.SplitterType.EdgeOrFacePoint;
                case SplitterType.OneEdgePerpendicular:
                    return OblaLio.Commands.SplitterType.OneEdgePerpendicular;
                case SplitterType.TwoEdge:
                    return OblaLio.Commands.SplitterType.TwoEdge;
                case SplitterType.FaceOrCurves:
                    return OblaLio.Commands.SplitterType.FaceOrCurves;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        internal static SplitterType GetExternalInfillType(this OblaLio.Commands.SplitterType type)
        {
            switch (type)
            {
                case OblaLio.Commands.SplitterType.EdgeOrFacePoint:
                    return SplitterType.EdgeOrFacePoint;
                case OblaLio.Commands.SplitterType.OneEdgePerpendicular:
                    return SplitterType.OneEdgePerpendicular;
                case OblaLio.Commands.SplitterType.TwoEdge:
                    return SplitterType.TwoEdge;
                case OblaLio.Commands.SplitterType.FaceOrCurves:
                    return SplitterType.FaceOrCurves;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

    }
}
