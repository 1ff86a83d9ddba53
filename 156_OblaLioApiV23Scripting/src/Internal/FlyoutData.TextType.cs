/*
 * Declares the text kinds a flyout can carry, as an enum nested in FlyoutData.
 */
#pragma warning disable
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using OblaLio;
using OblaLio.Api;
using OblaLio.Api.Scripting;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UserInterface;
 namespace OblaLio.Api.V23.Scripting.Internal { 
public partial class FlyoutData : OblaLio.Api.Scripting.IFlyoutData {
	#region Generated Code 

		/// <summary>
		/// None comes first, so it is the value a default-initialized TextType holds.
		/// </summary>
		public enum TextType { 
			None,
			Length,
			Angle}
	#endregion 
}

}
