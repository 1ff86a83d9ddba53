namespace DxWrapper
{
	/// <summary>
	/// The drawing technique a pass runs under (Device.TechniqueInternal); Empty (Default) is none. The members after
	/// DxDirect are the further techniques and passes callers name, numbered on in alphabetical order.
	/// </summary>
	public enum Technique
	{
		Empty = 0,
		Normal,
		Flat,
		Shade,
		Set,
		Shadow,
		Picking,
		DxDirect,
		AmbientOcc,
		Annotation,
		BodyFlat,
		BodyHatch,
		BodyMetal,
		BodyPhong,
		BodySketch,
		BodyTextured,
		BrushedMetal,
		ClosestPoint,
		Color,
		ConvertZ,
		DirectX9,
		Edge,
		Edges,
		Fifth,
		FindPoint,
		First,
		Fourth,
		Fur,
		Glossy,
		Gradient,
		Hatch,
		Initial,
		LowSettings,
		Mesh,
		MeshColored,
		MeshTextured,
		Metallic,
		Outline,
		PerpixelPhong,
		Phong,
		Plastic,
		Points,
		RegenerateIsosurface,
		Second,
		Section,
		SetPoint,
		SetPoint11,
		Seventh,
		Shader,
		ShadowMap,
		Sixth,
		Sketch,
		Standard,
		Textured,
		Third,
		Trivial,
		Wireframe,
		Xray,
		ZPrePass,
		x64,

		/// <summary>
		/// No particular technique: the value the device starts with (Empty).
		/// </summary>
		Default = Empty
	}
}
