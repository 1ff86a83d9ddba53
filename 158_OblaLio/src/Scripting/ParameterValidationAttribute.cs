/*
 * Base attribute for parameter validation; subclasses pass the name of the parameter it applies
 * to.
 */
using System;
using System.Runtime.Serialization;

namespace OblaLio.Scripting
{
    public abstract class ParameterValidationAttribute : Attribute
    {
        protected ParameterValidationAttribute(string name)
        {
            ParameterName = name;
        }

        /// <summary>
        /// The parameter name is a data member, so it is included when the attribute is serialized.
        /// </summary>
        [DataMember]
        public string ParameterName { get; protected set; }
    }
}
