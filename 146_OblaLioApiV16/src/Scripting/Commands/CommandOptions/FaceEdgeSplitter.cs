using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.Scripting.Extensions;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Face EdgeSplitter.
    /// </summary>
    public class FaceEdgeSplitter
    {
        /// <summary>
        /// Each splitter starts with an empty point map, keyed by the edge or face it splits.
        /// </summary>
        public FaceEdgeSplitter(SplitterType type)
        {
            SplitPoints = new Dictionary<IDocObject, Geometry.Point?>();
            Type = type;
        }

        /// <summary>
        /// A null value records the target with no specific split point.
        /// </summary>
        public Dictionary<IDocObject, Geometry.Point?> SplitPoints { get; private set; }

        public SplitterType Type { get; set; }

        /// <summary>
        /// Adds a split point parameterized to specific face or edge.
        /// </summary>
        /// <param name="selection">Selection of the target edge or face.</param>
        /// <param name="paramU">Parameter value in u direction.</param>
        /// <param name="paramV">Parameter value in v direction.</param>
        public void AddSplitPoint(Selection.ISelection selection, double? paramU = null, double? paramV = null)
        {
            // Exactly one item is required, so both an empty selection and a selection of several
            // objects throw.
            if (selection.Items.Count != 1)
            {
                throw new ArgumentException("Selection must be a single edge or face");
            }
            // An edge is checked before a face. Dictionary.Add throws ArgumentException if the
            // same edge or face is added twice.
            var target = selection.Items.OfType<IDesignEdge>().FirstOrDefault();
            if (target != null)
            {
                // The point is evaluated by proportion along the edge, not by raw parameter.
                // paramV is ignored for edges.
                if (paramU.HasValue)
                {
                    SplitPoints.Add(target, target.EvalProportion(paramU.Value).Point);
                }
                else
                {
                    SplitPoints.Add(target, null);
                }
            }
            else
            {
                var face = selection.Items.OfType<IDesignFace>().FirstOrDefault();
                if (face == null)
                {
                    throw new ArgumentException("Selection must contain a face or edge.");
                }
                else
                {
                    // Both parameters must be present. If only one is given, the face is recorded
                    // with a null point.
                    if (paramU.HasValue && paramV.HasValue)
                    {
                        SplitPoints.Add(face, face.EvalProportion(paramU.Value, paramV.Value).Point);
                    }
                    else
                    {
                        SplitPoints.Add(face, null);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a split point parameterized to a face.
        /// </summary>
        public void AddSplitPoint(IDesignFace face, double paramU, double paramV)
        {
            // This overload uses Evaluate with raw surface parameters, not EvalProportion, so its
            // arguments are not proportions.
            SplitPoints.Add(face, face.Evaluate(paramU, paramV).Point);
        }

        /// <summary>
        /// Adds a split point parameterized to an edge.
        /// </summary>
        public void AddSplitPoint(IDesignEdge edge, double paramU)
        {
            // Raw curve parameter, unlike the proportion used by the selection overload.
            SplitPoints.Add(edge, edge.Evaluate(paramU).Point);
        }

    }

}
