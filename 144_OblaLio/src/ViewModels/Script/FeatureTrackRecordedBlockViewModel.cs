/*
 * Models a block built from a recorded script. It exposes Block.__Script as Script, persists as
 * ReplayRecordData, and builds its Options from the block's script info. InitializeParameters
 * clears Options and walks the parameter names, skipping names with "_" and parameters that are
 * output, missing or not IScriptBlockParameter. Parameters with members are held back. Outside
 * legacy mode they are added after an option container that follows the other parameters. Finally
 * a parent sketch block is told to update its options.
 */
namespace OblaLio.ViewModels.Script
{
    using RalvoLio.ViewModels;
    using RalvoLio.ViewModels.Script;
    using Melmedex.Toolkit.Wpf.ViewModels.Options;
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
    using OblaLio.ViewModels.Toolkit.Options;
    using OblaLio.Commands.Scripting;
    using OblaLio.Scripting;
    using OblaLio.ViewModels.Script.ReplayData.V2;
    using System.Collections.Generic;
    using IFeatureTrackPersistenceData = OblaLio.UserInterface.IFeatureTrackPersistenceData;
    using IScriptBlockInfo = OblaLio.Scripting.IScriptInfo;

    #region Using Directives
    using System;
    #endregion
    internal class FeatureTrackRecordedBlockViewModel : FeatureTrackBlockViewModel, IScriptBlockViewModel
    {
        internal FeatureTrackRecordedBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker, bool legacyCounter = false) : base(manager, moniker, legacyCounter)
        {
        }

        public string Script => this.Block.__Script;

        /// <summary>
        /// Writes straight to the base DocumentState.
        /// </summary>
        public void OverrideDocumentState(OblaLio.UserInterface.IScriptObjectTracker<IEvaluation> state)
        {
            base.DocumentState = state;
        }

        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new ReplayRecordData(this);
        }

        protected override void InitializeParameters()
        {
            // If the script info is not an IScriptInfo, this returns early. Options is then
            // neither cleared nor rebuilt, and the parent sketch is not notified.
            if (!(this.Block.__ScriptInfo is IScriptBlockInfo blockInfo))
            {
                return;
            }

            this.Options.Clear();

            var outputs = new List<IScriptBlockParameter>();
            foreach (var parameter in blockInfo.ParameterNames)
            {
                // Any name containing an underscore is skipped outright.
                if (parameter.Contains("_"))
                {
                    continue;
                }

                if (!blockInfo.TryGetParameter(parameter, out IScriptBlockParameterBase p))
                    continue;

                if (!(p is IScriptBlockParameter par)) continue;
                if (par.IsOutput) continue;

                // A parameter with members never gets its own option view model in the loop. In
                // legacy mode only "self.Data" adds one option per member here, and the collected
                // list is never shown.
                if (p.Members?.Count > 0)
                {
                    if (FeatureTrackEditorViewModel.LegacyBehavior)
                    {
                        if (p.Name == "self.Data")
                        {
                            foreach (var member in p.Members)
                            {
                                // A member whose view model comes back null is skipped.
                                var mpar = ParameterViewModelHelper.CreateParameterViewModel(member.Parameter, this, true, this.Context);
                                if (mpar != null)
                                {
                                    this.Options.Add(mpar);
                                }
                            }
                        }
                    }

                    outputs.Add(par);
                    continue;
                }

                var parVm = ParameterViewModelHelper.CreateParameterViewModel(p, this, true, this.Context);
                if (parVm != null)
                {
                    this.Options.Add(parVm);
                }
            }

            // For example, outside legacy mode inputs a and b plus a member-bearing parameter d
            // give [a, b, container, d]. In legacy mode the result is [a, b] plus the members of
            // "self.Data" in their place.
            if (!FeatureTrackEditorViewModel.LegacyBehavior)
            {
                this.Options.Add(new MelmedexOptionContainerViewModel());

                foreach (var parameter in outputs)
                {
                    var parVm = ParameterViewModelHelper.CreateParameterViewModel(parameter, this, true, this.Context);
                    if (parVm != null)
                    {
                        this.Options.Add(parVm);
                    }
                }
            }

            (this.Parent as IFeatureTrackSketchBlockViewModel)?.UpdateOptions();
        }
    }
}
