/*
 * Turns a part's nested sub-assemblies into direct components of that part. Apply first pauses any
 * active configuration of a configurable root. It internalizes sub-assemblies whose master lives
 * in another context, then gives the root one new component for each distinct immediate part
 * component found in its occurrences. Each new component receives that occurrence's transform, its
 * per-configuration transforms and its attribute paths. Old masters in the root's context are
 * deleted before the configuration is restored. StartExecutableCommand records the run in an
 * initializer, which GetExecutableCommand returns afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.UICommands;
using OblaLio.UserInterface;


namespace OblaLio
{

    /// <summary>
    /// Flattens an assembly so that all of its parts become direct components of the root part.
    /// </summary>
    public class FlattenAssemblyCommand :ICommand, ICommandBase, ICommandReplayable
    {
        IPart part;
        public FlattenAssemblyCommandInitializer Initializer;
        /// <summary>
        /// Sets up the command.
        /// </summary>
        public FlattenAssemblyCommand(IPart part)
        {
            Name = UICommandManager.Instance.GetUICommand("FlattenAssembly")?.Text ??
                "Flatten Assembly";
            this.part = part;
        }


        #region ICommand Members

        /// <summary>
        /// Gets the command name.
        /// </summary>
        public string Name { get; }

        public void Prepare()
        {
        }

        /// <summary>
        /// Apply the command. Called to start the command execution.
        /// </summary>
        public void Apply()
        {           
            // When super sketching is licensed and forced to the root part, an active sketching
            // datum is cleared together with the window's active datum before the assembly is
            // restructured.
            if (License.Instance.IsSuperSketcherEnabled && Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchForceRootPart && InteractionWindow.ActiveWindow.ActiveDatumForSketching is not null)
            {
                InteractionWindow.ActiveWindow.ActiveDatum = null;
                InteractionWindow.ActiveWindow.ActiveDatumForSketching = null;
            }
            IConfigurable configurableRoot = this.part.ConfigurableRoot;
            bool nestedConfigurables = configurableRoot.TryGetPart(out var outPart);
            string current = null;
            // The result stays true only when the root yields a part and an active configuration,
            // and current keeps that configuration's name for restoring at the end.
            nestedConfigurables = nestedConfigurables && configurableRoot.TryGetActiveConfiguration(out current);
            if (nestedConfigurables)
            {
                // Setting null leaves no configuration active while components are moved, and the
                // final step puts current back.
                configurableRoot.SetActiveConfiguration(null);
            }
            HashSet<IPart> parts = new HashSet<IPart>();
            HashSet<IPartComponent> addedComponents = new HashSet<IPartComponent>();
            // This first pass gathers Part or MasterPart occurrences whose immediate instance is a
            // part component. The master's source must evaluate in a different context than the
            // master itself, and the occurrence must have at least one component.
            foreach (IPartOcc partOccurrence in this.part.WalkParts.OfType<IPartOcc>())
            {
                if (partOccurrence.Type == PartType.Part || partOccurrence.Type == PartType.MasterPart)
                {
                    IPartComponent partComponent = ((ITransformOcc)partOccurrence).ImmediateInstance as IPartComponent;
                    if (partComponent != null)
                    {
                        IPartComponent master = Occurrence.GetMaster(partComponent);
                        if (((IEvaluation)((IComponent)master).Source).Context != ((IEvaluation)master).Context)
                        {
                            if (((IPart)partOccurrence).Components.Count > 0)
                            {
                                parts.Add(partOccurrence);
                            }
                        }
                    }
                }
            }
            if (parts.Count > 0)
            {
                // The gathered sub-assemblies are internalized into the root's context before the
                // occurrences are walked a second time.
                SeparatePartHelper.InternalizeParts(parts, false, ((IEvaluation)this.part).Context, TaskTracker.Instance, true, null, false, null, false);
            }
            // The walk is repeated after internalizing, so it sees the new structure, and the
            // HashSet keeps each immediate part component only once.
            CollectionHelper.AddRange(addedComponents, (from occ in (from p in this.part.WalkParts.OfType<IPartOcc>()
                                                                     where p.Type == PartType.Part || p.Type == PartType.MasterPart
                                                                     select p)
                                                        select ((ITransformOcc)occ).ImmediateInstance).OfType<IPartComponent>());
            
            IPresentation rootPresentation = Presentation.GetPresentation(this.part);
            IAttributeTable attributeTable = ((IHasAttributeTable)rootPresentation).AttributeTable;
            foreach (IPartComponent addedComponent in addedComponents)
            {
                // The new component sits directly under the root and points at the same source as
                // the old master.
                IComponent newComponent = Component.Create(this.part, ((IComponent)Occurrence.GetMaster(addedComponent)).Source, null);
                ((ITransformInstance)newComponent).Transform = ((ITransformInstance)addedComponent).Transform;
                if (outPart is not null)
                {
                    // The loop runs over a copy of the configuration names, because configuration
                    // transforms are written inside it.
                    foreach (string item in new List<string>(configurableRoot.Configurations))
                    {
                        IAssemblyConfiguration outConfiguration;
                        // Only configurations holding a transform for the old master are carried
                        // over. Transforms stored for instances on the occurrence's path to the
                        // root are multiplied on the left, so a path [A, B] over a base T gives TB
                        // * TA * T.
                        if (((IAssemblyConfigurations)outPart.Definition).TryGetConfiguration(item, out outConfiguration) && outConfiguration.TryGetTransform(Occurrence.GetMaster(addedComponent), out var outTransform))
                        {
                            IComponentOcc occ = addedComponent as IComponentOcc;
                            if (occ != null)
                            {
                                foreach (IInstance instance in ((IOccurrence)occ).PathToRoot)
                                {
                                    if (outConfiguration.TryGetTransform(Occurrence.GetMaster(instance as IComponent), out var outTransform2))
                                    {
                                        outTransform = outTransform2 * outTransform;
                                    }
                                }
                            }
                            ((IAssemblyConfigurations)outPart.Definition).SetConfigurationTransform(item, newComponent, outTransform, true);
                        }
                    }
                }
                if (attributeTable is not null)
                {
                    // Attribute entries keyed by the old component's path to its master are
                    // re-keyed to a path holding only the new component.
                    IList<IInstance> pathToMaster = Occurrence.GetPathToMaster(((IComponent)addedComponent).SourceOccurrence);
                    attributeTable.ReplacePath(pathToMaster, new List<IInstance>
                    {
                        newComponent
                    });
                }
            }
            // Deletion runs only after every new component exists, because those components still
            // read the old masters. The IsDeleted check stops a master shared by several
            // components from being deleted twice, and masters outside the root's context are left
            // alone.
            foreach (IPartComponent addedComponent2 in addedComponents)
            {
                if (((IEvaluation)Occurrence.GetMaster(addedComponent2)).Context == ((IEvaluation)this.part).Context && !((IDeleteStateProvider)Occurrence.GetMaster(addedComponent2)).IsDeleted)
                {
                    ((IEvaluation)Occurrence.GetMaster(addedComponent2)).Delete();
                }
            }
            if (nestedConfigurables)
            {
                // The configuration that was active at the start is re-applied.
                configurableRoot.SetActiveConfiguration(current);
            }
        }

        /// <summary>
        /// Complete the command.  Called after Apply has finished.
        /// </summary>
        public void Complete()
        {
        }

        /// <summary>
        /// Called at the end of the execution. 
        /// </summary>
        /// <param name="succeeded">Informs whether the command is executed succesfully.</param>
        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Informs whether the execution is aborted or not.
        /// </summary>
        public bool IsAborted { get; }
        #endregion
        #region Scripting
        public IHasExecutableCommand StartExecutableCommand()
        {          
            // The initializer is kept in a field so that GetExecutableCommand returns this same
            // instance.
            return Initializer = new FlattenAssemblyCommandInitializer([part]);
        }
        public IHasExecutableCommand GetExecutableCommand()
        {
            // This is null until StartExecutableCommand has run.
            return Initializer;
        }        
        #endregion
    }
}
