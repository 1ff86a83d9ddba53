using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace OblaLio
{
    /// <summary>
    /// Reads material files, whose names and values may stand in double quotes: the material block that
    /// <see cref="ParsedMaterial.BipData"/> writes (flags, surface and parameters, id, attribute), and the
    /// "//--lux:mat:" and "//--lux:shader:" version comments. The icon data is not read: the material has no
    /// bitmap.
    /// </summary>
    public class MaterialParser
    {
        private readonly string category;
        private readonly string path;
        private readonly string filePath;
        private List<string> tokens;
        private int position;

        /// <summary>
        /// A parser for material text of the category (<see cref="Parse(string)"/>).
        /// </summary>
        public MaterialParser(string category)
            : this(category, null, null)
        {
        }

        /// <summary>
        /// A parser for a material file of the category; a relative file path is taken under path.
        /// </summary>
        public MaterialParser(string category, string path, string filePath)
        {
            this.category = category;
            this.path = path;
            this.filePath = filePath;
        }

        /// <summary>
        /// The text without the double quotes around it; text not in quotes is returned as it is.
        /// </summary>
        public static string Unquote(string text)
        {
            if (text != null && text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
                return text.Substring(1, text.Length - 2);
            return text;
        }

        /// <summary>
        /// The material of the file given to the constructor; null when the file is missing or holds no material.
        /// </summary>
        public ParsedMaterial Parse()
        {
            string file = Path.Combine(path ?? string.Empty, filePath ?? string.Empty);
            if (filePath == null || !File.Exists(file))
                return null;
            return Parse(File.ReadAllText(file));
        }

        /// <summary>
        /// The first material block of the text; null when the text holds none or it is cut short. Text
        /// that is not a material file is named after the category.
        /// </summary>
        public ParsedMaterial Parse(string text)
        {
            Match start = Regex.Match(text ?? string.Empty, "(?<!\\w)" + Tokens.Material + "\\s+\"");
            if (!start.Success)
                return null;
            float materialVersion = ReadVersion(text, Tokens.VersionStart);
            float shaderVersion = ReadVersion(text, Tokens.ShaderVersionStart);
            tokens = Tokenize(text.Substring(start.Index));
            position = 1;
            try
            {
                string materialName = Unquote(Next());
                Expect(Tokens.OpenBrace);
                int? flags = null;
                int id = 0;
                string attributeName = null;
                var entries = new List<Func<int, MaterialParameter>>();
                for (string token = Next(); token != Tokens.CloseBrace; token = Next())
                {
                    if (token == Tokens.Comma)
                        continue;
                    if (token == Tokens.Flags)
                        flags = (int)ParseInteger(Next());
                    else if (token == Tokens.Id)
                        id = (int)ParseInteger(Next());
                    else if (token == Tokens.Attribute)
                        attributeName = Unquote(Next());
                    else if (token == Tokens.Surface)
                    {
                        string surfaceName = Unquote(Next());
                        Expect(Tokens.OpenBrace);
                        MaterialParameters surfaceParameters = ReadBlock();
                        // The surface takes the material's id, which the block gives after it.
                        entries.Add(materialId => new MaterialParameterSurface(Tokens.Surface, surfaceName, materialId, surfaceParameters));
                    }
                    else
                    {
                        MaterialParameter parameter = ReadValue(token);
                        entries.Add(materialId => parameter);
                    }
                }
                var parameters = new MaterialParameters(MaterialParameters.ListType.Material);
                foreach (var entry in entries)
                    parameters.Add(entry(id));
                return new ParsedMaterial(category, filePath ?? category, id, materialName, materialVersion, shaderVersion, parameters, null, flags, attributeName);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        private static float ReadVersion(string text, string prefix)
        {
            Match match = Regex.Match(text, Regex.Escape(prefix) + "\\s*([0-9.]+)");
            float version;
            return match.Success && float.TryParse(match.Groups[1].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out version) ? version : 0f;
        }

        /// <summary>
        /// Quoted strings (quotes kept), the punctuation { } [ ] , ! one a token, and runs of other
        /// characters; "//" comments are skipped.
        /// </summary>
        private static List<string> Tokenize(string text)
        {
            var result = new List<string>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (char.IsWhiteSpace(c))
                    i++;
                else if (c == '/' && i + 1 < text.Length && text[i + 1] == '/')
                {
                    while (i < text.Length && text[i] != '\n')
                        i++;
                }
                else if (c == '"')
                {
                    int end = text.IndexOf('"', i + 1);
                    if (end < 0)
                        end = text.Length - 1;
                    result.Add(text.Substring(i, end - i + 1));
                    i = end + 1;
                }
                else if ("{}[],!".IndexOf(c) >= 0)
                {
                    result.Add(c.ToString());
                    i++;
                }
                else
                {
                    int start = i;
                    while (i < text.Length && !char.IsWhiteSpace(text[i]) && "{}[],!\"".IndexOf(text[i]) < 0)
                        i++;
                    result.Add(text.Substring(start, i - start));
                }
            }
            return result;
        }

        private string Peek(int ahead = 0)
        {
            return position + ahead < tokens.Count ? tokens[position + ahead] : null;
        }

        private string Next()
        {
            if (position >= tokens.Count)
                throw new FormatException("The material ends early.");
            return tokens[position++];
        }

        private void Expect(string token)
        {
            if (Next() != token)
                throw new FormatException(string.Format("'{0}' expected.", token));
        }

        /// <summary>
        /// The parameters up to the closing brace, each "name" value, separated by commas.
        /// </summary>
        private MaterialParameters ReadBlock()
        {
            var parameters = new MaterialParameters(MaterialParameters.ListType.Shader);
            for (string token = Next(); token != Tokens.CloseBrace; token = Next())
            {
                if (token != Tokens.Comma)
                    parameters.Add(ReadValue(token));
            }
            return parameters;
        }

        /// <summary>
        /// A subshader (! "type" { }), a shader ("type" { }), an array, a string, on/off, or numbers: one
        /// whole number an integer (a "u" ending or a value past int unsigned), one other a float, three or
        /// four a colour, sixteen a matrix, any other count a float array.
        /// </summary>
        private MaterialParameter ReadValue(string name)
        {
            string token = Peek();
            if (token == Tokens.SubShader || (IsQuoted(token) && Peek(1) == Tokens.OpenBrace))
            {
                bool isSubShader = token == Tokens.SubShader;
                if (isSubShader)
                    Next();
                string shaderType = Unquote(Next());
                Expect(Tokens.OpenBrace);
                return new MaterialParameterShader(name, Unquote(name), shaderType, ReadBlock(), isSubShader);
            }
            if (token == Tokens.ArrayOpen.ToString())
                return ReadArray(name);
            if (IsQuoted(token))
                return new MaterialParameterString(name, Unquote(Next()));
            if (token == Tokens.On || token == Tokens.Off)
                return new MaterialParameterBoolean(name, Next() == Tokens.On);

            List<string> numbers = ReadNumbers();
            switch (numbers.Count)
            {
                case 1:
                    if (IsInteger(numbers[0]))
                    {
                        long value = ParseInteger(numbers[0]);
                        if (numbers[0].EndsWith("u", StringComparison.OrdinalIgnoreCase) || value > int.MaxValue)
                            return new MaterialParameterUnsignedInteger(name, (uint)value);
                        return new MaterialParameterInteger(name, (int)value);
                    }
                    return new MaterialParameterFloat(name, ParseFloat(numbers[0]));
                case 3:
                    return new MaterialParameterColor(name, ParseFloat(numbers[0]), ParseFloat(numbers[1]), ParseFloat(numbers[2]));
                case 4:
                    return new MaterialParameterColor(name, ParseFloat(numbers[0]), ParseFloat(numbers[1]), ParseFloat(numbers[2]), ParseFloat(numbers[3]));
                case 16:
                    return new MaterialParameterMatrix(name, numbers.ConvertAll(n => (double)ParseFloat(n)).ToArray());
                default:
                    return new MaterialParameterFloatArray(name, numbers.ConvertAll(ParseFloat).ToArray());
            }
        }

        /// <summary>
        /// [ "type" { }, ... ] a shader array; else entries split by commas: all of one number an integer
        /// or float array, of three or four numbers a colour array.
        /// </summary>
        private MaterialParameter ReadArray(string name)
        {
            Next();
            if (IsQuoted(Peek()) && Peek(1) == Tokens.OpenBrace)
            {
                var shaders = new List<MaterialShader>();
                for (string token = Next(); token != Tokens.ArrayClose.ToString(); token = Next())
                {
                    if (token == Tokens.Comma)
                        continue;
                    string shaderType = Unquote(token);
                    Expect(Tokens.OpenBrace);
                    shaders.Add(new MaterialShader(shaderType, shaderType, false, ReadBlock()));
                }
                return new MaterialParameterShaderArray(name, shaders);
            }

            var entries = new List<List<string>>();
            while (Peek() != Tokens.ArrayClose.ToString())
            {
                if (Peek() == Tokens.Comma)
                {
                    Next();
                    continue;
                }
                List<string> entry = ReadNumbers();
                if (entry.Count == 0)
                    throw new FormatException("A number expected.");
                entries.Add(entry);
            }
            Next();
            if (entries.TrueForAll(entry => entry.Count == 1))
            {
                List<string> values = entries.ConvertAll(entry => entry[0]);
                if (values.TrueForAll(IsInteger))
                    return new MaterialParameterIntegerArray(name, values.ConvertAll(v => (int)ParseInteger(v)).ToArray());
                return new MaterialParameterFloatArray(name, values.ConvertAll(ParseFloat).ToArray());
            }
            return new MaterialParameterColorArray(name, entries.ConvertAll(entry => entry.Count == 4
                ? new MaterialColor(ParseFloat(entry[0]), ParseFloat(entry[1]), ParseFloat(entry[2]), ParseFloat(entry[3]))
                : new MaterialColor(ParseFloat(entry[0]), ParseFloat(entry[1]), ParseFloat(entry[2]))).ToArray());
        }

        /// <summary>
        /// The numbers that follow, quoted or not.
        /// </summary>
        private List<string> ReadNumbers()
        {
            var numbers = new List<string>();
            while (Peek() != null && IsNumber(Unquote(Peek())))
                numbers.Add(Unquote(Next()));
            if (numbers.Count == 0)
                throw new FormatException(string.Format("A value expected, not '{0}'.", Peek()));
            return numbers;
        }

        private static bool IsQuoted(string token)
        {
            return token != null && token.Length >= 2 && token[0] == '"';
        }

        private static bool IsNumber(string token)
        {
            double value;
            return IsInteger(token) || double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private static bool IsInteger(string token)
        {
            long value;
            return TryParseInteger(token, out value);
        }

        private static bool TryParseInteger(string token, out long value)
        {
            string digits = token.TrimEnd('u', 'U');
            if (digits.Length > 2 && digits[0] == '0' && Tokens.HexString.IndexOf(digits[1]) >= 0)
                return long.TryParse(digits.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value);
            return long.TryParse(digits, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value);
        }

        private static long ParseInteger(string token)
        {
            long value;
            if (!TryParseInteger(token, out value))
                throw new FormatException(string.Format("'{0}' is no whole number.", token));
            return value;
        }

        private static float ParseFloat(string token)
        {
            long whole;
            if (TryParseInteger(token, out whole))
                return whole;
            return float.Parse(token, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
