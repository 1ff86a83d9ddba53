using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.Api.Scripting
{
    /// <summary>
    /// Writes the script of a recorded command (a scripter) from an API class that names the
    /// scripter's type in a <see cref="ScriptGeneratorTypeAttribute"/>: the class's static method
    /// whose <see cref="ScriptGeneratorMethodIdAttribute"/> is the scripter's method id (its
    /// <see cref="ScriptDefineMethodAttribute"/> property; 0 without one) is called with the
    /// scripter's <see cref="ScriptParameterAttribute"/> properties of the same names.
    /// </summary>
    public static class ScriptGenerator
    {
        /// <summary>
        /// The method a scripter's script calls, and the values its parameters take.
        /// </summary>
        public class InitializerInfo
        {
            public InitializerInfo(MethodInfo method, IList<KeyValuePair<ParameterInfo, ScriptParameterAttribute>> parameters, IList<object> values)
            {
                Method = method;
                Parameters = parameters;
                Values = values;
            }

            /// <summary>
            /// The API method the script calls.
            /// </summary>
            public MethodInfo Method { get; }

            /// <summary>
            /// The method's parameters that the scripter gives a value for, each with the
            /// scripter's attribute on the property that gives it (in the method's order).
            /// </summary>
            public IList<KeyValuePair<ParameterInfo, ScriptParameterAttribute>> Parameters { get; }

            /// <summary>
            /// The value of each of <see cref="Parameters"/>.
            /// </summary>
            public IList<object> Values { get; }
        }

        /// <summary>
        /// The script that calls the method of generatorType for the scripter; null when the type
        /// has no method of the scripter's method id.
        /// </summary>
        public static string GenerateScript(Type generatorType, IScripter scripter)
        {
            InitializerInfo info = GetInitializerInfo(generatorType, scripter, null);
            if (info == null)
            {
                return null;
            }

            IScriptGeneratorManager generator = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger;
            StringBuilder sb = new StringBuilder();
            List<string> arguments = new List<string>();
            // A parameter left out makes every later one go by its name.
            bool byName = false;
            foreach (ParameterInfo parameter in info.Method.GetParameters())
            {
                int found = info.Parameters.ToList().FindIndex(p => p.Key == parameter);
                if (found < 0)
                {
                    byName = true;
                    continue;
                }

                object value = info.Values[found];
                string code;
                if (info.Parameters[found].Value.InLine)
                {
                    code = generator.GenerateCodeForParameter(value, null);
                }
                else
                {
                    // The value is written to a variable of the parameter's name first.
                    sb.AppendLine(generator.GenerateCodeForParameter(value, null, null, parameter.Name));
                    code = parameter.Name;
                }

                arguments.Add(byName ? parameter.Name + "=" + code : code);
            }

            sb.AppendLine(string.Format("result = {0}.{1}({2})", info.Method.DeclaringType.Name, info.Method.Name, string.Join(", ", arguments)));
            return sb.ToString();
        }

        /// <summary>
        /// The method of generatorType that the scripter's script calls and its parameter values
        /// for the API version (the active environment's when null); null when there is no such
        /// method or no type.
        /// </summary>
        public static InitializerInfo GetInitializerInfo(Type generatorType, IScripter scripter, int? apiVersion)
        {
            if (generatorType == null || scripter == null)
            {
                return null;
            }

            int api = apiVersion ?? Session.Current.ScriptingContext.ActiveEnvironment.ApiVersion;
            PropertyInfo[] properties = scripter.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

            PropertyInfo methodIdProperty = properties.FirstOrDefault(p => p.IsDefined(typeof(ScriptDefineMethodAttribute), true));
            int methodId = methodIdProperty == null ? 0 : Convert.ToInt32(methodIdProperty.GetValue(scripter, null));

            MethodInfo method = generatorType.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(m => m.GetCustomAttributes(typeof(ScriptGeneratorMethodIdAttribute), false)
                    .OfType<ScriptGeneratorMethodIdAttribute>().Any(a => a.Order == methodId));
            if (method == null)
            {
                return null;
            }

            var parameters = new List<KeyValuePair<ParameterInfo, ScriptParameterAttribute>>();
            var values = new List<object>();
            foreach (ParameterInfo parameter in method.GetParameters())
            {
                foreach (PropertyInfo property in properties.Where(p => string.Equals(p.Name, parameter.Name, StringComparison.OrdinalIgnoreCase)))
                {
                    // A parameter given for some versions only (or from a version on) is left out
                    // of the others.
                    ScriptParameterAttribute attribute = property.GetCustomAttributes(typeof(ScriptParameterAttribute), true)
                        .OfType<ScriptParameterAttribute>()
                        .FirstOrDefault(a => (a.Versions.Count == 0 || a.Versions.Contains(api)) && (!a.Version.HasValue || api >= a.Version.Value));
                    if (attribute != null)
                    {
                        parameters.Add(new KeyValuePair<ParameterInfo, ScriptParameterAttribute>(parameter, attribute));
                        values.Add(property.GetValue(scripter, null));
                        break;
                    }
                }
            }

            return new InitializerInfo(method, parameters, values);
        }
    }
}
