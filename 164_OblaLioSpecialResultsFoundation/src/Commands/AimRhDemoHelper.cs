/*
 * Creates a named selection from given references in the active window's stored selection table,
 * only when the application is embedded and the AimEmbeddedMultiWindow option is on; in every
 * other case the call returns without effect.
 */
using System.Collections.Generic;
using System.Linq;
using ApolloSolutionDefinitionManaged;
using OblaLio.Collections;
using OblaLio.SpecialResultsFoundation.Properties;
using OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public static class AimRhDemoHelper
    {
        public static void CreateGroupForReferences(ICollection<IEvaluation> references = null,
            bool isDefaultBc = false, SolutionItemWrapper solutionItem = null)
        {
            if (ApplicationHelper.Instance.IsEmbedded && IncubatorOptions.AimEmbeddedMultiWindow)
            {
                IStoredSelectionTable storedSelectionTable = StoredSelectionHelper.DemandStoredSelectionTable(((IHostWindow)InteractionWindow.ActiveWindow).Object);

                // With no references given for a default convection item, every face of each
                // unsuppressed body in the root part becomes a reference.
                if (solutionItem != null && references == null && solutionItem.ItemType == SolutionItemType.Convection && isDefaultBc)
                {
                    var visibleBodies = from bodies in CurrentPartHelper.GetRootPart((IHostWindow)InteractionWindow.ActiveWindow).WalkAllBodies
                                        where !(bodies.IsSuppressed())
                                        select bodies;
                    references = new List<IEvaluation>(visibleBodies.SelectMany(n => n.Faces));
                }

                // A null or empty reference set creates nothing.
                if (references == null || !references.Any())
                    return;

                // The default named-selection name is made unique against the table's existing
                // named selections.
                string newName = CaptionHelper.GetUniqueName(storedSelectionTable.GetChildren<INamedSelection>(), ObjectNameFactory.Instance.GetName(ObjectNameType.NamedSelection), false);

                NamedSelection.Create(storedSelectionTable, references, newName);
            }
        }
    }
}
