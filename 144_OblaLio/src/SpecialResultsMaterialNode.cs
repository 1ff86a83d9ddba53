/*
 * A tree node for one material assignment of a special-results solution, or for the bodies left on
 * the default material, whose material is changed through a hyperlink. TryGetInputValue shows a
 * material drop-down and returns the chosen name, and TrySetValue applies it, first creating an
 * assignment for the child bodies when the node has none, then recording it as the solution's last
 * used material.
 */
using System.Collections.Generic;
using System.Linq;
using DevComponents.AdvTree;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.SpecialResultsFoundation.Materials;
using OblaLio.UserInterface;
using SpecialResultsModifyCommand = OblaLio.Commands.SpecialResultsModifyCommand;

namespace OblaLio
{
    using OblaLio;

    internal class SpecialResultsMaterialNode : Node, IHyperlinkNode
    {
        private const string linkLabelFormatString = "<a href=\"{0}\">{1}</a>";
        private const string minimalLinkLabelFormatString = "<a href=\"{0}\" color=\"#FF7519\">{1}</a>";
        private const string linkLabelUrl = "materialValue";
        private readonly string linkLabel;
        private readonly bool isDefaultMaterial;
        private readonly ISpecialResultsSolution parentSolution;
        private IApolloMaterialAssignment materialWrapper;

        public ISpecialResultsSolution ParentSolution
        {
            get { return this.parentSolution; }
        }

        public IApolloMaterialAssignment MaterialWrapper
        {
            get { return this.materialWrapper; }
        }

        public bool IsDefaultMaterial
        {
            get { return this.isDefaultMaterial; }
        }

        /// <summary>
        /// Default-material nodes list the solution's bodies with the default assignment; others
        /// list the bodies of their own assignment.
        /// </summary>
        public IEnumerable<IEvaluation> Bodies
        {
            get
            {
                return this.isDefaultMaterial ? 
                    SpecialResultsMaterialHelper.GetBodiesWithDefaultMaterialAssignment(this.parentSolution) : 
                    SpecialResultsMaterialHelper.GetMaterialAssignmentBodies(this.parentSolution, this.materialWrapper);
            }
        }

        #region IHyperlinkNode Members

        bool IHyperlinkNode.TrySetValue(string hyperlinkName, string value)
        {
            // An empty choice counts as success and changes nothing.
            if (string.IsNullOrEmpty(value))
            {
                return true;
            }

            // With no assignment yet, the node's SolutionBodyNode children supply the bodies,
            // duplicates collapsed by the set; with none of them, or if creating the new material
            // fails, false is returned and nothing is recorded.
            if (this.materialWrapper == null)
            {
                HashSet<IEvaluation> evals = new HashSet<IEvaluation>();
                foreach (object childNode in this.Nodes)
                {
                    SolutionBodyNode bodyNode = childNode as SolutionBodyNode;
                    if (bodyNode != null)
                    {
                        evals.Add(bodyNode.Subject);
                    }
                }

                if (!evals.Any())
                {
                    return false;
                }

                // On success the new assignment is kept in materialWrapper, so later calls skip
                // this branch.
                if (!SpecialResultsMaterialHelper.SetBodyToNewMaterial(this.parentSolution, evals, value, out this.materialWrapper))
                {
                    return false;
                }
            }

            // Runs for new and existing assignments alike, so a freshly created one also gets the
            // value set through SetMaterialCommand.
            SpecialResultsModifyCommand.Execute(
                () => SetMaterialCommand.Execute(this.materialWrapper, value),
                Resources.SrMaterialHelperChangeMaterial);

            MainForm.Instance.SpecialResults.SolutionManager.SetLastUsedMaterial(
                this.parentSolution, value);

            return true;
        }

        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            // The preselected option is the current assignment's material, or, when there is none,
            // the last material used for this solution type.
            string lastUsedMaterialName = 
                MainForm.Instance.SpecialResults.SolutionManager.GetLastUsedMaterial(this.parentSolution.SolutionType);
            //for (current prop) render a set of possible options
            MaterialDropDownItem selectedOption =
                new MaterialDropDownItem(
                   (this.materialWrapper == null)
                    ? SpecialResultsMaterialHelper.GetMaterialByName(lastUsedMaterialName)
                    : SpecialResultsMaterialHelper.GetMaterialByName(this.materialWrapper.MaterialName),
                   true,
                   false);

            IList<MaterialDropDownItem> possibleValues =
                SpecialResultsMaterialHelper.GetMaterialDropDownItems(this.parentSolution, false);

            // Value stays empty on a cancelled or failed prompt, which returns false.
            value = string.Empty;
            object result;
            if (!HyperlinkNodeHelper.TryGetObjectInputValue(InteractionWindow.ActiveWindow, this.TreeControl, this, selectedOption, possibleValues, out result))
            {
                return false;
            }

            value = ((MaterialDropDownItem)result).Material.Name;
            return true;
        }

        #endregion
    }
}
