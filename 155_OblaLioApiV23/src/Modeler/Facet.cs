using System;

namespace OblaLio.Api.V23.Modeler
{
	/// <summary>
	/// One triangle of a tessellation, given as three indices into the tessellation's Vertices
	/// list.
	/// </summary>
	[Serializable]
	public struct Facet
	{		
		readonly int v0;
    
    readonly int v1;
    
    readonly int v2;

		internal Facet(OblaLio.Modeler.Facet facet)
		{
			v0 = facet.Vertex0;
			v1 = facet.Vertex1;
			v2 = facet.Vertex2;
		}

    /// <summary>
    /// Indices are stored as given without a range check.
    /// </summary>
    public Facet(int v0, int v1, int v2)
    {
      this.v0 = v0;
      this.v1 = v1;
      this.v2 = v2;
    }

    public int Vertex0
    {
      get { return v0; }
    }

    public int Vertex1
    {
      get { return v1; }
    }

    public int Vertex2
    {
      get { return v2; }
    }
  }
}
