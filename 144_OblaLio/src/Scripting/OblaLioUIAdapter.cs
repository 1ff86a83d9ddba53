/*
 * Connects the scripting layer's UI requests to the application's WPF windows, selection and
 * option view models. The constructor resolves one view model instance from the root container,
 * and each smart-variable editor window takes its resource and appearance managers from it. The
 * editor's SelectMatch event feeds the active interaction window's selection. The block methods
 * fill the option collections they are given with containers, labels, text boxes and expanders.
 * SetOutputParameters inspects a block's type by reflection and groups its readable members into
 * expanders.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text;
using Unity;
using ScriptFoundation.Source;
using OblaLio.IoC;
using OblaLio.Properties;
using OblaLio.ViewModels;
using OblaLio.ViewModels.Script;
using OblaLio.ViewModels.Toolkit.Options;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using TypeDerivationContracts.Namespace;
using HelperType = IronPythonTypeDerivationEngine.HelperTypes;
using Types = IronPythonTypeDerivationEngine.Types;
using RalvoLio.Controls.Script;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using RalvoLio.Controls.Generic;
using System.Windows.Input;
using OblaLio.Commands.FeatureTracking;
using IBaseViewModel = Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base.IBaseViewModel;

namespace OblaLio.Scripting
{
    /// <summary>
    /// Melmedex OblaLio implementation of the IScriptUIAdapter interface.
    /// </summary>
    public class OblaLioUIAdapter : IScriptUIAdapter
    {
        /// <summary>
        /// Resolved once in the constructor and reused by every editor window for its
        /// ResourceManager and AppearanceManager.
        /// </summary>
        private readonly IViewModelsInstance _viewModels;

        /// <summary>
        /// Initializes a new instance of the <see cref="OblaLioUIAdapter"/> class.
        /// </summary>
        public OblaLioUIAdapter()
        {
            //  Retrieve the ViewModels instance to use when creating new Windows.
            _viewModels = ContainerRepository.RootContainer.Resolve<ViewModelsInstance>();
        }

        /// <summary>
        /// Initiates the handler to edit a smart variable.
        /// </summary>
        /// <param name="smartVariable">The script value to edit.</param>
        /// <param name="title">The window title of the editor.</param>
        public void BeginEditSmartVariableHandler(IScriptSmartVariable smartVariable, string title)
        {
            // The adapter's own handler goes into the view model, so the editor can ask for
            // another editor window through this same adapter.
            var smartVariableVm = new ScriptEditorSmartVariableViewModel(smartVariable, this.BeginEditSmartVariableHandler);
            // Matches chosen in the editor become the active interaction window's selection
            // through SelectMatchesHandler.
            smartVariableVm.SelectMatch += SelectMatchesHandler;
            this.EditSmartVariable(smartVariableVm);
        }

        /// <summary>
        /// Initiates the handler to edit a value.
        /// </summary>
        /// <param name="smartVariable">The script value to edit.</param>
        /// <param name="title">The window title of the editor.</param>
        public void BeginEditSmartVariableHandler(ISmartVariable smartVariable, string title)
        {
            // This overload hands the title argument to the view model, and EditSmartVariable then
            // uses vm.Title as the window title.
            var smartVariableVm = new ScriptEditorSmartVariableViewModel(smartVariable, title, this.BeginEditSmartVariableHandler);
            smartVariableVm.SelectMatch += SelectMatchesHandler;
            this.EditSmartVariable(smartVariableVm);
        }

        /// <summary>
        /// Opens a non-modal editor window. Its height follows its content, its width starts at
        /// 500, and the user can resize it down to 500 by 400.
        /// </summary>
        private void EditSmartVariable(ScriptEditorSmartVariableViewModel vm)
        {
            var window = new StyleContainerWindow<ScriptEditorSmartVariableControl>(vm, _viewModels.ResourceManager, _viewModels.AppearanceManager)
            {
                SizeToContent = System.Windows.SizeToContent.Height,
                ResizeMode = System.Windows.ResizeMode.CanResize,
                MinWidth = 500,
                MinHeight = 400,
                Width = 500,
            };
            // The lambda captures this window, so the view model can close the editor it is shown
            // in.
            vm.FormClose = () => { window.Close(); };
            window.Title = vm.Title;
            // Show returns at once, so the caller is not blocked. Topmost is set after activation
            // so the editor stays above the other windows.
            window.Show();
            window.Activate();
            window.Topmost = true;
        }

        /// <summary>
        /// Items flagged as deleted are left out of the new selection. Zoom runs whenever the
        /// incoming collection has any items, because it checks the count before the deleted ones
        /// are filtered out.
        /// </summary>
        private void SelectMatchesHandler(ICollection<IEvaluation> objs)
        {
	        InteractionWindow.ActiveWindow.RootContext.Selection = objs.Where(obj => ! obj.IsDeleted).ToList();
	        if (objs.Count > 0)
	        {
                Commands.ZoomExtents.Execute(InteractionWindow.ActiveWindow, false, true, true);
	        }
        }

        /// <summary>
        /// Selects the parameter panel.
        /// </summary>
        public void SelectParameterPanel()
        {
            MainForm.SelectReplayParameterPanel();
        }

        /// <summary>
        /// Selects the output panel.
        /// </summary>
        public void SelectOutputPanel()
        {
            MainForm.Instance.SelectReplayOutputPanel();
        }

        /// <summary>
        /// Creates the context menu item for the specified command.
        /// </summary>
        /// <param name="command">The command to create menu item for.</param>
        public object CreateContextMenuItem(UICommand command)
        {
            // A context menu item is the same command view model that CreateCommandViewModel
            // builds, returned as object.
            return CreateCommandViewModel(command);
        }

        public ICommand CreateCommandViewModel(UICommand uiCommand)
        {
            return CommandViewModel.Create(uiCommand, false);
        }

        /// <summary>
        /// Sets the enabled state of the ui.
        /// </summary>
        /// <param name="value">if set to <c>true</c> [value].</param>
        public void SetUIEnabled(IFeatureTrackBlockViewModel vm, bool value)
        {
            // Only the top-level options are visited, and only those that implement IBaseViewModel
            // are switched. Other options, and the children of nested containers, keep their
            // state.
            foreach (object option in vm.Options)
            {
                var viewModel = option as IBaseViewModel;

                if (viewModel != null)
                {
                    viewModel.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Creates a ParameterViewModel for a specified IFeatureTrackObject.
        /// </summary>
        public object CreateParameterViewModel(IFeatureTrackObject obj, IFeatureTrackBlockViewModel vm, bool isParameterizable, IFeatureTrackBlockContext context, object parent = null, bool addCustom = false)
        {
            // All of the work is done by the script ParameterViewModelHelper, and every argument,
            // including the optional ones, is passed through unchanged.
            return OblaLio.ViewModels.Script.ParameterViewModelHelper.CreateParameterViewModel(obj, vm, isParameterizable, context, parent, addCustom);
        }

        public ISketchPlaneSelector CreateSketchPlaneSelector(IBlockBase block, IFeatureTrackBlockViewModel vm, IFeatureTrackManager manager, IFeatureTrackBlockContext context)
        {
            // The cast uses 'as', so a view model that is not a sketch block view model reaches
            // the selector as null.
            return new SketchPlaneSelector(block, vm as OblaLio.ViewModels.Script.IFeatureTrackSketchBlockViewModel, manager, context);
        }

        /// <summary>
        /// Clears the selector's Recorded options and refills them with option containers from the
        /// pre-sketch blocks. If the selector is not a SketchPlaneSelector, the labels are still
        /// renamed but nothing is added.
        /// </summary>
        public void UpdateSketchOptions(ISketchPlaneSelector sketchPlaneSelector, IEnumerable<IFeatureTrackBlockViewModel> preSketchBlocks)
        {
            var listVm = sketchPlaneSelector as SketchPlaneSelector;
            listVm?.Recorded?.Options?.Clear();
            foreach (var pvm in preSketchBlocks)
            {
                Melmedex.HistoryTracking.ViewModels.IOblaLioFeatureTrackBlockViewModel block = pvm as Melmedex.HistoryTracking.ViewModels.IOblaLioFeatureTrackBlockViewModel;
                if (block != null)
                {
                    foreach (var o in block.Options)
                    {
                        var v = o as IOptionContainerViewModel;
                        if (v != null)
                        {
                            // Takes the first nested container when there is one, otherwise the
                            // option itself.
                            v = v.Options.OfType<IOptionContainerViewModel>().FirstOrDefault() ?? v;
                            // Datum creation blocks add no options to the list.
                            if (block.Title != OblaLio.Properties.Resources.BlockCreateDatum)
                            {
                                var t = v.Options.OfType<OptionLabelViewModel>().FirstOrDefault();
                                // The prefix check stops the title from being added twice on
                                // repeated calls. For example, with title "Extrude" and label
                                // "Face 1", the first call gives "Extrude Face 1", and a second
                                // call sees the "Extrude" prefix and leaves it unchanged.
                                if ((t != null) && (!t.Text.StartsWith(block.Title)))
                                {
                                    // When a block has at most two options, its title replaces the
                                    // label text instead of being put in front of it.
                                    if (block.Options.Count <= 2)
                                    {
                                        t.Text = block.Title;
                                    }
                                    else
                                    {
                                        t.Text = block.Title + " " + t.Text;
                                    }
                                }
                                // The same container instance is added, so the label change above
                                // is also visible wherever the block shows it.
                                listVm?.Recorded?.Options?.Add(v);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds two rows to statusOptions: a stretched row with the name caption and the block
        /// name, then a right-aligned row with an editable description.
        /// </summary>
        public void SetBlockInfo(ObservableCollection<object> statusOptions, IBlockBase block, IFeatureTrackBlockViewModel vm)
        { 
            var containerVm = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Stretch,
                Orientation = OptionLayoutOrientation.Horizontal
            };

            // One tooltip instance is shared by both name labels.
            var tooltipVm = new MelmedexOptionToolTipViewModel { Text = Properties.Resources.BlockExpName };

            containerVm.Options.Add(
                new OptionLabelViewModel
                {
                    Text = Properties.Resources.BlockName + " ",
                    ToolTip = tooltipVm
                });

            containerVm.Options.Add(
                new OptionLabelViewModel
                {
                    Text = block.__Name,
                    ToolTip = tooltipVm
                });

            statusOptions.Add(containerVm);

            var descriptionContainer = new OptionContainerViewModel
            {
                HorizontalAlignment = OptionHorizontalAlignment.Right,
                Orientation = OptionLayoutOrientation.Horizontal
            };

            // The key is built from the journal id, so id 7 gives "ReplayDescriptionBlock_7". If
            // vm does not implement IHasIsActive, null is passed.
            var textOption = new MelmedexOptionTextBoxViewModel(Properties.Resources.BlockDescription, $"ReplayDescriptionBlock_{vm.JournalId}", vm as IHasIsActive)
            {
                Value = vm.Title,
                Hint = Properties.Resources.BlockTitle
            };

            // Each value change produces one description-change command for this block.
            textOption.ValueChanged += (s, a) =>
            {
                // The task is created but not started here. It goes to ScriptHelper to run on the
                // main thread, and it reads textOption.Value when it runs, not when the event
                // fires.
                var task = new Task(
                    () =>
                    {
                        var changeDescriptionCommand = new Melmedex.HistoryTracking.Commands.ChangeBlockDescriptionCommand(vm as Melmedex.HistoryTracking.ViewModels.IOblaLioFeatureTrackBlockViewModel, textOption.Value);
                        Session.Current.ExecuteCommand(changeDescriptionCommand);
                    });
                ScriptHelper.ExecuteAllOnMainThread(task);
            };

            descriptionContainer.Options.Add(textOption);
            statusOptions.Add(descriptionContainer);
        }

        /// <summary>
        /// Does nothing unless the view model is IFeatureTrackUpdateable. Blocks that hold a value
        /// get reflected outputs, read-only script blocks get output parameters, and any other
        /// block adds nothing.
        /// </summary>
        public void SetOutputParameters(IFeatureTrackBlockViewModel blockVm, IBlockBase block, ObservableCollection<object> parameterOptions, IFeatureTrackManager manager)
        {
            if (!(blockVm is IFeatureTrackUpdateable iUpdate)) return;
            IDocumentScope scope = null;
            TypeDerivationContracts.Types.IParsedType type;
            switch (block)
            {
                case IHasValueBlock hasValueBlock:
                    // The scope comes from parsing the block name. It is null when there is no
                    // feature-track environment, and then the member lookup below gets a null
                    // namespace.
                    scope = OblaLio.UserInterface.Session.Current.ScriptingContext.FeatureTrackEnvironment?.ParseScript(block.__Name);
                    // The reflected type is preferred and the runtime type is the fallback. If
                    // both are null, no options are added.
                    if ((type = hasValueBlock.__ReflectedType ?? hasValueBlock.__RuntimeType) == null) return;
                    // When both types are known, the reflected type is kept only if it is
                    // assignable to IScriptSelectionBase. Otherwise the runtime type is used
                    // instead.
                    if (hasValueBlock.__ReflectedType != null && hasValueBlock.__RuntimeType != null &&
                        !new Types.ReflectedInstanceType(typeof(IScriptSelectionBase)).IsAssignableFrom(type))
                    {
                        type = hasValueBlock.__RuntimeType;
                    }

                    var members = type.GetMembers(scope?.DocumentNamespace);
                    // Category outputs, general properties and general methods are collected
                    // separately and become expanders in that order.
                    var propertyInfos = new List<Tuple<Types.ReflectedMemberInfo, PropertyInfo>>();
                    var methodInfos = new List<Tuple<Types.ReflectedMemberInfo, MethodInfo>>();

                    var outputs = new Dictionary<string, List<Tuple<Types.ReflectedMemberInfo, MemberInfo>>>();
                    foreach (var member in members)
                    {
                        var resolved = member.Resolve();
                        // A group whose first member is a property becomes a single property
                        // member info, so it takes the property path below instead of the overload
                        // path.
                        if (resolved is Types.ReflectedMemberGroup group)
                        {
                            if (group.First is PropertyInfo property)
                            {
                                resolved = new Types.ReflectedMemberInfo(property, null, true);
                            }
                        }

                        switch (resolved)
                        {
                            //For IronPython overloaded methods will be ReflectedMemberGroup members
                            case Types.ReflectedMemberGroup memberGroup:
                                //skip object members
                                if (memberGroup.MemberInfos.Any(
                                        m => m.DeclaringType == typeof(object) || m.DeclaringType == typeof(ValueType)))
                                {
                                    continue;
                                }

                                // Overloads are removed by a key made of the parameter type names
                                // joined with no separator, for example (Int32, Double) gives
                                // "System.Int32System.Double". Only the first overload with a
                                // given key is kept. This path does not skip void or generic
                                // methods.
                                var processedSignatures = new HashSet<string>();
                                foreach (var memberInfo in memberGroup.GetGroupMembers().OfType<Types.ReflectedMemberInfo>())
                                {
                                    if (memberInfo.MemberInfo is MethodInfo methodInfo)
                                    {
                                        var builder = new StringBuilder();
                                        foreach (var s in methodInfo.GetParameters().Select(p => p.ParameterType.ToString()))
                                        {
                                            builder.Append(s);
                                        }

                                        if (!processedSignatures.Add(builder.ToString()))
                                        {
                                            continue;
                                        }

                                        // Item2 of the attribute data is the category. A non-empty
                                        // category puts the member in that category's list, and an
                                        // empty one puts it in the general list.
                                        var categoryData = HelperType.TypeHelper.GetFiltersFromAttribute(methodInfo, true);

                                        if (!string.IsNullOrEmpty(categoryData.Item2))
                                        {
                                            if (!outputs.TryGetValue(categoryData.Item2, out var outputList))
                                            {
                                                outputs[categoryData.Item2] = outputList = new List<Tuple<Types.ReflectedMemberInfo, MemberInfo>>();
                                            }

                                            outputList.Add(new Tuple<Types.ReflectedMemberInfo, MemberInfo>(memberInfo, methodInfo));
                                        }
                                        else
                                        {
                                            methodInfos.Add(new Tuple<Types.ReflectedMemberInfo, MethodInfo>(memberInfo, methodInfo));
                                        }
                                    }
                                }
                                break;

                            case Types.ReflectedMemberInfo memberInfo:
                                // A null MemberInfo gives a null declaring type, so it is not
                                // skipped here and matches none of the cases below.
                                var declaringType = memberInfo.MemberInfo?.DeclaringType;
                                //Skip object members
                                if (declaringType == typeof(object) || declaringType == typeof(ValueType))
                                {
                                    continue;
                                }

                                switch (memberInfo.MemberInfo)
                                {
                                    // Void and generic methods are skipped, so only methods that
                                    // return a result are listed.
                                    case MethodInfo methodInfo:
                                        //Skip non-result methods
                                        if (methodInfo.ReturnType == typeof(void) || methodInfo.IsGenericMethod)
                                        {
                                            continue;
                                        }

                                        var categoryData = HelperType.TypeHelper.GetFiltersFromAttribute(methodInfo, true);

                                        if (!string.IsNullOrEmpty(categoryData.Item2))
                                        {
                                            if (!outputs.TryGetValue(categoryData.Item2, out var outputList))
                                            {
                                                outputs[categoryData.Item2] = outputList = new List<Tuple<Types.ReflectedMemberInfo, MemberInfo>>();
                                            }

                                            outputList.Add(new Tuple<Types.ReflectedMemberInfo, MemberInfo>(memberInfo, methodInfo));
                                        }
                                        else
                                        {
                                            methodInfos.Add(new Tuple<Types.ReflectedMemberInfo, MethodInfo>(memberInfo, methodInfo));
                                        }
                                        break;

                                    case PropertyInfo propertyInfo:
                                        //Skip non-get properties
                                        if (propertyInfo.GetIndexParameters().Length == 0 && propertyInfo.GetGetMethod() != null)
                                        {
                                            var data = HelperType.TypeHelper.GetFiltersFromAttribute(propertyInfo, true);

                                            if (!string.IsNullOrEmpty(data.Item2))
                                            {
                                                if (!outputs.TryGetValue(data.Item2, out var outputList))
                                                {
                                                    outputs[data.Item2] = outputList = new List<Tuple<Types.ReflectedMemberInfo, MemberInfo>>();
                                                }

                                                outputList.Add(new Tuple<Types.ReflectedMemberInfo, MemberInfo>(memberInfo, propertyInfo));
                                            }
                                            else
                                            {
                                                propertyInfos.Add(new Tuple<Types.ReflectedMemberInfo, PropertyInfo>(memberInfo, propertyInfo));
                                            }
                                        }
                                        break;
                                }
                                break;
                        }
                    }

                    // Each category gets its own expander. A category only exists once it has at
                    // least one member, so these expanders are never empty.
                    foreach (var output in outputs)
                    {
                        var expandingOption = new OptionExpanderViewModel
                        {
                            Text = output.Key
                        };

                        parameterOptions.Add(expandingOption);

                        foreach (var pair in output.Value)
                        {
                            // Item2 is the reflection member the view model is built from. Item1
                            // supplies its documentation text.
                            var memberInfo = pair.Item2;
                            var docs = pair.Item1;
                            expandingOption.Options.Add(ParameterViewModelHelper.CreateOutputParameterViewModel(memberInfo, docs.GetDocumentation(), iUpdate, manager));
                        }
                    }

                    // The general expanders are added only when their lists are non-empty.
                    if (propertyInfos.Count > 0)
                    {
                        var expandingOption = new OptionExpanderViewModel
                        {
                            Text = OblaLio.Properties.Resources.BlockProperties
                        };

                        parameterOptions.Add(expandingOption);

                        foreach (var item in propertyInfos)
                        {
                            var propertyInfo = item.Item2;
                            var docs = item.Item1;
                            expandingOption.Options.Add(ParameterViewModelHelper.CreateOutputParameterViewModel(propertyInfo, docs.GetDocumentation(), iUpdate, manager));
                        }
                    }

                    if (methodInfos.Count > 0)
                    {
                        var expandingOption = new OptionExpanderViewModel
                        {
                            Text = OblaLio.Properties.Resources.BlockMethods
                        };

                        parameterOptions.Add(expandingOption);

                        foreach (var item in methodInfos)
                        {
                            var methodInfo = item.Item2;
                            var docs = item.Item1;
                            expandingOption.Options.Add(ParameterViewModelHelper.CreateOutputParameterViewModel(methodInfo, docs.GetDocumentation(), iUpdate, manager));
                        }
                    }

                    break;
                // Read-only script blocks list their output parameters directly in
                // parameterOptions, with no expander.
                case IReadonlyScriptBlock readonlyScriptBlock:
                    foreach (var name in readonlyScriptBlock.__ParameterNames)
                    {
                        // A name is skipped only when its parameter is found and is not an output
                        // script block parameter. A name whose lookup fails is still processed.
                        if (readonlyScriptBlock.__TryGetParameter(name, out var parameter) &&
                            !(parameter is IScriptBlockParameter scriptBlockParameter &&
                              scriptBlockParameter.IsOutput))
                        {
                            continue;
                        }

                        // Only names that resolve to a PropertyInfo produce an option. A block
                        // that is not a type resolver, or a member that is not a property, adds
                        // nothing.
                        var memberType = (readonlyScriptBlock as TypeDerivationContracts.HelperTypes.ITypeResolver)?.GetMemberType(name);
                        if (memberType is PropertyInfo propertyInfo)
                        {
                            parameterOptions.Add(OblaLio.ViewModels.Script.ParameterViewModelHelper.CreateOutputParameterViewModel(name, propertyInfo.PropertyType, iUpdate, manager));
                        }
                    }
                    break;
            }
        }
    }
}
