/*
 * A named dictionary type that maps nominal faces to colors and adds no members.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using System.Runtime.CompilerServices;
using OblaLio.Modeler;
using OblaLio;
using System.Drawing;

namespace OblaLio.UserInterface
{
	public class FacesColors : Dictionary<INominalFace, Color> { }
}
