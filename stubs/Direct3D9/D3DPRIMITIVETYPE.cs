// Stand-in for Direct3D 9 (d3d9.dll): the primitive types of IDirect3DDevice9's draw calls, with Direct3D 9's values.
namespace Direct3D9
{
	public enum D3DPRIMITIVETYPE
	{
		D3DPT_POINTLIST = 1,
		D3DPT_LINELIST = 2,
		D3DPT_LINESTRIP = 3,
		D3DPT_TRIANGLELIST = 4,
		D3DPT_TRIANGLESTRIP = 5,
		D3DPT_TRIANGLEFAN = 6
	}
}
