/*
 * Runs a geometry check over the bodies reachable from a selection and reports the outcome. The
 * selection-based CheckGeometry gathers bodies from components (through their source occurrence),
 * from parts and from bodies selected directly. It keeps one body per master, so shared geometry
 * is checked once. It then hands them to the body-based overload, which runs CheckGeometryCommand
 * and wraps each body's messages in a result of the type matching the default modeler.
 * ValidateArguments tells whether a selection holds any of the three kinds the first overload
 * collects from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;
using System.Collections;
using OblaLio.Commands;

namespace OblaLio
{
    static class CheckGeometryHelper
    {
        /// <summary>
        /// Returns true only when the check passed. On a pass a status message is posted; on a
        /// failure with results, one of two forms is shown, chosen by the default modeler type. A
        /// failure with no results, as when the command itself fails, shows nothing.
        /// </summary>
        public static bool CheckGeometry(ICollection<IEvaluation> evals, ModelerCheckLevel checkLevel, bool showWarnings)
        {
            // bodies holds the body actually checked and masterBodies the master of each.
            // Membership is tested on the master, so the first occurrence seen for a master wins
            // and later occurrences of it are skipped.
            Collections.Set<INominalBody> bodies = new Collections.Set<INominalBody>();
            Collections.Set<INominalBody> masterBodies = new Collections.Set<INominalBody>();

            foreach (IComponent comp in Collections.Walk.Filter<IComponent>(evals))
            {
                // Components without a source occurrence contribute no bodies.
                IPartOcc pOcc = comp.SourceOccurrence;

                if (pOcc != null)
                {
                    foreach (INominalBody b in pOcc.WalkAllBodies)
                    {
                        if (!masterBodies.Contains(Occurrence.GetMaster<INominalBody>(b)))
                        {
                            masterBodies.Add(Occurrence.GetMaster<INominalBody>(b));
                            bodies.Add(b);
                        }
                    }
                }
            }

            foreach (IPart part in Collections.Walk.Filter<IPart>(evals))
            {
                foreach (INominalBody body in part.WalkAllBodies)
                {
                    if (!masterBodies.Contains(Occurrence.GetMaster<INominalBody>(body)))
                    {
                        masterBodies.Add(Occurrence.GetMaster<INominalBody>(body));
                        bodies.Add(body);
                    }
                }
            }
            
            // Only directly selected bodies are screened for null and deletion; bodies reached
            // through components and parts are added as walked.
            foreach (INominalBody nomBody in Collections.Walk.Filter<INominalBody>(evals))
            {
                if (nomBody == null)
                    continue;
                if (nomBody.IsDeleted)
                    continue;

                if (!masterBodies.Contains(Occurrence.GetMaster(nomBody)))
                {
                    masterBodies.Add(Occurrence.GetMaster(nomBody));
                    bodies.Add(nomBody);
                }
            }

            IList<BodyCheckResultBase> resultsOut;
            bool passed = CheckGeometry(bodies, checkLevel, showWarnings, out resultsOut);

            if (passed)
            {
                Session.Current.StatusQueue.ReportStatus(OblaLio.Properties.Resources.CheckGeometryNoErrorsMessage, StatusMessageType.Report);
                return passed;
            }
            else if (resultsOut.Count > 0)
            {
                // The faceted form takes BodyCheckResult items, so the results are cast. This
                // holds because the body-based overload creates BodyCheckResult for this same
                // modeler type.
                if (OblaLio.Modeler.DefaultModeler.Type == ModelerImplementation.FacetedGeometry)
                    CheckGeometryForm.Show(OblaLio.Collections.CollectionHelper.ToList<BodyCheckResult>(
                        OblaLio.Collections.CollectionHelper.ConvertAll<BodyCheckResultBase, BodyCheckResult>(resultsOut, x => ((BodyCheckResult)x))), showWarnings);
                else
                    CheckGeometryTreeForm.Show(resultsOut, showWarnings);
            }
            return passed;
        }

        /// <summary>
        /// Returns true as soon as any item is a component, part or nominal body; an empty
        /// selection returns false.
        /// </summary>
        public static bool ValidateArguments(ICollection<IEvaluation> selection)
        {
            foreach (IEvaluation eval in selection)
            {
                if (eval is IComponent)
                    return true;
                if (eval is IPart)
                    return true;
                if (eval is INominalBody)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Results are returned sorted by the ordering defined on BodyCheckResultBase. If the
        /// command returns false, results is a shared empty list and the method returns false.
        /// </summary>
        public static bool CheckGeometry(IEnumerable<INominalBody> nomBodies, ModelerCheckLevel checkLevel, bool showWarnings, out IList<BodyCheckResultBase> results)
        {
            List<BodyCheckResultBase> resultsOut = new List<BodyCheckResultBase>();
            bool passed = true;

            IDictionary<INominalBody, IList<CheckMessage>> dict = new Dictionary<INominalBody, IList<CheckMessage>>();
            if (!CheckGeometryCommand.Execute(nomBodies, checkLevel, showWarnings, dict))
            {
                results = Collections.EmptyList<BodyCheckResultBase>.Default;
                return false;
            }
            foreach (KeyValuePair<INominalBody, IList<CheckMessage>> pair in dict)
            {
                BodyCheckResultBase b = null;
                // The result type follows the default modeler, the same test the selection
                // overload uses to choose its form.
                if (OblaLio.Modeler.DefaultModeler.Type == ModelerImplementation.FacetedGeometry)
                    b = new BodyCheckResult(pair.Key, pair.Value);
                else
                    b = new BodyCheckResultPS(pair.Key, pair.Value);

                // A body fails when its result has any details, so passed is false if at least one
                // result does; with no entries in dict it stays true.
                if (b.Details.Count > 0)
                    passed = false;

                resultsOut.Add(b);
            }

            resultsOut.Sort();
            results = resultsOut;
            return passed;
        }
    }
}
