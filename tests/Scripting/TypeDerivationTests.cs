using System.Linq;
using System.Reflection;
using System.Threading;
using DerivationHelper = IronPythonTypeDerivationEngine.HelperTypes.TypeHelper;
using TypeHierarchy = IronPythonTypeDerivationEngine.Namespace.TypeHierarchy;
using IReflectedMemberGroup = PythonDerivationContracts.Types.IReflectedMemberGroup;
using Xunit;
using PythonInterpreter = IronPythonInterpreter.Interpreter.Interpreter;

namespace OblaLio.Tests.Scripting
{
    /// <summary>
    /// The interpreter parses a script and walks it (098's ScriptWalker) into scopes in which a name
    /// has, at each place, the type derived from what it was last bound to there.
    /// </summary>
    public class TypeDerivationTests
    {
        [Fact]
        public void ANameTakesTheTypeOfTheValueItIsBoundTo()
        {
            using (var interpreter = new PythonInterpreter())
            {
                var scope = interpreter.CompileScript("x = 'text'\ny = x\n");

                Assert.Equal(typeof(string), DerivationHelper.GetDotNetType(scope.ResolveType("y", 3, 1)));
                Assert.Null(scope.ResolveType("y", 1, 1));
            }
        }

        [Fact]
        public void ABaseTypeSharedBySeveralTypesIsListedOnce()
        {
            // ConfigurationSection is the base of many public types in System.Configuration.
            var assembly = typeof(System.Configuration.ConfigurationSection).Assembly;
            var hierarchy = new TypeHierarchy(new[] { assembly });
            ((Thread)typeof(TypeHierarchy).GetField("_processThread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hierarchy)).Join();

            var groups = hierarchy.GetAllTypes(new[] { assembly }).OfType<IReflectedMemberGroup>();

            Assert.DoesNotContain(groups, g => g.MemberInfos.Distinct().Count() < g.MemberInfos.Count);
        }
    }
}
