/*
 * Turns a show-section command into script that sets a sketch plane or a view mode.
 * GeneratePreScript runs first and stores in _selectionInfo either the preselection, when it can
 * define the plane, or the prime selection points outside plane mode. GenerateScript then takes
 * one branch in priority order: an explicit Selection, else a Plane, written as the recorded
 * selection or as a plane literal, else the recorded prime points outside plane mode, or a
 * SetViewMode call in plane mode. Every branch that writes SetSketchPlane also sets the session's
 * HasRecordedSketch flag.
 */
using System;
using OblaLio.Api.Scripting;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Collections;
using System.Linq;
using OblaLio.UserInterface;
using OblaLio.Api.V16.Scripting.Helpers;
using System.Text;
using System.Collections.Generic;


using OblaLio.Api.V16.Scripting.Internal;

namespace OblaLio.Api.V16.ScriptGeneration
{
    public class ShowSectionCommandScriptGenerator : ScriptGenerator<ShowSectionCommandInitializer>
    {
        /// <summary>
        /// Selection recorded by GeneratePreScript for GenerateScript to replay; null when nothing
        /// usable was found.
        /// </summary>
        private ICollection<Tuple<ScriptSelectionMode, object>> _selectionInfo;

        public override void GeneratePreScript(ShowSectionCommandInitializer initializer)
        {
            _selectionInfo = null;

            // The preselection is used only if it has a target and TrySetPlaneFromSelection
            // accepts it; the return then skips capturing the prime points.
            if (initializer.Plane != null)
            {
                // Finding planes from alternative scenarios (faces, planes)
                if (initializer.Preselection.Target != null &&
                    ViewHelper.TrySetPlaneFromSelection(ListHelper.List(initializer.Preselection)) != null)
                {
                    _selectionInfo = ListHelper.List(initializer.Preselection.ToSelection());
                    return;
                }
            }

            // In plane mode the prime points are not captured, so _selectionInfo stays null.
            if (initializer.Mode != SectionMode.Plane && initializer.PrimeSelectionPoints != null)
                _selectionInfo = initializer.PrimeSelectionPoints.Select(p => p.ToSelection()).ToList();
        }

        public override string GenerateScript(ShowSectionCommandInitializer initializer)
        {
            ICollection<SelectionPoint> originalSelection;
            originalSelection = null;
            // An empty collection is treated like null, so the non-plane branch below needs at
            // least one point.
            if (initializer.PrimeSelectionPoints != null && initializer.PrimeSelectionPoints.Any())
            {
                originalSelection = initializer.PrimeSelectionPoints;
            }

            ICommandInfo cInfo = initializer.CommandInfo;

            StringBuilder sb = new StringBuilder();
            // An explicit Selection takes precedence over Plane and mode and is formatted
            // directly, not through _selectionInfo.
            if (initializer.Selection != null)
            {
                sb.AppendLine(string.Format("selection = {0}", initializer.Selection.GenerateSelection(false)));
                sb.AppendLine(string.Format("result = ViewHelper.SetSketchPlane(selection)"));
                UserInterface.Session.Current.ScriptingContext.HasRecordedSketch = true;
            }
            else if (initializer.Plane != null)
            {
                // When the pre-script could not capture a plane-defining preselection, the plane
                // geometry is written as a literal and passed to SetSketchPlane instead.
                if (_selectionInfo != null && _selectionInfo.Any())
                {
                    // Selected the item from the document
                    sb.AppendLine(_selectionInfo.RecordSelection("selection"));
                    sb.AppendLine(string.Format("result = ViewHelper.SetSketchPlane(selection)"));
                }
                else
                {
                    sb.AppendLine(string.Format("plane = {0}", initializer.Plane.Plane.GenerateCodeForParameter()));
                    sb.AppendLine(string.Format("result = ViewHelper.SetSketchPlane(plane)"));
                }
                UserInterface.Session.Current.ScriptingContext.HasRecordedSketch = true;
            }
            else
            {
                // Outside plane mode the prime points recorded by the pre-script become the
                // sketch-plane selection; without points, or with nothing recorded, no line is
                // written.
                if (originalSelection != null && originalSelection.Any() && initializer.Mode != SectionMode.Plane)
                {
                    if (_selectionInfo != null && _selectionInfo.Any())
                    {
                        // Selected the item from the document
                        sb.AppendLine(_selectionInfo.RecordSelection("selection"));
                        sb.AppendLine(string.Format("result = ViewHelper.SetSketchPlane(selection)"));
                        UserInterface.Session.Current.ScriptingContext.HasRecordedSketch = true;
                    }
                }
                else if (initializer.Mode == SectionMode.Plane)
                    sb.AppendLine(string.Format("result = ViewHelper.SetViewMode(InteractionMode.{0}{1})",
                                                InteractionModeHelper.GetExteralMode(InteractionWindow.ActiveWindow.SectionMode),
                                                cInfo == null ? string.Empty : (", " + cInfo.Name)));
            }
            string returnValue = sb.ToString();
            sb.Clear();
            return (returnValue);
        }
    }
}
