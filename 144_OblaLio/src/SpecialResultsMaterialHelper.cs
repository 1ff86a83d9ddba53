namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Journal;
    using OblaLio.SpecialResultsFoundation;
    using OblaLio.SpecialResultsFoundation.Commands;
    using OblaLio.SpecialResultsFoundation.Materials;
    using OblaLio.UserInterface;

    /// <summary>
    /// Class providing helper methods for Material and use-defined material assignment commands.
    /// </summary>
    public static class SpecialResultsMaterialHelper
    {
        /// <summary>
        /// The keys equal the property names passed in, so lookups by the constants below hit the
        /// same instance every time.
        /// </summary>
        static SpecialResultsMaterialHelper()
        {
            materialProperties = new Dictionary<string, SrMaterialProperty>
            {
                [Density] = new SrMaterialProperty(Density),
                [Viscosity] = new SrMaterialProperty(Viscosity),
                [YoungsModulus] = new SrMaterialProperty(YoungsModulus),
                [PoissonsRatio] = new SrMaterialProperty(PoissonsRatio),
                [ThermalConductivity] = new SrMaterialProperty(ThermalConductivity),
                [SpecificHeat] = new SrMaterialProperty(SpecificHeat),
                [CoefficientOfThermalExpansion] = new SrMaterialProperty(CoefficientOfThermalExpansion),
                [ElectricConductivity] = new SrMaterialProperty(ElectricConductivity),
                [RelativePermittivity] = new SrMaterialProperty(RelativePermittivity)
            };
        }

        internal const string Density = "Density";
        internal const string Viscosity = "Viscosity";
        internal const string YoungsModulus = "YoungsModulus";
        internal const string PoissonsRatio = "PoissonsRatio";
        internal const string ThermalConductivity = "ThermalConductivity";
        internal const string SpecificHeat = "SpecificHeat";
        internal const string CoefficientOfThermalExpansion = "CoefficientOfThermalExpansion";
        internal const string ElectricConductivity = "ElectricConductivity";
        internal const string RelativePermittivity = "RelativePermittivity";

        private static readonly IDictionary<string, SrMaterialProperty> materialProperties;

        /// <summary>
        /// All Possible Material Properties.
        /// </summary>
        public static IDictionary<string, SrMaterialProperty> MaterialPropertiesStrings
        {
            get
            {
                return materialProperties;
            }
        }

        /// <summary>
        /// Method that returns the default material name to use for the specified solution type.
        /// </summary>
        /// <param name="solutionType">Solution Type</param>
        /// <returns>Default material name</returns>
        public static string DefaultMaterialName(SrSolutionType solutionType)
        {
            return solutionType == SrSolutionType.FluidSolutionType ? DefaultFluidMaterialName : DefaultSolidMaterialName;
        }

        /// <summary>
        /// Method that returns the default fluid material name.
        /// </summary>
        public static string DefaultFluidMaterialName
        {
            get
            {
                List<string> materials = AvailableMaterials(SrSolutionType.FluidSolutionType).Select(m => m.Name).ToList();
                
                // Force default to Air at 20C 
                string air = "Air (20C)";

                if (!materials.Contains(air))
                {
                    air = "Air (Room Temperature)";
                }

                // Just in case the Air name is not in the material library in use
                if (!materials.Contains(air))
                {
                    air = materials.FirstOrDefault();
                }

                return air;
            }
        }

        /// <summary>
        /// Method that returns the default solid material name.
        /// </summary>
        public static string DefaultSolidMaterialName
        {
            get { return "Structural Steel"; }
        }

        /// <summary>
        /// Method that returns a list of available materials to the specified solution.
        /// </summary>
        /// <param name="solution">Solution</param>
        /// <returns>IEnumerable instance over IApolloMaterial objects</returns>
        public static IEnumerable<IApolloMaterial> AvailableMaterials(ISpecialResultsSolution solution)
        {
            return AvailableMaterials(solution.SolutionType);
        }

        /// <summary>
        /// Method that gets the list of available materials to the specified solution type.
        /// </summary>
        /// <param name="solutionType">Solution Type</param>
        /// <returns>IEnumerable instance over IApolloMaterial objects</returns>
        public static IEnumerable<IApolloMaterial> AvailableMaterials(SrSolutionType solutionType)
        {
            return ApolloMaterialHelper.GetMaterialsForPhysicsType(solutionType);
        }

        /// <summary>
        /// Returns true if there is only one material assignment and it is the default material assignment or if all of the solution items in the document have the same material.
        /// </summary>
        /// <returns>True if all solution items in the current document have the same material.</returns>
        public static bool AllBodiesHaveSameMaterial()
        {
            SpecialResultsModule specialResults = MainForm.Instance.SpecialResults;
            if (specialResults == null || specialResults.SolutionManager == null)
            {
                return false;
            }

            ISpecialResultsSolution solution = specialResults.SolutionManager.CurrentSolution;
            if (solution == null) { return false; }

            return AllBodiesHaveSameMaterial(solution);
        }

        /// <summary>
        /// Returns true if there is only one material assignment and it is the default material assignment or if all of the solution items in the document have the same material.
        /// </summary>
        public static bool AllBodiesHaveSameMaterial(ISpecialResultsSolution solution)
        {
            List<IApolloMaterialAssignment> materialAssignments = ApolloSolutionDefinitionContextHelper.GetMaterialAssignments(solution).ToList();

            if (materialAssignments.Count == 1 && IsDefaultMaterial(solution, materialAssignments.First()))
            {
                return true;
            }

            string materialName = string.Empty;

            foreach (IApolloMaterialAssignment materialAssignment in materialAssignments)
            {
                // Assignments with an empty name do not set the reference name. Comparison starts
                // from the first non-empty one, and the comparison is ordinal and case-sensitive.
                if (string.IsNullOrEmpty(materialName))
                {
                    materialName = materialAssignment.MaterialName;
                }
                else if (!materialName.Equals(materialAssignment.MaterialName))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Method that gets the current solution material.
        /// </summary>
        /// <param name="solution">Solution</param>
        /// <returns>Material Assignment</returns>
        public static IApolloMaterialAssignment GetCurrentSolutionMaterial(ISpecialResultsSolution solution)
        {
            IApolloMaterialAssignment currentSolutionMaterialAssignment = null;

            foreach (IApolloMaterialAssignment materialAssignment in ApolloSolutionDefinitionContextHelper.GetMaterialAssignments(solution))
            {
                if (IsDefaultMaterial(solution, materialAssignment))
                {
                    currentSolutionMaterialAssignment = materialAssignment;
                    break;
                }
            }

            return currentSolutionMaterialAssignment;
        }

        /// <summary>
        /// Returns the Material in this solution with the given <paramref name="materialName"/>; 
        /// returns null if no such Material.
        /// </summary>
        public static IApolloMaterial GetMaterialByName(string materialName)
        {
            ISpecialResultsSolution solution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
            if (solution == null) { return null; }

            foreach (IApolloMaterial material in GetSolutionMaterials(solution))
            {
                if (material.Name.Equals(materialName))
                {
                    return material;
                }
            }

            foreach (var material in AvailableMaterials(solution))
            {
                if (material.Name.Equals(materialName))
                {
                    return material;
                }
            }

            return null;
        }

        /// <summary>
        /// Method that gets the solution materials.
        /// </summary>
        /// <param name="solution">Solution</param>
        /// <returns>IEnumerable instance over IApolloMaterial objects</returns>
        public static IEnumerable<IApolloMaterial> GetSolutionMaterials(ISpecialResultsSolution solution)
        {
            IApolloMaterialRepository materialRepository;
            return ApolloMaterialHelper.GetSolutionMaterials(solution, out materialRepository);
        }

        /// <summary>
        /// Gets the recently used materials as well as the list of all available
        /// materials.  
        /// Recently used materials are first in the list.
        /// </summary>
        /// <returns>Item's Related to Solution Materials</returns>
        internal static IList<MaterialDropDownItem> GetMaterialDropDownItems(ISpecialResultsSolution solution, bool solutionMaterialsOnly)
        {
            List<MaterialDropDownItem> items = new List<MaterialDropDownItem>(GetSolutionMaterials(solution).Select(m => new MaterialDropDownItem(m, true, false)));
            if (!solutionMaterialsOnly)
            {
                IEnumerable<MaterialDropDownItem> listMaterials =
                    AvailableMaterials(solution).Select(m => new MaterialDropDownItem(m, false, false));

                items.AddRange(listMaterials);
            }

            return items;
        }

        /// <summary>
        /// Method that determines whether or not all bodies/components/parts of the specified solution have default material.
        /// </summary>
        /// <returns>Boolean value indicating whether or not all bodies/components/parts of the specified solution have default material</returns>
        public static bool SolutionHasOnlyDefaultMaterial(ISpecialResultsSolution solution)
        {
            foreach (IApolloMaterialAssignment materialAssignment in ApolloSolutionDefinitionContextHelper.GetMaterialAssignments(solution))
            {
                if (!IsDefaultMaterial(solution, materialAssignment))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true, if the material is the default for initial material for the physics type of the solution.
        /// </summary>
        public static bool IsDefaultMaterial(ISpecialResultsSolution solution, IApolloMaterialAssignment materialAssignment)
        {
            if (!materialAssignment.IsSystemCreated)
            {
                return false;
            }

            if (solution == null)
            {
                return false;
            }

            if (!solution.IsSolutionWrapperSet)
            {
                return false;
            }

            foreach (IApolloPartLocation partLocation in ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(materialAssignment, solution).OfType<IApolloPartLocation>())
            {
                if (partLocation.PartId == ApolloPartLocation.AllParts)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the Active Solutions Default Material.  Default Material will cover all bodies/parts/components in the scene.
        /// <param name="solution">Solution</param>
        /// <param name="materialName">Material Name</param>
        /// </summary>
        public static void SetDefaultSolutionMaterial(
            ISpecialResultsSolution solution,
            string materialName)
        {
            var materialAssignment = GetDefaultSolutionMaterialAssignment(solution);
            if (materialAssignment != null && materialAssignment.MaterialName != materialName)
            {
                materialAssignment.MaterialName = materialName;

                //update last used material
                MainForm.Instance.SpecialResults.SolutionManager.SetLastUsedMaterial(solution, materialName);
            }
        }

        /// <summary>
        /// Returns the default solution material assignment.  
        /// Default material has IApolloPartLocation.AllParts as solution item
        /// </summary>
        public static IApolloMaterialAssignment GetDefaultSolutionMaterialAssignment(ISpecialResultsSolution solution)
        {
            return ApolloSolutionDefinitionContextHelper.GetMaterialAssignments(solution).ToList().FirstOrDefault(
                m => m.IsSystemCreated &&
                    ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(m, solution).OfType<IApolloPartLocation>().Select(l => l.PartId).Contains(
                            ApolloPartLocation.AllParts));
        }

        /// <summary>
        /// Removes the material assignment associated with the current selection.
        /// </summary>
        public static bool RemoveMaterialAssignment()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) { return false; }

            IPart rootPart = CurrentPartHelper.GetRootPart(window);
            if (rootPart == null) { return false; }

            ISpecialResultsSolutionManager solutionManager = MainForm.Instance.SpecialResults.SolutionManager;
            bool removed = false;
            // Ids are grouped per assignment, and a HashSet drops duplicates, so each assignment
            // is updated once.
            IDictionary<IApolloMaterialAssignment, ICollection<uint>> partsByMaterial = new Dictionary<IApolloMaterialAssignment, ICollection<uint>>();
            foreach (IEvaluation body in GetSelectedBodies())
            {
                uint partId;
                IApolloMaterialAssignment materialAssignmentWrapper;
                // Do not add part ids for the default material.
                if (body != null && SpecialResultsBodyTable.TryGetBodyId(rootPart.Definition, body, out partId)
                    && TryGetBodyMaterialWrapper(solutionManager.CurrentSolution, body, out materialAssignmentWrapper))
                {
                    if (partsByMaterial.ContainsKey(materialAssignmentWrapper))
                    {
                        partsByMaterial[materialAssignmentWrapper].Add(partId);
                    }
                    else partsByMaterial.Add(materialAssignmentWrapper, new HashSet<uint> { partId });
                }
            }

            foreach (KeyValuePair<IApolloMaterialAssignment, ICollection<uint>> kvp in partsByMaterial)
            {
                // Passing null for the ids to add only removes. The freed bodies fall back to the
                // default when it is rebuilt.
                TryUpdateMaterialAssignmentLocation(solutionManager.CurrentSolution, kvp.Key, kvp.Value, null);
                // This is true once any group exists, even if that update itself reported no
                // change.
                removed = true;
            }
            return removed;
        }

        /// <summary>
        /// Gets the app dependent bodies/components/SR Produced Instances selected by the current selected.
        /// When a component is selected, its child bodies and meshes are returned.
        /// </summary>
        public static ICollection<IEvaluation> GetSelectedBodies()
        {
            ICollection<IEvaluation> selectedBodies = new HashSet<IEvaluation>();
            foreach (IEvaluation selection in BodyManagerHelper.GetSelectionForAddRemoveBodies())
            {
                // Need to add all the child bodies of any selected component instance,
                // since IApolloPartLocation requires a part.
                IComponent componentInstance = selection as IComponent;
                if (componentInstance != null)
                {

                    // Only live meshes and nominal bodies under the component's source occurrence
                    // are added; other child kinds are ignored.
                    foreach (var body in
                            componentInstance.SourceOccurrence.WalkChildren<IEvaluation>()
                            .Where(e => (e is IMesh || e is INominalBody) && NominalHelper.IsAlive(e)))
                    {
                        selectedBodies.Add(body);
                    }

                }
                else
                {
                    selectedBodies.Add(selection);
                }
            }
            return selectedBodies;
        }

        /// <summary>
        /// Executes the SetBodyToNewMaterial command.
        /// </summary>
        /// <param name="journalMaterialName">This method can add a body to a predefined material when journaling, since no command in this case would open the material's hyperlink form.</param>
        /// <returns>True if a new body assignment was made; false otherwise.</returns>
        public static bool ExecuteSetBodyToNewMaterial(string journalMaterialName = null)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) { return false; }

            IInteractionContext context = window.GetActiveContext<IInteractionContext>();
            if (context == null) { return false; }

            BoundaryConditionsPanel panel = MainForm.Instance.BoundaryConditionsFloatingPanel.Panel;
            ISpecialResultsSolutionManager solutionManager = MainForm.Instance.SpecialResults.SolutionManager;
            ISpecialResultsSolution currentSolution = null;

            // A body node selected in the boundary-conditions tree selects its own solution in
            // place of the manager's current one.
            if (panel.Tree.SelectedNode is SolutionBodyNode node)
            {
                currentSolution = node.ParentSolution;
            }
            else
            {
                currentSolution = solutionManager.CurrentSolution;
            }

            if (currentSolution == null) { return false; }

            string materialName = string.Empty;

            if (Session.Current.IsJournalRunning)
            {
                materialName = journalMaterialName;
            }
            else
            {
                IList<MaterialDropDownItem> items = GetMaterialDropDownItems(currentSolution, false);

                string currentMaterial = MainForm.Instance.SpecialResults.SolutionManager.GetLastUsedMaterial(currentSolution.SolutionType);
                IApolloMaterial material = GetMaterialByName(currentMaterial);
                MaterialDropDownItem currentMaterialItem = new MaterialDropDownItem(material, true, false);

                ObjectHyperlinkForm selectForm = new ObjectHyperlinkForm(currentMaterialItem, Cursor.Position, items);
                // Cancelling the dialog returns false before anything is journaled or changed.
                if (selectForm.ShowDialog(MainForm.Instance) != PowerSelectionFormResult.OK) { return false; }

                materialName = ((MaterialDropDownItem)selectForm.SelectedItem).Material.Name;

                JournalManager.Instance.WriteJournalStepLine("Set new material",
                    JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=SpecialResultsSetNewMaterialCommand",
                    new object[] { materialName });
            }

            // A null or empty name, for example a journal call without an argument, stops here.
            if (string.IsNullOrEmpty(materialName)) { return false; }

            ICollection<IEvaluation> bodies = GetSelectedBodies();

            if (SetBodyToNewMaterial(currentSolution, bodies, materialName, out var materialAssignmentWrapper))
            {
                // The tree is refreshed only when an assignment was actually created.
                panel.UpdateTree();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the selected body or bodies to a user-defined material. 
        /// Also removes the selected body or bodies from its old material assignment.
        /// </summary>
        /// <param name="solution">Solution to add the body to.</param>
        /// <param name="bodies">Selected bodies</param>
        /// <param name="materialName">Material to set body to.</param>
        /// <param name="newMaterialAssignmentWrapper">returns the new material</param>
        /// <returns>True if a new body assignment was made; false otherwise.</returns>
        public static bool SetBodyToNewMaterial(
            ISpecialResultsSolution solution, 
            ICollection<IEvaluation> bodies, 
            string materialName,
            out IApolloMaterialAssignment newMaterialAssignmentWrapper)
        {
            // The out value is null on every false return.
            newMaterialAssignmentWrapper = null;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) { return false; }

            IPart rootPart = CurrentPartHelper.GetRootPart(window);
            if (rootPart == null) { return false; }

            HashSet<IApolloPartLocation> partLocations = new HashSet<IApolloPartLocation>();
            foreach (IEvaluation body in bodies)
            {
                uint partId;
                // Bodies without an id in the body table are dropped. If none has an id, nothing
                // is created and the method returns false.
                if (SpecialResultsBodyTable.TryGetBodyId(rootPart.Definition, body, out partId))
                {
                    partLocations.Add(new ApolloPartLocation(partId));
                }
            }

            if (partLocations.Any())
            {
                IApolloMaterialAssignment materialAssignment = null;
                
                // The order matters: the new assignment must exist before it can be excluded from
                // removal, and the default is rebuilt last so it sees the final explicit ids.
                ModifyCommandTask task = () =>
                {
                    NewMaterialAssignmentCommand.Execute(partLocations, solution, materialName, out materialAssignment);

                    // Remove each solution body from any existing assignments.
                    RemoveExistingMaterialAssignmentLocation(solution, materialAssignment, partLocations.Select(l => l.PartId).ToList());

                    // Update the default material assignment to remove the new bodies that were assigned
                    UpdateDefaultMaterialAssignmentLocation(solution);
                };

                // The task runs synchronously here, so materialAssignment has been set by the time
                // it is checked below.
                SpecialResultsModifyCommand.Execute(task, Properties.Resources.SrMaterialHelperSetNewMaterial, false, null, null);

                if (materialAssignment != null)
                {
                    newMaterialAssignmentWrapper = materialAssignment;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the material assignment in this solution with the given name; returns false if there is no such material.
        /// </summary>
        public static bool TryGetMaterialAssignmentByName(
            ISpecialResultsSolution solution, 
            string materialName,
            out IApolloMaterialAssignment materialAssignment)
        {
            materialAssignment = null;
            foreach (IApolloMaterialAssignment materialRegionWrapper in ApolloSolutionDefinitionContextHelper.GetMaterialAssignments(solution))
            {
                if (materialRegionWrapper.MaterialName.Equals(materialName))
                {
                    materialAssignment = materialRegionWrapper;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the material assignment associated with the body.
        /// </summary>
        /// <param name="body">The body to look up</param>
        /// <param name="materialAssignmentWrapper">The material assignment the body is assigned to, if found; null otherwise.</param>
        /// <returns>True if the body was found; false otherwise.</returns>
        public static bool TryGetBodyMaterialWrapper(ISpecialResultsSolution solution, IEvaluation body, out IApolloMaterialAssignment materialAssignmentWrapper)
        {
            materialAssignmentWrapper = null;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) { return false; }

            IPart rootPart = CurrentPartHelper.GetRootPart(window);
            if (rootPart == null) { return false; }

            foreach (IApolloMaterialAssignment materialRegionWrapper in ApolloSolutionDefinitionContextHelper.GetMaterialAssignments(solution))
            {

                var partLocations = ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(materialRegionWrapper, solution).OfType<IApolloPartLocation>().ToList();

                if (partLocations.Any())
                {
                    // Skip the all parts location, because we're using body ids
                    if (!partLocations.Any(l => l.PartId == ApolloPartLocation.AllParts))
                    {
                        uint partId;
                        if (SpecialResultsBodyTable.TryGetBodyId(rootPart.Definition, body, out partId))
                        {
                            // The first assignment listing the body's id wins. The removal helpers
                            // keep ids unique across explicit assignments.
                            if (partLocations.Select(l => l.PartId).Contains(partId))
                            {
                                materialAssignmentWrapper = materialRegionWrapper;
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gets the bodies that are assigned to the material wrapper.
        /// </summary>
        public static IEnumerable<IEvaluation> GetMaterialAssignmentBodies(ISpecialResultsSolution solution, IApolloMaterialAssignment materialWrapper)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) { yield break; }

            IPart rootPart = CurrentPartHelper.GetRootPart(window);
            if (rootPart == null) { yield break; }

            foreach (IApolloPartLocation location in ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(materialWrapper, solution).OfType<IApolloPartLocation>())
            {
                if (location.PartId != ApolloPartLocation.AllParts)
                {
                    IEvaluation body;
                    if (SpecialResultsBodyTable.TryGetBodyFromId(rootPart.Definition, location.PartId, out body))
                    {
                        yield return body;
                    }
                }
            }      
        }

        /// <summary>
        /// Remove/Add the specified part ids to the material assignment location.
        /// </summary>
        /// <param name="solution">Solution</param>
        /// <param name="materialAssignmentWrapper">Material assignment being modified</param>
        /// <param name="partIdsToRemove">Part ids to remove from the assignment</param>
        /// <param name="partIdsToAdd">Part ids to add to the assignment</param>
        /// <returns>True if the assignment locations changed; false otherwise.</returns>
        public static bool TryUpdateMaterialAssignmentLocation(
            ISpecialResultsSolution solution, 
            IApolloMaterialAssignment materialAssignmentWrapper, 
            ICollection<uint> partIdsToRemove,
            ICollection<uint> partIdsToAdd)
        {
            // Removes and adds part ids on one assignment, then rebuilds the default assignment.
            // The AllParts location is never carried into the updated set, so calling this on the
            // default assignment rewrites it with explicit ids only.
            var oldLocations = ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(materialAssignmentWrapper, solution).OfType<IApolloPartLocation>();
            var updatedLocations = new HashSet<IApolloPartLocation>();
            bool changedLocations = false;

            // Add/Remove parts from Material Assignment
            foreach (IApolloPartLocation location in oldLocations)
            {
                if (location.PartId != ApolloPartLocation.AllParts)
                {
                    // A null collection of ids to remove means nothing is removed. Only an actual
                    // removal marks the set as changed.
                    if (partIdsToRemove != null && partIdsToRemove.Contains(location.PartId))
                    {
                        changedLocations = true;
                    }
                    else
                    {
                        updatedLocations.Add(location);
                    }
                }
            }

            var updatedLocationsPartIds = updatedLocations.Select(l => l.PartId).ToList();

            if (partIdsToAdd != null && partIdsToAdd.Count > 0)
            {
                foreach (uint id in partIdsToAdd)
                {
                    // do not add Id if it is already in string
                    if (!updatedLocationsPartIds.Contains(id))
                    {
                        updatedLocations.Add(new ApolloPartLocation(id));
                        changedLocations = true;
                    }
                }
            }

            if (changedLocations)
            {
                ModifyCommandTask task = () =>
                {

                    // Remove each solution body from any existing assignments.
                    RemoveExistingMaterialAssignmentLocation(solution, materialAssignmentWrapper, updatedLocations.Select(l => l.PartId).ToList());

                    // An empty result deletes the assignment rather than leaving it with no
                    // locations. Example: an assignment holds only body 7, and 7 is removed, so
                    // the assignment is removed.
                    if (updatedLocations.Count > 0)
                    {
                        ApolloSolutionDefinitionContextHelper.SetLocation(materialAssignmentWrapper, solution, updatedLocations);
                        MaterialLocationChangeUndoAction.AddUndoAction(materialAssignmentWrapper, solution, oldLocations.ToList(), updatedLocations.ToList(), UndoActionType.Original);
                    }
                    else
                    {
                        ApolloSolutionDefinitionContextHelper.RemoveSolutionItemFromSolution(materialAssignmentWrapper, solution);
                        SolutionItemDeleteUndoAction.AddUndoAction(materialAssignmentWrapper, solution);
                    }

                    // Update the default material assignment to remove the body that was moved from the default assignment
                    UpdateDefaultMaterialAssignmentLocation(solution);
                };

                // All the steps run as one modify command, so a single undo reverts the move, any
                // deletions and the default update together.
                SpecialResultsModifyCommand.Execute(task, Properties.Resources.SrMaterialHelperChangeMaterialAssignment);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the bodies in the current scene with the default material assignment
        /// </summary>
        public static IEnumerable<IEvaluation> GetBodiesWithDefaultMaterialAssignment(ISpecialResultsSolution solution)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) { yield break; }

            IPart rootPart = CurrentPartHelper.GetRootPart(window);
            if (rootPart == null) { yield break; }

            IPartDef partDef = rootPart.Definition;

            foreach (IApolloPartLocation location in GetDefaultMaterialLocations(solution))
            {
                IEvaluation bodyReference;
                if (SpecialResultsBodyTable.TryGetBodyFromId(partDef, location.PartId, out bodyReference))
                {
                    yield return bodyReference;
                }
            }
        }

        /// <summary>
        /// Returns the bodies in the scene that do not have a user defined material assignment.
        /// </summary>
        public static IEnumerable<IEvaluation> GetBodiesWithNoMaterialAssignment(ISpecialResultsSolution solution)
        {
            HashSet<uint> materialPartIds = new HashSet<uint>();

            //get material ids used
            foreach (IApolloMaterialAssignment m in ApolloSolutionDefinitionContextHelper.GetMaterialAssignments(solution).ToList())
            {
                foreach (var location in ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(m, solution).OfType<IApolloPartLocation>())
                {
                    if (location.PartId != ApolloPartLocation.AllParts)
                    {
                        materialPartIds.Add(location.PartId);
                    }
                }
            }

            if (materialPartIds.Any())
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null) { yield break; }

                IPart rootPart = CurrentPartHelper.GetRootPart(window);
                if (rootPart == null) { yield break; }

                ISpecialResultsBodyTable table = SpecialResultsBodyTable.DemandTable(window.Document);
                if (table == null) { yield break; }

                // Get all bodies so that we can compare if they are in the scene
                ICollection<IEvaluation> allBodies = CollectionHelper.Create<IEvaluation>(rootPart.WalkChildren<INominalBody>());

                // get meshes
                foreach (var mesh in CollectionHelper.Create<IEvaluation>(rootPart.WalkChildren<IMesh>()))
                {
                    allBodies.Add(mesh);
                }

                // if this is in the scene then it doesn't have a material assignment,
                // add to list
                foreach (var kvp in table.BodyTable)
                {
                    if (!materialPartIds.Contains(kvp.Value) && allBodies.Contains(kvp.Key))
                    {
                        yield return kvp.Key;
                    }
                }
            }
        }

        /// <summary>
        /// Strips the reassigned part ids from every other assignment so each body ends up in at
        /// most one explicit assignment. It runs inside a modify-command task, and each change adds
        /// its own undo action.
        /// </summary>
        private static void RemoveExistingMaterialAssignmentLocation(ISpecialResultsSolution solution, IApolloMaterialAssignment materialAssignmentWrapperBeingModifed, ICollection<uint> reassignedLocationPartIds)
        {
            foreach (IApolloMaterialAssignment existingMaterialAssignment in ApolloSolutionDefinitionContextHelper.GetMaterialAssignments(solution))
            {
                // Do not deal the one we just added
                if (!existingMaterialAssignment.Equals(materialAssignmentWrapperBeingModifed))
                {
                    var oldLocations = ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(existingMaterialAssignment, solution).OfType<IApolloPartLocation>().ToList();

                    // Remove any parts locations with the same part id as the parts location set; if there is a location that is not the part being assigned,
                    // add to list
                    HashSet<uint> remainingPartIds = new HashSet<uint>();
                    bool allPartsLocation = false;
                    foreach (IApolloPartLocation location in oldLocations)
                    {
                        // An assignment holding the AllParts location is left untouched here. Its
                        // locations are rebuilt afterwards by
                        // UpdateDefaultMaterialAssignmentLocation.
                        if (location.PartId.Equals(ApolloPartLocation.AllParts))
                        {
                            //never change the default assignment
                            allPartsLocation = true;
                            break;
                        }

                        if (!reassignedLocationPartIds.Contains(location.PartId))
                        {
                            remainingPartIds.Add(location.PartId);
                        }
                    }

                    if (!allPartsLocation)
                    {
                        // Example: an assignment lists 4 and 5, and 5 is reassigned, so it keeps
                        // only 4. If both are reassigned, no ids remain and the whole assignment
                        // is deleted, with a matching undo entry.
                        if (remainingPartIds.Count > 0)
                        {
                            var updatedLocations = remainingPartIds.Select(i => new ApolloPartLocation(i));
                            ApolloSolutionDefinitionContextHelper.SetLocation(existingMaterialAssignment, solution, updatedLocations);
                            MaterialLocationChangeUndoAction.AddUndoAction(existingMaterialAssignment, solution, oldLocations.ToList(), updatedLocations.Cast<IApolloPartLocation>().ToList());
                        }
                        else
                        {
                            ApolloSolutionDefinitionContextHelper.RemoveSolutionItemFromSolution(existingMaterialAssignment, solution);
                            SolutionItemDeleteUndoAction.AddUndoAction(existingMaterialAssignment, solution);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes the default assignment's locations after bodies have moved, and records the
        /// old and new sets for undo. It does nothing when there is no solution or no default
        /// assignment.
        /// </summary>
        private static void UpdateDefaultMaterialAssignmentLocation(ISpecialResultsSolution solution)
        {
            if (solution == null) { return; }

            IApolloMaterialAssignment material = GetDefaultSolutionMaterialAssignment(solution);
            
            if (material != null)
            {
                var oldlocations = ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(material, solution).OfType<IApolloPartLocation>();
                var updatedLocations = GetDefaultMaterialLocations(solution);

                ApolloSolutionDefinitionContextHelper.SetLocation(material, solution, updatedLocations);
                MaterialLocationChangeUndoAction.AddUndoAction(material, solution, oldlocations.ToList(), updatedLocations.ToList());
            }
        }

        /// <summary>
        /// Builds the location set for the default assignment. If no assignment lists explicit part
        /// ids, the result is the single AllParts location. Otherwise it is one location per body
        /// in the body table that is still in the scene and not listed by any assignment. If every
        /// such body is already listed, or the window, root part or body table is missing, it falls
        /// back to AllParts alone.
        /// </summary>
        private static IEnumerable<IApolloPartLocation> GetDefaultMaterialLocations(ISpecialResultsSolution solution)
        {
            // This is the fallback result. Any explicit remaining body replaces it entirely rather
            // than being added alongside it.
            HashSet<IApolloPartLocation> locations = new HashSet<IApolloPartLocation>() {ApolloPartLocation.AllPartsLocation};

            HashSet<uint> partIds = new HashSet<uint>();
            HashSet<IApolloPartLocation> remainingLocations = new HashSet<IApolloPartLocation>();

            //get material ids used
            foreach (IApolloMaterialAssignment m in ApolloSolutionDefinitionContextHelper.GetMaterialAssignments(solution).ToList())
            {
                foreach (var location in ApolloSolutionDefinitionContextHelper.GetSolutionItemLocations(m, solution).OfType<IApolloPartLocation>())
                {
                    if (location.PartId != ApolloPartLocation.AllParts)
                    {
                        partIds.Add(location.PartId);
                    }
                }
            }

            if (partIds.Any())
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null) { return locations; }

                IPart rootPart = CurrentPartHelper.GetRootPart(window);
                if (rootPart == null) { return locations; }

                ISpecialResultsBodyTable table = SpecialResultsBodyTable.DemandTable(window.Document);
                if (table == null) { return locations; }

                // Get all bodies so that we can compare if they are in the scene
                ICollection<IEvaluation> allBodies = CollectionHelper.Create<IEvaluation>(rootPart.WalkChildren<INominalBody>());

                // get meshes
                foreach (var mesh in CollectionHelper.Create<IEvaluation>(rootPart.WalkChildren<IMesh>()))
                {
                    allBodies.Add(mesh);
                }

                // if this is in the scene then it doesn't have a material assignment,
                // add to list
                foreach (var kvp in table.BodyTable)
                {
                    // Example: the table holds bodies 1, 2 and 3, and some assignment lists 2.
                    // Bodies 1 and 3 are still in the scene, so the default receives locations 1
                    // and 3.
                    if (!partIds.Contains(kvp.Value) && allBodies.Contains(kvp.Key))
                    {
                        remainingLocations.Add(new ApolloPartLocation(kvp.Value));
                    }
                }

                if (remainingLocations.Any())
                {
                    return remainingLocations;
                }
            }

            return locations;
        }
    }
}
