namespace OblaLio.Drawing
{
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio;
    using OblaLio.Drawing;
    using OblaLio.Geometry;
    using OblaLio.SessionCore;
    using OblaLio.UserInterface;

    public partial class DrawingView : TransformInstance, IDrawingView
    {
        /// <summary>
        /// Whether the source usage count is incremented is decided by the orientation, not by the
        /// view itself.
        /// </summary>
        public override bool IncrementsSourceUsageCount => Orientation.IncrementsSourceUsageCount;

        /// <summary>
        /// This property always reports identity, and assignments are discarded.
        /// </summary>
        public Matrix LastEvaluatedTransform
        {
            // Do nothing, but fail silently
            get => Matrix.Identity;
            set { }
        }

        #region IConfigurable Members

        // Add configuration, doesn't do any validation in part
        public bool AddConfiguration(string name, bool explodable, IPart assemblyRoot)
        {
            if (!NominalHelper.IsAlive(this))
                return false;

            // Detail and cross section views should get their configurations from their source views
            if (TryGetDetailSourceView(out var configurationView) || TryGetCrossSectionConfigurationView(out configurationView))
                return configurationView.AddConfiguration(name, explodable, assemblyRoot);

            var part = Source;
            if (!NominalHelper.IsAlive(part))
                return false;

            // Don't know what configurations exist, or how other views change their transforms
            // appropriately when the configuration is renamed or deleted. So be conservative
            // about change flagging.
            //
            foreach (var partMaster in part.WalkPartMasters)
            {
                foreach (var component in partMaster.Components)
                    component.Definition.SetModified();
            }

            // The part is passed as the source of the configuration's initial transforms.
            return part.Definition.AddConfiguration(name, explodable, part);
        }

        // Copy configuration, doesn't do any validation in part
        public bool CopyConfiguration(string source, string name)
        {
            if (!NominalHelper.IsAlive(this))
                return false;

            // Detail and cross section views should get their configurations from their source views
            if (TryGetDetailSourceView(out var configurationView) || TryGetCrossSectionConfigurationView(out configurationView))
                return configurationView.CopyConfiguration(source, name);

            var part = Source;
            if (!NominalHelper.IsAlive(part))
                return false;

            var definition = part.Definition;

            // Copying fails when the source name does not exist. The new configuration takes the
            // explodable flag and transforms from the source.
            if (!definition.TryGetConfiguration(source, out var config))
                return false;

            return definition.AddConfiguration(name, config.Explodable, config.Transforms);
        }

        // Delete configuration, does not check active configuration
        public bool DeleteConfiguration(string name)
        {
            if (!NominalHelper.IsAlive(this))
                return false;

            // Detail and cross section views should get their configurations from their source views
            if (TryGetDetailSourceView(out var configurationView) || TryGetCrossSectionConfigurationView(out configurationView))
                return configurationView.DeleteConfiguration(name);

            var part = Source;
            if (!NominalHelper.IsAlive(part))
                return false;

            var success = part.Definition.DeleteConfiguration(name);
            if (success)
            {
                // The active name is stored on this view's definition. Deleting the active
                // configuration clears it, and the view then has no active configuration.
                if (Definition.ActiveConfigurationName == name)
                    Definition.ActiveConfigurationName = null;
            }
            return success;
        }

        public bool RenameConfiguration(string name, string newName)
        {
            if (!NominalHelper.IsAlive(this))
                return false;

            // Detail and cross section views should get their configurations from their source views
            if (TryGetDetailSourceView(out var configurationView) || TryGetCrossSectionConfigurationView(out configurationView))
                return configurationView.RenameConfiguration(name, newName);

            var part = Source;
            if (!NominalHelper.IsAlive(part))
                return false;

            var success = part.Definition.RenameConfiguration(name, newName);
            if (success)
            {
                // Renaming the active configuration updates the stored active name, so it still
                // refers to the same configuration.
                if (Definition.ActiveConfigurationName == name)
                    Definition.ActiveConfigurationName = newName;
            }
            return success;
        }

        public bool ConfigurationExists(string name)
        {
            if (!NominalHelper.IsAlive(this))
                return false;

            // Detail and cross section views should get their configurations from their source views
            if (TryGetDetailSourceView(out var configurationView) || TryGetCrossSectionConfigurationView(out configurationView))
                return configurationView.ConfigurationExists(name);

            var part = Source;
            if (!NominalHelper.IsAlive(part))
                return false;

            return part.Definition.TryGetConfiguration(name, out _);
        }

        public IEnumerable<string> Configurations
        {
            get
            {
                var configurations = this.configurations;

                // The list is built once and kept until UpdateConfigurableCache clears it. A dead
                // view or part caches an empty list.
                if (configurations == null)
                {
                    configurations = new List<string>();
                    if (NominalHelper.IsAlive(this))
                    {
                        // Detail and cross section views should get their configurations from their source views
                        if (TryGetDetailSourceView(out var configurationView) || TryGetCrossSectionConfigurationView(out configurationView))
                        {
                            configurations.AddRange(configurationView.Configurations);
                        }
                        else
                        {
                            var part = Source;
                            if (NominalHelper.IsAlive(part))
                                configurations.AddRange(part.Definition.Configurations.Select(t => t.Name));
                        }
                    }
                    this.configurations = configurations;
                }

                return configurations;
            }
        }

        public bool HasConfigurations
        {
            get
            {
                var hasConfigurations = this.hasConfigurations;

                if (!hasConfigurations.HasValue)
                {
                    hasConfigurations = false;

                    if (NominalHelper.IsAlive(this))
                    {
                        // Detail views don't have their own Part, so only the cross section and "normal" cases need to be checked
                        var part = Source;
                        if (NominalHelper.IsAlive(part))
                            hasConfigurations = part.HasConfigurations;
                    }

                    this.hasConfigurations = hasConfigurations;
                }

                return hasConfigurations.Value;
            }
        }

        public bool SetActiveConfiguration(string name = null)
        {
            if (!NominalHelper.IsAlive(this))
                return false;

            // Detail and cross section views should get their configurations from their source views
            if (TryGetDetailSourceView(out var configurationView) || TryGetCrossSectionConfigurationView(out configurationView))
                return configurationView.SetActiveConfiguration(name);

            var part = Source;
            if (!NominalHelper.IsAlive(part))
                return false;

            // Don't know what configurations exist, or how other views change their transforms
            // appropriately when the configuration is renamed or deleted. So be conservative
            // about change flagging.
            //
            foreach (var partMaster in part.WalkPartMasters)
            {
                foreach (var component in partMaster.Components)
                    component.Definition.SetModified();
            }

            // A null name always succeeds and clears the active configuration. Any other name must
            // exist on the part.
            var success = name == null || part.Definition.TryGetConfiguration(name, out _);
            if (success)
                Definition.ActiveConfigurationName = name;
            return success;
        }

        public bool TryGetActiveConfiguration(out string name)
        {
            var activeConfigurationNameCached = this.activeConfigurationNameCached;

            if (!activeConfigurationNameCached.HasValue)
            {
                activeConfiguration = null;
                hasActiveConfiguration = false;

                if (NominalHelper.IsAlive(this))
                {
                    // Detail and cross section views should get their configurations from their source views
                    if (TryGetDetailSourceView(out var configurationView) || TryGetCrossSectionConfigurationView(out configurationView))
                    {
                        hasActiveConfiguration = configurationView.TryGetActiveConfiguration(out activeConfiguration);
                    }
                    else
                    {
                        // The stored name is returned even when the part lacks that configuration.
                        // In that case the method returns false but name is still non-null.
                        activeConfiguration = Definition.ActiveConfigurationName;
                        if (activeConfiguration != null)
                        {
                            var part = Source;
                            // While the part suppresses its active configuration, the view reports
                            // no active configuration even though a name is stored.
                            if (NominalHelper.IsAlive(part) && !part.SuppressActiveConfiguration)
                                hasActiveConfiguration = part.Definition.TryGetConfiguration(activeConfiguration, out _);
                        }
                    }
                }

                // This method also sets the hasActiveConfiguration field, which
                // HasActiveConfiguration reads. The activeConfiguration name is cached next to it
                // and returned from the cache until UpdateConfigurableCache clears it.
                this.activeConfigurationNameCached = activeConfigurationNameCached = hasActiveConfiguration;
            }

            name = activeConfiguration;
            return activeConfigurationNameCached.Value;
        }

        public bool HasActiveConfiguration
        {
            get
            {
                var hasActiveConfiguration = this.hasActiveConfiguration;

                // The field may already have been set by TryGetActiveConfiguration, in which case
                // the cached value is returned.
                if (!hasActiveConfiguration.HasValue)
                {
                    hasActiveConfiguration = false;

                    if (NominalHelper.IsAlive(this))
                    {
                        // Detail and cross section views should get their configurations from their source views
                        if (TryGetDetailSourceView(out var configurationView) || TryGetCrossSectionConfigurationView(out configurationView))
                        {
                            hasActiveConfiguration = configurationView.HasActiveConfiguration;
                        }
                        else
                        {
                            var activeConfiguration = Definition.ActiveConfigurationName;
                            if (activeConfiguration != null)
                            {
                                var part = Source;
                                if (NominalHelper.IsAlive(part) && !part.SuppressActiveConfiguration)
                                    hasActiveConfiguration = part.Definition.TryGetConfiguration(activeConfiguration, out _);
                            }
                        }
                    }

                    this.hasActiveConfiguration = hasActiveConfiguration;
                }

                return hasActiveConfiguration.Value;
            }
        }

        public bool HasActiveExplodableConfiguration
        {
            get
            {
                var hasActiveExplodableConfiguration = this.hasActiveExplodableConfiguration;

                if (!hasActiveExplodableConfiguration.HasValue)
                {
                    hasActiveExplodableConfiguration = false;

                    if (NominalHelper.IsAlive(this))
                    {
                        // Detail and cross section views should get their configurations from their source views
                        if (TryGetDetailSourceView(out var configurationView) || TryGetCrossSectionConfigurationView(out configurationView))
                        {
                            hasActiveExplodableConfiguration = configurationView.HasActiveExplodableConfiguration;
                        }
                        else
                        {
                            var activeConfigurationName = Definition.ActiveConfigurationName;
                            if (activeConfigurationName != null)
                            {
                                var part = Source;
                                if (NominalHelper.IsAlive(part) && !part.SuppressActiveConfiguration)
                                {
                                    var success = part.Definition.TryGetConfiguration(activeConfigurationName, out var activeConfiguration);
                                    // The configuration must exist and be explodable. A suppressed
                                    // active configuration counts as not explodable.
                                    hasActiveExplodableConfiguration = success && activeConfiguration.Explodable;
                                }
                            }
                        }
                    }

                    this.hasActiveExplodableConfiguration = hasActiveExplodableConfiguration;
                }

                return hasActiveExplodableConfiguration.Value;
            }
        }

        public void SetActiveConfigurationTransform(IComponent component, Matrix transform)
        {
            if (!NominalHelper.IsAlive(this))
                return;

            // Detail and cross section views should get their configurations from their source views
            if (TryGetDetailSourceView(out var configurationView) || TryGetCrossSectionConfigurationView(out configurationView))
            {
                configurationView.SetActiveConfigurationTransform(component, transform);
                return;
            }

            // With no active configuration, or while the part suppresses it, the transform is
            // silently not stored.
            var activeConfigurationName = Definition.ActiveConfigurationName;
            if (activeConfigurationName == null)
                return;

            var part = Source;
            if (!NominalHelper.IsAlive(part) || part.SuppressActiveConfiguration)
                return;

            part.Definition.SetConfigurationTransform(activeConfigurationName, component, transform, true);
        }

        public bool TryGetActiveConfigurationTransform(IComponent component, out Matrix transform)
        {
            // The out transform is null on every false return.
            transform = null;

            if (!NominalHelper.IsAlive(this))
                return false;

            // Detail and cross section views should get their configurations from their source views
            if (TryGetDetailSourceView(out var configurationView) || TryGetCrossSectionConfigurationView(out configurationView))
                return configurationView.TryGetActiveConfigurationTransform(component, out transform);

            var activeConfigurationName = Definition.ActiveConfigurationName;
            if (activeConfigurationName == null)
                return false;

            var part = Source;
            if (!NominalHelper.IsAlive(part) || part.SuppressActiveConfiguration)
                return false;

            var success = part.Definition.TryGetConfiguration(activeConfigurationName, out var config);
            if (!success)
                return false;

            return config.TryGetTransform(component, out transform);
        }

        public bool SuppressActiveConfiguration
        {
            // This property reads and writes the part directly, without forwarding to a source
            // view. A dead view or part reads as false and ignores writes.
            get
            {
                if (!NominalHelper.IsAlive(this))
                    return false;

                var part = Source;
                if (!NominalHelper.IsAlive(part))
                    return false;

                return part.SuppressActiveConfiguration;
            }
            set
            {
                if (!NominalHelper.IsAlive(this))
                    return;

                var part = Source;
                if (!NominalHelper.IsAlive(part))
                    return;

                part.SuppressActiveConfiguration = value;
            }
        }

        public bool IsActiveConfigurationExplodable
        {
            get
            {
                // This differs from HasActiveExplodableConfiguration: it ignores
                // SuppressActiveConfiguration and does not forward to a source view. The setter
                // discards values.
                var isActiveConfigurationExplodable = this.isActiveConfigurationExplodable;

                if (!isActiveConfigurationExplodable.HasValue)
                {
                    isActiveConfigurationExplodable = false;

                    if (NominalHelper.IsAlive(this))
                    {
                        var activeConfigurationName = Definition.ActiveConfigurationName;
                        if (activeConfigurationName != null)
                        {
                            var part = Source;
                            if (NominalHelper.IsAlive(part))
                            {
                                var success = part.Definition.TryGetConfiguration(activeConfigurationName, out var activeConfiguration);
                                isActiveConfigurationExplodable = success && activeConfiguration.Explodable;
                            }
                        }
                    }

                    this.isActiveConfigurationExplodable = isActiveConfigurationExplodable;
                }

                return isActiveConfigurationExplodable.Value;
            }
            set { }
        }

        public bool TryGetPart(out IPart part)
        {
            // The part is returned only when both the view and its Source are alive. Otherwise the
            // part is null.
            if (!NominalHelper.IsAlive(this))
            {
                part = null;
                return false;
            }

            part = Source;
            if (NominalHelper.IsAlive(part))
                return true;

            part = null;
            return false;
        }

        /// <summary>
        /// This must be called whenever configurations or the active name change, because every
        /// cached getter above reads these fields first.
        /// </summary>
        private void UpdateConfigurableCache()
        {
            configurations = null;
            hasConfigurations = null;
            hasActiveConfiguration = null;
            activeConfigurationNameCached = null;
            hasActiveExplodableConfiguration = null;
            isActiveConfigurationExplodable = null;
        }

        private bool TryGetDetailSourceView(out IDrawingView configurationView)
        {
            // During document completion it isn't guaranteed that our detail source view has been
            // completed, so don't check for it until we are a living part of the document.
            if (!Document.IsComplete)
            {
                configurationView = null;
                return false;
            }

            // Cache the detail source view while the session state remains unchanged, but query
            // each time it changes. This is a long-term solution for how and when to cache the
            // source view, as relying on the UpdateSettingsChanged callback can mean we might
            // not update our cached value as soon as needed.
            //
            var sessionUpdateState = Session.Current.CurrentSessionUpdateState;
            // When the session update state changes, the cached detail source view is dropped and
            // queried again on the next call. Otherwise a cached answer is reused for the whole
            // state.
            if (sessionUpdateState != lastSessionUpdateState)
            {
                lastSessionUpdateState = sessionUpdateState;
                detailSourceView = null;
                this.knowsItsDetailSourceView = null;
            }

            var knowsItsDetailSourceView = this.knowsItsDetailSourceView;
            // Null means not yet known. A view with no detail source stores false, so it is not
            // queried again until the session state changes.
            if (!knowsItsDetailSourceView.HasValue)
            {
                detailSourceView = DetailSourceView;
                knowsItsDetailSourceView = detailSourceView != null;
                this.knowsItsDetailSourceView = knowsItsDetailSourceView;
            }

            configurationView = detailSourceView;
            return knowsItsDetailSourceView.Value;
        }

        private bool TryGetCrossSectionConfigurationView(out IDrawingView configurationView)
        {
            // During document completion it isn't guaranteed that our configuration source view
            // has been completed, so don't check for it until we are a living part of the document.
            if (!Document.IsComplete)
            {
                configurationView = null;
                return false;
            }

            // Cache the configuration view while the session state remains unchanged, but query
            // each time it changes. This is a long-term solution for how and when to cache the
            // source view, as relying on the UpdateSettingsChanged callback can mean we might
            // not update our cached value as soon as needed.
            //
            var sessionUpdateState = Session.Current.CurrentSessionUpdateState;
            // Kept apart from the lastSessionUpdateState field of TryGetDetailSourceView, which
            // runs first and would otherwise hide the change from this lookup.
            if (sessionUpdateState != lastConfigurationSessionUpdateState)
            {
                lastConfigurationSessionUpdateState = sessionUpdateState;
                this.configurationView = null;
                knowsItsConfigurationView = null;
            }

            if (!knowsItsConfigurationView.HasValue)
            {
                // Crosssection views chains are a series of disconnected paths. e.g.
                // A <-> B <-> C D <-> E F. Each group of connected views should share the
                // same 'master view for configuration' and all views directly not
                // connected to the master view for configuration should be associated
                // with it trough transitiveness. In the above example, B and C should share
                // the same master view for configuration (A) and D, E and F (the view
                // having the CrossSectionCFG not on the list) should be associated with
                // the master view for configuration (C) also trough transitiveness.

                var cfgViewChains = new List<List<DrawingView>>();

                // Populate chains
                foreach (var sheet in Parent.Parent.Sheets)
                {
                    foreach (var arrow in sheet.GetChildren<ICrossSectionArrow>())
                    {
                        if (!NominalHelper.IsAlive(arrow))
                            continue;
                        var crossSectionView = (arrow as CrossSectionArrow).GetCrossSectionView as DrawingView;
                        var configurationSourceView = arrow.ArrowView as DrawingView;
                        if (NominalHelper.IsAlive(crossSectionView) && NominalHelper.IsAlive(configurationSourceView))
                        {
                            // Reset memory (guard against a recursion call of this function)
                            crossSectionView.configurationView = configurationSourceView.configurationView = null;
                            crossSectionView.knowsItsConfigurationView = configurationSourceView.knowsItsConfigurationView = null;
                            // The flag starts true and is cleared when this arrow extends any
                            // existing chain. Only an arrow that touches no chain starts a new
                            // two-view chain of source and cross-section.
                            var chainFound = true; // will be reset to false only if this arrow
                                                   // extended an existing chain
                            foreach (var chain in cfgViewChains)
                            {
                                // If this cross-section view already heads a chain, its source
                                // view becomes the new head. If this source view ends a chain, the
                                // cross-section view is appended. One arrow can extend more than
                                // one chain, and chains are never merged here.
                                if (chain[0] == crossSectionView)
                                {
                                    chain.Insert(0, configurationSourceView);
                                    chainFound = false;
                                }
                                else if (chain.Last() == configurationSourceView)
                                {
                                    chain.Add(crossSectionView);
                                    chainFound = false;
                                }
                            }
                            if (chainFound) // Start a chain
                                cfgViewChains.Add(new List<DrawingView> { configurationSourceView, crossSectionView });
                        }
                    }
                }

                // A chain whose head and tail differ is complete. Its head owns the
                // configurations: every other view points at the head, and the head gets null so
                // it answers from its own part.
                var fullChains = new List<List<DrawingView>>();
                var tailChains = new List<List<DrawingView>>();
                foreach (var chain in cfgViewChains)
                {
                    var chainConfigSourceView = chain[0];
                    // Views in these chains are marked as resolved. The later passes only fill in
                    // views that are still unresolved (null), so these assignments are never
                    // overwritten.
                    if (chainConfigSourceView != chain.Last())
                    {
                        fullChains.Add(chain);
                        foreach (var view in chain)
                        {
                            view.configurationView = view != chainConfigSourceView ? chainConfigSourceView : null;
                            view.knowsItsConfigurationView = true;
                        }
                    }
                    else
                        tailChains.Add(chain);
                }

                // Remaining chains could have 1 or no element, compute actual
                // full chains from those
                foreach (var chain in tailChains)
                {
                    foreach (var chain2 in fullChains)
                    {
                        if (chain.Contains(chain2[0]))
                        {
                            foreach (var view in chain)
                            {
                                if (view.knowsItsConfigurationView == null)
                                {
                                    view.configurationView = chain2[0];
                                    view.knowsItsConfigurationView = true;
                                }
                            }
                        }
                    }
                }

                // Any leftover chain whose head is still unresolved becomes its own group, with
                // its head as the master. This is the same rule used for complete chains.
                foreach (var chain in tailChains)
                {
                    var chainConfigSourceView = chain[0];
                    if (chainConfigSourceView.knowsItsConfigurationView == null)
                    {
                        foreach (var view in chain)
                        {
                            view.configurationView = view != chainConfigSourceView ? chainConfigSourceView : null;
                            view.knowsItsConfigurationView = true;
                        }
                    }
                }
            }

            // The result is cached as found or not found. A chain head, which has no master,
            // stores false, so it is not rebuilt until the session update state changes.
            configurationView = this.configurationView;
            knowsItsConfigurationView = configurationView != null;
            return knowsItsConfigurationView.Value;
        }

        public void SetEffectiveAssemblyConfiguration()
        {
            if (!NominalHelper.IsAlive(this))
                return;

            // The view becomes the part's configurable root only when it has configurations. The
            // part is checked for null here, not for being alive.
            if (!HasConfigurations)
                return;

            var part = Source;
            if (part != null)
                part.ConfigurableRoot = this;
        }

        #endregion

        #region Private Methods

        private bool SameBoxes(Box box1, Box box2)
        {
            // Empty box might not have min and max set to Invalid
            if(box1.IsEmpty != box2.IsEmpty)
            {
                return false;
            }

            if(box1.IsEmpty)
            {
                return true;
            }

            // We need to check the actual values because we can't 
            // be sure the boxes are the exact same object
            return (box1.Min == box2.Min && box1.Max == box2.Max);
        }

        private Box CalculateModelBoundingBoxInModelSpace(Matrix trans)
        {
            // Updating the render list can change our bounding box result. 
            // Check update isn't already running or we'll hit an assert.
            bool isUpdateActive = CheckUpdateIsActive;

            try
            {
                this.CheckUpdateAndSuspend();

                if (TryGetUpToDateRenderList(out var renderList))
                {
                    // The caller's transform is combined with TransformToModel, because the render
                    // list holds geometry outside model space.
                    return DrawingViewHelper.GetModelBoundingBox(renderList, trans * TransformToModel, this.Parent, true);
                }
                else
                {
                    return DrawingViewHelper.GetModelBoundingBox(this, trans);
                }
            }
            finally
            {
                // Reset the check update state that we set at the start of the method.
                // This will request an update if any attribute changes in a way that our
                // model world bounds determining method cares about.
                this.RestoreCheckUpdate(isUpdateActive);
            }
        }

        private Box CalculateClippedModelBoundingBoxInModelSpace(Matrix trans)
        {
            // Updating the render list can change our bounding box result. 
            // Check update isn't already running or we'll hit an assert.
            bool isUpdateActive = CheckUpdateIsActive;

            try
            {
                this.CheckUpdateAndSuspend();

                if (TryGetUpToDateRenderList(out var renderList))
                {
                    return DrawingViewHelper.GetClippedModelBoundingBox(renderList, trans * TransformToModel, this.Parent,true);
                }
                else
                {
                    return DrawingViewHelper.GetClippedModelBoundingBox(this, trans);
                }
            }
            finally
            {
                // Reset the check update state that we set at the start of the method.
                // This will request an update if any attribute changes in a way that our
                // model world bounds determining method cares about.
                this.RestoreCheckUpdate(isUpdateActive);
            }
        }

        private void CalculateModelBoundingBoxInModelSpace(ref BodyDisplayUpdateState untransformedUnclippedModelBoxUpdateState,
                                                           ref Box untransformedUnclippedBodyBox,
                                                           out Box untransformedUnclippedModelBox)
        {
            // Updating the render list can change our bounding box result. 
            // Check update isn't already running or we'll hit an assert.
            bool isUpdateActive = CheckUpdateIsActive;

            try
            {
                this.CheckUpdateAndSuspend();

                if (TryGetUpToDateRenderList(out var renderList))
                {
                    var inverseMasterTransform = renderList.BuildData?.TransFromMaster;

                    // A render list with no build data (for example, a part with no bodies) marks
                    // the update state as Empty. The inverse of the sheet transform then stands in
                    // for the inverse master transform.
                    if (inverseMasterTransform == null)
                    {
                        // Models can be parts with no bodies
                        untransformedUnclippedModelBoxUpdateState = BodyDisplayUpdateState.Empty;
                        inverseMasterTransform = this.TransformToSheet.Inverse;
                    }
                    else
                    {
                        // TransFromMaster maps from the master, so it is inverted to bring boxes
                        // back into untransformed model space.
                        inverseMasterTransform = inverseMasterTransform.Inverse;
                    }

                    DrawingViewHelper.GetModelBoundingBox(renderList, inverseMasterTransform, this.Parent, true,
                                                          DrawingViewHelper.GetUnclippedBodyBoundingBox,
                                                          ref untransformedUnclippedModelBoxUpdateState,
                                                          ref untransformedUnclippedBodyBox,
                                                          out untransformedUnclippedModelBox);
                }
                else
                {
                    // Without an up-to-date render list, the box is computed directly from the
                    // view in identity space. The update state and body box are left untouched.
                    untransformedUnclippedModelBox = DrawingViewHelper.GetModelBoundingBox(this, Matrix.Identity);
                }
            }
            finally
            {
                // Reset the check update state that we set at the start of the method.
                // This will request an update if any attribute changes in a way that our
                // model world bounds determining method cares about.
                this.RestoreCheckUpdate(isUpdateActive);
            }
        }

        private void CalculateClippedModelBoundingBoxInModelSpace(ref BodyDisplayUpdateState untransformedClippedModelBoxUpdateState,
                                                                  ref Box untransformedClippedBodyBox,
                                                                  out Box untransformedClippedModelBox)
        {
            // Updating the render list can change our bounding box result. 
            // Check update isn't already running or we'll hit an assert.
            bool isUpdateActive = CheckUpdateIsActive;

            try
            {
                this.CheckUpdateAndSuspend();

                if (TryGetUpToDateRenderList(out var renderList))
                {
                    var inverseMasterTransform = renderList.BuildData?.TransFromMaster;

                    if(inverseMasterTransform == null)
                    {
                        // Models can be parts with no bodies
                        untransformedClippedModelBoxUpdateState = BodyDisplayUpdateState.Empty;
                        inverseMasterTransform = this.TransformToSheet.Inverse;
                    }
                    else
                    {
                        inverseMasterTransform = inverseMasterTransform.Inverse;
                    }

                    DrawingViewHelper.GetModelBoundingBox(renderList, inverseMasterTransform, this.Parent, true,
                                                          DrawingViewHelper.GetClippedBodyBoundingBox,
                                                          ref untransformedClippedModelBoxUpdateState,
                                                          ref untransformedClippedBodyBox, 
                                                          out untransformedClippedModelBox);
                }
                else
                {
                    untransformedClippedModelBox = DrawingViewHelper.GetClippedModelBoundingBox(this, Matrix.Identity);
                }
            }
            finally
            {
                // Reset the check update state that we set at the start of the method.
                // This will request an update if any attribute changes in a way that our
                // model world bounds determining method cares about.
                this.RestoreCheckUpdate(isUpdateActive);
            }
        }

        private Box GetModelBoundingBoxInModelSpace(Matrix trans)
        {
            // Updating the render list can change our bounding box result. 
            // Check update isn't already running or we'll hit an assert.
            bool isUpdateActive = CheckUpdateIsActive;

            try
            {
                this.CheckUpdateAndSuspend();

                // Only a transform that maps axes onto axes can reuse the cached identity-space
                // box. Such a transform keeps an axis-aligned box axis-aligned. For example,
                // rotating a box from (0,0) to (2,1) by 90 degrees about Z gives a box from (-1,0)
                // to (0,2). A general rotation would enlarge the box, so it is recomputed without
                // caching.
                if (trans.IsAxialPermutationOf(Matrix.Identity))
                {
                    if (!untransformedUnclippedModelBox.HasValue)
                    {
                        CalculateModelBoundingBoxInModelSpace(ref untransformedUnclippedModelBoxUpdateState, ref untransformedUnclippedBodyBox, out var box);
                        untransformedUnclippedModelBox = box;
                    }

                    return trans * untransformedUnclippedModelBox.Value;
                }
            }
            finally
            {
                // Reset the check update state that we set at the start of the method.
                // This will request an update if any attribute changes in a way that our
                // model world bounds determining method cares about.
                this.RestoreCheckUpdate(isUpdateActive);
            }

            // This is reached only for transforms that are not axial permutations. The result is
            // computed fresh and never stored.
            return CalculateModelBoundingBoxInModelSpace(trans);
        }

        private Box GetClippedModelBoundingBoxInModelSpace(Matrix trans)
        {
            // Updating the render list can change our bounding box result. 
            // Check update isn't already running or we'll hit an assert.
            bool isUpdateActive = CheckUpdateIsActive;

            try
            {
                this.CheckUpdateAndSuspend();

                if (trans.IsAxialPermutationOf(Matrix.Identity))
                {
                    if (!untransformedClippedModelBox.HasValue)
                    {
                        CalculateClippedModelBoundingBoxInModelSpace(ref untransformedClippedModelBoxUpdateState, ref untransformedClippedBodyBox, out var box);
                        untransformedClippedModelBox = box;
                    }

                    return trans * untransformedClippedModelBox.Value;
                }
            }
            finally
            {
                // Reset the check update state that we set at the start of the method.
                // This will request an update if any attribute changes in a way that our
                // model world bounds determining method cares about.
                this.RestoreCheckUpdate(isUpdateActive);
            }

            return CalculateClippedModelBoundingBoxInModelSpace(trans);
        }

        private Box GetSheetClippingBoundaryBox(Matrix trans)
        {

            // Updating the render list can change our bounding box result. 
            // Check update isn't already running or we'll hit an assert.
            bool isUpdateActive = CheckUpdateIsActive;
            
            try
            {
                this.CheckUpdateAndSuspend();

                // Default (likely cached) behavior
                if (sheetClippingBox != null)
                {
                    // An empty cached box is returned unchanged, whatever the transform, because
                    // an empty box has no extent to move.
                    if (sheetClippingBox.Value.IsEmpty)
                    {
                        return sheetClippingBox.Value;
                    }

                    if (trans.IsAxialPermutationOf(Matrix.Identity))
                    {
                        return trans * sheetClippingBox.Value;
                    }

                    // Here the clipping box is rebuilt through the model path using the full sheet
                    // transform. The cached sheet box is kept unchanged.
                    return GetModelClippingBoundaryBox(trans * TransformToSheet);
                }

                // None clipping boundary type
                if (BoundaryType == ClippingBoundaryType.None)
                {
                    sheetClippingBox = Box.Empty;
                    return Box.Empty;
                }

                // Position change is okay
                if (trans.IsAxialPermutationOf(Matrix.Identity))
                {
                    // The cache holds the box for the view's own sheet transform, and callers'
                    // axial transforms are applied on top of it.
                    sheetClippingBox = GetModelClippingBoundaryBox(this.TransformToSheet);
                    return trans * sheetClippingBox.Value;
                }

                // Allow rotations to work without caching
                return GetModelClippingBoundaryBox(trans * TransformToSheet);
            }
            finally
            {
                // Reset the check update state that we set at the start of the method.
                // This will request an update if any attribute changes in a way that our
                // model world bounds determining method cares about.
                this.RestoreCheckUpdate(isUpdateActive);
            }
        }

        private Box GetModelClippingBoundaryBox(Matrix trans)
        {

            // Updating the render list can change our bounding box result. 
            // Check update isn't already running or we'll hit an assert.
            bool isUpdateActive = CheckUpdateIsActive;

            try
            {
                this.CheckUpdateAndSuspend();

                // Default (likely cached) behavior
                if (modelClippingBox != null)
                {
                    if (modelClippingBox.Value.IsEmpty)
                    {
                        return modelClippingBox.Value;
                    }

                    if (trans.IsAxialPermutationOf(Matrix.Identity))
                    {
                        return trans * modelClippingBox.Value;
                    }

                    // The clipping volume is rebuilt for non-axial transforms, and the cache is
                    // left alone.
                    return ViewRegionHelper.GetDrawingViewClippingVolumeBox(this, trans);
                }

                // None clipping boundary type
                if (BoundaryType == ClippingBoundaryType.None)
                {
                    modelClippingBox = Box.Empty;
                    return Box.Empty;
                }

                // Position change is okay
                if (trans.IsAxialPermutationOf(Matrix.Identity))
                {
                    // The cache is filled in identity model space only, so one cached value serves
                    // every axial transform.
                    modelClippingBox = ViewRegionHelper.GetDrawingViewClippingVolumeBox(this, Matrix.Identity);
                    return trans * modelClippingBox.Value; 
                }

                // Allow rotations to work without caching
                return ViewRegionHelper.GetDrawingViewClippingVolumeBox(this, trans);
            }
            finally
            {
                // Reset the check update state that we set at the start of the method.
                // This will request an update if any attribute changes in a way that our
                // model world bounds determining method cares about.
                this.RestoreCheckUpdate(isUpdateActive);
            }
        }

        #endregion

        public Box GetBoundingBox(Matrix trans)
        {
            // A read traversal lock is held for the whole computation, so the document structure
            // does not change while the boxes are derived.
            using (new Document.TraversalLock(LockType.Read))
            {
                // Updating the sheet will in turn update the model, and thus change our bounding box
                // result. Check update isn't already running or we'll hit an assert.
                bool isUpdateActive = CheckUpdateIsActive;

                try
                {
                    this.CheckUpdateAndSuspend();

                    if (trans.IsAxialPermutationOf(Matrix.Identity))
                    {
                        // The sheet box is cached for the view's own sheet transform, and axial
                        // caller transforms are applied on top of it. Non-axial transforms are
                        // recomputed every time.
                        if (!sheetBoundingBox.HasValue)
                            sheetBoundingBox = GetSceneBox(this.TransformToSheet);
                        return trans * sheetBoundingBox.Value;
                    }

                    return GetSceneBox(trans * TransformToSheet);
                }
                finally
                {
                    // Reset the check update state that we set at the start of the method.
                    // This will request an update if any attribute changes in a way that our
                    // model world bounds determining method cares about.
                    this.RestoreCheckUpdate(isUpdateActive);
                }
            }
        }

        /// <summary>
        /// Supply the bounding box for this instance in the appropriate context
        /// of parent element.
        /// </summary>
        /// <param name="trans">The total transform for the instance.</param>
        /// <returns>The bounding box.</returns>
        public Box GetBoundingBox(RenderListBuildData data, Matrix trans)
        {
            using (new Document.TraversalLock(LockType.Read))
            {
                bool isUpdateActive = CheckUpdateIsActive;

                try
                {
                    // Updating the render list and sheet both change our bounding box result, so
                    // check update isn't already running or we'll hit an assert.
                    this.CheckUpdateAndSuspend();

                    // The render list is built from the supplied data before the box is read, so
                    // the cached boxes reflect that data.
                    GetRenderList(data);
                    return GetBoundingBox(trans);
                }
                finally
                {
                    // Reset the check update state that we set at the start of the method.
                    // This will request an update if any attribute changes in a way that our
                    // model world bounds determining method cares about.
                    this.RestoreCheckUpdate(isUpdateActive);
                }
            }
        }

        public Box GetSceneBox(RenderListBuildData data, Matrix trans)
        {
            using(new Document.TraversalLock(LockType.Read))
            {
                bool isUpdateActive = CheckUpdateIsActive;

                try
                {
                    // Updating the render list can change our bounding box result. Check update
                    // isn't already running or we'll hit an assert.
                    this.CheckUpdateAndSuspend();

                    GetRenderList(data);
                    return GetSceneBox(trans);
                }
                finally
                {
                    // Reset the check update state that we set at the start of the method.
                    // This will request an update if any attribute changes in a way that our
                    // model world bounds determining method cares about.
                    this.RestoreCheckUpdate(isUpdateActive);
                }
            }
        }

        /// <summary>
        /// Supply the scene bounding box for this instance.
        /// </summary>
        /// <param name="trans">The total transform for the instance.</param>
        /// <returns>The scene bounding box.</returns>
        public Box GetSceneBox(Matrix trans)
        {
            using(new Document.TraversalLock(LockType.Read))
            {
                bool isUpdateActive = CheckUpdateIsActive;

                try
                {
                    // Updating the render list can change our bounding box result. Check update
                    // isn't already running or we'll hit an assert.
                    this.CheckUpdateAndSuspend();

                    if (trans.IsAxialPermutationOf(Matrix.Identity))
                    {
                        // The scene box is cached in identity space and then moved by the axial
                        // transform.
                        if (!modelSceneBox.HasValue)
                            modelSceneBox = DoGetSceneBox(Matrix.Identity);
                        return trans * modelSceneBox.Value;
                    }

                    return DoGetSceneBox(trans);
                }
                finally
                {
                    // Reset the check update state that we set at the start of the method.
                    // This will request an update if any attribute changes in a way that our
                    // model world bounds determining method cares about.
                    this.RestoreCheckUpdate(isUpdateActive);
                }
            }
        }
    }
}
