using System;
using System.Collections.Generic;
using System.Net;
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.Expressions;
using DerivationHelper = IronPythonTypeDerivationEngine.HelperTypes.TypeHelper;
using IronPythonTypeDerivationEngine.Types;
using ScriptFoundation.Source;
using TypeDerivationContracts.Types;
using Xunit;
using PythonInterpreter = IronPythonInterpreter.Interpreter.Interpreter;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// A parameter default is escaped once (ParameterDocumentation); a
    /// set instance type wins over the default (ParameterExpression); int and double share double
    /// (TypeHelper); equal generic maps in another order are equal (ReflectedGenericInstanceType);
    /// a field's instance is of the field's type (ReflectedMemberInfo); every name of a chained
    /// assignment is declared (DocumentNamespace).
    /// </summary>
    public class ScriptDocumentationAndReflectedTypesTests
    {
        [Fact]
        public void AParameterDefaultIsEscapedOnce()
        {
            var doc = new ParameterDocumentation("x", null, null, null, false, false, "a<b", true, false, false);

            Assert.Contains("= a&lt;b", doc.GetHtml(WebUtility.HtmlEncode));
        }

        [Fact]
        public void ASetInstanceTypeWinsOverTheDefault()
        {
            var span = new SourceSpan(new SourceLocation(1, 1), new SourceLocation(1, 2));
            var parameter = new ParameterExpression(null, span, new[] { "x" }, "x", false, false);
            var type = new ReflectedInstanceType(typeof(string));

            parameter.SetInstanceType(type);

            Assert.Same(type, parameter.GetType(null));
        }

        [Fact]
        public void IntAndDoubleShareDouble()
        {
            var common = DerivationHelper.GetCommonBaseParsedType(new ReflectedInstanceType(typeof(int)), new ReflectedInstanceType(typeof(double)));

            Assert.Equal(typeof(double), ((ReflectedInstanceType)common).Type);
        }

        [Fact]
        public void EqualGenericMapsInAnotherOrderAreEqual()
        {
            var args = typeof(Dictionary<,>).GetGenericArguments();
            IParsedType s = new ReflectedInstanceType(typeof(string)), i = new ReflectedInstanceType(typeof(int));
            var one = new ReflectedGenericInstanceType(typeof(Dictionary<,>), new Dictionary<Type, IParsedType> { { args[0], s }, { args[1], i } });
            var two = new ReflectedGenericInstanceType(typeof(Dictionary<,>), new Dictionary<Type, IParsedType> { { args[1], i }, { args[0], s } });

            Assert.True(one.Equals(two));
        }

        [Fact]
        public void AFieldsInstanceIsOfTheFieldsType()
        {
            var instance = new ReflectedMemberInfo(typeof(string).GetField("Empty")).ToInstance();

            Assert.Equal(typeof(string), Assert.IsType<ReflectedInstanceType>(instance).Type);
        }

        [Fact]
        public void EveryNameOfAChainedAssignmentIsDeclared()
        {
            using (var interpreter = new PythonInterpreter())
            {
                var scope = interpreter.CompileScript("a = b = 'text'\nc = b\n");

                Assert.Equal(typeof(string), DerivationHelper.GetDotNetType(scope.ResolveType("b", 3, 1)));
            }
        }
    }
}
