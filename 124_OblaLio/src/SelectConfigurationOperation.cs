/*
 * Provides an operation that assigns a configuration to component targets, together with the value
 * info naming its single parameter. MatchOperation scans a configuration's operation wrappers for
 * one of this type whose definition covers all the given targets. Apply sets the passed
 * configuration moniker on each component. ParameterInfos lists one entry, which matches the
 * one-parameter check in Apply.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Configurations;

namespace OblaLio
{
    class ConfigurationValueInfo : IValueInfo
    {
        public string LongName
        {
            get { return "Configuration"; }
        }

        public string ShortName
        {
            get { throw new NotImplementedException(); }
        }

        public string Format(object value, IEvalSpace valueContext)
        {
            throw new NotImplementedException();
        }

        public bool TryParse(string valueString, IEvalSpace valueContext, out object value)
        {
            throw new NotImplementedException();
        }

        public string ErrorText
        {
            get { throw new NotImplementedException(); }
        }

        public object ConvertTo(object systemValue, IEvalSpace valueContext)
        {
            throw new NotImplementedException();
        }

        public object ConvertFrom(object userValue, IEvalSpace valueContext)
        {
            throw new NotImplementedException();
        }

        public int Compare(object valueA, object valueB)
        {
            throw new NotImplementedException();
        }

        public bool IsValid(object value)
        {
            throw new NotImplementedException();
        }

        public Type TypeConverterType
        {
            get { throw new NotImplementedException(); }
        }

        public Type TypeEditorType
        {
            get { throw new NotImplementedException(); }
        }
    }

    [Serializable]
    public class SelectConfigurationOperation : IOperation
    {
        public static IOperationWrapper MatchOperation(IConfiguration configuration, ICollection<IEvaluation> targets)
        {
            // Wrappers are tried in child order and the first match wins, unlike the
            // last-wrapper-only check of the other operations.
            foreach (var wrapper in configuration.GetChildren<IOperationWrapper>())
            {
                if (wrapper.Operation is SelectConfigurationOperation)
                {
                    // Building a set from the definition's targets makes each membership test a
                    // hash lookup.
                    var wrapperTargets = new HashSet<IMoniker<IEvaluation>>(wrapper.Definition.Targets);

                    // Every given target must be covered, not just one, so an empty targets
                    // collection matches the first wrapper of this type.
                    if (targets.All(t => wrapperTargets.Contains(t.Moniker)))
                        return wrapper;
                }
            }

            return null;
        }

        public string Name
        {
            get { return "Select Configuration"; }
        }

        public System.Collections.Generic.IList<IValueInfo> ParameterInfos
        {
            get { return new ConfigurationValueInfo[] { new ConfigurationValueInfo() }; }
        }

        public void Apply(ICollection<IEvaluation> targets, object[] parameters)
        {
            if (parameters.Length != 1)
                throw new ArgumentException();

            var configuration = parameters[0] as IMoniker<IConfiguration>;
            // A null parameter is accepted and passed on as a null moniker; only a non-null value
            // of another type is rejected.
            if (parameters[0] != null && configuration == null)
                throw new ArgumentException();

            // Targets that are not components are skipped without error.
            foreach (IComponent component in targets.OfType<IComponent>())
                Configuration.SetConfiguration(component, configuration);
        }
    }
}
