/*
 * Documents a constructor of a generic type as a function with no parameters. GetDocumentation
 * builds the script name from the type and the GenericTypes mapping. It takes the summary and
 * remarks from the type's own doc comment, because no constructor member is involved. All other
 * behaviour comes from ReflectedGenericMemberInfo.
 */
using System;
using System.Collections.Generic;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.HelperTypes;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonTypeDerivationEngine.Types
{
    public class ReflectedEmptyGenericConstructor : ReflectedGenericMemberInfo
    {
        private readonly Type _type;

        public ReflectedEmptyGenericConstructor(Type type, IDictionary<Type, IParsedType> genericTypeMap) : base(type,
            genericTypeMap)
        {
            _type = type;
        }

        public override IDocumentation GetDocumentation()
        {
            // GenericTypes supplies the mapped type arguments, so the name reflects the concrete
            // instantiation instead of the open generic definition.
            string scriptName = TypeHelper.GetScriptName(_type, GenericTypes);

            IScriptComment scriptDocumentation = DocumentationHelper.GetDocumentation(_type);

            // The parameter list is always empty, which is the "empty" constructor this type
            // describes.
            IList<ParameterDocumentation> parameters = new List<ParameterDocumentation>();

            return new FunctionDocumentation(scriptName, parameters, scriptDocumentation.Summary, null,
                scriptDocumentation.Remarks, false);
        }
    }
}
