/*
 * Records an Icepak grille command as script text. GeneratePreScript stores an openingsSelection
 * line, but only when openings are selected. GenerateScript writes that line, then any face or
 * body selection, then an options object, and finally one Execute call. It chooses the Execute
 * form in a fixed order: openings first, then a selected face, then a polygonal custom-area
 * grille, and each form names only the selection variables it needs. Option lines are left out
 * when a value matches the one the code skips, unless verbose recording is on.
 */
namespace OblaLio.Api.V23.Scripting.Internal.ScriptGeneration
{
    using Session = OblaLio.UserInterface.Session;
    using System.Linq;
    using System.Text;
    using OblaLio.Api.Scripting;
    using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
    using OblaLio.Commands;
    using OblaLio.Commands.Script;
    using OblaLio.UserInterface;

    public class IcepakGrilleScriptGenerator : ScriptGenerator<IcepakGrilleCommandInitializer>
    {
        /// <summary>
        /// Set only when SelectOpenings is true; otherwise GeneratePreScript does not assign it.
        /// </summary>
        private string selectionString;

        public override void GeneratePreScript(IcepakGrilleCommandInitializer initializer)
        {
            if (initializer.SelectOpenings)
            {
                this.selectionString =
                    string.Format(
                        "openingsSelection = {0}\n",
                        ScriptingHelper.GenerateSelection(initializer.OpeningSelPoints.Cast<OblaLio.ISelectionPoint>().ToList()));
            }
        }

        public override string GenerateScript(IcepakGrilleCommandInitializer initializer)
        {
            var code = new StringBuilder();
            code.Append(this.selectionString);

            ICommandInfo trackerInfo = initializer.CommandInfo;

            // SelectFace is tested before the custom-area case, so when both hold, only
            // faceSelection from FaceSelPoint is written and no bodySelection.
            if (initializer.SelectFace)
            {
                code.AppendFormat(
                    "faceSelection = {0}\n",
                    ScriptingHelper.GenerateSelection(
                        new System.Collections.ObjectModel.Collection<OblaLio.ISelectionPoint>
                        {
                            initializer.FaceSelPoint
                        }));
            }
            else if (initializer.PolygonalGrilleSelected && initializer.GrilleType ==
                (int)OblaLio.Api.V23.Scripting.Commands.CommandOptions.IcepakGrilleType.CustomArea)
            {
                // The face point and the custom body point each go into their own one-item
                // selection, so faceSelection and bodySelection each name one entity.
                code.AppendFormat(
                    "faceSelection = {0}\n",
                    ScriptingHelper.GenerateSelection(new System.Collections.ObjectModel.Collection<OblaLio.ISelectionPoint>
                    {
                            initializer.FaceSelPoint
                    }));
                code.AppendFormat(
                    "bodySelection = {0}\n",
                    ScriptingHelper.GenerateSelection(new System.Collections.ObjectModel.Collection<OblaLio.ISelectionPoint>
                    {
                        initializer.CustomBodySelPoint
                    }));
            }

            code.AppendFormat("grilleOptions = IcepakGrilleOptions()\n");

            // The test is inverted here: SelectOpenings and PreserveOpenings get a line when
            // false, while SelectFace gets one when true.
            if (!initializer.SelectOpenings || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                code.AppendFormat(
                    "grilleOptions.SelectOpenings = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.SelectOpenings));
            }

            if (initializer.SelectFace || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                code.AppendFormat(
                    "grilleOptions.SelectFace = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.SelectFace));
            }

            // GrilleType is an int compared against the FrameOpening value; any other type, such
            // as CustomArea, writes a line, with the value cast back to IcepakGrilleType before
            // formatting.
            if (initializer.GrilleType !=
                (int)OblaLio.Api.V23.Scripting.Commands.CommandOptions.IcepakGrilleType.FrameOpening ||
                Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                code.AppendFormat(
                    "grilleOptions.GrilleType = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(
                        (IcepakGrilleType)initializer.GrilleType));
            }

            if (!initializer.PreserveOpenings || Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord)
            {
                code.AppendFormat(
                    "grilleOptions.PreserveOpenings = {0}\n",
                    ScriptingHelper.GenerateCodeForParameter(initializer.PreserveOpenings));
            }

            // Openings take precedence: when SelectOpenings and SelectFace are both true, the call
            // uses openingsSelection even though faceSelection was also written above.
            if (initializer.SelectOpenings)
            {
                code.AppendFormat(
                    "result = IcepakGrille.Execute(openingsSelection, grilleOptions{0})\n",
                    trackerInfo == null ? string.Empty : string.Format(", {0}", trackerInfo.Name));
            }
            else if (initializer.SelectFace)
            {
                code.AppendFormat(
                    "result = IcepakGrille.Execute(faceSelection, grilleOptions{0})\n",
                    trackerInfo == null ? string.Empty : string.Format(", {0}", trackerInfo.Name));
            }
            else if (initializer.PolygonalGrilleSelected && initializer.GrilleType ==
                (int)OblaLio.Api.V23.Scripting.Commands.CommandOptions.IcepakGrilleType.CustomArea)
            {
                // Only this form passes bodySelection, which is written above for the same
                // custom-area grille.
                code.AppendFormat(
                    "result = IcepakGrille.Execute(faceSelection, bodySelection, grilleOptions{0})\n",
                    trackerInfo == null ? string.Empty : string.Format(", {0}", trackerInfo.Name));
            }

            return code.ToString();
        }
    }
}
