using System;
using System.Collections.Generic;

namespace OblaLio
{
    [Commands.Command(IsDynamic = true)]
    /// <summary>
    /// Command created to apply the changed configuration between the actual point of the slider and a fixed configuration.
    /// </summary>
    internal class AnimatedChangeConfigurationCommand : IAnimatedCommand
    {
        /// <summary>
        /// Percentage of the progress of the movement between the actual position of the components
        /// and their position in the end of the process [0 to 1].
        /// </summary>
        public double Ratio { get; set; }

        /// <summary>
        /// Name of the command.
        /// </summary>
        private readonly string name;

        /// <summary>
        /// Name of the command.
        /// </summary>
        public string Name => name;

        /// <summary>
        /// Options of the command for the journal file.
        /// </summary>
        private readonly string journalOptionsString;

        /// <summary>
        /// Name of the origin configuration in the animation.
        /// </summary>
        private readonly string fromConfigName;

        /// <summary>
        /// Name of the final configuration in the animation.
        /// </summary>
        private readonly string toConfigName;

        /// <summary>
        /// Name of the temporal configuration.
        /// </summary>
        private readonly string temporaryConfigName;

        /// <summary>
        /// Name of the temporal configuration.
        /// </summary>
        public string TemporaryConfigurationName => temporaryConfigName;

        /// <summary>
        /// Configurable object in which the assembly is placed.
        /// </summary>
        private readonly IConfigurable configurable;

        /// <summary>
        /// Dictionary with the components and matrix movement to do.
        /// </summary>
        private readonly Dictionary<IComponent, Tuple<Geometry.Matrix, Geometry.Matrix>> components;

        /// <summary>
        /// Root part of the assembly to analyze.
        /// </summary>
        private readonly IPart assemblyRoot;

        /// <summary>
        /// Animates from the configurable's active configuration (none: the current poses) to
        /// toConfigName, through a temporary configuration of a name no configuration has.
        /// </summary>
        public AnimatedChangeConfigurationCommand(string name, string journalOptionsString, IConfigurable configurable, string toConfigName)
        {
            this.name = name;
            this.journalOptionsString = journalOptionsString;
            this.configurable = configurable;
            this.toConfigName = toConfigName;
            this.fromConfigName = configurable.TryGetActiveConfiguration(out string activeConfigName) ? activeConfigName : null;
            this.assemblyRoot = configurable.TryGetPart(out IPart part) ? part : null;
            this.temporaryConfigName = "~Animation " + Guid.NewGuid().ToString("N");
            this.components = new Dictionary<IComponent, Tuple<Geometry.Matrix, Geometry.Matrix>>();
        }

        /// <summary>
        /// Outcome previous tasks before begin to calculate the temporary configurations.
        /// </summary>
        public void Prepare()
        {
            if (!NominalHelper.IsAlive(assemblyRoot))
                return;

            // With neither configuration named there is nothing to blend from or to, so the
            // components dictionary stays empty and Apply later does nothing.
            if (fromConfigName is null && toConfigName is null)
                return;

            IEvaluation evaluationObject = configurable as IEvaluation;
            if (evaluationObject is null)
                return;

            // A drawing view is not itself the evaluated object; its Source holds the definition
            // that owns the configurations.
            if (evaluationObject is Drawing.IDrawingView drawView)
            {
                evaluationObject = drawView.Source;
                if (evaluationObject is null)
                    return;
            }

            IAssemblyConfigurations configurations = evaluationObject.Definition as IAssemblyConfigurations;
            if (configurations is null)
                return;

            IAssemblyConfiguration fromTransform;
            configurations.TryGetConfiguration(fromConfigName, out fromTransform);
            IAssemblyConfiguration toTransform;
            configurations.TryGetConfiguration(toConfigName, out toTransform);

            // Only one of the two configurations needs to exist; the missing side falls back to
            // each component's current evaluated transform.
            if (fromTransform is null && toTransform is null)
                return;

            // Prepare re-parents the assembly onto this configurable before reading transforms,
            // and Apply repeats the check because the root may have been switched by something
            // else between calls.
            if (assemblyRoot.ConfigurableRoot != configurable)
                assemblyRoot.ConfigurableRoot = configurable;

            foreach (var part in assemblyRoot.WalkPartMasters)
                foreach (var comp in part.Components)
                {
                    Geometry.Matrix ci = default(Geometry.Matrix); // Index configuration transform of the component
                    // A null name, a missing configuration or a component with no stored transform
                    // all mean the start pose is the component's last evaluated transform.
                    if (fromConfigName is null || fromTransform is null || !fromTransform.TryGetTransform(comp, out ci))
                        ci = ComponentDef.GetLastIntrinsicEvaluatedTransform(comp);

                    Geometry.Matrix cf = default(Geometry.Matrix); // Final configuration transform of the component
                    if (toConfigName is null || toTransform is null || !toTransform.TryGetTransform(comp, out cf))
                        cf = ComponentDef.GetLastIntrinsicEvaluatedTransform(comp);

                    // Components whose start and end poses match are skipped, so Apply never
                    // rewrites a transform that would not move.
                    if (ci == cf)
                        continue;

                    // The indexer overwrites any earlier entry, so a component reached through
                    // more than one part master keeps only the last pair.
                    components[comp] = new Tuple<Geometry.Matrix, Geometry.Matrix>(ci, cf);
                    continue;
                }
        }

        /// <summary>
        /// Applies the temporal configuration between the 2 main steps and leaves active the final partial configuration.
        /// </summary>
        public void Apply()
        {
            if (!NominalHelper.IsAlive(assemblyRoot))
                return;

            if (assemblyRoot.ConfigurableRoot != configurable)
                assemblyRoot.ConfigurableRoot = configurable;

            // An empty dictionary means Prepare found nothing to move, so no temporary
            // configuration is created.
            if (components.Count == 0)
                return;

            // Without a start configuration a fresh configuration is added from the current
            // assembly state; otherwise the start configuration is copied, so components not in
            // the dictionary keep their start-configuration poses.
            if (fromConfigName is null)
            {
                if (!configurable.AddConfiguration(temporaryConfigName, true, assemblyRoot))
                    return;
            }
            else
            {
                if (!configurable.CopyConfiguration(fromConfigName, temporaryConfigName)
                    && !configurable.AddConfiguration(temporaryConfigName, true, assemblyRoot))
                    return;
            }

            // The temporary configuration must be active before the loop, since writing Transform
            // below changes the pose in the active configuration.
            configurable.SetActiveConfiguration(temporaryConfigName);

            foreach (KeyValuePair<IComponent, Tuple<Geometry.Matrix, Geometry.Matrix>> kvp in components)
            {
                IComponent comp = kvp.Key;

                Geometry.Matrix ci = kvp.Value.Item1;
                Geometry.Matrix cf = kvp.Value.Item2;

                Geometry.Matrix ti = ci.TranslationElement;
                Geometry.Matrix tf = cf.TranslationElement;

                // Linear blend of the translation column; Ratio 0 gives the start position and
                // Ratio 1 the end, for example Ratio 0.25 between x 0 and x 8 gives x 2.
                double xpos = ((1 - Ratio) * ti.A03) + (Ratio * tf.A03);
                double ypos = ((1 - Ratio) * ti.A13) + (Ratio * tf.A13);
                double zpos = ((1 - Ratio) * ti.A23) + (Ratio * tf.A23);

                Geometry.Matrix n = Geometry.Matrix.CreateTranslation(xpos, ypos, zpos);

                Geometry.Matrix ri = ci.RotationElement;
                Geometry.Matrix rf = cf.RotationElement;

                ri.GetEulerAngles(out double xa, out double ya, out double za);
                rf.GetEulerAngles(out double xb, out double yb, out double zb);

                // Euler angles are blended one by one rather than by quaternion, so the path
                // between two rotations is not the shortest arc, and angles lying on opposite
                // sides of a wrap-around turn the long way.
                double xang = ((1 - Ratio) * xa) + (Ratio * xb);
                double yang = ((1 - Ratio) * ya) + (Ratio * yb);
                double zang = ((1 - Ratio) * za) + (Ratio * zb);

                Geometry.Matrix xrot = Geometry.Matrix.Create(1,            0,            0, 0,
                                                              0, Math.Cos(xang), -Math.Sin(xang), 0,
                                                              0, Math.Sin(xang), Math.Cos(xang),  0,
                                                              0,            0,            0, 1
                                                              );

                Geometry.Matrix yrot = Geometry.Matrix.Create(Math.Cos(yang),  0, Math.Sin(yang), 0,
                                                              0,               1,            0, 0,
                                                              -Math.Sin(yang), 0, Math.Cos(yang), 0,
                                                              0, 0, 0, 1
                                                              );

                Geometry.Matrix zrot = Geometry.Matrix.Create(Math.Cos(zang), -Math.Sin(zang), 0, 0,
                                                              Math.Sin(zang), Math.Cos(zang),  0, 0,
                                                              0,              0,               1, 0,
                                                              0,              0,               0, 1
                                                              );

                // The order z·y·x applies the x rotation first to a column vector; it has to
                // mirror the convention GetEulerAngles uses, or Ratio 0 and 1 will not reproduce
                // the stored rotations.
                Geometry.Matrix r = zrot * yrot * xrot;

                ((ITransformInstance)comp).Transform = n * r;
            }
        }

        /// <summary>
        /// Optional method with tasks to complete after the animation.
        /// </summary>
        public void Complete() { }

        /// <summary>
        /// Optional method called when the command ends.
        /// </summary>
        /// <param name="succeeded"></param>
        public void Finally(bool succeeded) { }

        /// <summary>
        /// Whether the animation has been aborted.
        /// </summary>
        public bool IsAborted => false;

        /// <summary>
        /// Signature to save the changes on the journal.
        /// </summary>
        public string Signature => journalOptionsString != null ? (global::OblaLio.Journal.JournalHelper.BuildOptionsString(journalOptionsString)) : (string.Empty);

        /// <summary>
        /// The command is saved before it was applied.
        /// </summary>
        public bool IsJournaledBeforeExecuted => journalOptionsString != null;
    }
}
