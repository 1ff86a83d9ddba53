/*
 * Shows a debug report for the active interaction window's picked object: the ids that the
 * special-results body and face tables give the picked body or face, its boundary conditions, and,
 * on request, the current solution's bodies, the cached bodies and the assembly-manager parts. One
 * form instance is shared through Instance and shown with ShowForm. The selection and preselection
 * handlers both lead into UpdateTextBox, which rebuilds the whole report in the shared
 * StringBuilder and writes it to the read-only text box in one assignment. Switching windows
 * clears the text, so a report about another window does not stay on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using OblaLio.ElroNia;
using OblaLio.Collections;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;

using ApolloAdapter;

namespace OblaLio
{
    public partial class DebugSpecialResultsInfoForm : Form
    {
        /// <summary>
        /// Backing field for Instance; it is replaced whenever the previous form has been closed
        /// and disposed.
        /// </summary>
        private static DebugSpecialResultsInfoForm instance;

        /// <summary>
        /// Passed to the boundary-condition dump and appended after the solution section to split
        /// blocks of output.
        /// </summary>
        private const string separator = "------------------";
        /// <summary>
        /// Shared buffer for the report. It is cleared together with the text box before each
        /// rebuild and on a window switch, so output never piles up across picks.
        /// </summary>
        private StringBuilder sb;
        WatchPreselection watchPreselection;
        WatchSelection watchSelection;

        /// <summary>
        /// Creates the form on first use and again after disposal, because a disposed Form cannot
        /// be shown again; callers therefore always get a form they can show.
        /// </summary>
        public static DebugSpecialResultsInfoForm Instance
        {
            get
            {
                if (null == instance || instance.IsDisposed)
                    instance = new DebugSpecialResultsInfoForm();

                return instance;
            }
        }

        /// <summary>
        /// A form that is already visible is left as it is, so repeated requests do nothing.
        /// </summary>
        public static void ShowForm()
        {
            if (Instance.Visible)
                return;

            Instance.Show();
        }

        /// <summary>
        /// Only a real window switch matters, and a hidden form has nothing to clear. The next
        /// selection or preselection change fills the text again.
        /// </summary>
        private void ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            if (!e.WindowChanged || !this.Visible)
                return;

            infoTextBox.Clear();
            sb.Clear();
        }

        /// <summary>
        /// The loop body runs at most once, since every path returns or reaches break. Preselection
        /// is reported only when the active window has nothing selected, so hovering does not
        /// overwrite the report for an existing selection.
        /// </summary>
        private void HandlePreselectionChange(object sender, EventArgs args)
        {
            while (this.Visible)
            {
            var window = InteractionWindow.ActiveWindow;
            if (window == null)
                    return;

                if (window.RootContext.Selection.Any())
                    return;

                IEvaluation preselection = window.RootContext.Preselection;
                if (null == preselection)
                    return;

                UpdateTextBox(preselection);
                break;
            }
        }

        /// <summary>
        /// When several objects are selected, only the last one in the selection is reported.
        /// </summary>
        private void HandleSelectionChange(object sender, SelectionEventArgs args)
        {
            if (!this.Visible)
                return;

            var window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            IEvaluation selection = window.RootContext.Selection.LastOrDefault();
            if (null == selection)
                return;

            UpdateTextBox(selection);
        }

        /// <summary>
        /// Rebuilds the report for one evaluation. The loop runs once, and every exit is a return
        /// or the final break. Sections are appended in a fixed order: the picked body or face,
        /// then its boundary conditions, then the optional solution data.
        /// </summary>
        private void UpdateTextBox(IEvaluation eval)
            {
            while (true)
            {
                var window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return;

                infoTextBox.Clear();
                sb.Clear();

            // The body table is looked up once and reused both for the picked item and for the
            // body lists below; when it is absent, the ids are left out.
            var rootPart = window.GetRootPart();
            var srBodyTable = rootPart.GetChildren<ISpecialResultsBodyTable>().FirstOrDefault();
            var solution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;

            ICollection<INominalBoundaryCondition> nominalBCs = null;

                // The body header appears only when the body has an entry in the body table.
                // Boundary conditions are gathered whether or not it does, but only while special
                // results are active.
                if (eval is INominalBody)
            {
                    INominalBody b = eval as INominalBody;
                    uint bodyId;
                    if (rootPart != null && srBodyTable != null && srBodyTable.BodyTable.TryGetValue(b, out bodyId))
                    {
                        bool isOccurence = b is INominalBodyOcc;
                        sb.AppendLine(string.Format(isOccurence ? "INominalBodyOcc: {0}" : "INominalBody: {0}", b.ToString()));
                        sb.AppendLine();
                        sb.AppendLine(string.Format("Body ID: {0}", bodyId));
                        sb.AppendLine();
                    }
                    if (GraphicsSceneContext.SpecialResultsActive)
                        nominalBCs = NominalBoundaryConditionHelper.SpecialResultsGetAllBCInfo(b, solution, rootPart).ToList();
            }

            // The face header lists the parent body and its id, then the face. The face table is
            // nested: the outer key is the master body and the inner key is the master face, so an
            // occurrence face is resolved through its master, e.g.
            // FaceTable[masterBody][masterFace].
            if (eval is INominalFace)
            {
                        INominalFace f = eval as INominalFace;
                        uint bodyId;
                        if (rootPart != null && srBodyTable != null && srBodyTable.BodyTable.TryGetValue(f.Parent, out bodyId))
                        {
                            bool isOccurence = f is INominalFaceOcc;
                            var fMaster = Occurrence.GetMaster(f);
                            sb.AppendLine(string.Format(isOccurence ? "INominalBodyOcc: {0}" : "INominalBody: {0}", f.Parent.ToString()));
                            sb.AppendLine(string.Format("Body ID: {0}", bodyId));
                            sb.AppendLine();
                            sb.AppendLine(string.Format(isOccurence ? "INominalFaceOcc: {0}" : "INominalFace: {0}", f.ToString()));
                            var sresFaceTable = rootPart.GetChildren<ISpecialResultsFaceTable>().FirstOrDefault();
                            IDictionary<IEvaluation, uint> facesMap;
                            uint faceId;
                            if (sresFaceTable != null && sresFaceTable.FaceTable.TryGetValue(fMaster.Parent, out facesMap) && facesMap.TryGetValue(fMaster, out faceId))
                            {
                                sb.AppendLine(string.Format("FaceId ID: {0}", faceId));
                            }
                            sb.AppendLine();
                        }
                    if (GraphicsSceneContext.SpecialResultsActive)
                        nominalBCs = NominalBoundaryConditionHelper.SpecialResultsGetAllBCInfo(f, solution, rootPart).ToList();
                }

            // When neither the body nor the face branch built a collection, an empty set is used,
            // so a picked boundary condition can still be added and reported.
            if (null == nominalBCs)
                nominalBCs = new Set<INominalBoundaryCondition>();

            INominalBoundaryCondition selBC = eval as INominalBoundaryCondition;
            if (null != selBC)
                nominalBCs.Add(selBC);

                // The count header is printed only when there is at least one boundary condition,
                // but the debug dump below is called even for an empty collection.
                if (nominalBCs.Any())
                sb.AppendLine(string.Format("Boundary Conditions: {0}", nominalBCs.Count));

                ApolloDebugInfo.GetDebugBcDebugInfo(nominalBCs, separator, sb);

            // Optional section listing the solution, cached and assembly-manager bodies. If there
            // is no current solution, the report ends after the boundary conditions.
            if (showSolutionBodyInfoCheckBox.Checked)
            {
                var solutionInterface = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
                if (null == solutionInterface)
                {
                    infoTextBox.Text = sb.ToString();
                    return;
                }

                        if (solutionInterface.Bodies.Any())
                            sb.AppendLine(string.Format("Solution Bodies: {0}", solutionInterface.Bodies.Count));

                // Only bodies that have an entry in the body table are listed, so the count in the
                // header can exceed the number of listed lines.
                foreach (IEvaluation b in solutionInterface.Bodies)
                {
                    uint bodyId;
                    if (srBodyTable != null)
                    {
                                if (srBodyTable.BodyTable.TryGetValue(b, out bodyId))
                           {
                                    sb.AppendLine(string.Format("Id: {0} - {1}", bodyId, b.ToString()));
                            }
                    }
                }

                sb.AppendLine();

                        // Cached bodies are filtered through the body table in the same way.
                        var bodies = SrBodyManagerHelper.ActiveSolutionBodies;
                        if (bodies.Any())
                            sb.AppendLine(string.Format("Cached Bodies: {0}", bodies.Count));

                        foreach (IEvaluation b in bodies)
                        {
                            uint id;
                            if (srBodyTable != null)
                            {
                                if (srBodyTable.BodyTable.TryGetValue(b, out id))
                                {
                                    sb.AppendLine(string.Format("Id: {0} - {1}", id, b.ToString()));
                                }
                            }
                        }
                        sb.AppendLine();

                        // Every part of every assembly is listed with its flags, whether or not it
                        // has a body id.
                        var assemblies = ApolloInputManager.Instance.AssemblyManager().Assemblies;
                        sb.AppendLine(string.Format("AssemblyManager Bodies: {0} assemblies, {1} parts", assemblies.Count(), assemblies.Sum(a => a.Parts.Count())));

                        foreach (var assembly in assemblies)
                        {
                            foreach (var part in assembly.Parts)
                            {
                                sb.AppendLine(string.Format("Id = {0}, Enabled = {1}, Inverted = {2}, IsVisible = {3}",
                                                            part.Id, part.Enabled, part.Inverted, part.IsVisible));
                            }
                        }

                        sb.AppendLine();
                        sb.AppendLine(separator);
            }

            // The text is assigned once, at the end, so the box shows only the finished report.
            infoTextBox.Text = sb.ToString();

            break;
            }
        }
    }
}
