/*
 * Declares read-only mesh statistics: a validity flag, node and element totals, node counts by
 * kind (mid, corner, shared, boundary, match, inflation and others), and element counts by shape.
 */
namespace BriveVik.MeshModeler
{
	public interface IMeshStatisticsInfo
	{
		bool HasValidData
		{   
			get;
		}

		int TotalNodes
		{   
			get;
		}

		int TotalElements
		{   
			get;
		}

		int NumberOfMidNodes
		{   
			get;
		}

		int NumberOfCornerNodes
		{   
			get;
		}

		int NumberOfSharedNodes
		{   
			get;
		}

		int NumberOfMpNodes
		{   
			get;
		}

		int NumberOfBoundaryNodes
		{   
			get;
		}

		int NumberOfMatchNodes
		{   
			get;
		}

		int NumberOfInflationNodes
		{   
			get;
		}

		int NumberOfOrientationNodes
		{   
			get;
		}

		/// <summary>
		/// The element counts run from line and beam elements, through faces by side count up to a
		/// general polygon count, to cells from tetrahedra to polyhedra.
		/// </summary>
		int NumberOfLineElements
		{   
			get;
		}

		int NumberOfBeamElements
		{   
			get;
		}

		int NumberOfTriangleElements
		{   
			get;
		}

		int NumberOfQuadrilateralElements
		{   
			get;
		}

		int NumberOfPentagonElements
		{   
			get;
		}

		int NumberOfHexagonElements
		{   
			get;
		}

		int NumberOfHeptagonElements
		{   
			get;
		}

		int NumberOfOctagonElements
		{   
			get;
		}

		int NumberOfPolygonElements
		{   
			get;
		}

		int NumberOfTetrahedralElements
		{   
			get;
		}

		int NumberOfWedgeElements
		{   
			get;
		}

		int NumberOfPyramidElements
		{   
			get;
		}

		int NumberOfHexahedralElements
		{   
			get;
		}

		int NumberOfPolyhedralElements
		{   
			get;
		}
	}
}
