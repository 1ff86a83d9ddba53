using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using OblaLio.Commands;
using OblaLio.Commands.Pull3D;
using OblaLio.Core;
using OblaLio.Geometry;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The recorded script of a directional scale
    /// (ScaleScriptGenerator, API 17), reached by name.
    /// </summary>
    public class DirectionalScaleScriptTests
    {
        static readonly Assembly Program = typeof(Bootstrapper).Assembly;

        static string Generate(string generatorName, object initializer)
        {
            Type generatorType = Program.GetType(generatorName, true);
            object generator = Activator.CreateInstance(generatorType);
            return (string)generatorType.GetMethod("GenerateScript", new[] { initializer.GetType() })
                .Invoke(generator, new[] { initializer });
        }

        [Fact]
        public void ADirectionalScaleIsRecordedAsOneScale()
        {
            var initializer = (ScaleCommandInitializer)FormatterServices.GetUninitializedObject(typeof(ScaleCommandInitializer));
            typeof(ScaleCommandInitializer).GetProperty("Origin").SetValue(initializer, new Point3D(0, 0, 0));
            typeof(ScaleCommandInitializer).GetProperty("ScaleFactor").SetValue(initializer, 2.0);
            typeof(ScaleCommandInitializer).GetProperty("Direction").SetValue(initializer, (Direction?)new Direction(0, 0, 1));
            typeof(ScaleCommandInitializer).GetProperty("Scale").SetValue(initializer, NonUniformScale.Identity);

            string script = Generate("OblaLio.Api.V17.Scripting.Internal.ScriptGeneration.ScaleScriptGenerator", initializer);

            Assert.Single(Regex.Matches(script, @"Scale\.Execute\("));
        }
    }
}
