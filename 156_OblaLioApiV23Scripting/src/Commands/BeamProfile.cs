namespace OblaLio.Api.V23.Scripting.Commands {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using IContainer = System.ComponentModel.IContainer;
	using Component = System.ComponentModel.Component;
	using OblaLio.Scripting;
	using OblaLio.Api.V23.Scripting;
	using OblaLio.Api.V23.Scripting.Internal;
	using OblaLio.Geometry;
	using OblaLio.Api.V23;
	using OblaLio.Api.V23.Geometry;
	using OblaLio.Api.V23.Modeler;
	using Point = OblaLio.Geometry.Point3D;
	using Matrix = OblaLio.Geometry.Matrix;
	using CommandCapsule = OblaLio.Api.V23.Extensibility.CommandCapsule;
	
	
	/// <summary>
	/// Provides access to beam profile-related commands, including creating and editing beam profiles.
	/// </summary>
	public class BeamProfile {
		
		/// <summary>
		/// Creates a beam profile from the library
		/// </summary>
		/// <param name="itemType">
		/// The type of library item to create, such as circular or T-beam profiles.
		/// </param>
		/// <param name="name">
		/// The name for the new profile.
		/// </param>
		/// <param name="familyName">
		/// The name of the family for the new profile.
		/// </param>
		/// <param name="modifier">
		/// The modifier for the new profile.
		/// </param>
		/// <param name="libraryName">
		/// The beam profile library from which to select.
		/// </param>
		/// <param name="creationType">
		/// The type of profile to create, such as hollow or solid.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CreateBeamProfileResult"/> object. This result returns <see langword="true"/>
		/// if beams profile were created. Otherwise, it returns <see langword="false"/>.
		/// </returns>
		/// <remarks>
		/// Both <paramref name="itemType"/> and <paramref name="creationType"/> parameters are of the C# Enum type. When scripting, you can
		/// use numeric values in calls to this method. The values to use are defined in the SpaceScript API Reference Guide help file (API -> OblaLio.Api.V23.Scripting.Commands -> BeamProfile)
		/// </remarks>
		[LocalizedParameter("itemType", "ScriptItemType", null)]
		[LocalizedParameter("name", "ScriptName", null)]
		[LocalizedParameter("familyName", "ScriptFamilyName", null)]
		[LocalizedParameter("modifier", "ScriptModifier", null)]
		[LocalizedParameter("libraryName", "ScriptLibraryName", null)]
		[LocalizedParameter("creationType", "ScriptCreationType", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult CreateFromLibrary(global::OblaLio.Api.V23.Scripting.Commands.CrossSectionItemType itemType, string name, string familyName, string modifier, string libraryName, global::OblaLio.Api.V23.Scripting.Commands.CreationType creationType, global::OblaLio.Commands.Script.ICommandInfo info=null) {
			// When no info is supplied, a temporary command info is made from the current
			// session's script object manager. The same info object goes to the initializer and to
			// the returned result, so the caller can read it afterwards.
			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			// The public enums are converted to the internal cross-section enums with
			// CrossSectionEnumHelper.GetInternal before being handed on. The string arguments are
			// passed through untouched, including null or empty values.
			global::OblaLio.Commands.CreateBeamProfileFromLibraryCommandInitializer commandInitializer = new global::OblaLio.Commands.CreateBeamProfileFromLibraryCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, global::OblaLio.Api.V23.Scripting.Commands.CrossSectionEnumHelper.GetInternal(itemType), name, familyName, modifier, libraryName, global::OblaLio.Api.V23.Scripting.Commands.CrossSectionEnumHelper.GetInternal(creationType), info);
			commandInitializer.Execute();
			// Success means at least one IPart among the items the command added. Added items of
			// any other kind do not count, and an empty AddedItems gives false.
			bool partCreated = commandInitializer.AddedItems.OfType<global::OblaLio.IPart>().Any();
			if (partCreated) 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(true, info);
			else 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(false, info);
		}
		
		/// <summary>
		/// Creates a beam profile from a beam profile file
		/// </summary>
		/// <param name="fileName">
		/// The path to the beam profile XML file (*.sxcz).
		/// </param>
		/// <param name="name">
		/// The name for the new profile.
		/// </param>
		/// <param name="type">
		/// The type of file to import, whose path is specified by the <paramref name="fileName"/> parameter.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CreateBeamProfileResult"/> object. This result returns <see langword="true"/>
		/// if beams profile were created. Otherwise, it returns <see langword="false"/>.
		/// </returns>
		/// <remarks>
		/// The <paramref name="type"/> parameter is of the C# Enum type. When scripting, you can
		/// use numeric values in calls to this method. The values to use are defined in the SpaceScript API Reference Guide help file (API -> OblaLio.Api.V23.Scripting -> FileType)
		/// </remarks>
		[LocalizedParameter("fileName", "ScriptFileName", null)]
		[LocalizedParameter("name", "ScriptName", null)]
		[LocalizedParameter("type", "ScriptType", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult CreateFromFile(string fileName, string name, global::OblaLio.Api.V23.Scripting.FileType type, global::OblaLio.Commands.Script.ICommandInfo info=null) {
			// The search path is consulted only for FileType.Default. For any other type, fileName
			// is used exactly as the caller passed it. The type value is not passed to the
			// initializer, so this branch is its only effect.
			if (type == global::OblaLio.Api.V23.Scripting.FileType.Default) {
				// Directories are tried in the order BeamProfileSearchPath yields them, and the
				// first directory that holds the file wins. If none does, fileName is left
				// unchanged and goes to the initializer as given.
				foreach (string pathname in global::OblaLio.LoadDocumentWorker.BeamProfileSearchPath) {
					// Path.Combine returns fileName itself when fileName is rooted. So an absolute
					// path is checked as is. For example, "profiles" and "box.sxcz" give
					// "profiles\box.sxcz", while an absolute fileName ignores the directory.
					string candidate = global::System.IO.Path.Combine(pathname, fileName);
					if (global::System.IO.File.Exists(candidate)) {
						// Overwriting the parameter means the initializer receives the resolved
						// full path, not the bare file name.
						fileName = candidate;
						break;
					}
				}
			}
			// The command info is created only after the path is resolved, because the search does
			// not depend on it. The caller's info is reused when given; otherwise a temporary one
			// is made. The "as" cast yields null if the created object is not an ICommandInfo.
			info = info ?? OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			var commandInitializer = new global::OblaLio.Commands.InsertBeamProfileCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, fileName, name, info);
			commandInitializer.Execute();
			bool partCreated = commandInitializer.AddedItems.OfType<global::OblaLio.IPart>().Any();
			return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(partCreated, info);
		}
		
		/// <summary>
		/// Creates a C-channel profile.
		/// </summary>
		/// <param name="depth">
		/// The depth of the web of the C-channel.
		/// </param>
		/// <param name="baseWidth">
		/// The width of the bottom flange.
		/// </param>
		/// <param name="flangeThickness">
		/// The thickness of both flanges.
		/// </param>
		/// <param name="webThickness">
		/// The thickness of the web.
		/// </param>
		/// <param name="csName">
		/// The name of the profile as it appears in the tree. Leave blank for default name.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CreateBeamProfileResult"/> object. This result returns <see langword="true"/>
		/// if beams profile were created. Otherwise, it returns <see langword="false"/>.
		/// </returns>
		[ValueParameter("depth", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptDepth", null)]
		[ValueParameter("baseWidth", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptBaseWidth", null)]
		[ValueParameter("flangeThickness", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptFlangeThickness", null)]
		[ValueParameter("webThickness", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptWebThickness", null)]
		[LocalizedParameter("csName", "ScriptCSName", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult CreateChannel(double depth, double baseWidth, double flangeThickness, double webThickness, string csName) {
			// A fresh temporary command info is always made here, because this method has no info
			// parameter. It is passed to the initializer, but the result returned below holds null
			// for info.
			global::OblaLio.Commands.Script.ICommandInfo info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			
			// The item type and creation type are fixed for each shape method. Channel is created
			// as Solid.
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType itemType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Channel;
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType creationType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Solid;
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem crossSection;
			// CreateItem takes the item type, the label "Channel", "W", "F" and the caller's
			// csName. A blank csName is passed through as is.
			crossSection = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.CreateItem(itemType, "Channel", "W", "F", csName);
			// All dimensions are set before CreateCrossSection runs, so the section is built from
			// these values. Each key must be one the channel item defines.
			crossSection.SetDimension("D", "D", depth);
			crossSection.SetDimension("Base", "Base", baseWidth);
			crossSection.SetDimension("TF", "TF", flangeThickness);
			crossSection.SetDimension("TW", "TW", webThickness);
			// The cross-section is built in the RootPart of the active window's design context, so
			// an active design window is required. The creation type is passed literally here and
			// must stay in step with creationType above.
			crossSection.CreateCrossSection(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<global::OblaLio.UserInterface.IDesignContext>().RootPart, global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Solid);
			
			// The initializer receives both the built crossSection and the raw dimensions, so the
			// two must describe the same values.
			global::OblaLio.Commands.CreateBeamProfileChannelCommandInitializer commandInitializer = new global::OblaLio.Commands.CreateBeamProfileChannelCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, crossSection, depth, baseWidth, flangeThickness, webThickness, creationType, info);
			commandInitializer.Execute();
			// As in CreateFromLibrary, success depends only on whether an IPart was added.
			bool partCreated = commandInitializer.AddedItems.OfType<global::OblaLio.IPart>().Any();
			if (partCreated) 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(true, null);
			else 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(false, null);
		}
		
		/// <summary>
		/// Creates a circular tube profile.
		/// </summary>
		/// <param name="outerDiameter">
		/// The outside diameter of the tube.
		/// </param>
		/// <param name="innerDiameter">
		/// The inside diameter of the tube.
		/// </param>
		/// <param name="csName">
		/// The name of the profile as it appears in the tree. Leave blank for default name.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CreateBeamProfileResult"/> object. This result returns <see langword="true"/>
		/// if beams profile were created. Otherwise, it returns <see langword="false"/>.
		/// </returns>
		[ValueParameter("outerDiameter", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptOuterDiameter", null)]
		[ValueParameter("innerDiameter", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptInnerDiameter", null)]
		[LocalizedParameter("csName", "ScriptCSName", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult CreateCircular(double outerDiameter, double innerDiameter, string csName) {
			// A temporary command info is always created here. It reaches the initializer but is
			// not returned in the result.
			global::OblaLio.Commands.Script.ICommandInfo info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType itemType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Circle;
			// The circular tube is created as Hollow, unlike the Solid channel.
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType creationType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Hollow;
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem crossSection;
			crossSection = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.CreateItem(itemType, "Circle", "W", "F", csName);
			// The outer diameter and inner diameter are set independently. No relation between
			// them is checked here.
			crossSection.SetDimension("OD", "OD", outerDiameter);
			crossSection.SetDimension("ID", "ID", innerDiameter);
			// The literal Hollow here must match creationType above.
			crossSection.CreateCrossSection(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<global::OblaLio.UserInterface.IDesignContext>().RootPart, global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Hollow);
			
			// The same outer and inner diameter values reach the initializer as were set on the
			// item.
			global::OblaLio.Commands.CreateBeamProfileCircularCommandInitializer commandInitializer = new global::OblaLio.Commands.CreateBeamProfileCircularCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, crossSection, outerDiameter, innerDiameter, creationType, info);
			commandInitializer.Execute();
			bool partCreated = commandInitializer.AddedItems.OfType<global::OblaLio.IPart>().Any();
			if (partCreated) 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(true, null);
			else 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(false, null);
		}
		
		/// <summary>
		/// Creates a round diskprofile.
		/// </summary>
		/// <param name="diameter">
		/// The diameter of the round disk.
		/// </param>
		/// <param name="csName">
		/// The name of the profile as it appears in the tree. Leave blank for default name.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CreateBeamProfileResult"/> object. This result returns <see langword="true"/>
		/// if beams profile were created. Otherwise, it returns <see langword="false"/>.
		/// </returns>
		[ValueParameter("diameter", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptDiameter", null)]
		[LocalizedParameter("csName", "ScriptCSName", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult CreateDisk(double diameter, string csName) {
			// A temporary command info is created and is not returned to the caller.
			global::OblaLio.Commands.Script.ICommandInfo info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType itemType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Disk;
			// The disk uses the Hollow creation type, both here and in the CreateCrossSection
			// call.
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType creationType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Hollow;
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem crossSection;
			crossSection = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.CreateItem(itemType, "Disk", "W", "F", csName);
			// The diameter is stored under the OD key, the same key used by the tube's outer
			// diameter.
			crossSection.SetDimension("OD", "OD", diameter);
			// The cross-section is built in the active design context's root part before the
			// command runs.
			crossSection.CreateCrossSection(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<global::OblaLio.UserInterface.IDesignContext>().RootPart, global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Hollow);
			
			global::OblaLio.Commands.CreateBeamProfileDiskCommandInitializer commandInitializer = new global::OblaLio.Commands.CreateBeamProfileDiskCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, crossSection, diameter, creationType, info);
			commandInitializer.Execute();
			bool partCreated = commandInitializer.AddedItems.OfType<global::OblaLio.IPart>().Any();
			if (partCreated) 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(true, null);
			else 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(false, null);
		}
		
		/// <summary>
		/// Creates a bar profile.
		/// </summary>
		/// <param name="baseWidth">
		/// The base width.
		/// </param>
		/// <param name="depth">
		/// The depth of the profile.
		/// </param>
		/// <param name="webRootRadius">
		/// The web root radius, used to form sharp edges on the sides (parallel to the direction of the depth).
		/// </param>
		/// <param name="csName">
		/// The name of the profile as it appears in the tree. Leave blank for default name.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CreateBeamProfileResult"/> object. This result returns <see langword="true"/>
		/// if beams profile were created. Otherwise, it returns <see langword="false"/>.
		/// </returns>
		[ValueParameter("baseWidth", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptBaseWidth", null)]
		[ValueParameter("depth", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptDepth", null)]
		[ValueParameter("webRootRadius", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptWebRootRadius", null)]
		[LocalizedParameter("csName", "ScriptCSName", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult CreateFlatBar(double baseWidth, double depth, double webRootRadius, string csName) {
			// A temporary command info is created for this call only.
			global::OblaLio.Commands.Script.ICommandInfo info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType itemType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.FlatBar;
			// The flat bar uses the Hollow creation type.
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType creationType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Hollow;
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem crossSection;
			crossSection = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.CreateItem(itemType, "FlatBar", "W", "F", csName);
			crossSection.SetDimension("Base", "Base", baseWidth);
			crossSection.SetDimension("D", "D", depth);
			// The dimension key and the second name are passed as written. The web root radius is
			// the third dimension set.
			crossSection.SetDimension("RW", "Rw", webRootRadius);
			// The literal Hollow here must stay in step with creationType.
			crossSection.CreateCrossSection(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<global::OblaLio.UserInterface.IDesignContext>().RootPart, global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Hollow);
			
			global::OblaLio.Commands.CreateBeamProfileFlatBarCommandInitializer commandInitializer = new global::OblaLio.Commands.CreateBeamProfileFlatBarCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, crossSection, baseWidth, depth, webRootRadius, creationType, info);
			commandInitializer.Execute();
			bool partCreated = commandInitializer.AddedItems.OfType<global::OblaLio.IPart>().Any();
			if (partCreated) 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(true, null);
			else 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(false, null);
		}
		
		/// <summary>
		/// Creates a hat 4 profile.
		/// </summary>
		/// <param name="width1">
		/// The width of the right flange where it connects to the main spine.
		/// </param>
		/// <param name="width2">
		/// The width of the spine where it connects to the right flange.
		/// </param>
		/// <param name="width3">
		/// The width of the spine where it connects to the left flange.
		/// </param>
		/// <param name="width4">
		/// The width of the left flange where it connects to the main spine.
		/// </param>
		/// <param name="thickness1">
		/// The thickness of the right flange.
		/// </param>
		/// <param name="thickness2">
		/// The thickness of the right side of the spine.
		/// </param>
		/// <param name="thickness3">
		/// The thickness of the middle of the spine.
		/// </param>
		/// <param name="thickness4">
		/// The thickness of the left side of the spine.
		/// </param>
		/// <param name="thickness5">
		/// The thickness of the left flange.
		/// </param>
		/// <param name="csName">
		/// The name of the profile as it appears in the tree. Leave blank for default name.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CreateBeamProfileResult"/> object. This result returns <see langword="true"/>
		/// if beams profile were created. Otherwise, it returns <see langword="false"/>.
		/// </returns>
		[ValueParameter("width1", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptWidth1", null)]
		[ValueParameter("width2", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptWidth2", null)]
		[ValueParameter("width3", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptWidth3", null)]
		[ValueParameter("width4", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptWidth4", null)]
		[ValueParameter("thickness1", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptThickness1", null)]
		[ValueParameter("thickness2", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptThickness2", null)]
		[ValueParameter("thickness3", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptThickness3", null)]
		[ValueParameter("thickness4", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptThickness4", null)]
		[ValueParameter("thickness5", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptThickness5", null)]
		[LocalizedParameter("csName", "ScriptCSName", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult CreateHat(double width1, double width2, double width3, double width4, double thickness1, double thickness2, double thickness3, double thickness4, double thickness5, string csName) {
			// A temporary command info is created and is not passed back in the result.
			global::OblaLio.Commands.Script.ICommandInfo info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType itemType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Hat;
			// The hat uses the Hollow creation type.
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType creationType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Hollow;
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem crossSection;
			crossSection = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.CreateItem(itemType, "Hat", "W", "F", csName);
			// The four widths and five thicknesses map in order to W1 through W4 and T1 through
			// T5. Swapping arguments silently swaps dimensions.
			crossSection.SetDimension("W1", "W1", width1);
			crossSection.SetDimension("W2", "W2", width2);
			crossSection.SetDimension("W3", "W3", width3);
			crossSection.SetDimension("W4", "W4", width4);
			crossSection.SetDimension("T1", "T1", thickness1);
			crossSection.SetDimension("T2", "T2", thickness2);
			crossSection.SetDimension("T3", "T3", thickness3);
			crossSection.SetDimension("T4", "T4", thickness4);
			crossSection.SetDimension("T5", "T5", thickness5);
			// CreateCrossSection runs only after all nine dimensions are set.
			crossSection.CreateCrossSection(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<global::OblaLio.UserInterface.IDesignContext>().RootPart, global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Hollow);
			
			// The initializer takes the same nine values in the same order as the item.
			global::OblaLio.Commands.CreateBeamProfileHatCommandInitializer commandInitializer = new global::OblaLio.Commands.CreateBeamProfileHatCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, crossSection, width1, width2, width3, width4, thickness1, thickness2, thickness3, thickness4, thickness5, creationType, info);
			commandInitializer.Execute();
			bool partCreated = commandInitializer.AddedItems.OfType<global::OblaLio.IPart>().Any();
			if (partCreated) 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(true, null);
			else 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(false, null);
		}
		
		/// <summary>
		/// Creates an I-beam profile.
		/// </summary>
		/// <param name="baseWidth">
		/// The width of the bottom flange.
		/// </param>
		/// <param name="depth">
		/// The depth of the web of the I-beam.
		/// </param>
		/// <param name="flangeThickness">
		/// The thickness of both flanges.
		/// </param>
		/// <param name="webThickness">
		/// The thickness of the web.
		/// </param>
		/// <param name="csName">
		/// The name of the profile as it appears in the tree. Leave blank for default name.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CreateBeamProfileResult"/> object. This result returns <see langword="true"/>
		/// if beams profile were created. Otherwise, it returns <see langword="false"/>.
		/// </returns>
		[ValueParameter("baseWidth", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptBaseWidth", null)]
		[ValueParameter("depth", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptDepth", null)]
		[ValueParameter("flangeThickness", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptFlangeThickness", null)]
		[ValueParameter("webThickness", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptWebThickness", null)]
		[LocalizedParameter("csName", "ScriptCSName", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult CreateI(double baseWidth, double depth, double flangeThickness, double webThickness, string csName) {
			// A temporary command info is created for this call.
			global::OblaLio.Commands.Script.ICommandInfo info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType itemType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.I;
			// The I-beam uses the Solid creation type.
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType creationType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Solid;
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem crossSection;
			crossSection = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.CreateItem(itemType, "I", "W", "F", csName);
			// For the I-beam, base width comes first in the signature, while the channel starts
			// with depth. Positional script calls must follow each method's own order.
			crossSection.SetDimension("Base", "Base", baseWidth);
			crossSection.SetDimension("D", "D", depth);
			crossSection.SetDimension("TF", "TF", flangeThickness);
			crossSection.SetDimension("TW", "TW", webThickness);
			// The literal Solid here matches creationType.
			crossSection.CreateCrossSection(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<global::OblaLio.UserInterface.IDesignContext>().RootPart, global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Solid);
			
			// The initializer argument order follows this method's signature: base, depth, flange
			// thickness, web thickness.
			global::OblaLio.Commands.CreateBeamProfileICommandInitializer commandInitializer = new global::OblaLio.Commands.CreateBeamProfileICommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, crossSection, baseWidth, depth, flangeThickness, webThickness, creationType, info);
			commandInitializer.Execute();
			bool partCreated = commandInitializer.AddedItems.OfType<global::OblaLio.IPart>().Any();
			if (partCreated) 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(true, null);
			else 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(false, null);
		}
		
		/// <summary>
		/// Creates an L-beam profile.
		/// </summary>
		/// <param name="baseWidth">
		/// The width of the horizontal side of the L.
		/// </param>
		/// <param name="depth">
		/// The depth of the vertical side of the L.
		/// </param>
		/// <param name="thickness">
		/// The thickness of the horizontal and vertical portions, which are assumed to have the same thickness.
		/// </param>
		/// <param name="csName">
		/// The name of the profile as it appears in the tree. Leave blank for default name.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CreateBeamProfileResult"/> object. This result returns <see langword="true"/>
		/// if beams profile were created. Otherwise, it returns <see langword="false"/>.
		/// </returns>
		[ValueParameter("baseWidth", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptBaseWidth", null)]
		[ValueParameter("depth", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptDepth", null)]
		[ValueParameter("thickness", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptThickness", null)]
		[LocalizedParameter("csName", "ScriptCSName", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult CreateL(double thickness, double depth, double baseWidth, string csName) {
			// A temporary command info is created for this call.
			global::OblaLio.Commands.Script.ICommandInfo info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType itemType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.L;
			// The L profile uses the Solid creation type.
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType creationType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Solid;
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem crossSection;
			// The signature order is thickness, depth, baseWidth. Positional script calls must
			// pass thickness first, whatever order the attributes list.
			crossSection = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.CreateItem(itemType, "L", "W", "F", csName);
			// The keys are TL for thickness, D for depth and BL for base width.
			crossSection.SetDimension("TL", "TL", thickness);
			crossSection.SetDimension("D", "D", depth);
			crossSection.SetDimension("BL", "BL", baseWidth);
			crossSection.CreateCrossSection(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<global::OblaLio.UserInterface.IDesignContext>().RootPart, global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Solid);
			
			// The initializer receives thickness, depth and baseWidth in the signature order.
			global::OblaLio.Commands.CreateBeamProfileLCommandInitializer commandInitializer = new global::OblaLio.Commands.CreateBeamProfileLCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, crossSection, thickness, depth, baseWidth, creationType, info);
			commandInitializer.Execute();
			bool partCreated = commandInitializer.AddedItems.OfType<global::OblaLio.IPart>().Any();
			if (partCreated) 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(true, null);
			else 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(false, null);
		}
		
		/// <summary>
		/// Creates a rectangular tube profile.
		/// </summary>
		/// <param name="width">
		/// Width of the cross-section.
		/// </param>
		/// <param name="depth">
		/// Depth of the cross-section.
		/// </param>
		/// <param name="thickness">
		/// Thickness of the cross-section.
		/// </param>
		/// <param name="csName">
		/// The name of the profile as it appears in the tree. Leave blank for default name.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CreateBeamProfileResult"/> object. This result returns <see langword="true"/>
		/// if beams profile were created. Otherwise, it returns <see langword="false"/>.
		/// </returns>
		[ValueParameter("width", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptWidth", null)]
		[ValueParameter("depth", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptDepth", null)]
		[ValueParameter("thickness", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptThickness", null)]
		[LocalizedParameter("csName", "ScriptCSName", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult CreateRectangular(double thickness, double width, double depth, string csName) {
			// A temporary command info is created for this call.
			global::OblaLio.Commands.Script.ICommandInfo info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType itemType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Rectangle;
			// The rectangular tube uses the Hollow creation type.
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType creationType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Hollow;
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem crossSection;
			// The signature order is thickness, width, depth. Positional calls must pass thickness
			// first.
			crossSection = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.CreateItem(itemType, "Rectangle", "W", "F", csName);
			// The keys are TDES for thickness, BB for width and HT for depth.
			crossSection.SetDimension("TDES", "TDES", thickness);
			crossSection.SetDimension("BB", "BB", width);
			crossSection.SetDimension("HT", "HT", depth);
			crossSection.CreateCrossSection(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<global::OblaLio.UserInterface.IDesignContext>().RootPart, global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Hollow);
			
			// The initializer receives thickness, width and depth in that order.
			global::OblaLio.Commands.CreateBeamProfileRectangularCommandInitializer commandInitializer = new global::OblaLio.Commands.CreateBeamProfileRectangularCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, crossSection, thickness, width, depth, creationType, info);
			commandInitializer.Execute();
			bool partCreated = commandInitializer.AddedItems.OfType<global::OblaLio.IPart>().Any();
			if (partCreated) 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(true, null);
			else 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(false, null);
		}
		
		/// <summary>
		/// Creates a T-beam profile.
		/// </summary>
		/// <param name="baseWidth">
		/// The width of the horizontal portion of the T.
		/// </param>
		/// <param name="flangeThickness">
		/// The thickness of the horizontal portion of the T.
		/// </param>
		/// <param name="webThickness">
		/// The thickness of the vertical portion of the T.
		/// </param>
		/// <param name="depth">
		/// The depth of the vertical portion of the T.
		/// </param>
		/// <param name="csName">
		/// The name of the profile as it appears in the tree. Leave blank for default name.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CreateBeamProfileResult"/> object. This result returns <see langword="true"/>
		/// if beams profile were created. Otherwise, it returns <see langword="false"/>.
		/// </returns>
		[ValueParameter("baseWidth", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptBaseWidth", null)]
		[ValueParameter("flangeThickness", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptFlangeThickness", null)]
		[ValueParameter("webThickness", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptWebThickness", null)]
		[ValueParameter("depth", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptDepth", null)]
		[LocalizedParameter("csName", "ScriptCSName", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult CreateT(double baseWidth, double flangeThickness, double webThickness, double depth, string csName) {
			// A temporary command info is created for this call.
			global::OblaLio.Commands.Script.ICommandInfo info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType itemType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.T;
			// The T profile uses the Solid creation type.
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType creationType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Solid;
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem crossSection;
			crossSection = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.CreateItem(itemType, "T", "W", "F", csName);
			// The order is base, flange thickness, web thickness, then depth. Depth comes last
			// here, unlike the channel and the I-beam.
			crossSection.SetDimension("Base", "Base", baseWidth);
			crossSection.SetDimension("TF", "TF", flangeThickness);
			crossSection.SetDimension("TW", "TW", webThickness);
			crossSection.SetDimension("D", "D", depth);
			crossSection.CreateCrossSection(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<global::OblaLio.UserInterface.IDesignContext>().RootPart, global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Solid);
			
			// The initializer arguments follow the same order as the signature.
			global::OblaLio.Commands.CreateBeamProfileTCommandInitializer commandInitializer = new global::OblaLio.Commands.CreateBeamProfileTCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, crossSection, baseWidth, flangeThickness, webThickness, depth, creationType, info);
			commandInitializer.Execute();
			bool partCreated = commandInitializer.AddedItems.OfType<global::OblaLio.IPart>().Any();
			if (partCreated) 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(true, null);
			else 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(false, null);
		}
		
		/// <summary>
		/// Creates a Z-beam profile.
		/// </summary>
		/// <param name="width1">
		/// The width of the top flange.
		/// </param>
		/// <param name="width2">
		/// The width of the web portion of the Z.
		/// </param>
		/// <param name="width3">
		/// The width of the bottom flange.
		/// </param>
		/// <param name="thickness1">
		/// The thickness of the top flange.
		/// </param>
		/// <param name="thickness2">
		/// The thickness of the web portion of the Z.
		/// </param>
		/// <param name="thickness3">
		/// The thickness of the bottom flange.
		/// </param>
		/// <param name="csName">
		/// The name of the profile as it appears in the tree. Leave blank for default name.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CreateBeamProfileResult"/> object. This result returns <see langword="true"/>
		/// if beams profile were created. Otherwise, it returns <see langword="false"/>.
		/// </returns>
		[ValueParameter("width1", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptWidth1", null)]
		[ValueParameter("width2", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptWidth2", null)]
		[ValueParameter("width3", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptWidth3", null)]
		[ValueParameter("thickness1", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptThickness1", null)]
		[ValueParameter("thickness2", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptThickness2", null)]
		[ValueParameter("thickness3", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptThickness3", null)]
		[LocalizedParameter("csName", "ScriptCSName", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult CreateZ(double width1, double width2, double width3, double thickness1, double thickness2, double thickness3, string csName) {
			// A temporary command info is created for this call.
			global::OblaLio.Commands.Script.ICommandInfo info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType itemType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Z;
			// The Z profile uses the Hollow creation type.
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType creationType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Hollow;
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem crossSection;
			crossSection = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.CreateItem(itemType, "Z", "W", "F", csName);
			// The three widths and three thicknesses map in order to W1 through W3 and T1 through
			// T3.
			crossSection.SetDimension("W1", "W1", width1);
			crossSection.SetDimension("W2", "W2", width2);
			crossSection.SetDimension("W3", "W3", width3);
			crossSection.SetDimension("T1", "T1", thickness1);
			crossSection.SetDimension("T2", "T2", thickness2);
			crossSection.SetDimension("T3", "T3", thickness3);
			crossSection.CreateCrossSection(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow.GetActiveContext<global::OblaLio.UserInterface.IDesignContext>().RootPart, global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Hollow);
			
			// The initializer receives the widths first, then the thicknesses.
			global::OblaLio.Commands.CreateBeamProfileZCommandInitializer commandInitializer = new global::OblaLio.Commands.CreateBeamProfileZCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, crossSection, width1, width2, width3, thickness1, thickness2, thickness3, creationType, info);
			commandInitializer.Execute();
			bool partCreated = commandInitializer.AddedItems.OfType<global::OblaLio.IPart>().Any();
			if (partCreated) 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(true, null);
			else 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(false, null);
		}
		
		/// <summary>
		/// Creates a custom beam profile.
		/// </summary>
		/// <param name="area">
		/// The area of the custom beam profile.
		/// </param>
		/// <param name="Xcentroid">
		/// The X-coordinate of the centroid.
		/// </param>
		/// <param name="Ycentroid">
		/// The Y-coordinate of the centroid.
		/// </param>
		/// <param name="Ixx">
		/// Moment of inertia about the X-axis..
		/// </param>
		/// <param name="Ixy">
		/// Moment of inertia about the Y-axis.
		/// </param>
		/// <param name="Iyy">
		/// Moment of inertia about both the X- and Y-axes.
		/// </param>
		/// <param name="X_shearCenter">
		/// The X-coordinate of the torsion center, also known as the shear center.
		/// </param>
		/// <param name="Y_shearCenter">
		/// The Y-coordinate of the torsion center, also known as the shear center.
		/// </param>
		/// <param name="torsionalConstant">
		/// The torsional stiffness of the cross section.
		/// </param>
		/// <param name="warpingConstant">
		/// The resistance of the cross section to warping.
		/// </param>
		/// <param name="csName">
		/// The name of the profile as it appears in the tree. Leave blank for default name.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CreateBeamProfileResult"/> object. This result returns <see langword="true"/>
		/// if beams profile were created. Otherwise, it returns <see langword="false"/>.
		/// </returns>
		[ValueParameter("area", global::OblaLio.ScriptValueType.Area, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptArea", null)]
		[ValueParameter("Xcentroid", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptXcentroid", null)]
		[ValueParameter("Ycentroid", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptYcentroid", null)]
		[ValueParameter("Ixx", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptIxx", null)]
		[ValueParameter("Ixy", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptIxy", null)]
		[ValueParameter("Iyy", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptIyy", null)]
		[ValueParameter("X_shearCenter", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptX_shearCenter", null)]
		[ValueParameter("Y_shearCenter", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptY_shearCenter", null)]
		[ValueParameter("torsionalConstant", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptTorsionalConstant", null)]
		[ValueParameter("warpingConstant", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptWarpingConstant", null)]
		[LocalizedParameter("csName", "ScriptCSName", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult CreateCustom(double area, double Xcentroid, double Ycentroid, double Ixx, double Ixy, double Iyy, double X_shearCenter, double Y_shearCenter, double torsionalConstant, double warpingConstant, string csName) {
			global::OblaLio.Commands.Script.ICommandInfo info = OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as global::OblaLio.Commands.Script.ICommandInfo;
			
			// The custom profile is created with the Disk item type but the label "Custom". Its
			// properties come from beamProperties below rather than from shape dimensions.
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType itemType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCrossSectionItemType.Disk;
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType creationType = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.eCreationType.Hollow;
			global::OblaLio.Commands.CAE.Beams.CrossSectionItem crossSection;
			crossSection = global::OblaLio.Commands.CAE.Beams.CrossSectionItem.CreateItem(itemType, "Custom", "W", "F", csName);
			// CustomName is set to true on this item only. None of the standard-shape creators set
			// it.
			crossSection.CustomName = true;
			// OD is the one dimension set. It is given the fixed value 0.001 regardless of the
			// arguments.
			crossSection.SetDimension("OD", "OD", 0.001);
			// All ten section values are copied one-to-one into BeamProperties with no checks.
			// Zero, negative or inconsistent values, such as a centroid outside the area, are
			// passed on as given.
			global::OblaLio.BeamProperties beamProperties = new global::OblaLio.BeamProperties();
			beamProperties.Area = area;
			beamProperties.CentroidX = Xcentroid;
			beamProperties.CentroidY = Ycentroid;
			beamProperties.Ixx = Ixx;
			beamProperties.Ixy = Ixy;
			beamProperties.Iyy = Iyy;
			beamProperties.ShearCenterX = X_shearCenter;
			beamProperties.ShearCenterY = Y_shearCenter;
			beamProperties.TorsionalConstant = torsionalConstant;
			beamProperties.WarpingConstant = warpingConstant;
			
			// Unlike the standard shapes, no CreateCrossSection call is made before the
			// initializer runs. The item and beamProperties are passed to the custom initializer
			// together.
			global::OblaLio.Commands.CreateBeamProfileCustomCommandInitializer commandInitializer = new global::OblaLio.Commands.CreateBeamProfileCustomCommandInitializer(global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, crossSection, beamProperties, creationType, info);
			commandInitializer.Execute();
			bool partCreated = commandInitializer.AddedItems.OfType<global::OblaLio.IPart>().Any();
			if (partCreated) 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(true, null);
			else 
				return new global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CreateBeamProfileResult(false, null);
		}
		
		/// <summary>
		/// Modifies the area Custom Beam Profiles
		/// </summary>
		/// <param name="profileSelection">
		/// The part, component, or beam path whose profile you want to modify.
		/// </param>
		/// <param name="area">
		/// The new value for area.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CommandResult"/> object. If results.isOK is <see langword="true"/>,
		/// the command ran successfully.
		/// </returns>
		[SelectionValidationAttribute2("SetBeamArea", "profileSelection", global::OblaLio.Scripting.SelectionType.Part | global::OblaLio.Scripting.SelectionType.Component, 0, global::OblaLio.Scripting.ValidationComparer.Equal, "ScriptSelection", null, "ScriptPartComponentSelectionError")]
		[ValueParameter("area", global::OblaLio.ScriptValueType.Area, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptArea", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetArea(global::OblaLio.Api.V23.Scripting.Selection.ISelection profileSelection, double area) {
			// The validation attributes are read from MethodBase.GetCurrentMethod(), which is this
			// ISelection overload. The SelectionValidationAttribute2 attributes must stay on this
			// method, and the name passed as the last argument must match the parameter name in
			// the attribute. If this body is moved into a shared helper, GetCurrentMethod would
			// return the helper, and its attributes (if any) would be used instead. The validated
			// objects are then wrapped as IDocObject, so the OfType filters below see API types
			// rather than internal ones.
			ICollection<global::OblaLio.Api.V23.IDocObject> profileValues = DocObjectGeneral.Wrap(global::OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(System.Reflection.CustomAttributeExtensions.GetCustomAttributes(System.Reflection.MethodBase.GetCurrentMethod(), typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), profileSelection, "profileSelection"));
			// Only the first IPart and the first IComponent in the selection are used. Any further
			// selected objects are ignored, so a multi-object selection edits at most one profile.
			global::OblaLio.Api.V23.IPart part = profileValues.OfType<global::OblaLio.Api.V23.IPart>().FirstOrDefault();
			// The component is looked up separately because a component carries its profile in its
			// master part rather than being an IPart itself.
			global::OblaLio.Api.V23.IComponent comp = profileValues.OfType<global::OblaLio.Api.V23.IComponent>().FirstOrDefault();
			// A selected component takes precedence over a selected part. If both are present, the
			// part found above is replaced by comp.Content.Master. If neither is present, part
			// stays null and is passed on as null.
			if (comp != null) {
				part = comp.Content.Master;
			}
			// Because part is statically typed as IPart, this call binds to the IPart overload. It
			// does not recurse into this ISelection overload.
			return SetArea(part, area);
		}
		
		/// <summary>
		/// The part is unwrapped into a SelectionPoint with a null second argument and executed
		/// through the current session. The returned CommandResult wraps whatever ExecuteCommand
		/// returns, so failure is reported there rather than thrown here.
		/// </summary>
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetArea(global::OblaLio.Api.V23.IPart part, double area) {
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(OblaLio.Commands.SetBeamProfileAreaCommand.Create(new OblaLio.UserInterface.SelectionPoint(PartGeneral.Unwrap("part", part), null), area)));
		}
		
		/// <summary>
		/// A component is resolved to comp.Content.Master, and the edit is applied to that part.
		/// </summary>
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetArea(global::OblaLio.Api.V23.IComponent comp, double area) {
			return SetArea(comp.Content.Master, area);
		}
		
		/// <summary>
		/// For a beam, the edit targets the part named by its SectionSource, not the beam object
		/// itself.
		/// </summary>
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetArea(global::OblaLio.Api.V23.IBeam beam, double area) {
			return SetArea(PartGeneral.Wrap(BeamGeneral.Unwrap("beam", beam).SectionSource), area);
		}
		
		/// <summary>
		/// A design curve is mapped to its beam through BeamReferenceHelper.GetBeamForSegment.
		/// </summary>
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetArea(global::OblaLio.Api.V23.IDesignCurve curve, double area) {
			global::OblaLio.IBeam beam = global::OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("curve", curve));
			// A curve that does not belong to a beam gives null and is rejected with
			// ArgumentException before any command runs.
			if (beam == null) {
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}
			return SetArea(PartGeneral.Wrap(beam.SectionSource), area);
		}
		
		/// <summary>
		/// Modifies the centroid of Custom Beam Profiles
		/// </summary>
		/// <param name="profile">
		/// The part, component, or beam path whose profile you want to modify.
		/// </param>
		/// <param name="Xcentroid">
		/// The new value for Xcentroid. To leave the current value, specify Null.
		/// </param>
		/// <param name="Ycentroid">
		/// The new value for Ycentroid. To leave the current value, specify Null.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CommandResult"/> object. If results.isOK is <see langword="true"/>,
		/// the command ran successfully.
		/// </returns>
		[ValueParameter("Xcentroid", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptXcentroid", null)]
		[ValueParameter("Ycentroid", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptYcentroid", null)]
		[SelectionValidationAttribute2("SetBeamCentroid", "profile", global::OblaLio.Scripting.SelectionType.Part | global::OblaLio.Scripting.SelectionType.Component, 1, global::OblaLio.Scripting.ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptPartComponentSelectionError")]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetCentroid(global::OblaLio.Api.V23.Scripting.Selection.ISelection profile, double? Xcentroid, double? Ycentroid) {
			// The same reflection lookup as in SetArea applies. GetCurrentMethod must run in this
			// overload so that the SetBeamCentroid validation attribute declared above is the one
			// that is checked.
			ICollection<global::OblaLio.Api.V23.IDocObject> profileValues = DocObjectGeneral.Wrap(global::OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(System.Reflection.CustomAttributeExtensions.GetCustomAttributes(System.Reflection.MethodBase.GetCurrentMethod(), typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), profile, "profile"));
			// Only the first part and first component are taken. A component, if present,
			// overrides the part.
			global::OblaLio.Api.V23.IPart part = profileValues.OfType<global::OblaLio.Api.V23.IPart>().FirstOrDefault();
			global::OblaLio.Api.V23.IComponent comp = profileValues.OfType<global::OblaLio.Api.V23.IComponent>().FirstOrDefault();
			if (comp != null) {
				part = comp.Content.Master;
			}
			// The nullable centroid values are forwarded unchanged. No default or current value is
			// substituted here.
			return SetCentroid(part, Xcentroid, Ycentroid);
		}
		
		/// <summary>
		/// Xcentroid and Ycentroid reach the centroid command as nullable values.
		/// </summary>
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetCentroid(global::OblaLio.Api.V23.IPart part, double? Xcentroid, double? Ycentroid) {
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(OblaLio.Commands.SetBeamProfileCentroidCommand.Create(new OblaLio.UserInterface.SelectionPoint(PartGeneral.Unwrap("part", part), null), Xcentroid, Ycentroid)));
		}
		
		/// <summary>
		/// A component is resolved to its master part before the centroid is set.
		/// </summary>
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetCentroid(global::OblaLio.Api.V23.IComponent comp, double? Xcentroid, double? Ycentroid) {
			return SetCentroid(comp.Content.Master, Xcentroid, Ycentroid);
		}
		
		/// <summary>
		/// For a beam, the centroid edit targets the SectionSource part.
		/// </summary>
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetCentroid(global::OblaLio.Api.V23.IBeam beam, double? Xcentroid, double? Ycentroid) {
			return SetCentroid(PartGeneral.Wrap(BeamGeneral.Unwrap("beam", beam).SectionSource), Xcentroid, Ycentroid);
		}
		
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetCentroid(global::OblaLio.Api.V23.IDesignCurve curve, double? Xcentroid, double? Ycentroid) {
			// A curve is mapped to its beam, and a curve without a beam is rejected below.
			global::OblaLio.IBeam beam = global::OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("curve", curve));
			if (beam == null) {
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}
			return SetCentroid(PartGeneral.Wrap(beam.SectionSource), Xcentroid, Ycentroid);
		}
		
		/// <summary>
		/// Modifies the MOmentOfInertia of Custom Beam Profiles
		/// </summary>
		/// <param name="profile">
		/// The part, component, or beam path whose profile you want to modify.
		/// </param>
		/// <param name="Ixx">
		/// The new value for Ixx. To leave the current value, specify Null.
		/// </param>
		/// <param name="Ixy">
		/// The new value for Ixy. To leave the current value, specify Null.
		/// </param>
		/// <param name="Iyy">
		/// The new value for Iyy. To leave the current value, specify Null.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CommandResult"/> object. If results.isOK is <see langword="true"/>,
		/// the command ran successfully.
		/// </returns>
		[ValueParameter("Ixx", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptIxx", null)]
		[ValueParameter("Ixy", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptIxy", null)]
		[ValueParameter("Iyy", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptIyy", null)]
		[SelectionValidationAttribute2("SetMomentOfInertia", "profile", global::OblaLio.Scripting.SelectionType.Part | global::OblaLio.Scripting.SelectionType.Component, 1, global::OblaLio.Scripting.ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptPartComponentSelectionError")]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetMomentOfInertia(global::OblaLio.Api.V23.Scripting.Selection.ISelection profile, double Ixx, double Ixy, double Iyy) {
			// This reflection lookup reads the SetMomentOfInertia validation attribute from this
			// method. The attribute must remain on this overload for the selection to be
			// validated.
			ICollection<global::OblaLio.Api.V23.IDocObject> profileValues = DocObjectGeneral.Wrap(global::OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(System.Reflection.CustomAttributeExtensions.GetCustomAttributes(System.Reflection.MethodBase.GetCurrentMethod(), typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), profile, "profile"));
			global::OblaLio.Api.V23.IPart part = profileValues.OfType<global::OblaLio.Api.V23.IPart>().FirstOrDefault();
			global::OblaLio.Api.V23.IComponent comp = profileValues.OfType<global::OblaLio.Api.V23.IComponent>().FirstOrDefault();
			if (comp != null) {
				part = comp.Content.Master;
			}
			// This overload takes plain doubles, which convert implicitly to double? when the
			// IPart overload is chosen. So values arriving through a script selection are never
			// null here, even though the other overloads accept null.
			return SetMomentOfInertia(part, Ixx, Ixy, Iyy);
		}
		
		/// <summary>
		/// The component overload is declared before the part overload. The order of declaration
		/// has no effect, because C# resolves overloads by argument type.
		/// </summary>
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetMomentOfInertia(global::OblaLio.Api.V23.IComponent comp, double? Ixx, double? Ixy, double? Iyy) {
			return SetMomentOfInertia(comp.Content.Master, Ixx, Ixy, Iyy);
		}
		
		/// <summary>
		/// A null in Ixx, Ixy or Iyy is passed straight to the inertia command.
		/// </summary>
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetMomentOfInertia(global::OblaLio.Api.V23.IPart part, double? Ixx, double? Ixy, double? Iyy) {
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(OblaLio.Commands.SetBeamProfileMomentOfInertiaCommand.Create(new OblaLio.UserInterface.SelectionPoint(PartGeneral.Unwrap("part", part), null), Ixx, Ixy, Iyy)));
		}
		
		/// <summary>
		/// For a beam, the inertia edit targets the SectionSource part.
		/// </summary>
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetMomentOfInertia(global::OblaLio.Api.V23.IBeam beam, double? Ixx, double? Ixy, double? Iyy) {
			return SetMomentOfInertia(PartGeneral.Wrap(BeamGeneral.Unwrap("beam", beam).SectionSource), Ixx, Ixy, Iyy);
		}
		
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetMomentOfInertia(global::OblaLio.Api.V23.IDesignCurve curve, double? Ixx, double? Ixy, double? Iyy) {
			// A curve that is not part of a beam raises ArgumentException.
			global::OblaLio.IBeam beam = global::OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("curve", curve));
			if (beam == null) {
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}
			return SetMomentOfInertia(PartGeneral.Wrap(beam.SectionSource), Ixx, Ixy, Iyy);
		}
		
		/// <summary>
		/// Modifies the ShearCenter of Custom Beam Profiles
		/// </summary>
		/// <param name="profile">
		/// The part, component, or beam path whose profile you want to modify. 
		/// </param>
		/// <param name="X_ShearCenter">
		/// The new value for X_ShearCenter. To leave the current value, specify Null.
		/// </param>
		/// <param name="Y_ShearCenter">
		/// The new value for Y_ShearCenter. To leave the current value, specify Null.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CommandResult"/> object. If results.isOK is <see langword="true"/>,
		/// the command ran successfully.
		/// </returns>
		[SelectionValidationAttribute2("SetBeamCentroid", "profile", global::OblaLio.Scripting.SelectionType.Part | global::OblaLio.Scripting.SelectionType.Component, 1, global::OblaLio.Scripting.ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptPartComponentSelectionError")]
		[ValueParameter("X_ShearCenter", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptXposition", null)]
		[ValueParameter("Y_ShearCenter", global::OblaLio.ScriptValueType.Number, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptYposition", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetShearCenter(global::OblaLio.Api.V23.Scripting.Selection.ISelection profile, double? X_ShearCenter, double? Y_ShearCenter) {
			// This reflection lookup reads the validation attribute on SetShearCenter itself. The
			// attribute reuses the SetBeamCentroid key, and that key is the one checked.
			ICollection<global::OblaLio.Api.V23.IDocObject> profileValues = DocObjectGeneral.Wrap(global::OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(System.Reflection.CustomAttributeExtensions.GetCustomAttributes(System.Reflection.MethodBase.GetCurrentMethod(), typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), profile, "profile"));
			global::OblaLio.Api.V23.IPart part = profileValues.OfType<global::OblaLio.Api.V23.IPart>().FirstOrDefault();
			global::OblaLio.Api.V23.IComponent comp = profileValues.OfType<global::OblaLio.Api.V23.IComponent>().FirstOrDefault();
			if (comp != null) {
				part = comp.Content.Master;
			}
			// Both coordinates are forwarded as nullable values. A null for one axis still lets
			// the other axis be set in the same command.
			return SetShearCenter(part, X_ShearCenter, Y_ShearCenter);
		}
		
		/// <summary>
		/// Both shear-center coordinates go to the command as nullable values.
		/// </summary>
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetShearCenter(global::OblaLio.Api.V23.IPart part, double? X_ShearCenter, double? Y_ShearCenter) {
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(OblaLio.Commands.SetBeamProfileShearCenterCommand.Create(new OblaLio.UserInterface.SelectionPoint(PartGeneral.Unwrap("part", part), null), X_ShearCenter, Y_ShearCenter)));
		}
		
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetShearCenter(global::OblaLio.Api.V23.IComponent comp, double? X_ShearCenter, double? Y_ShearCenter) {
			// A component is resolved to its master part.
			return SetShearCenter(comp.Content.Master, X_ShearCenter, Y_ShearCenter);
		}
		
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetShearCenter(global::OblaLio.Api.V23.IBeam beam, double? X_ShearCenter, double? Y_ShearCenter) {
			// For a beam, the shear-center edit targets the SectionSource part.
			return SetShearCenter(PartGeneral.Wrap(BeamGeneral.Unwrap("beam", beam).SectionSource), X_ShearCenter, Y_ShearCenter);
		}
		
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetShearCenter(global::OblaLio.Api.V23.IDesignCurve curve, double? X_ShearCenter, double? Y_ShearCenter) {
			// A curve without a beam is rejected before any command runs.
			global::OblaLio.IBeam beam = global::OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("curve", curve));
			if (beam == null) {
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}
			return SetShearCenter(PartGeneral.Wrap(beam.SectionSource), X_ShearCenter, Y_ShearCenter);
		}
		
		/// <summary>
		/// Modifies the TorsionalConstant of Custom Beam Profiles
		/// </summary>
		/// <param name="profile">
		/// The part or beam loading object whose torsional constant you want to modify.
		/// </param>
		/// <param name="torsionalConstant">
		/// The new value of the torsional constant.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CommandResult"/> object. If results.isOK is <see langword="true"/>,
		/// the command ran successfully.
		/// </returns>
		[ValueParameter("torsionalConstant", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptTorsionalConstant", null)]
		[SelectionValidationAttribute2("SetBeamTorsionalConstant", "profile", global::OblaLio.Scripting.SelectionType.Part | global::OblaLio.Scripting.SelectionType.Component, 1, global::OblaLio.Scripting.ValidationComparer.AtLeast, "ScriptSelection", null, "ScriptPartComponentSelectionError")]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetTorsionalConstant(global::OblaLio.Api.V23.Scripting.Selection.ISelection profile, double torsionalConstant) {
			// This reflection lookup reads the SetBeamTorsionalConstant validation attribute
			// declared on this overload.
			ICollection<global::OblaLio.Api.V23.IDocObject> profileValues = DocObjectGeneral.Wrap(global::OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(System.Reflection.CustomAttributeExtensions.GetCustomAttributes(System.Reflection.MethodBase.GetCurrentMethod(), typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), profile, "profile"));
			global::OblaLio.Api.V23.IPart part = profileValues.OfType<global::OblaLio.Api.V23.IPart>().FirstOrDefault();
			global::OblaLio.Api.V23.IComponent comp = profileValues.OfType<global::OblaLio.Api.V23.IComponent>().FirstOrDefault();
			if (comp != null) {
				part = comp.Content.Master;
			}
			return SetTorsionalConstant(part, torsionalConstant);
		}
		
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetTorsionalConstant(global::OblaLio.Api.V23.IPart part, double torsionalConstant) {
			// The torsional constant is non-nullable, so every call sets a value.
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(OblaLio.Commands.SetBeamProfileTorsionalConstantCommand.Create(new OblaLio.UserInterface.SelectionPoint(PartGeneral.Unwrap("part", part), null), torsionalConstant)));
		}
		
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetTorsionalConstant(global::OblaLio.Api.V23.IComponent comp, double torsionalConstant) {
			// A component is resolved to its master part.
			return SetTorsionalConstant(comp.Content.Master, torsionalConstant);
		}
		
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetTorsionalConstant(global::OblaLio.Api.V23.IBeam beam, double torsionalConstant) {
			// For a beam, the torsional edit targets the SectionSource part.
			return SetTorsionalConstant(PartGeneral.Wrap(BeamGeneral.Unwrap("beam", beam).SectionSource), torsionalConstant);
		}
		
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetTorsionalConstant(global::OblaLio.Api.V23.IDesignCurve selCurve, double torsionalConstant) {
			// The parameter here is named selCurve, and the first argument to Unwrap matches that
			// name.
			global::OblaLio.IBeam beam = global::OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("selCurve", selCurve));
			if (beam == null) {
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}
			return SetTorsionalConstant(PartGeneral.Wrap(beam.SectionSource), torsionalConstant);
		}
		
		/// <summary>
		/// Modifies the WarpingConstant of Custom Beam Profiles
		/// </summary>
		/// <param name="profile">
		/// The part, component, or beam path whose profile you want to modify. 
		/// </param>
		/// <param name="warpingConstant">
		/// The new resistance of the cross section to warping.
		/// </param>
		/// <returns>
		/// A <see cref="CommandResults.CommandResult"/> object. If results.isOK is <see langword="true"/>,
		/// the command ran successfully.
		/// </returns>
		[SelectionValidationAttribute2("SetBeamCentroid", "profile", global::OblaLio.Scripting.SelectionType.Part | global::OblaLio.Scripting.SelectionType.Component, 0, global::OblaLio.Scripting.ValidationComparer.Equal, "ScriptSelection", null, "ScriptPartComponentSelectionError")]
		[ValueParameter("warpingConstant", global::OblaLio.ScriptValueType.Length, -1.7976931348623157E+308, 1.7976931348623157E+308, true, "ScriptWarpingConstant", null)]
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetWarpingConstant(global::OblaLio.Api.V23.Scripting.Selection.ISelection profile, double warpingConstant) {
			// This reflection lookup reads the attribute declared on SetWarpingConstant. That
			// attribute uses count 0 with Equal, unlike the AtLeast 1 used by the centroid,
			// inertia, shear-center and torsional overloads.
			ICollection<global::OblaLio.Api.V23.IDocObject> profileValues = DocObjectGeneral.Wrap(global::OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(System.Reflection.CustomAttributeExtensions.GetCustomAttributes(System.Reflection.MethodBase.GetCurrentMethod(), typeof(OblaLio.Scripting.SelectionValidationAttribute2)).Cast<OblaLio.Scripting.SelectionValidationAttribute2>().ToList(), profile, "profile"));
			global::OblaLio.Api.V23.IPart part = profileValues.OfType<global::OblaLio.Api.V23.IPart>().FirstOrDefault();
			global::OblaLio.Api.V23.IComponent comp = profileValues.OfType<global::OblaLio.Api.V23.IComponent>().FirstOrDefault();
			if (comp != null) {
				part = comp.Content.Master;
			}
			return SetWarpingConstant(part, warpingConstant);
		}
		
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetWarpingConstant(global::OblaLio.Api.V23.IPart part, double warpingConstant) {
			// The warping constant is non-nullable, so every call sets a value.
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(OblaLio.UserInterface.Session.Current.ExecuteCommand(OblaLio.Commands.SetBeamProfileWarpingConstantCommand.Create(new OblaLio.UserInterface.SelectionPoint(PartGeneral.Unwrap("part", part), null), warpingConstant)));
		}
		
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetWarpingConstant(global::OblaLio.Api.V23.IComponent comp, double warpingConstant) {
			// A component is resolved to its master part.
			return SetWarpingConstant(comp.Content.Master, warpingConstant);
		}
		
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetWarpingConstant(global::OblaLio.Api.V23.IBeam beam, double warpingConstant) {
			// For a beam, the warping edit targets the SectionSource part.
			return SetWarpingConstant(PartGeneral.Wrap(BeamGeneral.Unwrap("beam", beam).SectionSource), warpingConstant);
		}
		
		public static global::OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetWarpingConstant(global::OblaLio.Api.V23.IDesignCurve selCurve, double warpingConstant) {
			// The first argument to Unwrap matches the selCurve parameter name. A curve that does
			// not belong to a beam raises ArgumentException below.
			global::OblaLio.IBeam beam = global::OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("selCurve", selCurve));
			if (beam == null) {
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}
			return SetWarpingConstant(PartGeneral.Wrap(beam.SectionSource), warpingConstant);
		}
	}
}
