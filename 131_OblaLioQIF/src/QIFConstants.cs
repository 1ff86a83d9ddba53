namespace OblaLio.QIF
{
	/// <summary>
	/// Element and attribute names the writer puts in a QIF file. Each is spelled as the reader
	/// looks it up in <see cref="QIFFileTags"/>, so that a file this program writes reads back.
	/// </summary>
	internal static class QIFConstants
	{
		public const string OblaLioName = "OblaLio";
		public const string OblaLioGeneratorName = "OblaLio QIF Writer";

		public const string HeaderElement = QIFFileTags.Header;
		public const string ApplicationElement = QIFFileTags.Application;
		public const string ApplicationSourceElement = QIFFileTags.ApplicationSource;
		public const string NameElement = QIFFileTags.Name;
		public const string UnitsElement = QIFFileTags.Units;
		public const string LinearUnitElement = QIFFileTags.LinearUnit;
		public const string UnitNameElement = QIFFileTags.UnitName;

		public const string NumberAttribute = QIFFileTags.N;
		public const string IdAttribute = QIFFileTags.id;
		public const string IdElement = QIFFileTags.Id;
		public const string DomainAttribute = QIFFileTags.domain;
		public const string FormAttribute = QIFFileTags.form;
		public const string EllipseName = "ELLIPSE";

		public const string GeometrySetElement = QIFFileTags.GeometrySet;
		public const string PointSetElement = QIFFileTags.PointSet;
		public const string Curve12SetElement = QIFFileTags.Curve12Set;
		public const string Curve13SetElement = QIFFileTags.Curve13Set;
		public const string SurfaceSetElement = QIFFileTags.SurfaceSet;
		public const string Nurbs12Element = QIFFileTags.Nurbs12;
		public const string Nurbs12CoreElement = QIFFileTags.Nurbs12Core;
		public const string Nurbs13Element = QIFFileTags.Nurbs13;
		public const string Nurbs13CoreElement = QIFFileTags.Nurbs13Core;
		public const string Segment13Element = QIFFileTags.Segment13;
		public const string Segment13CoreElement = QIFFileTags.Segment13Core;
		public const string ArcCircular13Element = QIFFileTags.ArcCircular13;
		public const string ArcCircular13CoreElement = QIFFileTags.ArcCircular13Core;
		public const string ArcConic13Element = QIFFileTags.ArcConic13;
		public const string ArcConic13CoreElement = QIFFileTags.ArcConic13Core;
		public const string StartPointElement = QIFFileTags.StartPoint;
		public const string EndPointElement = QIFFileTags.EndPoint;
		public const string CenterElement = QIFFileTags.Center;
		public const string NormalElement = QIFFileTags.Normal;
		public const string DirBegElement = QIFFileTags.DirBeg;
		public const string RadiusElement = QIFFileTags.Radius;
		public const string AElement = QIFFileTags.A;
		public const string BElement = QIFFileTags.B;
		public const string OrderElement = QIFFileTags.Order;
		public const string KnotsElement = QIFFileTags.Knots;
		public const string CPsElement = QIFFileTags.CPs;
		public const string WeightsElement = QIFFileTags.Weights;

		public const string TopologySetElement = QIFFileTags.TopologySet;
		public const string VertexSetElement = QIFFileTags.VertexSet;
		public const string EdgeSetElement = QIFFileTags.EdgeSet;
		public const string LoopSetElement = QIFFileTags.LoopSet;
		public const string FaceSetElement = QIFFileTags.FaceSet;
		public const string ShellSetElement = QIFFileTags.ShellSet;
		public const string BodySetElement = QIFFileTags.BodySet;
		public const string PartSetElement = QIFFileTags.PartSet;
		public const string AssemblySetElement = QIFFileTags.AssemblySet;
		public const string ComponentSetElement = QIFFileTags.ComponentSet;
		public const string RootPartElement = QIFFileTags.RootPart;
		public const string RootAssemblyElement = QIFFileTags.RootAssembly;
	}
}
