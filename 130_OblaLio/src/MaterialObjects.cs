/*
 * Models material and shader parameters as a tree. A MaterialParameters list, tagged as belonging
 * to a material or a shader, holds MaterialParameter entries. Each entry stores its name after
 * MaterialParser.Unquote and a ParameterType. MaterialParameterBase adds a typed Value, and each
 * subclass fixes the ParameterType that matches its value type. Shader and surface parameters
 * carry their own MaterialParameters, so parameter lists can nest to any depth.
 */
using System.Collections.Generic;
using OblaLio.Serialization;

namespace OblaLio
{
	public class MaterialShader : IHasParameters
	{
		public string Name { get; private set; }

		public string ShaderType { get; private set; }

		public bool IsSubshader { get; private set; }

		public MaterialParameters Parameters { get; private set; }

		/// <summary>
		/// Only this property is publicly settable; it starts false in the constructor.
		/// </summary>
		public bool WasReferenced { get; set; }

		public MaterialShader(string name, string shaderType, bool isSubshader, MaterialParameters parameters)
		{
			Name = name;
			ShaderType = shaderType;
			IsSubshader = isSubshader;
			Parameters = parameters;
			WasReferenced = false;
		}
	}
	public class MaterialShaderArray
	{
		/// <summary>
		/// Stores the given list itself, so later changes to that list show through Shaders.
		/// </summary>
		public List<MaterialShader> Shaders { get; private set; }

		public MaterialShaderArray(List<MaterialShader> shaders)
		{
			Shaders = shaders;
		}
	}
	public class MaterialSurface : IHasParameters
	{
		public string Name { get; private set; }

		public int Id { get; private set; }

		public MaterialParameters Parameters { get; private set; }

		public MaterialSurface(string name, int id, MaterialParameters parameters)
		{
			Name = name;
			Id = id;
			Parameters = parameters;
		}
	}
	/// <summary>
	/// The list type is fixed at construction and carries no rule on which parameters may be added.
	/// </summary>
	public class MaterialParameters : List<MaterialParameter>
	{
		public enum ListType
		{
			Material,
			Shader
		}

		public ListType Type { get; private set; }

		public MaterialParameters(ListType type)
		{
			Type = type;
		}
	}
	public class MaterialParameter
	{
		public string Name { get; private set; }

		public ParameterType Type { get; private set; }

		public MaterialParameter(string name, ParameterType paramType)
		{
			// The name is stored unquoted, so lookups by name should use the unquoted form.
			Name = MaterialParser.Unquote(name);
			Type = paramType;
		}
	}
	public class MaterialParameterBase<T> : MaterialParameter
	{
		public T Value { get; private set; }

		public MaterialParameterBase(string name, ParameterType type, T value)
			: base(name, type)
		{
			Value = value;
		}
	}
	public class MaterialParameterInteger : MaterialParameterBase<int>
	{
		public MaterialParameterInteger(string name, int value)
			: base(name, ParameterType.Integer, value)
		{
		}
	}
	public class MaterialParameterIntegerArray : MaterialParameterBase<int[]>
	{
		public MaterialParameterIntegerArray(string name, int[] values)
			: base(name, ParameterType.IntegerArray, values)
		{
		}
	}
	public class MaterialParameterUnsignedInteger : MaterialParameterBase<uint>
	{
		public MaterialParameterUnsignedInteger(string name, uint value)
			: base(name, ParameterType.UnsignedInteger, value)
		{
		}
	}
	public class MaterialParameterFloat : MaterialParameterBase<float>
	{
		public MaterialParameterFloat(string name, float value)
			: base(name, ParameterType.Float, value)
		{
		}
	}
	public class MaterialParameterFloatArray : MaterialParameterBase<float[]>
	{
		public MaterialParameterFloatArray(string name, float[] values)
			: base(name, ParameterType.FloatArray, values)
		{
		}
	}
	public class MaterialParameterBoolean : MaterialParameterBase<bool>
	{
		public MaterialParameterBoolean(string name, bool value)
			: base(name, ParameterType.Boolean, value)
		{
		}
	}
	public class MaterialParameterString : MaterialParameterBase<string>
	{
		public MaterialParameterString(string name, string value)
			: base(name, ParameterType.String, value)
		{
		}
	}
	public class MaterialParameterColor : MaterialParameterBase<MaterialColor>
	{
		/// <summary>
		/// Each colour constructor maps to the MaterialColor constructor with the same components,
		/// so the RGB form gets Alpha 1 and NumValues 3.
		/// </summary>
		public MaterialParameterColor(string name, float red, float green, float blue)
			: base(name, ParameterType.Color, new MaterialColor(red, green, blue))
		{
		}

		public MaterialParameterColor(string name, float red, float green, float blue, float alpha)
			: base(name, ParameterType.Color, new MaterialColor(red, green, blue, alpha))
		{
		}

		/// <summary>
		/// The single value becomes a grey colour with NumValues 1.
		/// </summary>
		public MaterialParameterColor(string name, float value)
			: base(name, ParameterType.Color, new MaterialColor(value))
		{
		}
	}
	public class MaterialParameterColorArray : MaterialParameterBase<MaterialColor[]>
	{
		public MaterialParameterColorArray(string name, MaterialColor[] colors)
			: base(name, ParameterType.ColorArray, colors)
		{
		}
	}
	public class MaterialParameterMatrix : MaterialParameterBase<MaterialMatrix>
	{
		public MaterialParameterMatrix(string name, double[] matrix)
			: base(name, ParameterType.Matrix, new MaterialMatrix(matrix))
		{
		}
	}
	public class MaterialParameterShader : MaterialParameterBase<MaterialShader>, IMaterialParameterHasParameters
	{
		/// <summary>
		/// The parameter's own name and the wrapped shader's name are separate, and only the
		/// parameter name is unquoted. isSubShader defaults to false.
		/// </summary>
		public MaterialParameterShader(string name, string shaderName, string shaderType, MaterialParameters parameters, bool isSubShader = false)
			: base(name, ParameterType.Shader, new MaterialShader(shaderName, shaderType, isSubShader, parameters))
		{
		}
	}
	public class MaterialParameterSurface : MaterialParameterBase<MaterialSurface>, IMaterialParameterHasParameters
	{
		/// <summary>
		/// The surface id is stored as given, with no uniqueness check here.
		/// </summary>
		public MaterialParameterSurface(string name, string surfaceName, int id, MaterialParameters parameters)
			: base(name, ParameterType.Surface, new MaterialSurface(surfaceName, id, parameters))
		{
		}
	}
	public class MaterialParameterShaderArray : MaterialParameterBase<MaterialShaderArray>
	{
		public MaterialParameterShaderArray(string name, List<MaterialShader> shaderArray)
			: base(name, ParameterType.ShaderArray, new MaterialShaderArray(shaderArray))
		{
		}
	}
}
