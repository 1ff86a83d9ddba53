/*
 * Declares the vertex formats a thick line can use and implements the same dispose pattern as the
 * Direct3D wrappers, with both dispose branches ending in avv.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using Microsoft.VisualC;
using System.Resources;

namespace DxWrapper
{
	public partial class ThickLine : IDisposable
	{
		public enum VertexFormat
		{
			PositionOnly,
			PositionColoredIndexed,
			PositionColoredTextured
		}

		/// <summary>
		/// These fields are static, so every ThickLine instance shares one device, one native
		/// pointer and one saved declaration and technique.
		/// </summary>
		internal static Direct3D.Device m_device;

		internal static unsafe CThickLineNative* m_ptNative;

		internal static Direct3D.VertexDeclaration m_oldVertexDeclaration;

		internal static Direct3D.EffectHandle m_oldTechnique;

		private void DisposeManaged()
		{
			this.avv();
		}

		/// <summary>
		/// Both branches reach avv.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposeManaged();
			}
			else
			{
				this.avv();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
