using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns the picks of the combine and intersect tools into the bodies they work on.
    /// </summary>
    public static class BodyCombineHelper
    {
        /// <summary>
        /// The picked body, or the body of a picked face or edge; null for anything else.
        /// </summary>
        public static INominalBody GetNominalBody(IEvaluation eval)
        {
            INominalBody body = eval as INominalBody;
            if (body != null)
            {
                return body;
            }
            INominalFace face = eval as INominalFace;
            if (face != null)
            {
                return face.Parent;
            }
            INominalEdge edge = eval as INominalEdge;
            if (edge != null)
            {
                return edge.Parent;
            }
            return null;
        }

        /// <summary>
        /// The bodies of the picks, each once, in pick order.
        /// </summary>
        public static ICollection<INominalBody> GetNominalBodies(ICollection<IEvaluation> evals)
        {
            var bodies = new Set<INominalBody>();
            foreach (IEvaluation eval in evals)
            {
                INominalBody body = GetNominalBody(eval);
                if (body != null && !body.IsDeleted)
                {
                    bodies.Add(body);
                }
            }
            return bodies;
        }

        /// <summary>
        /// The bodies of the picked tools that are neither targets nor tools already used.
        /// </summary>
        public static Set<INominalBody> GetToolBodies(ICollection<IEvaluation> targets, ICollection<IEvaluation> usedTools, ICollection<IEvaluation> tools)
        {
            ICollection<INominalBody> targetBodies = GetNominalBodies(targets);
            var toolBodies = new Set<INominalBody>();
            foreach (INominalBody body in GetNominalBodies(tools))
            {
                if (!targetBodies.Contains(body) && !usedTools.Contains(body))
                {
                    toolBodies.Add(body);
                }
            }
            return toolBodies;
        }

        /// <summary>
        /// Widens the picks to every instance of their bodies in the design: each body that shares
        /// a master with a picked body, in the window's root part, comes once. Faces and edges
        /// become their bodies when convertToBodies is set; otherwise a pick that is no body stays
        /// as it is.
        /// </summary>
        public static ICollection<IEvaluation> UpSelectToAllInstances(IInteractionWindow window, IDesignContext context, IEnumerable<IEvaluation> evals, bool convertToBodies)
        {
            var result = new Set<IEvaluation>();
            if (evals == null)
            {
                return result;
            }
            IPart rootPart = context != null ? context.RootPart : null;
            foreach (IEvaluation eval in evals)
            {
                if (eval == null || eval.IsDeleted)
                {
                    continue;
                }
                INominalBody body = convertToBodies ? GetNominalBody(eval) : eval as INominalBody;
                if (body == null)
                {
                    result.Add(eval);
                    continue;
                }
                result.Add(body);
                if (rootPart == null)
                {
                    continue;
                }
                INominalBody master = Occurrence.GetMaster(body);
                foreach (INominalBody instance in rootPart.WalkAllBodies)
                {
                    if (!instance.IsDeleted && Occurrence.GetMaster(instance) == master)
                    {
                        result.Add(instance);
                    }
                }
            }
            return result;
        }
    }
}
