/*
 * Builds the option-panel view models that show and edit a feature-track block's script
 * parameters, and registers the UI commands behind their buttons. CreateParameterViewModel picks a
 * builder from the kind and type of the parameter's value. Each Build method makes a horizontal
 * container and fills it with Add helpers; composite and member parameters call back into
 * CreateParameterViewModel for their children inside a reused drop-down. An edit re-resolves the
 * parameter from its moniker in the block context, builds a new expression value and applies it
 * through ChangeParameterValueCommand. The parameter's ValueChanging event then reaches a static
 * handler, which either updates the control stored in parameter.ViewModel or requests a UI update;
 * static dictionaries and a shared counter hold state between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using ActiproSoftware.Windows.Extensions;
using Melmedex.HistoryTracking.Commands;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;
using PythonDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using OblaLio.Journal;
using OblaLio.Scripting;
using System.Windows.Forms;
using OblaLio.ViewModels.Toolkit.Options;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using ExpressionValueFactory = OblaLio.Commands.FeatureTracking.ExpressionValueFactory;
using NumericalExpressionValue = OblaLio.Commands.FeatureTracking.NumericalExpressionValue;

namespace OblaLio.ViewModels.Script
{
    public static partial class ParameterViewModelHelper
    {
        /// <summary>
        /// Maps a block moniker to the command name chosen for each output member. Rebuilding the
        /// same output row then finds its existing command instead of picking a new numbered name.
        /// </summary>
        private static readonly Dictionary<IFeatureTrackMoniker, Dictionary<MemberInfo, string>> _outputParameterCommandMap = new Dictionary<IFeatureTrackMoniker, Dictionary<MemberInfo, string>>();
        /// <summary>
        /// Keyed first by document runtime key and then by parameter moniker, this holds the
        /// disposable view model last passed to SetViewModel. The document key is read from the
        /// active interaction window at the time SetViewModel runs.
        /// </summary>
        private static readonly Dictionary<RuntimeDocumentKey, Dictionary<IFeatureTrackMoniker, IDisposable>> _viewModelMap = new Dictionary<RuntimeDocumentKey, Dictionary<IFeatureTrackMoniker, IDisposable>>();
        /// <summary>
        /// Holds one drop-down per composite or member parameter moniker. Reusing it across
        /// rebuilds keeps its Expanded state and the ValueChanged handlers attached when it was
        /// first made; only its Options are cleared and refilled.
        /// </summary>
        private static readonly Dictionary<IFeatureTrackMoniker, OptionDropdownViewModel> _dropDownMap = new Dictionary<IFeatureTrackMoniker, OptionDropdownViewModel>();
        /// <summary>
        /// Shared counter. Version-1 journal command names take the next value, for example
        /// "ReplayBlock_7", and ParameterButton and BlockSelector each receive one as an index, so
        /// each call gets a different number.
        /// </summary>
        private static int _count;

        /// <summary>
        /// Loose entry point that takes vm and parent as base types. A vm that does not implement
        /// IFeatureTrackUpdateable becomes null, and a parent that is not an
        /// OptionDropdownViewModel becomes null, which the main overload treats as a top-level
        /// call.
        /// </summary>
        internal static object CreateParameterViewModel(
            IFeatureTrackObject obj, 
            IFeatureTrackBlockViewModel vm, 
            bool isParameterizable, 
            IFeatureTrackBlockContext context, 
            object parent = null,
            bool addCustom = false)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            return CreateParameterViewModel(obj, vm as IFeatureTrackUpdateable, isParameterizable, context, parent as OptionDropdownViewModel, addCustom);
        }


        /// <summary>
        /// A block view model is both a block and an updateable; this form takes it as the updateable.
        /// allowExpressions (the start block's spelling) is the other forms' isParameterizable.
        /// </summary>
        public static OptionContainerViewModel CreateParameterViewModel(
            IFeatureTrackObject obj,
            IOblaLioFeatureTrackBlockViewModel block,
            bool allowExpressions,
            IFeatureTrackBlockContext context,
            OptionDropdownViewModel parent = null,
            bool addCustom = false)
        {
            // The direct cast throws InvalidCastException if the block view model does not
            // implement IFeatureTrackUpdateable, rather than passing null on.
            return CreateParameterViewModel(obj, (IFeatureTrackUpdateable)block, allowExpressions, context, parent, addCustom);
        }

        /// <summary>
        /// The block form that also takes the container the view model goes into: when one is
        /// given, the view model made is added to its options (and still returned); with none, the
        /// caller places it.
        /// </summary>
        public static OptionContainerViewModel CreateParameterViewModel(
            IFeatureTrackObject obj,
            IOblaLioFeatureTrackBlockViewModel block,
            bool allowExpressions,
            IFeatureTrackBlockContext context,
            OptionDropdownViewModel parent,
            OptionContainerViewModel container,
            bool addCustom)
        {
            var viewModel = CreateParameterViewModel(obj, (IFeatureTrackUpdateable)block, allowExpressions, context, parent, addCustom);
            // A null result, meaning no control for this parameter, is returned as is and nothing
            // is added to the container.
            if (viewModel != null && container != null)
                container.Options.Add(viewModel);
            return viewModel;
        }

        /// <summary>
        /// Main dispatcher; the tests run in a fixed order and the first match wins. The order is:
        /// block parameter with members, numerical value, primitive value by type (bool, enum,
        /// string, selection, block selector, parameter updater, optimization control, then
        /// anything else), composite value, and finally the raw-code text box. Null means no
        /// control, and the callers here that add to a list skip it. Example: a primitive value
        /// whose Type is typeof(bool) gets a check box whatever isParameterizable is; that flag
        /// only decides whether a parameter button is appended.
        /// </summary>
        public static OptionContainerViewModel CreateParameterViewModel(
            IFeatureTrackObject obj,
            IFeatureTrackUpdateable updateable,
            bool isParameterizable, 
            IFeatureTrackBlockContext context,
            OptionDropdownViewModel parent = null,
            bool addCustom = false)
        {
            // A block parameter with members becomes a drop-down of those members with no parent.
            // With zero members it is unwrapped and handled below as its plain Parameter.
            if (obj is IScriptBlockParameter typeDerivationParameter)
            {
                if (typeDerivationParameter.Members.Count > 0)
                    return BuildMemberControl(typeDerivationParameter, updateable, isParameterizable, null, context, addCustom);
                else
                    obj = typeDerivationParameter.Parameter;
            }

            // Anything that is not a script parameter, has no value, or carries
            // IgnoreValidationAttribute gets no control.
            IScriptParameter parameter = obj as IScriptParameter;
            if (parameter == null) return null;

            IExpressionValue value = parameter.Value;

            if (value == null) return null;

            if(parameter.ValidationAttribute is IgnoreValidationAttribute) return null;

            // Numerical values are tested before primitive ones, so a value that implements both
            // interfaces gets the numeric text box.
            if (value is INumericalExpressionValue numericalValue) return BuildNumericControl(parameter, numericalValue, updateable, isParameterizable, context, addCustom);
            else if (value is IPrimitiveExpressionValue primitiveValue)
            {
                if (primitiveValue.Type == typeof(bool)) return BuildCheckBoxControl(parameter, primitiveValue, updateable, context, isParameterizable, addCustom);
                // A null Type makes this test false through ?? false. The typeof comparisons and
                // IsAssignableFrom calls that follow are also false for null, so such a value ends
                // in the custom text box.
                if (primitiveValue.Type?.IsEnum ?? false) return BuildEnumControl(parameter, primitiveValue, updateable, isParameterizable, context, addCustom);
                if (primitiveValue.Type == typeof(string))
                {
                    // On the start block, a string that ends with "scdoc" (case-insensitive) or
                    // contains ".dsco" gets no text box. A value that is not yet evaluated is
                    // read as an empty string here.
                    if (updateable is Melmedex.HistoryTracking.ViewModels.IOblaLioStartBlockViewModel)
                    {
                        if ((primitiveValue.Value?.ToString() ?? "").EndsWith(@"scdoc", true, CultureInfo.InvariantCulture) ||
                        (primitiveValue.Value?.ToString() ?? "").ToLower().Contains(".dsco"))
                            return null;
                    }

                    return BuildTextBoxControl(parameter, primitiveValue, updateable, isParameterizable, context, addCustom);
                }
  
                // These tests use IsAssignableFrom, so any type implementing the interface
                // matches, not only the interface itself. A type implementing more than one of
                // them takes the first branch in this order.
                if (typeof(IScriptSelectionBase).IsAssignableFrom(primitiveValue.Type)) return BuildSelectionControl(parameter, updateable, isParameterizable, context, addCustom);
                if (typeof(IBlockSelector).IsAssignableFrom(primitiveValue.Type)) return BuildBlockSelectorControl(parameter, primitiveValue, updateable, isParameterizable, context, addCustom);
                if (typeof(IParameterUpdater).IsAssignableFrom(primitiveValue.Type)) return BuildParameterUpdated(parameter, primitiveValue, updateable, isParameterizable, context, addCustom);
                if (typeof(IOptimizationControl).IsAssignableFrom(primitiveValue.Type))
                {
                    // An optimization control gets no row in the panel. The manager is asked to
                    // get or create the block's optimization control instead, and null is
                    // returned.
                    Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.GetCreateOptimizationControl(updateable.Block);
                    return null;
                }
                return BuildCustomControl(parameter, updateable, isParameterizable, context, addCustom);
            }
            else if (value is ICompositeValue compositeValue)
            {
                // Same optimization-control handling as for primitive values, applied to composite
                // values.
                if (typeof(IOptimizationControl).IsAssignableFrom(compositeValue.Type))
                {
                    Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackManager.GetCreateOptimizationControl(updateable.Block);
                    return null;
                }
                // Inside a parent drop-down a composite is not expanded again; it drops to the
                // raw-code text box below, so composites nest only one drop-down deep. At top
                // level, a null or empty parameter list yields no control.
                if (parent == null)
                {
                    if (compositeValue.Parameters == null || compositeValue.Parameters.Count == 0)
                        return null;
                    return BuildCompositeControl(parameter, compositeValue, updateable, isParameterizable, null, context, addCustom);
                }
            }

            // Fallback for value kinds without a dedicated control, and for composites nested in a
            // drop-down.
            return BuildCustomControl(parameter, updateable, isParameterizable, context, addCustom);
        }

        /// <summary>
        /// Builds an output row: a type label, the output name in italics, and a plus button whose
        /// command adds a variable to the feature-track editor. Example: the name "area" on a block
        /// whose __Name is "b1" adds "area = b1.area". The block name is read when the button is
        /// pressed, not when the row is built.
        /// </summary>
        internal static OptionContainerViewModel CreateOutputParameterViewModel(string name, Type returnType, IFeatureTrackUpdateable block, IFeatureTrackManager manager)
        {
            var container = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal
            };

            // The trailing space separates the type name from the italic name label that follows
            // in the same horizontal row.
            var pre = new MelmedexOptionLabelViewModel
            {
                Text = TypeHelper.GetNameFeatureTrack(returnType) + " "
            };
            var label = new MelmedexOptionLabelViewModel
            {
                Text = (name) ?? "",
                Type = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLabelType.Italic
            };

            container.Options.Add(pre);
            container.Options.Add(label);

            var moniker = block.Moniker;
            // A command name is derived from moniker and output name. An earlier command with that
            // name is removed first; if it is still registered, a counter is appended: "M:out",
            // then "M:out0", "M:out1" and so on until the name is free.
            var cmdName = $"{moniker}:{name}";
            UICommandManager.Instance.RemoveUICommand(cmdName);
            int i = 0;
            while (UICommandManager.Instance.GetUICommand(cmdName) != null)
            {
                cmdName = $"{moniker}:{name}{i++}";
            }
            // When the loop ends, the lookup has just returned null for cmdName, so this branch
            // creates the command, registers it and attaches the handler.
            var cmd = UICommandManager.Instance.GetUICommand(cmdName);
            if (cmd == null)
            {
                cmd = new UICommand
                {
                    CommandName = cmdName,
                    ToolkitImageResource = "PlusSignIcon"
                };
                UICommandManager.Instance.UICommands.Add(cmd);
                cmd.Execute += (sender, args) =>
                {
                    FeatureTrackEditorViewModel.Instance.TryAddVariable((name + " = " + block.Block.__Name + "." + name));
                };
            }
            var button = new OptionButtonViewModel()
            {
                Command = CommandViewModel.Create(cmd),
                ImageKey = "PlusSignIcon"
            };
            container.Options.Add(button);
            return container;
        }

        /// <summary>
        /// Member form of the output row. A property shows its type and name; a method also shows
        /// its parameter names in parentheses. A MemberInfo that is neither adds no labels, leaving
        /// only the button. The command name for each block and member is cached, so later builds
        /// reuse the command made the first time.
        /// </summary>
        internal static OptionContainerViewModel CreateOutputParameterViewModel(MemberInfo info, TypeDerivationContracts.Documentation.IDocumentation documentation, IFeatureTrackUpdateable block, IFeatureTrackManager manager)
        {
            var container = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal
            };
            var method = info as MethodInfo;
            var property = info as PropertyInfo;
            var type = method?.ReturnType ?? property?.PropertyType;
            

            if (property != null)
            {
                var pre = new MelmedexOptionLabelViewModel
                {
                    Text = TypeHelper.GetNameFeatureTrack(type) + " "
                };
                var label = new MelmedexOptionLabelViewModel
                {
                    Text = property.Name ?? "",
                    Type = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLabelType.Italic
                };
                container.Options.Add(pre);
                container.Options.Add(label);
            }
            else if (method != null)
            {
                // Example: a method Scale(factor, origin) gives "factor, origin" and the label
                // "(factor, origin)". A method with no parameters gets an empty label; the Any()
                // check keeps Aggregate, which has no seed, from running on an empty list.
                var parameters = method.GetParameters().Select(p => p.Name).ToList();
                var paramStr = String.Empty;
                if (parameters.Any())
                {
                    paramStr = parameters.Aggregate((acc, n) => acc + ", " + n);
                }
                var pre = new MelmedexOptionLabelViewModel
                {
                    Text = TypeHelper.GetNameFeatureTrack(type) + " "
                };
                var label = new MelmedexOptionLabelViewModel
                {
                    Text = method.Name ?? "",
                    Type = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLabelType.Italic
                };
                var paramLabel = new MelmedexOptionLabelViewModel
                {
                    Text = String.IsNullOrEmpty(paramStr) ? string.Empty : "(" + paramStr + ")"
                };
                container.Options.Add(pre);
                container.Options.Add(label);
                container.Options.Add(paramLabel);
            }

            // The name prefix comes from block.Block.Moniker, while the cache key is
            // block.Moniker. Changing either changes which builds share a command.
            var moniker = block.Block.Moniker;
            if (!_outputParameterCommandMap.TryGetValue(block.Moniker, out var map))
                _outputParameterCommandMap[block.Moniker] = map = new Dictionary<MemberInfo, string>();

            UICommand cmd = null;
            // First build for this member. Unlike the name-based overload, no existing command is
            // removed here, so a taken name gets a counter suffix: "M:Area", then "M:Area0",
            // "M:Area1". The chosen name is stored before the command is made.
            if (!map.TryGetValue(info, out var cmdName))
            {
                cmdName = $"{moniker}:{info.Name}";
                int i = 0;
                while (UICommandManager.Instance.GetUICommand(cmdName) != null)
                {
                    cmdName = $"{moniker}:{info.Name}{i++}";
                }
                map[info] = cmdName;

                cmd = UICommandManager.Instance.GetUICommand(cmdName);
                if (cmd == null)
                {
                    cmd = new UICommand
                    {
                        CommandName = cmdName,
                        ToolkitImageResource = "PlusSignIcon"
                    };


                    UICommandManager.Instance.UICommands.Add(cmd);

                    // A property output adds a variable line generated from the block name and the
                    // property name. A method output goes through
                    // InsertCustomBlockCommand.UndoAndExecute with the generated text, and its
                    // last argument is true only when the method takes no parameters.
                    if (property != null)
                    {
                        cmd.Execute +=
                            (sender, args) =>
                            {
                                FeatureTrackEditorViewModel.Instance.TryAddVariable(
                                    Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger
                                        .GenerateFeatureTrackOutputParameter(info, block.Block.__Name, property.Name));
                            };
                    }
                    else
                    {
                        cmd.Execute +=
                            (sender, args) =>
                            {
                                InsertCustomBlockCommand.UndoAndExecute(block as IFeatureTrackBlockViewModel,
                                    Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger
                                        .GenerateFeatureTrackOutputParameter(info, block.Block.__Name,
                                            method?.Name),
                                    manager, method?.GetParameters().Length == 0);
                            };
                    }
                }
            }
            else
            {
                // Later builds look the command up by its cached name. If it is no longer
                // registered, the lookup gives null and the row is returned without a plus button.
                cmd = UICommandManager.Instance.GetUICommand(cmdName);
            }

            if (cmd == null)
                return container;
            var button = new OptionButtonViewModel()
            {
                Command = CommandViewModel.Create(cmd),
                ImageKey = "PlusSignIcon"
            };
            container.Options.Add(button);
            return container;
        }

        /// <summary>
        /// Row order: text box, then an open or save button chosen by the validation attribute,
        /// then the Custom button, then the parameter button. AddParameterButton runs last because
        /// it moves every option already in the row into a nested container and appends its split
        /// button after it.
        /// </summary>
        internal static OptionContainerViewModel BuildTextBoxControl(IScriptParameter parameter, IPrimitiveExpressionValue value, IFeatureTrackUpdateable updateable, bool isParameterizable, IFeatureTrackBlockContext context, bool addCustom)
        {
            var container = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal
            };

            // AddTextBox adds nothing when the value does not evaluate to a string, so in that
            // case the row may hold only buttons.
            AddTextBox(parameter, value, container, updateable, context);

            if (parameter.ValidationAttribute is FileOpenValidationAttribute)
                AddOpenButton(parameter, container, context, updateable);
            else if (parameter.ValidationAttribute is FileSaveValidationAttribute)
                AddSaveButton(parameter, container, context, updateable);

            // The Custom button appears only when the journal feature-track version is above 1 and
            // the caller set addCustom.
            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 1 & addCustom)
                AddCustomButton(parameter, container, updateable, context);
            if (isParameterizable)
                AddParameterButton(parameter, container, updateable, context);
            return container;
        }

        /// <summary>
        /// Numeric row: expression text box, then the optional Custom and parameter buttons. It has
        /// no separate label; the display name goes into the text box view model.
        /// </summary>
        internal static OptionContainerViewModel BuildNumericControl(IScriptParameter parameter, INumericalExpressionValue value, IFeatureTrackUpdateable updateable, bool isParameterizable, IFeatureTrackBlockContext context, bool addCustom)
        {
            var container = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal
            };
            AddNumericTextBox(parameter, value, container, updateable, context);
            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 1 & addCustom)
                AddCustomButton(parameter, container, updateable, context);
            if (isParameterizable)
                AddParameterButton(parameter, container, updateable, context);
            return container;
        }

        /// <summary>
        /// Check box row with a label in front. Its argument order differs from the sibling
        /// builders: context comes before isParameterizable, and positional calls must follow this
        /// signature.
        /// </summary>
        internal static OptionContainerViewModel BuildCheckBoxControl(IScriptParameter parameter, IPrimitiveExpressionValue value, IFeatureTrackUpdateable updateable, IFeatureTrackBlockContext context, bool isParameterizable, bool addCustom)
        {
            var container = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal
            };

            AddLabel(parameter.DisplayName, parameter.Doc, container, updateable.Block, parameter, context);
            AddCheckBox(parameter, value, container, context, updateable);

            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 1 & addCustom)
                AddCustomButton(parameter, container, updateable, context);
            if(isParameterizable)
                AddParameterButton(parameter, container, updateable, context);
            return container;
        }

        /// <summary>
        /// Enum row. AddEnumDropDown returns without adding anything for a non-enum type, and the
        /// dispatcher routes only enum types here.
        /// </summary>
        internal static OptionContainerViewModel BuildEnumControl(IScriptParameter parameter, IPrimitiveExpressionValue value, IFeatureTrackUpdateable updateable, bool isParameterizable, IFeatureTrackBlockContext context, bool addCustom)
        {
            var container = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal
            };

            AddEnumDropDown(parameter, value, container, updateable, context);

            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 1 & addCustom)
                AddCustomButton(parameter, container, updateable, context);
            if (isParameterizable)
                AddParameterButton(parameter, container, updateable, context);
            return container;
        }

        /// <summary>
        /// Raw-code row used as the fallback. Its text box shows the parameter's code and accepts
        /// any expression the factory can parse.
        /// </summary>
        internal static OptionContainerViewModel BuildCustomControl(IScriptParameter parameter, IFeatureTrackUpdateable updateable, bool isParameterizable, IFeatureTrackBlockContext context, bool addCustom)
        {
            var container = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal
            };

            AddCustomTextBox(parameter, container, updateable, context);

            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 1 & addCustom)
                AddCustomButton(parameter, container, updateable, context);
            if (isParameterizable)
                AddParameterButton(parameter, container, updateable, context);
            return container;
        }


        /// <summary>
        /// Selection row: label, a Select button that adds the stored selection to the active one,
        /// then the optional buttons.
        /// </summary>
        internal static OptionContainerViewModel BuildSelectionControl(IScriptParameter parameter, IFeatureTrackUpdateable updateable, bool isParameterizable, IFeatureTrackBlockContext context, bool addCustom)
        {
            var container = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal
            };

            AddLabel(parameter.DisplayName, parameter.Doc, container, updateable.Block, parameter, context);

            AddSelectionViewModel(parameter, container, updateable, context);

            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 1 & addCustom)
                AddCustomButton(parameter, container, updateable, context);

            if (isParameterizable)
                AddParameterButton(parameter, container, updateable, context);
            return container;
        }


        /// <summary>
        /// Evaluates the value if it has not been evaluated yet. If evaluation fails, or the result
        /// is not an IParameterUpdater, an empty container is returned rather than null, so callers
        /// still add an empty entry. Otherwise the container comes from the ParameterUpdater built
        /// on the result.
        /// </summary>
        internal static OptionContainerViewModel BuildParameterUpdated(IScriptParameter parameter, IPrimitiveExpressionValue value, IFeatureTrackUpdateable updateable, bool isParameterizable, IFeatureTrackBlockContext context, bool addCustom)
        {
            var val = value?.Value;
            if (value != null && val == null)
            {
                if (!value.TryRun(context, out val))
                    return new OptionContainerViewModel();
            }
            if (!(val is IParameterUpdater pb))
                return new OptionContainerViewModel();

            // The manager is null when updateable is not a block view model, and it is passed on
            // as null.
            var man = (updateable as IFeatureTrackBlockViewModel)?.Manager;
            var updater = new ParameterUpdater(parameter, updateable, pb, man, context);

            return updater.Container;
        }

        /// <summary>
        /// Row holding only an Options button that opens the workbench page of the application
        /// options form. Its command name "&lt;blockName&gt;:Option" replaces any earlier command
        /// with that name.
        /// </summary>
        public static OptionContainerViewModel BuildFileOptionsControl(string blockName, IFeatureTrackUpdateable updateable, IFeatureTrackBlockContext context)
        {
            var container = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal
            };

            AddOptionButton(blockName, container, updateable);

            return container;
        }

        /// <summary>
        /// Block-selector row: label and split button only. This row gets no Custom or parameter
        /// button, whatever isParameterizable and addCustom are.
        /// </summary>
        internal static OptionContainerViewModel BuildBlockSelectorControl(IScriptParameter parameter, IPrimitiveExpressionValue value, IFeatureTrackUpdateable updateable, bool isParameterizable, IFeatureTrackBlockContext context, bool addCustom)
        {
            var container = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal
            };

            AddLabel(parameter.DisplayName, parameter.Doc, container, updateable.Block, parameter, context);

            AddBlockSelectorDropDown(parameter, value, container, updateable, context);

            return container;
        }

        /// <summary>
        /// Member parameter row: just the drop-down of members, with no label and no Custom or
        /// parameter button. isParameterizable is passed on to each member's own row.
        /// </summary>
        internal static OptionContainerViewModel BuildMemberControl(IScriptBlockParameter parameter, IFeatureTrackUpdateable updateable, bool isParameterizable, OptionDropdownViewModel parent, IFeatureTrackBlockContext context, bool addCustom)
        {
            var container = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal
            };
            AddCompositeButton(parameter, container, updateable, isParameterizable, parent, context);
            return container;
        }

        /// <summary>
        /// Composite row: a label, which defaults to "Value" when the parameter has no display
        /// name, then the drop-down of sub-parameters, then the optional buttons.
        /// </summary>
        internal static OptionContainerViewModel BuildCompositeControl(IScriptParameter parameter, ICompositeValue value, IFeatureTrackUpdateable updateable, bool isParameterizable, OptionDropdownViewModel parent, IFeatureTrackBlockContext context, bool addCustom)
        {
            var container = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal
            };
            AddLabel(parameter.DisplayName ?? "Value", parameter.Doc, container, updateable.Block, parameter, context);
            AddCompositeButton(parameter, value, container, updateable, isParameterizable, parent, context);
            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion > 1 & addCustom)
                AddCustomButton(parameter, container, updateable, context);
            if (isParameterizable)
                AddParameterButton(parameter, container, updateable, context);
            return container;
        }

        /// <summary>
        /// Does nothing unless the block's manager is an IFeatureTrackParameterManager. Otherwise
        /// the row becomes a nested container with the earlier options, followed by a split button
        /// listing the parameters of matching type that the manager offers for this block.
        /// </summary>
        private static void AddParameterButton(IScriptParameter parameter, IBaseOptionListViewModel model, IFeatureTrackUpdateable updateable, IFeatureTrackBlockContext context)
        {
            var man = (updateable as IFeatureTrackBlockViewModel)?.Manager;

            var paramManager = man as IFeatureTrackParameterManager;
            if (paramManager == null)
                return;

            // Moving the existing options into one nested container keeps them together as a
            // single item ahead of the split button.
            var container = new MelmedexOptionContainerViewModel { Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal };
            container.Options.AddRange(model.Options);
            model.Options.Clear();
            model.Options.Add(container);

            // The counter gives each parameter button its own index.
            var pb = new ParameterButton(parameter, updateable, man, _count++, context);

            // Only numerical values narrow the search by script value type. For other values, and
            // for numeric ones without a ValueType, the type filter stays null.
            ScriptValueType? type = null;
            if (parameter.Value is INumericalExpressionValue expressionValue)
            {
                if (expressionValue.ValueType != null)
                {
                    type = ScriptValueTypeHelper.GetInternal(expressionValue.ValueType.Value);
                }
            }

            var parameters = paramManager.GetParametersOfType(parameter.Value?.Type, updateable, type);
            // A null result from the manager is shown as an empty list.
            pb.Update(parameters ?? new List<IFeatureTrackBlockViewBase>());

            model.Options.Add(pb.SplitButton);
        }

        /// <summary>
        /// Numeric text box. Version-1 journals get a counter name such as "ReplayBlock_3"; later
        /// versions use "&lt;moniker&gt;:Numeric", so a rebuild for the same parameter reuses the
        /// name after the old command is removed. PreValidate checks the typed text, rewrites it to
        /// the parsed value's display form, applies it, and reports success only if the parameter
        /// ends up with the new code.
        /// </summary>
        private static void AddNumericTextBox(IScriptParameter parameter, INumericalExpressionValue value, IBaseOptionListViewModel model, IFeatureTrackUpdateable updateable, IFeatureTrackBlockContext context)
        {
            string displayName = parameter.DisplayName ?? "Value";
            var commandName = Session.Current.ScriptingContext.JournalFeatureTrackVersion == 1 ? $"ReplayBlock_{_count++}" : $"{parameter.Moniker}:Numeric";
            UICommandManager.Instance.RemoveUICommand(commandName);
            var avm = new MelmedexOptionExpressionTextBoxViewModel(displayName, commandName, updateable) { Hint = parameter.Doc };
            // The box starts with the value's expression display form.
            avm.SetValue(value.ExpressionDisplay);
            avm.PreValidate += (s, a) =>
            {
                // The parameter is resolved again from its moniker at edit time instead of using
                // the captured object. If it no longer resolves, the handler returns without
                // setting IsValid.
                if (!parameter.Moniker.TryResolve(context, out IFeatureTrackObject obj))
                    return;
                if (!(obj is IScriptParameter par))
                    return;
                if (parameter.ValidationAttribute != null)
                {
                    if (!parameter.ValidationAttribute.IsValid(a.NewValue))
                    {
                        a.IsValid = false;
                        return;
                    }
                }

                // Text containing a caret, such as "2^3", is refused, and the exponent warning is
                // shown in the status bar.
                if (a.NewValue.Contains("^"))
                {
                    ApplicationManager.Application.ReportStatus(Properties.Resources.ExponentError, StatusMessageType.Warning, null);
                    a.IsValid = false;
                    return;
                }

                // The new value keeps the parameter's current numeric ValueType. A parse failure,
                // or a result that is not numerical, marks the text invalid.
                if (!NumericalExpressionValue.TryCreate(par, a.NewValue, (par.Value as INumericalExpressionValue)?.ValueType, out var newValue, context) || !(newValue is INumericalExpressionValue nev))
                {
                    a.IsValid = false;
                    return;
                }

                // The text box is given the display form of what was parsed, in place of the raw
                // input.
                a.NewValue = nev.ExpressionDisplay;

                ChangeParameterValueCommand.Execute(par, newValue);
                // The input is valid only if, after the change command, the parameter's code
                // equals the parsed value's code. A change that did not take effect leaves the old
                // code and marks the input invalid.
                a.IsValid = par.Value.Code == nev.Code;
            };

            SetViewModel(parameter, avm);
            // Removing the handler before adding it leaves at most one subscription of this static
            // handler, however often the row is rebuilt.
            parameter.ValueChanging -= NumericParameterOnValueChanging;
            parameter.ValueChanging += NumericParameterOnValueChanging;

            model.Options.Add(avm);
        }

        /// <summary>
        /// When the new value is numerical and the sender UI is a numeric text box, only that box's
        /// text is updated. Any other combination requests a UI update instead.
        /// </summary>
        private static void NumericParameterOnValueChanging(object sender, ParameterValueChangingArgs e)
        {
            if (!(e.NewValue is INumericalExpressionValue nev))
            {
                e.RequiresUIUpdate = true;
                return;
            }
            if (!(e.SenderUI is MelmedexOptionExpressionTextBoxViewModel avm))
            {
                e.RequiresUIUpdate = true;
                return;
            }

            avm.SetValue(nev.ExpressionDisplay);
        }

        private static void AddCheckBox(IScriptParameter parameter, IPrimitiveExpressionValue value, OptionContainerViewModel model, IFeatureTrackBlockContext context, IFeatureTrackUpdateable updateable)
        {
            // bool.TryParse accepts "True" or "False" in any case. Any other code, such as an
            // expression, shows the box unchecked.
            if (!bool.TryParse(value.Code, out bool check))
                check = false;
            var commandName = Session.Current.ScriptingContext.JournalFeatureTrackVersion == 1 ? $"ReplayBlockCheckBock_{_count++}" : $"{parameter.Moniker}:CheckBox";
            UICommandManager.Instance.RemoveUICommand(commandName);
            var cmd = new UICommand
            {
                CommandName = commandName,
                Hint = parameter.Doc
            };
            UICommandManager.Instance.UICommands.Add(cmd);
            cmd.Checked = check;
            cmd.Execute += (sender, args) =>
            {
                if (!parameter.Moniker.TryResolve(context, out IFeatureTrackObject obj))
                    return;
                if (!(obj is IScriptParameter par))
                    return;
                var cmd2 = sender as UICommand;
                string val;
                // While a journal is running, the value written is the opposite of cmd2.Checked;
                // otherwise it matches Checked. If the sender is not a UICommand, the text is
                // "False". The "True" or "False" text is then parsed by the factory into the new
                // value.
                if (JournalManager.Instance.IsJournalRunning && cmd2 != null)
                    val = cmd2?.Checked == true ? "False" : "True";
                else
                    val = cmd2?.Checked == true ? "True" : "False";
                if (!ExpressionValueFactory.Instance.TryCreate(par, val, null, out IExpressionValue newValue)
                    || !(newValue is IPrimitiveExpressionValue))
                    return;

                ChangeParameterValueCommand.Execute(par, newValue);
            };
            // The block's CommandUpdate handler runs on this command's Update event.
            cmd.Update += updateable.CommandUpdate;

            // The check box view model binds to the command by name and, unlike the text boxes, is
            // not given updateable.
            var avm = new MelmedexOptionCheckBoxViewModel(cmd.CommandName, false) { Hint = parameter.Doc, Checked = check };
            SetViewModel(parameter, avm);
            parameter.ValueChanging -= ParameterOnValueChanging;
            parameter.ValueChanging += ParameterOnValueChanging;
            model.Options.Add(avm);

        }

        /// <summary>
        /// Updates the check box in place when the new value is a bool primitive and the sender UI
        /// is a check box; while a journal is running, the box is left as it is. Other cases
        /// request a UI update.
        /// </summary>
        private static void ParameterOnValueChanging(object sender, ParameterValueChangingArgs e)
        {
            if (!(e.NewValue is IPrimitiveExpressionValue pv) || pv.Type != typeof(bool))
            {
                e.RequiresUIUpdate = true;
                return;
            }
            if (!(e.SenderUI is MelmedexOptionCheckBoxViewModel avm))
            {
                e.RequiresUIUpdate = true;
                return;
            }

            if (!JournalManager.Instance.IsJournalRunning)
                avm.Checked = (bool) pv.Value;
        }

        private static void AddLabel(string text, string hint, OptionContainerViewModel model, IBlockBase block, IScriptParameter parameter, IFeatureTrackBlockContext context)
        {
            // A tooltip is made only for a non-empty hint.
            var toolTip = !String.IsNullOrEmpty(hint) ? new MelmedexOptionToolTipViewModel { Text = hint } : null;
            var label = new OptionLabelViewModel
            {
                Text = text,
                ToolTip = toolTip
            };
            if (parameter != null)
            {
                // Any PropertyChanged raised by the label calls PreviewParameter for this
                // parameter and for the block captured when the label was built.
                label.PropertyChanged += (sender, args) =>
                {
                    context.PreviewParameter(parameter, block);
                };
            }

            model.Options.Add(label);
        }

        /// <summary>
        /// The value is run in the session's active context, not in the context argument. If it
        /// does not yield a string, no text box is added and the row keeps only the buttons that
        /// follow.
        /// </summary>
        private static void AddTextBox(IScriptParameter parameter, IPrimitiveExpressionValue value, IBaseOptionListViewModel model, IFeatureTrackUpdateable updateable, IFeatureTrackBlockContext context)
        {
            var displayName = parameter.DisplayName;
            if (
                !value.TryRun(Session.Current.ScriptingContext.ActiveContext, out var output)
                || !(output is string file))
            {
                return;
            }

            // Same naming rule as the numeric box: a counter at journal version 1, otherwise
            // "<moniker>:TextBox".
            var commandName = Session.Current.ScriptingContext.JournalFeatureTrackVersion == 1 ? $"ReplayTextBlock_{_count++}" : $"{parameter.Moniker}:TextBox";
            UICommandManager.Instance.RemoveUICommand(commandName);
            var cmd = new UICommand
            {
                CommandName = commandName,
                Hint = parameter.Doc
            };

            // The box starts with the evaluated string rather than the code, so a path shows
            // without quotes or r prefix.
            var avm = new MelmedexOptionExpressionTextBoxViewModel(displayName, cmd.CommandName, updateable) { Value = file };
            SetViewModel(parameter, avm);
            parameter.ValueChanging -= TextParameterOnValueChanging;
            parameter.ValueChanging += TextParameterOnValueChanging;
            avm.PreValidate += (s, a) =>
            {
                if (!parameter.Moniker.TryResolve(context, out IFeatureTrackObject obj))
                    return;
                if (!(obj is IScriptParameter par))
                    return;
                // Input is wrapped as a raw string literal so backslashes stay literal:
                // C:\data\a.txt becomes r"C:\data\a.txt". If that fails to parse, for instance
                // because the text contains a double quote, the single-quoted r'...' form is
                // tried. A result that is not primitive is also invalid.
                var newV = "r\"" + a.NewValue + "\"";
                if ((!ExpressionValueFactory.Instance.TryCreate(par, newV, null, out IExpressionValue newValue)
                     && !ExpressionValueFactory.Instance.TryCreate(par, "r'" + a.NewValue + "'", null,
                         out newValue))
                    || !(newValue is IPrimitiveExpressionValue))
                {
                    a.IsValid = false;
                    return;
                }

                ChangeParameterValueCommand.Execute(par, newValue);
            };
            cmd.Update += updateable.CommandUpdate;
            model.Options.Add(avm);
        }

        /// <summary>
        /// Shows the new value's string form in the text box. A value that is not a string, or
        /// another sender UI, requests a UI update.
        /// </summary>
        private static void TextParameterOnValueChanging(object sender, ParameterValueChangingArgs e)
        {
            if (!(e.NewValue is IPrimitiveExpressionValue pv) || pv.Type != typeof(string))
            {
                e.RequiresUIUpdate = true;
                return;
            }
            if (!(e.SenderUI is MelmedexOptionExpressionTextBoxViewModel avm))
            {
                e.RequiresUIUpdate = true;
                return;
            }

            avm.Value = pv.Value.ToString();
        }

        private static void AddOptionButton(string blockName, IBaseOptionListViewModel model, IFeatureTrackUpdateable updateable)
        {
            // The name is fixed per block name, and any earlier command with that name is removed
            // before the new one is added.
            var commandName = $"{blockName}:Option";
            UICommandManager.Instance.RemoveUICommand(commandName);
            var cmd = new UICommand
            {
                ToolkitImageResource = "GearIcon",
                CommandName = commandName,
                Journal = false
            };
            UICommandManager.Instance.UICommands.Add(cmd);
            cmd.Execute += (sender, args) =>
            {
                // Opens the options form at its workbench category; the parameter is not changed.
                MainForm.ShowOptionsForm(ApplicationOptionsForm.OptionsFormCategories.Workbench);
            };
            cmd.Update += updateable.CommandUpdate;
            var avm = new OptionButtonViewModel()
            {
                Command = CommandViewModel.Create(cmd),
                Text = "Options"
            };
            model.Options.Add(avm);

        }

        private static void AddOpenButton(IScriptParameter parameter, IBaseOptionListViewModel model, IFeatureTrackBlockContext context, IFeatureTrackUpdateable updateable)
        {
            // Opens a single-file dialog, and on OK stores the chosen path through
            // ChangeParameterValueCommand as the raw string literal r"<path>". Cancel, a parameter
            // that no longer resolves, or a path the factory cannot parse leaves the value as it
            // was.
            var commandName = Session.Current.ScriptingContext.JournalFeatureTrackVersion == 1 ? $"ReplayBlockOpen_{_count++}" : $"{parameter.Moniker}:Open";
            UICommandManager.Instance.RemoveUICommand(commandName);
            var cmd = new UICommand
            {
                ToolkitImageResource = "ArrowCursorIcon",
                CommandName = commandName,
                Hint = Properties.Resources.OpenFile,
                Journal = false
            };
            UICommandManager.Instance.UICommands.Add(cmd);
            cmd.Execute += (sender, args) =>
            {
                if (!parameter.Moniker.TryResolve(context, out IFeatureTrackObject obj))
                    return;
                if (!(obj is IScriptParameter par))
                    return;
                // The dialog is disposed by the using block when the handler finishes, whether or
                // not a file was chosen.
                using (var file = new OpenFileDialog())
                {
                    file.Multiselect = false;
                    if (file.ShowDialog() != DialogResult.OK)
                        return;

                    if (!ExpressionValueFactory.Instance.TryCreate(par, "r\"" + file.FileName + "\"", null, out IExpressionValue newValue) || !(newValue is IPrimitiveExpressionValue))
                        return;

                    ChangeParameterValueCommand.Execute(par, newValue);
                }
            };
            cmd.Update += updateable.CommandUpdate;
            var avm = new OptionButtonViewModel()
            {
                Command = CommandViewModel.Create(cmd),
                ImageKey = "FileOpenIcon"
            };
            model.Options.Add(avm);
        }

        private static void AddSaveButton(IScriptParameter parameter, IBaseOptionListViewModel model, IFeatureTrackBlockContext context, IFeatureTrackUpdateable updateable)
        {
            // Works like the open button but with a save dialog left at its default settings.
            var commandName = Session.Current.ScriptingContext.JournalFeatureTrackVersion == 1 ? $"ReplayBlockSave_{_count++}" : $"{parameter.Moniker}:Save";
            UICommandManager.Instance.RemoveUICommand(commandName);
            var cmd = new UICommand
            {
                ToolkitImageResource = "ArrowCursorIcon",
                CommandName = commandName,
                Hint = Properties.Resources.SaveFile,
                Journal = false
            };
            UICommandManager.Instance.UICommands.Add(cmd);
            cmd.Execute += (sender, args) =>
            {
                if (!parameter.Moniker.TryResolve(context, out IFeatureTrackObject obj))
                    return;
                if (!(obj is IScriptParameter par))
                    return;
                using (var file = new SaveFileDialog())
                {
                    if (file.ShowDialog() != DialogResult.OK)
                        return;
                    if (!ExpressionValueFactory.Instance.TryCreate(par, "r\"" + file.FileName + "\"", null, out IExpressionValue newValue) || !(newValue is IPrimitiveExpressionValue))
                        return;

                    ChangeParameterValueCommand.Execute(par, newValue);
                }
            };
            cmd.Update += updateable.CommandUpdate;
            var avm = new OptionButtonViewModel()
            {
                Command = CommandViewModel.Create(cmd),
                ImageKey = "FileSaveAsIcon"
            };
            model.Options.Add(avm);

        }

        /// <summary>
        /// Needs an already evaluated IBlockSelector in value.Value. Unlike BuildParameterUpdated,
        /// nothing is run here, so an unevaluated value leaves the row with its label only.
        /// </summary>
        private static void AddBlockSelectorDropDown(IScriptParameter parameter, IPrimitiveExpressionValue value, OptionContainerViewModel model, IFeatureTrackUpdateable updateable, IFeatureTrackBlockContext context)
        {
            var man = (updateable as IFeatureTrackBlockViewModel)?.Manager;
            if (!(value.Value is IBlockSelector selector))
                return;

            // As in AddParameterButton, the earlier options (here the label) go into a nested
            // container and the split button follows it.
            var container = new MelmedexOptionContainerViewModel { Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Horizontal };
            container.Options.AddRange(model.Options);
            model.Options.Clear();
            model.Options.Add(container);

            var dropdownButton = new BlockSelector(updateable.Block, parameter, updateable, selector, man, _count++, context);
            // GetBlocks is only available on IOblaLioFeatureTrackManager. Any other manager
            // leaves the list empty.
            var blocks =
                (man as IOblaLioFeatureTrackManager)?.GetBlocks(updateable, selector.Type, selector.IncludePrevious,
                    selector.IncludeSelf, selector.IncludeNext, selector.ExpressionsOnly);
            // Passing an empty list lets Update run when there is no suitable manager.
            dropdownButton.Update(blocks ?? new List<IFeatureTrackBlockViewBase>());

            model.Options.Add(dropdownButton.SplitButton);
        }

        /// <summary>
        /// Enum drop-down. Names come from Enum.GetNames, and the view model starts at index 0
        /// before being set to the current value's name. A choice is written back as
        /// "&lt;target&gt;.&lt;name&gt;", using the target text of the value's member expression.
        /// </summary>
        private static void AddEnumDropDown(IScriptParameter parameter, IPrimitiveExpressionValue value, OptionContainerViewModel model, IFeatureTrackUpdateable updateable, IFeatureTrackBlockContext context)
        {
            if (!value.Type.IsEnum)
                return;

            string qualifiedName = parameter.DisplayName;
            string commandName = Session.Current.ScriptingContext.JournalFeatureTrackVersion == 1 ? $"ChangeEnumParameter_{_count++}" : $"{parameter.Moniker}:Enum";
            UICommandManager.Instance.RemoveUICommand(commandName);
            IEnumerable<string> names = Enum.GetNames(value.Type);
            var param = new MelmedexOptionComboBoxViewModel(commandName, updateable, qualifiedName, names.ToArray(), 0)
            {
                Hint = parameter.Doc,
                Value = value.Value.ToString()
            };
            param.ValueChanged += (sender, args) =>
            {
                // Any exception during the write-back is caught and dropped, so it does not
                // propagate out of the ValueChanged event.
                try
                {
                    if (!parameter.Moniker.TryResolve(context, out IFeatureTrackObject obj))
                        return;
                    if (!(obj is IScriptParameter par))
                        return;

                    // Only a value written as a member expression, such as "Mode.Fast", can be
                    // changed here; choosing "Slow" then writes "Mode.Slow". A value given any
                    // other way is left unchanged. The node used is the one captured when the
                    // drop-down was built.
                    if (!(value.Node is IMemberExpression exp))
                        return;
                    var exprName = exp.Target.Text + "." + param.Value;
                    if (!ExpressionValueFactory.Instance.TryCreate(par, exprName, null, out IExpressionValue newValue) || !(newValue is IPrimitiveExpressionValue))
                        return;
                    ChangeParameterValueCommand.Execute(par, newValue);
                    
                }
                catch (Exception)
                {
                }


            };
            // Unsubscribe before subscribing so repeated builds leave exactly one handler on the
            // parameter.
            SetViewModel(parameter, param);
            parameter.ValueChanging -= EnumParameterOnValueChanging;
            parameter.ValueChanging += EnumParameterOnValueChanging;

            model.Options.Add(param);
        }

        /// <summary>
        /// Selects the new enum name in the combo box. A non-enum value, or another sender UI,
        /// requests a UI update.
        /// </summary>
        private static void EnumParameterOnValueChanging(object sender, ParameterValueChangingArgs e)
        {
            if (!(e.NewValue is IPrimitiveExpressionValue pv) || !pv.Type.IsEnum)
            {
                e.RequiresUIUpdate = true;
                return;
            }
            if (!(e.SenderUI is MelmedexOptionComboBoxViewModel param))
            {
                e.RequiresUIUpdate = true;
                return;
            }
            param.Value = pv.Value.ToString();
        }

        /// <summary>
        /// Raw-code text box. It shows parameter.Value.Code and accepts any expression the factory
        /// can build. Its command name "&lt;moniker&gt;:CustomTextBox" is the same for every
        /// rebuild of that parameter.
        /// </summary>
        private static void AddCustomTextBox(IScriptParameter parameter, OptionContainerViewModel model, IFeatureTrackUpdateable updateable, IFeatureTrackBlockContext context)
        {
            var commandName = $"{parameter.Moniker}:CustomTextBox";
            UICommandManager.Instance.RemoveUICommand(commandName);
            var cmd = new UICommand
            {
                CommandName = commandName,
                Hint = parameter.Doc
            };
            var avm = new MelmedexOptionExpressionTextBoxViewModel(parameter.DisplayName, cmd.CommandName, updateable) { Value = parameter.Value.Code };
            cmd.Update += updateable.CommandUpdate;
            SetViewModel(parameter, avm);
            parameter.ValueChanging -= CustomTextParameterOnValueChanging;
            parameter.ValueChanging += CustomTextParameterOnValueChanging;
            avm.PreValidate += (s, a) =>
            {
                if (!parameter.Moniker.TryResolve(context, out IFeatureTrackObject obj))
                    return;
                if (!(obj is IScriptParameter par))
                    return;
                // Errors reported by the context stop the edit with a FormatException carrying the
                // error text, instead of setting IsValid, so the PreValidate caller receives the
                // exception.
                var errors = context.CheckForErrors(a.NewValue);
                if (!String.IsNullOrEmpty(errors))
                    throw new FormatException(errors);
                // No kind check follows. Unlike the typed boxes, a numerical, composite or
                // primitive result is accepted alike.
                if (
                    !ExpressionValueFactory.Instance.TryCreate(par, a.NewValue, null, out IExpressionValue newValue))
                {
                    a.IsValid = false;
                    return;
                }

                ChangeParameterValueCommand.Execute(par, newValue);
            };
            model.Options.Add(avm);
        }

        /// <summary>
        /// The raw-code box is not updated in place; every value change requests a UI update.
        /// </summary>
        private static void CustomTextParameterOnValueChanging(object sender, ParameterValueChangingArgs e)
        {
            e.RequiresUIUpdate = true;
        }

        /// <summary>
        /// The Custom button swaps the parameter's own controls for the raw-code text box that
        /// BuildCustomControl gives a value type without a dedicated control, so any expression
        /// can be typed in. Journal = false as the Open button: the value change itself is made
        /// through ChangeParameterValueCommand by the text box.
        /// </summary>
        private static void AddCustomButton(IScriptParameter parameter, OptionContainerViewModel model, IFeatureTrackUpdateable updateable, IFeatureTrackBlockContext context)
        {
            var commandName = $"{parameter.Moniker}:Custom";
            UICommandManager.Instance.RemoveUICommand(commandName);
            var cmd = new UICommand
            {
                CommandName = commandName,
                Hint = parameter.Doc,
                Journal = false
            };
            UICommandManager.Instance.UICommands.Add(cmd);
            cmd.Execute += (sender, args) =>
            {
                // Clicking clears the whole row, label and other buttons included, and leaves only
                // the raw-code text box. The swap lasts until the row is built again.
                model.Options.Clear();
                AddCustomTextBox(parameter, model, updateable, context);
            };
            cmd.Update += updateable.CommandUpdate;
            var avm = new OptionButtonViewModel()
            {
                Command = CommandViewModel.Create(cmd),
                Text = "Custom"
            };
            model.Options.Add(avm);
        }

        /// <summary>
        /// A selection parameter shows a Select button: it adds the selection the parameter holds
        /// to the active selection, as selecting a selection block does; a selection that cannot
        /// be added is ignored.
        /// </summary>
        private static void AddSelectionViewModel(IScriptParameter parameter, OptionContainerViewModel model, IFeatureTrackUpdateable updateable, IFeatureTrackBlockContext context)
        {
            var commandName = $"{parameter.Moniker}:Selection";
            UICommandManager.Instance.RemoveUICommand(commandName);
            var cmd = new UICommand
            {
                ToolkitImageResource = "ArrowCursorIcon",
                CommandName = commandName,
                Hint = parameter.Doc,
                Journal = false
            };
            UICommandManager.Instance.UICommands.Add(cmd);
            cmd.Execute += (sender, args) =>
            {
                // The selection is read at click time from the resolved parameter's evaluated
                // value. A value that is unevaluated or not a selection does nothing.
                if (!parameter.Moniker.TryResolve(context, out IFeatureTrackObject obj))
                    return;
                if (!((obj as IScriptParameter)?.Value is IPrimitiveExpressionValue value) || !(value.Value is IScriptSelectionBase selection))
                    return;
                try
                {
                    selection.AddToActive();
                }
                catch
                {
                    // ignore
                }
            };
            cmd.Update += updateable.CommandUpdate;
            var avm = new OptionButtonViewModel()
            {
                Command = CommandViewModel.Create(cmd),
                Text = "Select"
            };
            model.Options.Add(avm);
        }

        /// <summary>
        /// Composite drop-down. Its text comes from the value's MethodDisplayText when the
        /// drop-down is first created and is not updated on later builds. Each sub-parameter is
        /// built with this drop-down as parent, so a composite inside it becomes a raw-code row.
        /// </summary>
        internal static void AddCompositeButton(IScriptParameter parameter, ICompositeValue value, OptionContainerViewModel model, IFeatureTrackUpdateable updateable, bool isParameterizable, OptionDropdownViewModel parent, IFeatureTrackBlockContext context)
        {
            OptionDropdownViewModel button;
            if (!_dropDownMap.TryGetValue(parameter.Moniker, out button))
            {
                _dropDownMap[parameter.Moniker] = button =
                new OptionDropdownViewModel
                {
                    Text = value.MethodDisplayText,
                    Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Vertical
                };

                // Attached once, on creation. If the drop-down is open when the value changes, it
                // is collapsed at once, and an action registered on the change args reopens it.
                parameter.ValueChanged += (sender, args) =>
                {
                    if (!button.Expanded) return;
                    args.AddAction(() => button.Expanded = true);
                    button.Expanded = false;
                };
            }

            // Clearing first means the children are rebuilt from the current value on each call
            // instead of being appended.
            button.Options.Clear();

            foreach (var parameterValue in value.Parameters)
            {
                // Sub-parameters that yield null, for example those with no value, ignored
                // validation or an empty composite, are left out.
                var viewModel = CreateParameterViewModel(parameterValue, updateable, isParameterizable, context, button);
                if (viewModel != null)
                    button.Options.Add(viewModel);
            }

            model.Options.Add(button);
        }

        /// <summary>
        /// Member drop-down for a block parameter, titled with the inner parameter's display name,
        /// which is taken only when the drop-down is created. Each member parameter is built with
        /// this drop-down as parent.
        /// </summary>
        internal static void AddCompositeButton(IScriptBlockParameter parameter, OptionContainerViewModel model, IFeatureTrackUpdateable updateable, bool isParameterizable, OptionDropdownViewModel parent, IFeatureTrackBlockContext context)
        {
            OptionDropdownViewModel button;
            var parameterName = parameter.Parameter.DisplayName;
            // The lookup and the store both use parameter.Moniker, so the drop-down is reused.
            var isNew = !_dropDownMap.TryGetValue(parameter.Moniker, out button);
            if (isNew)
            {
                _dropDownMap[parameter.Moniker] = button =
                    new OptionDropdownViewModel
                    {
                        Text = parameterName,
                        Orientation = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options.OptionLayoutOrientation.Vertical
                    };
            }
            button.Options.Clear();
            foreach (var memberParameter in parameter.Members)
            {
                var viewModel = CreateParameterViewModel(memberParameter.Parameter, updateable, isParameterizable, context, button);
                if (viewModel != null)
                {
                    button.Options.Add(viewModel);
                    // Attached only when the drop-down is first created. It collapses the
                    // drop-down when a member change asks for a UI update.
                    if (isNew)
                    memberParameter.Parameter.ValueChanged += (sender, args) =>
                    {
                        if (args.UpdateUI)
                        {
                            button.Expanded = false;
                        }
                    };
                }
            }
            model.Options.Add(button);
        }

        private static string FixName(string name)
        {
            return Regex.Replace(name ?? "value", "[A-Z]", m => " " + m.Value);
        }

        /// <summary>
        /// Records viewModel as the parameter's view model. The per-document map is chosen by the
        /// document of the active interaction window at call time. A disposable view model already
        /// stored for this moniker is disposed and dropped first; a new view model that is not
        /// disposable is not stored, though the older entry is still cleared.
        /// </summary>
        private static void SetViewModel(IScriptParameter parameter, object viewModel)
        {
            if (!_viewModelMap.TryGetValue(InteractionWindow.ActiveWindow.Document.RuntimeKey, out var disposables))
                _viewModelMap[InteractionWindow.ActiveWindow.Document.RuntimeKey] = disposables = new Dictionary<IFeatureTrackMoniker, IDisposable>();
            if (disposables.TryGetValue(parameter.Moniker, out var obj))
            {
                obj.Dispose();
                disposables.Remove(parameter.Moniker);
            }

            if (viewModel is IDisposable disposable)
                disposables[parameter.Moniker] = disposable;

            parameter.ViewModel = viewModel;
        }
    }
}
