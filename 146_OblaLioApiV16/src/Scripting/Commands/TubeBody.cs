/*
 * Builds a tube of a given radius around the selected objects by running the platform's tube
 * command, combining it with the model according to the extrude mode. A body tracker set up before
 * the command compares the document afterwards. One added body, or else the first removed body, is
 * returned as its occurrence in the current part. Changes alone report success with no body. The
 * result reuses the cylinder result type.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V16.Geometry;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Helpers;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;


namespace OblaLio.Api.V16.Scripting.Commands
{
    public class TubeBody
    {
        #region Constructor
        private TubeBody()
        {
        }
        #endregion

        #region Static Methods
        public static CylinderBodyResult Create(ISelection selection, double radius, ExtrudeType extrudeMode = ExtrudeType.Add)
        {
            ObjectTracker<OblaLio.INominalBody> tracker = new ObjectTracker<OblaLio.INominalBody>(InteractionWindow.ActiveWindow.Document);
            tracker.Initialize();
            // Enum.Parse matches by member name and throws ArgumentException when the command enum
            // has no such name.
            OblaLio.Commands.ExtrudeType type = (OblaLio.Commands.ExtrudeType)Enum.Parse(typeof(OblaLio.Commands.ExtrudeType), extrudeMode.ToString());

            var nominals = selection.GetEvaluations();
            // The radius is passed through without being checked here.
            new OblaLio.Commands.CreateTubeCommandCommandInitializer(InteractionWindow.ActiveWindow.RootContext,
                selection.GetEvaluations(), type, radius, null, false).Execute();
            var added = new List<OblaLio.INominalBody>();
            var changed = new List<OblaLio.INominalBody>();
            var removed = new List<OblaLio.INominalBody>();
            tracker.GetChanges(added, changed, removed);
            // With two or more added bodies this branch is skipped and the removed and changed
            // checks decide the result.
            if (added.Count == 1)
            {
                return new OblaLio.Api.V16.Scripting.Commands.CommandResults.CylinderBodyResult(true, OblaLio.Occurrence.GetEquivalentOccurrence<INominalBody>(
                    CurrentPartHelper.GetCurrentPart(Window.Unwrap("Window", Window.ActiveWindow)), added[0]));
            }
            else if (removed.Count > 0)
            {
                return new OblaLio.Api.V16.Scripting.Commands.CommandResults.CylinderBodyResult(true, OblaLio.Occurrence.GetEquivalentOccurrence<INominalBody>(
                    CurrentPartHelper.GetCurrentPart(Window.Unwrap("Window", Window.ActiveWindow)), removed[0]));
            }
            else if (changed.Count > 0)
            {
                return new OblaLio.Api.V16.Scripting.Commands.CommandResults.CylinderBodyResult(true, null);
            }
            // No tracked change means the command produced nothing, and the call reports failure.
            return new OblaLio.Api.V16.Scripting.Commands.CommandResults.CylinderBodyResult(false, null);
        }
        #endregion
    }
}
