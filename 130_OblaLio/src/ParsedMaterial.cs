/*
 * Holds one material read from a template file and derives two strings from it. The constructor
 * stores the material's fields, and UniqueName and BipData are computed on first read and cached
 * in private fields. EnumerateParameters walks the MaterialParameters tree depth-first and reports
 * it to optional callbacks. GenerateBip walks the same tree through AppendParameters to write
 * nested text, and the indent counter is instance state that Indent, Unindent and IndentString
 * share while that text is written, with each Indent in the writer paired with an Unindent.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace OblaLio
{
    /// <summary>
    /// Defines the properties of a material, found in a .mattpl file.
    /// </summary>
    public class ParsedMaterial
    {
        /// <summary>
        /// Keeps track of indentation when generating BIP code.
        /// </summary>
        private int indent = 0;

        /// <summary>
        /// Gets the category in which this material is defined.
        /// </summary>
        public string Category { get; private set; }

        /// <summary>
        /// Gets the .mattpl file containing this material's definition.
        /// </summary>
        public string Filename { get; private set; }

        /// <summary>
        /// Gets the thumbnail for this material.
        /// </summary>
        public Bitmap Bitmap { get; private set; }

        /// <summary>
        /// Gets the material version number.
        /// </summary>
        public float MaterialVersion { get; private set; }

        /// <summary>
        /// Gets the shader version number.
        /// </summary>
        public float ShaderVersion { get; private set; }

        /// <summary>
        /// Gets the name of the material.
        /// </summary>
        public string MaterialName { get; private set; }

        /// <summary>
        /// Gets the unique ID of the material.
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Gets this material's flags, if any.
        /// </summary>
        public int? Flags { get; private set; }

        /// <summary>
        /// Gets the Lift attribute to use for this material, if any.
        /// </summary>
        public string AttributeName { get; private set; }

        /// <summary>
        /// The cached unique name for this material.
        /// </summary>
        private string uniqueName = string.Empty;

        /// <summary>
        /// Returns a unique name for this material, consisting of the following joined
        /// with newline characters:
        /// - Any directories after the material's category directory
        /// - The filename of this material's .mattpl file
        /// - The material name
        /// </summary>
        public string UniqueName
        {
            get
            {
                // The cache is empty only before the first build: the built string always holds at
                // least one newline, so the name is built once per instance.
                if (string.IsNullOrEmpty(uniqueName))
                {
                    // Filename must be non-null. Splitting on both separator characters handles
                    // either slash style; the final element is the file itself, which the loop
                    // stops short of.
                    string[] directories = Filename.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                    string fileName = Path.GetFileNameWithoutExtension(Filename);

                    // append turns on at the first directory equal to Category, so only
                    // directories after it are copied.
                    bool append = false;
                    StringBuilder sb = new StringBuilder();
                    // For Filename "lib/Metals/Steel/brushed.mattpl", Category "Metals" and
                    // MaterialName "Brushed", the elements are lib, Metals, Steel and
                    // brushed.mattpl; i runs 0 to 2, lib is skipped, Metals turns append on, and
                    // Steel is added, giving "Steel\nbrushed\nBrushed".
                    for (int i = 0; i < directories.Length - 1; i++)
                    {
                        if (append)
                        {
                            sb.Append(directories[i]);
                            sb.Append("\n");
                        }
                        else if (directories[i] == Category)
                        {
                            // The matching directory itself is not added. The match is exact and
                            // case-sensitive; if no directory matches, only the file name and the
                            // material name remain.
                            append = true;
                        }
                    }

                    // The file name is added without its extension, as brushed in the example
                    // above.
                    sb.Append(fileName);
                    sb.Append("\n");
                    sb.Append(MaterialName);

                    uniqueName = sb.ToString();
                }

                return uniqueName;
            }
        }

        /// <summary>
        /// Gets the parameters defining this material.
        /// </summary>
        public MaterialParameters Definition { get; private set; }

        /// <summary>
        /// The cached BIP data for this material.
        /// </summary>
        private string bipData = string.Empty;

        /// <summary>
        /// Returns BIP data for this material.
        /// </summary>
        public string BipData
        {
            get
            {
                // GenerateBip's output always begins with the material line, so it is never empty
                // and the text is built once per instance, from the parameters as they are at that
                // first read.
                if (string.IsNullOrEmpty(bipData))
                {
                    bipData = GenerateBip();
                }

                return bipData;
            }
        }

        /// <summary>
        // Constructor.
        /// </summary>
        /// <param name="category"></param>
        /// <param name="filename"></param>
        /// <param name="id"></param>
        /// <param name="materialName"></param>
        /// <param name="materialVersion"></param>
        /// <param name="shaderVersion"></param>
        /// <param name="parameters"></param>
        /// <param name="bitmap"></param>
        public ParsedMaterial(string category, string filename, int id, string materialName, float materialVersion, float shaderVersion, MaterialParameters parameters, Bitmap bitmap, int? flags, string attributeName)
        {
            // Values are stored as given with no null checks; UniqueName later needs a non-null
            // Filename, and BipData and EnumerateParameters need non-null parameters.
            this.Category = category;
            this.Filename = filename;
            this.Id = id;
            this.MaterialName = materialName;
            this.MaterialVersion = materialVersion;
            this.ShaderVersion = shaderVersion;
            this.Definition = parameters;
            this.Bitmap = bitmap;
            this.Flags = flags;
            this.AttributeName = attributeName;
            // Keeps the BIP cache empty so that BipData generates the text on its first read.
            this.bipData = string.Empty;
        }

        /// <summary>
        /// Enumerates parameters within this material, with callbacks for each parameter, or optionally for
        /// any parameters within shaders.  Array shaders that may exist in this material will be converted into
        /// regular shader material parameters for parameterization purposes.
        /// </summary>
        /// <param name="parameterCallback"></param>
        /// <param name="beginShaderCallback"></param>
        /// <param name="endShaderCallback"></param>
        public void EnumerateParameters(ParameterCallbackDelegate parameterCallback = null,
                                        BeginSubparametersCallbackDelegate beginShaderCallback = null,
                                        EndSubparametersCallbackDelegate endShaderCallback = null)
        {
            // The walk starts at the material's root parameters; any callback may be null, and
            // that kind of notification is then skipped.
            EnumerateParameters(Definition, parameterCallback, beginShaderCallback, endShaderCallback);
        }

        /// <summary>
        /// Enumerates parameters within a material parameter collection.
        /// </summary>
        /// <param name="materialParameters"></param>
        /// <param name="parameterCallback"></param>
        /// <param name="beginShaderCallback"></param>
        /// <param name="endShaderCallback"></param>
        private void EnumerateParameters(MaterialParameters materialParameters, ParameterCallbackDelegate parameterCallback, BeginSubparametersCallbackDelegate beginShaderCallback, EndSubparametersCallbackDelegate endShaderCallback)
        {
            // Parameters are visited in collection order, depth-first: a nested collection is
            // fully walked between its begin and end callbacks before the next sibling. The second
            // argument to parameterCallback is false in every call here.
            foreach (MaterialParameter p in materialParameters)
            {
                // Surfaces and shaders act as containers: they are reported only through the begin
                // and end callbacks, never through parameterCallback, and both flags passed with
                // them are false.
                if (p is MaterialParameterSurface)
                {
                    MaterialParameterSurface surface = (p as MaterialParameterSurface);

                    if (beginShaderCallback != null)
                    {
                        beginShaderCallback(surface, false, false);
                    }

                    EnumerateParameters(surface.Value.Parameters, parameterCallback, beginShaderCallback, endShaderCallback);

                    if (endShaderCallback != null)
                    {
                        endShaderCallback(surface, false, false);
                    }
                }
                else if (p is MaterialParameterShader)
                {
                    MaterialParameterShader shader = (p as MaterialParameterShader);

                    if (beginShaderCallback != null)
                    {
                        beginShaderCallback(shader, false, false);
                    }

                    EnumerateParameters(shader.Value.Parameters, parameterCallback, beginShaderCallback, endShaderCallback);

                    if (endShaderCallback != null)
                    {
                        endShaderCallback(shader, false, false);
                    }
                }
                else if (p is MaterialParameterShaderArray)
                {
                    // Unlike a surface or a shader, a shader array is first reported as a
                    // parameter itself, and then each of its elements is reported as a shader.
                    if (parameterCallback != null)
                    {
                        parameterCallback(p, false);
                    }

                    MaterialParameterShaderArray shaderArray = (p as MaterialParameterShaderArray);

                    int index = 0;
                    foreach (MaterialShader s in shaderArray.Value.Shaders)
                    {
                        // isLast is true only for the final element: with three shaders the
                        // wrappers are arrayShader_0, arrayShader_1 and arrayShader_2, and only
                        // the third gets true. An empty array produces the parameterCallback call
                        // but no begin or end calls.
                        bool isLast = (index == shaderArray.Value.Shaders.Count - 1);
                        // The wrapper lets callbacks receive the same type as for ordinary
                        // shaders; one wrapper instance is shared by the begin and end calls of an
                        // element, and a new one is made on every enumeration.
                        MaterialParameterShader shaderParam = new MaterialParameterShader(string.Format("arrayShader_{0}", index), s.Name, s.ShaderType, s.Parameters, s.IsSubshader);

                        if (beginShaderCallback != null)
                        {
                            beginShaderCallback(shaderParam, true, isLast);
                        }

                        EnumerateParameters(s.Parameters, parameterCallback, beginShaderCallback, endShaderCallback);

                        if (endShaderCallback != null)
                        {
                            endShaderCallback(shaderParam, true, isLast);
                        }

                        index++;
                    }
                }
                else
                {
                    // Every other parameter type is a leaf and is reported once.
                    if (parameterCallback != null)
                    {
                        parameterCallback(p, false);
                    }
                }
            }
        }

        /// <summary>
        /// Generates BIP data for this material.
        /// </summary>
        /// <returns></returns>
        private string GenerateBip()
        {
            // For MaterialName Steel, Flags 3, Id 7, no AttributeName and one integer parameter
            // "count" equal to 2, starting at indent 0, the lines are: material "Steel" {, then
            // two-space-indented flags 3, "count" 2, and id 7, then the closing brace, each ending
            // in a newline. Flags come before the parameters; id and attribute come after.
            StringBuilder bip = new StringBuilder();

            // Formatting uses the invariant culture so that decimals are written with a period on
            // every locale.
            bip.AppendFormat(CultureInfo.InvariantCulture, "{0}material \"{1}\" {{\n", IndentString(), MaterialName);
            // The body is written one level deeper, and the Unindent below restores the level for
            // the closing brace.
            Indent();

            // The flags line is written only when Flags has a value; zero still counts as a value.
            if (Flags.HasValue)
            {
                bip.AppendFormat(CultureInfo.InvariantCulture, "{0}flags {1}\n", IndentString(), Flags.Value);
            }

            AppendParameters(this.Definition, ref bip);

            bip.AppendFormat(CultureInfo.InvariantCulture, "{0}id {1}\n", IndentString(), Id);

            // A null or empty AttributeName leaves out the attribute line.
            if (!string.IsNullOrEmpty(AttributeName))
            {
                bip.AppendFormat(CultureInfo.InvariantCulture, "{0}attribute {1}\n", IndentString(), AttributeName);
            }

            Unindent();
            bip.AppendFormat(CultureInfo.InvariantCulture, "{0}}}\n", IndentString());

            return bip.ToString();
        }

        /// <summary>
        /// Appends bip information about a set of material parameters to bip.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="bip"></param>
        private void AppendParameters(MaterialParameters parameters, ref StringBuilder bip)
        {
            // Each case casts p to the class that matches p.Type, so a mismatch between the two
            // makes the cast throw InvalidCastException. Every entry is written at the current
            // indent, and most end with a comma and a newline.
            foreach (MaterialParameter p in parameters)
            {
                switch (p.Type)
                {
                    case ParameterType.Integer:
                        MaterialParameterInteger pInteger = (MaterialParameterInteger)p;
                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" {2},\n", IndentString(), pInteger.Name, pInteger.Value);
                        break;
                    case ParameterType.IntegerArray:
                        MaterialParameterIntegerArray pIntegerArray = (MaterialParameterIntegerArray)p;
                        StringBuilder values = new StringBuilder();
                        // Elements are joined with a comma and a space and have no trailing
                        // separator: the values 1, 2 and 3 give "name" [ 1, 2, 3 ], and an empty
                        // array gives the brackets with two spaces between them.
                        for (int i = 0; i < pIntegerArray.Value.Length; i++)
                        {
                            values.AppendFormat(CultureInfo.InvariantCulture, "{0}", pIntegerArray.Value[i]);
                            if (i + 1 < pIntegerArray.Value.Length)
                            {
                                values.Append(", ");
                            }
                        }

                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" [ {2} ],\n", IndentString(), pIntegerArray.Name, values);
                        break;
                    case ParameterType.UnsignedInteger:
                        MaterialParameterUnsignedInteger pUnsignedInteger = (MaterialParameterUnsignedInteger)p;
                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" {2},\n", IndentString(), pUnsignedInteger.Name, pUnsignedInteger.Value);
                        break;
                    case ParameterType.Float:
                        MaterialParameterFloat pFloat = (MaterialParameterFloat)p;
                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" {2},\n", IndentString(), pFloat.Name, pFloat.Value);
                        break;
                    case ParameterType.FloatArray:
                        MaterialParameterFloatArray pFloatArray = (MaterialParameterFloatArray)p;
                        values = new StringBuilder();
                        for (int i = 0; i < pFloatArray.Value.Length; i++)
                        {
                            values.AppendFormat(CultureInfo.InvariantCulture, "{0}", pFloatArray.Value[i]);
                            if (i + 1 < pFloatArray.Value.Length)
                            {
                                values.Append(", ");
                            }
                        }

                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" [ {2} ],\n", IndentString(), pFloatArray.Name, values);
                        break;
                    case ParameterType.Boolean:
                        MaterialParameterBoolean pBoolean = (MaterialParameterBoolean)p;
                        // Booleans are written as on or off.
                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" {2},\n", IndentString(), pBoolean.Name, (pBoolean.Value ? "on" : "off"));
                        break;
                    case ParameterType.String:
                        MaterialParameterString pString = (MaterialParameterString)p;
                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" \"{2}\",\n", IndentString(), pString.Name, pString.Value);
                        break;
                    case ParameterType.Color:
                        MaterialParameterColor pColor = (MaterialParameterColor)p;

                        // The one-value check comes first, so a color with NumValues 1 writes only
                        // Red even when HasAlpha is set; otherwise HasAlpha chooses between four
                        // components and three.
                        if (pColor.Value.NumValues == 1)
                        {
                            bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" {2},\n", IndentString(), pColor.Name, pColor.Value.Red);
                        }
                        else if (pColor.Value.HasAlpha)
                        {
                            bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" {2} {3} {4} {5},\n", IndentString(), pColor.Name, pColor.Value.Red, pColor.Value.Green, pColor.Value.Blue, pColor.Value.Alpha);
                        }
                        else
                        {
                            bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" {2} {3} {4},\n", IndentString(), pColor.Name, pColor.Value.Red, pColor.Value.Green, pColor.Value.Blue);
                        }

                        break;
                    case ParameterType.ColorArray:
                        MaterialParameterColorArray pColorArray = (MaterialParameterColorArray)p;

                        StringBuilder colorValues = new StringBuilder();
                        // The color entries are built one level deeper than the name line, each on
                        // its own line and separated by a comma and a newline; Unindent runs
                        // before the name line is written, so the name and the closing bracket
                        // stay at the outer level.
                        Indent();
                        for (int i = 0; i < pColorArray.Value.Length; i++)
                        {
                            MaterialColor mc = pColorArray.Value[i];
                            if (mc.HasAlpha)
                            {
                                colorValues.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" {2} {3} {4}", IndentString(), mc.Red, mc.Green, mc.Blue, mc.Alpha);
                            }
                            else
                            {
                                colorValues.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" {2} {3}", IndentString(), mc.Red, mc.Green, mc.Blue);
                            }

                            if (i + 1 < pColorArray.Value.Length)
                            {
                                colorValues.Append(",\n");
                            }
                        }
                        Unindent();

                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" [\n{2}\n{3} ],\n", IndentString(), pColorArray.Name, colorValues, IndentString());
                        break;
                    case ParameterType.Matrix:
                        MaterialParameterMatrix pMatrix = (MaterialParameterMatrix)p;
                        StringBuilder mvalues = new StringBuilder();

                        // Every element gets a trailing space and TrimEnd removes the last one, so
                        // the values end up space-separated on a single line, without brackets, in
                        // the order the matrix enumerates them.
                        foreach (double v in pMatrix.Value.Matrix)
                        {
                            mvalues.AppendFormat(CultureInfo.InvariantCulture, "{0} ", v);
                        }

                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" {2},\n", IndentString(), pMatrix.Name, mvalues.ToString().TrimEnd());
                        break;
                    case ParameterType.Shader:
                        MaterialParameterShader pShader = (MaterialParameterShader)p;

                        // The "! " prefix is written only for subshaders; the nested parameters
                        // are written by recursion one level deeper, and the closing brace is
                        // followed by a comma.
                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" {2}\"{3}\" {{\n", IndentString(), pShader.Name, (pShader.Value.IsSubshader) ? "! " : "", pShader.Value.ShaderType);
                        Indent();
                        AppendParameters(pShader.Value.Parameters, ref bip);
                        Unindent();
                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}}},\n", IndentString());
                        break;
                    case ParameterType.Surface:
                        MaterialParameterSurface pSurface = (MaterialParameterSurface)p;

                        // The surface line uses the surface value's own Name rather than the
                        // parameter's Name, and its closing brace has no trailing comma.
                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}surface \"{1}\" {{\n", IndentString(), pSurface.Value.Name);
                        Indent();
                        AppendParameters(pSurface.Value.Parameters, ref bip);
                        Unindent();
                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}}}\n", IndentString());
                        break;
                    case ParameterType.ShaderArray:
                        MaterialParameterShaderArray parray = (MaterialParameterShaderArray)p;
                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" [\n", IndentString(), parray.Name);
                        Indent();

                        // Elements are written by ShaderType alone, each with its parameters one
                        // level deeper; every closing brace except the last gets a comma, so with
                        // two shaders the first closes with }, and the second with }, and the list
                        // then closes with ],.
                        for (int i = 0; i < parray.Value.Shaders.Count; i++)
                        {
                            bip.AppendFormat(CultureInfo.InvariantCulture, "{0}\"{1}\" {{\n", IndentString(), parray.Value.Shaders[i].ShaderType);
                            Indent();
                            AppendParameters(parray.Value.Shaders[i].Parameters, ref bip);
                            Unindent();

                            if (i + 1 < parray.Value.Shaders.Count)
                            {
                                bip.AppendFormat(CultureInfo.InvariantCulture, "{0}}},\n", IndentString());
                            }
                            else
                            {
                                bip.AppendFormat(CultureInfo.InvariantCulture, "{0}}}\n", IndentString());
                            }
                        }

                        Unindent();
                        bip.AppendFormat(CultureInfo.InvariantCulture, "{0}],\n", IndentString());
                        break;
                    default:
                        // Any ParameterType not handled above stops generation with an exception.
                        throw new ArgumentOutOfRangeException(string.Format("Unexpected parameter type: {0}", p.Type));
                }
            }
        }

        /// <summary>
        /// Indents bip writing.
        /// </summary>
        private void Indent()
        {
            // Each level adds two spaces in IndentString.
            indent++;
        }

        /// <summary>
        /// Un-indents bip writing.
        /// </summary>
        private void Unindent()
        {
            indent--;
            // The clamp keeps the counter at zero or above, so an unmatched Unindent cannot make
            // it negative; a negative count would make the string constructor in IndentString
            // throw.
            indent = Math.Max(0, indent);
        }

        /// <summary>
        /// Returns a string encapsulating the current indent.
        /// </summary>
        /// <returns></returns>
        private string IndentString()
        {
            // Level 0 returns the empty string directly; level 3, for example, yields six spaces
            // below.
            if (indent == 0)
            {
                return "";
            }

            return new string(' ', 2 * indent);
        }
    }
}
