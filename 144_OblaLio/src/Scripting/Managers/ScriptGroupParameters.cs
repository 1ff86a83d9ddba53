/*
 * Stores named parameter values as dynamic members. A script that reads p.Width goes through
 * TryGetMember, and a write goes through TrySetMember; both use one string-keyed dictionary.
 * Writes are refused while ScriptHelper.IsScriptRunning is true, and assigning null deletes the
 * name. The member-name lists come straight from the dictionary's keys, and every name reports
 * double as its type. ScriptSetMemberBinder is a set binder whose fallback hands back the error
 * suggestion it is given.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using ScriptFoundation.Source;
using OblaLio.UserInterface;
using TypeDerivationContracts.HelperTypes;

namespace OblaLio.Scripting.Managers
{
    /// <summary>
    /// Stores Parameter Values
    /// </summary>
    public class ScriptGroupParameters : DynamicObject, ITypeResolver, IDynamicTypeResolver
    {
        /// <summary>
        /// Uses the default string comparer, so names are case-sensitive: Width and width are two
        /// separate entries.
        /// </summary>
        private readonly Dictionary<String, Object> _parameters;

        public ScriptGroupParameters()
        {
            _parameters = new Dictionary<string, object>();
        }

        [ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.EditorAndRuntime)]
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            string name = binder.Name;
            result = null;
            try
            {
                // An unknown name returns false with result null, which makes the dynamic read
                // fail at the call site.
                return _parameters.TryGetValue(name, out result);
            }
            catch
            {
                return false;
            }
        }

        [ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.EditorAndRuntime)]
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            // Returning false makes the assignment fail instead of changing a value during a run.
            if (ScriptHelper.IsScriptRunning)
            {
                return false;
            }
            string name = binder.Name;
            try
            {
                // A null value removes the name, so a later read of it fails as unknown; removing
                // a name that is not there still returns true.
                if (value == null)
                {
                    _parameters.Remove(name);
                    return true;
                }
                _parameters[name] = value;
                return true;
            }
            catch
            {
                return false;
            }
        }

        [ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.EditorAndRuntime)]
        public override IEnumerable<string> GetDynamicMemberNames()
        {
            // Returns the live key collection, so it reflects later adds and removes.
            return _parameters.Keys;
        }

        public System.Collections.Generic.ICollection<string> MemberNames
        {
            get
            {
                return _parameters.Keys;
            }
        }

        public bool HideOtherMembers => true;

        public MemberInfo GetMemberType(string name)
        {
            // Answers double for any name, including names that were never stored.
            return typeof(double);
        }
    }

    public class ScriptSetMemberBinder : SetMemberBinder
    {
        public ScriptSetMemberBinder(string name, bool ignoreCase) : base(name, ignoreCase)
        {
            
        }

        /// <summary>
        /// Case-sensitive matching unless the two-argument constructor is used.
        /// </summary>
        public ScriptSetMemberBinder(string name) : this(name, false)
        {
        }

        /// <summary>
        /// Returns errorSuggestion unchanged, so a failed set binds to whatever error the caller
        /// supplied.
        /// </summary>
        public override DynamicMetaObject FallbackSetMember(DynamicMetaObject target, DynamicMetaObject value, DynamicMetaObject errorSuggestion)
        {
            return errorSuggestion;
        }
    }
}
