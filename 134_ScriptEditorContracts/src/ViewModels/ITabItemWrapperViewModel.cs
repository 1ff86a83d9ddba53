/*
 * A wrapper for one tab: its data object, names, hint, closed, enabled and modified state, a close
 * command, and a map of linked tabs. IsClosed, Enabled and Hint are the only settable members.
 */
using InterpreterContracts.Interpreter;
using ScriptingContext.Api;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace ScriptEditorContracts.ViewModels
{
    public interface ITabItemWrapperViewModel
    {
        bool IsClosed { get; set; } 
        bool CanClose { get; }
        bool IsAdd { get; }
        ICommand CloseCommand { get; }
        ITabDataViewModel DataObject { get; }
        bool IsModified { get; }
        string Name { get; }
        string TabName { get; }
        bool Enabled { get; set; }
        string Hint { get; set; }
        /// <summary>
        /// Tuple keys compare by value, so two separately built tuples holding equal version
        /// objects find the same entry, as far as those objects' own Equals allows.
        /// </summary>
        IDictionary<Tuple<IApiVersion, IInterpreterVersion>, ITabItemWrapperViewModel> LastLinkedTab { get; }
    }
}
