/*
 * Event data that carries a mesh modeler, set once in the constructor and read-only afterwards.
 */
namespace OblaLio
{
	using System;

	public class DynamicStatusEventArgs : EventArgs
	{
		public DynamicStatusEventArgs(ILorlaLin meshModeler)
		{
			this.MeshModeler = meshModeler;
		}

		public ILorlaLin MeshModeler { get; private set; }
	}
}
