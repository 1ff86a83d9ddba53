#pragma warning disable
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using OblaLio;
using OblaLio.Api;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Exceptions;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.UI;
using OblaLio.Api.V23.UI;
using OblaLio.Api.V23.UI.Ribbon;
using OblaLio.Api.V23.UI.Selection;
using OblaLio.Api.V23.UI.Selection.ObjectLists;
using OblaLio.Api.V23.UI.Selection.SelectionMode;
using OblaLio.Api.V23.UI.Selection.SelectionTools;
using OblaLio.Dependance;
using OblaLio.Dependance.Scripting;
using OblaLio.Dependance.Scripting.Schema;
using OblaLio.Geometry;
using OblaLio.Math;
using OblaLio.Scripting;
using OblaLio.UnitsFramework.VariableProperties;
using OblaLio.UserInterface;
using OblaLio.UnitsFramework;
 namespace OblaLio.Api.V23.Scripting.Internal { 
public partial class FlyoutData : OblaLio.Api.Scripting.IFlyoutData {
	#region Generated Code 

		/// <summary>
		/// Kinds of text a flyout can show; None is the default value of the enum.
		/// </summary>
		public enum TextType { 
			None,
			Length,
			Angle}
	#endregion 
}

}
