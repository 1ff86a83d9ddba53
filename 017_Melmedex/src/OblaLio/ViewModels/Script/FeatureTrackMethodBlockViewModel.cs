/*
 * View model for a recorded method block, built on the recorded block base. Selecting it adds the
 * method's selection value to the active selection and clears the description cache. Previewing it
 * looks up the method's variable in the interpreter and shows the value as a hint. A numeric value
 * is formatted with its units, and any other value uses the description resolver. The title comes
 * from the block's name, and blocks from the toolbox always display the Redo state.
 */
using System;

using Melmedex.HistoryTracking.Actions;
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;

using ScriptFoundation;
using ScriptFoundation.Services;

using OblaLio.Numeric;
using OblaLio.Scripting;
using OblaLio.Commands.FeatureTracking;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script.ReplayData.V2;

namespace OblaLio.ViewModels.Script
{
    /// <summary>
    /// Represents a single GUI block for the method in the replay.
    /// </summary>
    internal sealed class FeatureTrackMethodBlockViewModel : FeatureTrackRecordedBlockViewModel, IFeatureTrackBlockMethodViewModel
    {
        
        /// <summary>
        /// The base always receives false as its third argument, while viewOnly is kept only as
        /// FromToolbox.
        /// </summary>
        public FeatureTrackMethodBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker, bool viewOnly)
            : base( manager, moniker, false )
        {
            FromToolbox = viewOnly;
        }


        #region Selection

        public override bool Selected
        {
            get => base.Selected;
            set
            {
                // Compared before base.Selected is assigned, so it reflects whether this set
                // actually changes the value.
                var changed = !base.Selected.Equals(value);
                base.Selected = value;

                // Update the actual selection.
                var block = Block as IHasValueBlock;
                var s = block?.__Value as IScriptSelectionBase;
                // Deselecting, or a block with no selection value, updates only the base flag.
                if (!value || s == null)
                    return;

                // The select action is recorded only when the block is already selected and is
                // selected again.
                if ( !changed)
                {
                    ReplaySelectAction.Instance.Record(JournalId, true);
                }

                // Any exception from AddToActive is swallowed, so the description cache is still
                // cleared below.
                try
                {
                    s.AddToActive();
                }
                catch
                {
                }

                // Clear the description cache.
                IScriptEnvironmentBase environment = Session.Current.ScriptingContext.ActiveEnvironment;
                environment.ApiContext.ServiceProvider.RequestService<IDescriptionResolver>().Clear();
            }
        }
        #endregion


        public override bool IsVariableBlock => true;
        
        /// <summary>
        /// Wraps the return type's name in parentheses, such as "(Name)". If the block is not an
        /// IReadonlyScriptBlock, TypeName receives null.
        /// </summary>
        public override string BlockIdText => $"({ScriptBlock.TypeName((Block as IReadonlyScriptBlock)?.__ReturnType)})";    


        public override void HighLight()
        {
            if (Block == null)
                return;

            IScriptEnvironmentBase environment = Session.Current.ScriptingContext.ActiveEnvironment;
            IDescriptionResolver resolver = environment.ApiContext.ServiceProvider.RequestService<IDescriptionResolver>();
            // Resolves the method block's value. If the block is not an IMethodBlock, the resolver
            // receives null.
            resolver.Resolve((Block as IMethodBlock)?.__Value);
        }
        
        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new ReplayMethodData( this );
        }

        public override string Title 
        { 
            // The title is the block's name, and assignments are ignored.
            get => Block.__Name; 
            set {}
        }

        public override bool Previewing
        {
            get => base.Previewing;
            set
            {
                base.Previewing = value;
                IScriptEnvironmentBase environment = Session.Current.ScriptingContext.ActiveEnvironment;
                IDescriptionResolver resolver = environment.ApiContext.ServiceProvider.RequestService<IDescriptionResolver>();

                if (!value)
                    resolver.Resolve( null );
                else
                {
                    object result;
                    // The variable is looked up by the block's name. When it is missing, the hint
                    // is empty.
                    if (!Session.Current.ScriptingContext.FeatureTrackEnvironment.Interpreter.TryGetVariable(Block.__Name, out result))
                        Hint = string.Empty;
                    else if ( resolver != null )
                    {
                        if (Block is IExpressionBlock expression)
                        {
                            // A value type override takes priority over the parameter's numerical
                            // value type. Both pass through the published units to the option
                            // value type with the same name. For example, an override of Length
                            // goes to PublishedUnits.Length and then to the option value type
                            // named Length, if one exists. Otherwise units stays null.
                            var units = expression.__ValueTypeOverride != null
                                ? ScriptValueTypeHelper.GetExternal(expression.__ValueTypeOverride).GetOptionValueType()
                                : (expression.__Parameter?.Parameter?.Value as INumericalExpressionValue)?.ValueType?.GetOptionValueType();
                            if (units != null)
                            {
                                // The result must be a boxed double here, because the unboxing
                                // cast throws for any other type.
                                Hint = ScriptUnitHelper.FormatValue(units.Value, Length.FormatOptions.DefaultAllowNegative, (double)result, default);
                                return;
                            }
                        }

                        // Used for values that have no units, and for values that are not
                        // expressions at all.
                        Hint = resolver.Resolve(result);
                    }
                    else
                        Hint = string.Empty;
                }
            }
        }


        public override UndoState DisplayState
        {
            // Blocks that come from the toolbox always display Redo, whatever the base state is.
            get => FromToolbox ? UndoState.Redo : base.DisplayState;   
        }


        public bool FromToolbox { get; }
        /// <summary>
        /// Null when the block is not an IReadonlyScriptBlock.
        /// </summary>
        public Type Type => (Block as IReadonlyScriptBlock)?.__ReturnType;        
        public string Description => Title;
        public bool UserDefined { get; set; }
        public string ValueText => string.Empty;
        public bool IsEnabled => Enabled;
    }
}
