using System;
using Melmedex.Common.Interop.DSPartMgr;

namespace OblaLio.Translator
{
    /// <summary>
    ///     A CAD parameter interface
    /// </summary>
    public interface ICADParameter
    {
        event EventHandler ValueUpdated;

        /// <summary>
        /// Refreshes the value from the IPmParameter.
        /// </summary>
        void Refresh();

        /// <summary>
        /// The force flag is passed in by the caller. IParameterTracker.ForceUpdate carries a flag
        /// of the same name.
        /// </summary>
        bool Update(IPmParameter parameter, string name, bool force);

        double OldValue { get; set; }

        double Value { get; set; }

        string Name { get; }
        bool Added { get; set; }

        /// <summary>
        /// AllowEdit is an int, not a bool, so check implementations before treating it as
        /// two-state.
        /// </summary>
        int AllowEdit { get; set; }

        string ParameterName { get; set; }
    }
}
