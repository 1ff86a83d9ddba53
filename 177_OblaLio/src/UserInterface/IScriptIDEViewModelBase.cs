/*
 * Declares the view model for a script editor window, combining the editor, scripting and journal
 * contracts. It adds run, debug, step, continue and record commands, selection-oriented commands,
 * published-script and tool management, and the ScriptExecuteComplete event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using ScriptEditorContracts.ViewModels;

namespace OblaLio.UserInterface
{
    public interface IScriptIDEViewModelBase : IScriptEditorViewModel, IHasScripting, IScriptJournal
    {
        bool IsDebug { get; }

        ICommand ContinueCommand { get; }
        ICommand RunCommand { get; }
        ICommand DebugCommand { get; }
        ICommand StepCommand { get; }
        ICommand RecordCommand { get; }

        ICommand SelectionCommand { get; }
        ICommand SmartVariableCommand { get; }
        ICommand IndexCommand { get; }
        ICommand RayCommand { get; }

        /// <summary>
        /// Takes a single line number, with no column or condition.
        /// </summary>
        void SetBreakPoint(int line);
        void OpenDocumentTab();
        void OpenPublishedScript(IScriptEnvironment environment);
        void RemovePublishedScript(IScriptEnvironment environment);
        /// <summary>
        /// attributes defaults to null, so callers with no extra attributes may omit it; replace is
        /// required here and in CreateGroup.
        /// </summary>
        IScriptButton CreateTool(string name, string description, string iconPath, bool replace, Dictionary<string, object> attributes = null);
        void CreateGroup(string name, bool replace);
        void UnPublish();
        bool PromptSaveAll();

        event EventHandler ScriptExecuteComplete;
    }

}
