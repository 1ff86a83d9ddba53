using OblaLio.UserInterface;
using ScriptFoundation.Source;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;

namespace Melmedex.HistoryTracking.Managers
{
    /// <summary>
    /// Class Holding parameters for ScriptGroup.
    /// It allows to use them like simple class matemebers. Implements <see cref="DynamicObject"/>
    /// to be able to add new proprties.
    /// Implements TypeDerivationContracts.HelperTypes.ITypeResolver to make
    /// intellisence work properly, because it uses other logic to resolve types of properties.
    /// 
    /// Example of usage:
    /// <example>
    /// dynamic parameter = new ScriptGroupParameters();
    /// parameter.newProperty = 15;
    /// parameter.newProperty2 = "test";
    /// </example>
    /// </summary>
    public class ScriptGroupParameters : DynamicObject, TypeDerivationContracts.HelperTypes.ITypeResolver, TypeDerivationContracts.HelperTypes.IDynamicTypeResolver
    {
        private readonly Dictionary<String, object> _parameters;

        public ScriptGroupParameters()
        {
            _parameters = new Dictionary<string, object>();
        }

        /// <summary>
        ///     This overrides the default method with one
        ///     which stashes a value in the Dictionary
        /// </summary>
        /// <param name="binder"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        [ScriptIntellisenseUsage(UsageFilter.UserProject)]
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            // Assignments are refused while a script is running, so a script cannot change the
            // parameter set during its own execution; returning false lets the runtime raise its
            // usual binding error.
            if (ScriptHelper.IsScriptRunning)
                return false;

            var name = binder.Name;
            try
            {
                // Assigning null deletes the entry rather than storing null, so a later read of
                // that name fails as an unknown member.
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

        /// <summary>
        ///     This overrides the default method with one
        ///     which gets a value out of the Dictionary
        /// </summary>
        /// <param name="binder"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        [ScriptIntellisenseUsage(UsageFilter.UserProject)]
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            var name = binder.Name;
            result = null;

            try
            {
                // An unknown name returns false with result null, which makes the dynamic runtime
                // report a missing member instead of yielding null.
                return _parameters.TryGetValue(name, out result);
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        ///     DynamicObject has an overridable method specially designed
        ///     to enumerate all the dynamic members
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.UserProject)]
        public override IEnumerable<string> GetDynamicMemberNames()
        {
            // Returns the live key collection, so names added or removed later show up without a
            // new call.
            return _parameters.Keys;
        }

        #region TypeDerivationContracts.HelperTypes.ITypeResolver Members

        public ICollection<string> MemberNames
        {
            get
            {
                return _parameters.Keys;
            }
        }

        /// <summary>
        /// Autocompletion lists only the added parameters and hides the inherited members of the
        /// class.
        /// </summary>
        public bool HideOtherMembers
        {
            get { return true; }
        }

        #endregion

        #region IDynamicTypeResolver Members

        /// <summary>
        /// Every name resolves to double regardless of the stored value, so completion treats a
        /// string parameter as a number too.
        /// </summary>
        public MemberInfo GetMemberType(string name)
        {
            //since we are returning the property types directly we have no idea which
            //member we must give back.
            return typeof(double);
        }
        #endregion

    }
}
