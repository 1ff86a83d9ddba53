using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
/// A wrapper for supporting the mesh transformation Morpher class

namespace OblaLio
{

	public class Morpher : IDisposable
	{
		/// <summary>
		/// Cast by value to MorpherInternal.Interpolator, so the order of these names must match
		/// that enum.
		/// </summary>
		public enum Interpolator { PrimeRBF, BSpline, TetLinear, TetRBF, FFI };

        internal unsafe MorpherInternal* m_morpher;
		internal unsafe Morpher(MorpherInternal *morpher)
		{
			m_morpher = morpher;
		}

		private void Release()
		{
			destroy();
		}

		/// <summary>The Morpher factory that returns Morpher objects</summary>
		/// <param name="mesh">The mesh that we are deforming</param>
		/// <param name="fixedVertexIds">The fixed vertices of the mesh</param>
		/// <param name="controlVertexIds">The control vertices of the deformed mesh</param>
		public static unsafe Morpher Create(ConnectedMesh mesh, IList<int> fixedVertexIds, IList<int> controlVertexIds, Interpolator interpolator)
		{
            // mesh itself must be non-null. A mesh without a native pointer yields null instead of
            // a Morpher.
            if (mesh.m_ptMesh == null)
            {
				return null;
            }

			return new Morpher(Module1.CreateMorpher(mesh.m_ptMesh, fixedVertexIds, controlVertexIds, (MorpherInternal.Interpolator)interpolator));
		}

		/// <summary>
		/// Deforms the morpher's mesh in place: the control vertices move by the transform, the
		/// fixed vertices stay, and the interpolator carries the rest between them.
		/// </summary>
		/// <param name="transform">The move of the control vertices.</param>
		public unsafe void Morph(OblaLio.Geometry.Matrix transform)
		{
			Module1.MorphByTransform(m_morpher, transform);
		}

		/// <summary>
		/// Deforms the morpher's mesh in place with the control vertices moved by their own
		/// parameters (one set per control vertex, in the order of the control vertex ids); the
		/// ids of the vertices that moved are added to indices.
		/// </summary>
		public unsafe void Morph(IList<double> controlParameters, List<int> indices)
		{
			Module1.MorphByParameters(m_morpher, controlParameters, indices);
		}

		internal unsafe void destroy()
		{
			MorpherInternal *ptemp;
			MorpherInternal* pMorph = m_morpher;
			if (pMorph != null)
			{
				ptemp = pMorph;
				Module1.DestroyMorpher(ptemp);
				// The morpher is torn down before its memory is freed, and m_morpher is then
				// cleared so a second destroy does nothing.
				Module1.delete((void*)ptemp, 32UL);
			}
			m_morpher = null;
		}

		/// <summary>
		/// Only explicit disposal frees the native morpher; the false path releases nothing.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				destroy();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
