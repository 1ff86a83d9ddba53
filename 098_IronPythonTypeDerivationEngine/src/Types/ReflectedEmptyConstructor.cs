/*
 * Describes the parameterless constructor of a reflected .NET type as function documentation. The
 * name comes from TypeHelper and the summary and remarks from the type's documentation comment.
 * The base is given a null member and a true flag.
 */
using System;
using System.Collections.Generic;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.HelperTypes;

namespace IronPythonTypeDerivationEngine.Types
{
    class ReflectedEmptyConstructor : ReflectedMemberInfo
    {
        public ReflectedEmptyConstructor(Type type) : base(type, null, true)
        {
            Type = type;
        }

        Type Type { get; }

        public override IDocumentation GetDocumentation()
        {
            string name = TypeHelper.GetScriptName(MemberInfo, null);
            IScriptComment comment = DocumentationHelper.GetDocumentation(Type);
            // The parameter list is left empty because this constructor takes no arguments.
            List<ParameterDocumentation> parameters = new List<ParameterDocumentation>();
            return new FunctionDocumentation(name, parameters, comment.Summary, null, comment.Remarks, false);
        }
    }
}
