using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Api.V18.Scripting.Internal;
using OblaLio.Api.V18.Scripting.Selection;
using OblaLio.Commands;
using OblaLio.Commands.CAE.Beams;
using OblaLio.Commands.Script;
using OblaLio.Scripting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CrossSectionItem = OblaLio.Commands.CAE.Beams.CrossSectionItem;

namespace OblaLio.Api.V18.Scripting.Commands {
    using Session = OblaLio.UserInterface.Session;
    using InteractionWindow = OblaLio.UserInterface.InteractionWindow;
    using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

    /// <summary>
    /// Commands for managing beam profiles
    /// </summary>
    public class BeamProfile {
        /// <summary>
        /// Command to  create a beam profile from a standard library
        /// </summary>
        /// <param name="itemType">CrossSectionItem type</param>
        /// <param name="name">CrossSectionItem name</param>
        /// <param name="familyName">Family name for CrossSectionItem</param>
        /// <param name="modifier">Modifier</param>
        /// <param name="libraryName">Library name</param>
        /// <param name="creationType">Operation CreationType</param>
        /// <param name="info"><inheritdoc cref="IScriptPart.Info" path="/summary"/></param>
        public static CreateBeamProfileResult CreateFromLibrary(CrossSectionItemType itemType, string name, string familyName, string modifier, string libraryName, CreationType creationType, ICommandInfo info = null) {
            // A caller that passes no info gets a temporary command info. If the temporary object
            // does not implement ICommandInfo, the "as" cast leaves info null, and null is then
            // handed to the initializer and stored in the result.
            info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            // The public enums for item type and creation type are mapped to their internal
            // counterparts here. Any new public enum member needs a mapping in
            // CrossSectionEnumHelper before it can reach this command.
            CreateBeamProfileFromLibraryCommandInitializer cmd = new CreateBeamProfileFromLibraryCommandInitializer(
                InteractionWindow.ActiveWindow,
                CrossSectionEnumHelper.GetInternal(itemType),
                name,
                familyName,
                modifier,
                libraryName,
                CrossSectionEnumHelper.GetInternal(creationType),
                info);
            cmd.Execute();

            // Success means at least one IPart was added by the command. Unlike the shape creators
            // below, this result also carries the info object, so a caller can go on to use the
            // same command info.
            return cmd.AddedItems.OfType<OblaLio.IPart>().Any() ? new CreateBeamProfileResult(true, info) : new CreateBeamProfileResult(false, info);
        }

        /// <summary>
        /// Command to create a beam profile from a file.
        /// </summary>
        /// <param name="fileName">Full path of file</param>
        /// <param name="name">Name of beam profile</param>
        /// <param name="type">Search path</param>
        /// <param name="info"><inheritdoc cref="IScriptPart.Info" path="/summary"/></param>
        public static CreateBeamProfileResult CreateFromFile(string fileName, string name, FileType type, ICommandInfo info = null) {
            // Search for file only
            if (type == FileType.File) {
                // The search only runs for FileType.File. Other types pass fileName through
                // exactly as given. The first search directory that holds the file wins, so the
                // order of BeamProfileSearchPath decides which copy is loaded when several
                // directories contain the same name.
                foreach (string search in LoadDocumentWorker.BeamProfileSearchPath) {
                    // If fileName is already rooted, Path.Combine returns fileName unchanged. An
                    // absolute path is therefore just checked for existence and kept. For a
                    // relative name such as "sub/profile" and a search entry "base", the candidate
                    // is "base/sub/profile".
                    string test = System.IO.Path.Combine(search, fileName);
                    if (System.IO.File.Exists(test)) {
                        // If no search directory holds the file, the loop ends without a match and
                        // the original fileName is passed on as it came in.
                        fileName = test;
                        break;
                    }
                }
            }

            InsertBeamProfileCommandInitializer cmd = new InsertBeamProfileCommandInitializer(InteractionWindow.ActiveWindow, fileName, name, info);
            cmd.Execute();

            return cmd.AddedItems.OfType<OblaLio.IPart>().Any() ? new CreateBeamProfileResult(true, info) : new CreateBeamProfileResult(false, info);

        }

        /// <summary>
        /// Command to create a channel profile
        /// </summary>
        /// <param name="depth">Profile depth</param>
        /// <param name="baseWidth">Profile base width</param>
        /// <param name="flangeThickness">Profile flange thickness</param>
        /// <param name="webThickness">Profile web thickness</param>
        /// <param name="csName">Profile name</param>
        public static CreateBeamProfileResult CreateChannel(double depth, double baseWidth, double flangeThickness,
                                 double webThickness, string csName) {
            // Every shape creator follows the same order. It gets a temporary command info, builds
            // a CrossSectionItem, sets its named dimensions, calls CreateCrossSection on the
            // active root part, and then runs the matching command initializer with the same item
            // and raw values.
            ICommandInfo info = Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // Channel, I, L and T use CreateWithoutAssembly. Circle, Disk, FlatBar, Hat,
            // Rectangle, Z and Custom use CreateAllItems.
            CrossSectionItem.eCrossSectionItemType crossSectionItemType = CrossSectionItem.eCrossSectionItemType.Channel;
            CrossSectionItem.eCreationType creationType = CrossSectionItem.eCreationType.CreateWithoutAssembly;

            // The dimension keys passed to SetDimension ("D", "Base", "TF", "TW") are looked up by
            // name inside CrossSectionItem. Renaming a key here without matching it there would
            // leave that dimension unset.
            CrossSectionItem item = CrossSectionItem.CreateItem(crossSectionItemType, "Channel", "W", "F", csName);
            item.SetDimension("D", "D", depth);
            item.SetDimension("Base", "Base", baseWidth);
            item.SetDimension("TF", "TF", flangeThickness);
            item.SetDimension("TW", "TW", webThickness);

            // The dimensions are set before this call so that the cross section is created from
            // the values given by the caller. The same creationType variable is passed here and to
            // the initializer, so the two always agree.
            item.CreateCrossSection(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart, creationType);

            // The initializer receives the already-created item together with the raw dimension
            // values, so both describe the same profile.
            CreateBeamProfileChannelCommandInitializer cmd = new CreateBeamProfileChannelCommandInitializer(
                InteractionWindow.ActiveWindow,
                item,
                depth,
                baseWidth,
                flangeThickness,
                webThickness,
                creationType,
                info);

            cmd.Execute();
            // Success means the command added at least one IPart. The result is built without the
            // info object, so the temporary command info is not returned to the caller.
            return cmd.AddedItems.OfType<OblaLio.IPart>().Any() ? new CreateBeamProfileResult(true) : new CreateBeamProfileResult(false);
        }

        /// <summary>
        /// Create circular cross section profile
        /// </summary>
        /// <param name="outerDiameter">Outer diameter</param>
        /// <param name="innerDiameter">Inner diameter</param>
        /// <param name="csName">Profile name</param>
        public static CreateBeamProfileResult CreateCircular(double outerDiameter, double innerDiameter, string csName) {
            ICommandInfo info = Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            CrossSectionItem.eCrossSectionItemType crossSectionItemType = CrossSectionItem.eCrossSectionItemType.Circle;
            // Circle uses CreateAllItems. The literal repeated in the CreateCrossSection call
            // below has to be kept equal to this variable by hand.
            CrossSectionItem.eCreationType creationType = CrossSectionItem.eCreationType.CreateAllItems;

            // Both "OD" and "ID" are set. The values are forwarded without any check that
            // innerDiameter is smaller than outerDiameter.
            CrossSectionItem item = CrossSectionItem.CreateItem(crossSectionItemType, "Circle", "W", "F", csName);
            item.SetDimension("OD", "OD", outerDiameter);
            item.SetDimension("ID", "ID", innerDiameter);

            // This call repeats the creation type as a literal instead of using creationType. A
            // change to one must be made to the other as well.
            item.CreateCrossSection(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart, CrossSectionItem.eCreationType.CreateAllItems);


            CreateBeamProfileCircularCommandInitializer cmd = new CreateBeamProfileCircularCommandInitializer(
                InteractionWindow.ActiveWindow,
                item,
                outerDiameter,
                innerDiameter,
                creationType,
                info);

            cmd.Execute();
            return cmd.AddedItems.OfType<OblaLio.IPart>().Any() ? new CreateBeamProfileResult(true) : new CreateBeamProfileResult(false);
        }

        /// <summary>
        /// Create disk cross section profile
        /// </summary>
        /// <param name="diameter">Disk diameter</param>
        /// <param name="csName">Name for profile</param>
        public static CreateBeamProfileResult CreateDisk(double diameter, string csName) {
            ICommandInfo info = Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            CrossSectionItem.eCrossSectionItemType crossSectionItemType = CrossSectionItem.eCrossSectionItemType.Disk;
            CrossSectionItem.eCreationType creationType = CrossSectionItem.eCreationType.CreateAllItems;

            // A disk sets only "OD". It is the same key that the circle uses for its outer
            // diameter.
            CrossSectionItem item = CrossSectionItem.CreateItem(crossSectionItemType, "Disk", "W", "F", csName);
            item.SetDimension("OD", "OD", diameter);

            // The creation type is repeated as a literal here as well. It must stay equal to
            // creationType above.
            item.CreateCrossSection(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart, CrossSectionItem.eCreationType.CreateAllItems);


            CreateBeamProfileDiskCommandInitializer cmd = new CreateBeamProfileDiskCommandInitializer(InteractionWindow.ActiveWindow,
                item,
                diameter,
                creationType,
                info);

            cmd.Execute();
            return cmd.AddedItems.OfType<OblaLio.IPart>().Any() ? new CreateBeamProfileResult(true) : new CreateBeamProfileResult(false);
        }

        /// <summary>
        /// Create flat bar cross section profile
        /// </summary>
        /// <param name="baseWidth">Section base width</param>
        /// <param name="depth">Section depth</param>
        /// <param name="webRootRadius">Web root radius</param>
        /// <param name="csName">Profile name</param>
        public static CreateBeamProfileResult CreateFlatBar(double baseWidth, double depth, double webRootRadius, string csName) {
            ICommandInfo info = Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            CrossSectionItem.eCrossSectionItemType crossSectionItemType = CrossSectionItem.eCrossSectionItemType.FlatBar;
            CrossSectionItem.eCreationType creationType = CrossSectionItem.eCreationType.CreateAllItems;

            // The flat bar sets its dimensions in the order Base, D, RW. The order of the method
            // parameters and of the initializer arguments matches it.
            CrossSectionItem item = CrossSectionItem.CreateItem(crossSectionItemType, "FlatBar", "W", "F", csName);

            item.SetDimension("Base", "Base", baseWidth);
            item.SetDimension("D", "D", depth);
            // The key "RW" and the second argument "Rw" differ in case. They are kept exactly as
            // CrossSectionItem expects them.
            item.SetDimension("RW", "Rw", webRootRadius);

            // The creation type is given as a literal here. It must stay equal to creationType.
            item.CreateCrossSection(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart, CrossSectionItem.eCreationType.CreateAllItems);


            CreateBeamProfileFlatBarCommandInitializer cmd = new CreateBeamProfileFlatBarCommandInitializer(InteractionWindow.ActiveWindow,
                item,
                baseWidth,
                depth,
                webRootRadius,
                creationType,
                info);

            cmd.Execute();
            return cmd.AddedItems.OfType<OblaLio.IPart>().Any() ? new CreateBeamProfileResult(true) : new CreateBeamProfileResult(false);
        }

        /// <summary>
        /// Create Hat cross section profile
        /// </summary>
        /// <param name="width1">Section width - top</param>
        /// <param name="width2">Section width - brace top</param>
        /// <param name="width3">Section width - base</param>
        /// <param name="width4">Section width - brace base</param>
        /// <param name="thickness1">Section thickness - web</param>
        /// <param name="thickness2">Section thickness - flange</param>
        /// <param name="thickness3">Section thickness - brace top</param>
        /// <param name="thickness4">Section thickness - brace corner</param>
        /// <param name="thickness5">Section thickness - brace base</param>
        /// <param name="csName">Profile name</param>
        public static CreateBeamProfileResult CreateHat(double width1, double width2, double width3, double width4,
            double thickness1, double thickness2, double thickness3, double thickness4, double thickness5,
            string csName) {
            // The Hat profile takes four widths and five thicknesses, mapped in order to W1..W4
            // and T1..T5. Swapping parameters changes which part of the shape each value controls.
            ICommandInfo info = Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            CrossSectionItem.eCrossSectionItemType crossSectionItemType = CrossSectionItem.eCrossSectionItemType.Hat;
            // Hat uses CreateAllItems, and the literal in the CreateCrossSection call below must
            // match it.
            CrossSectionItem.eCreationType creationType = CrossSectionItem.eCreationType.CreateAllItems;
            CrossSectionItem item = CrossSectionItem.CreateItem(crossSectionItemType, "Hat", "W", "F", csName);
            item.SetDimension("W1", "W1", width1);
            item.SetDimension("W2", "W2", width2);
            item.SetDimension("W3", "W3", width3);
            item.SetDimension("W4", "W4", width4);
            item.SetDimension("T1", "T1", thickness1);
            item.SetDimension("T2", "T2", thickness2);
            item.SetDimension("T3", "T3", thickness3);
            item.SetDimension("T4", "T4", thickness4);
            item.SetDimension("T5", "T5", thickness5);
            // The cross section is created after all nine dimensions are set. The initializer then
            // receives the same nine values in the same order.
            item.CreateCrossSection(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart, CrossSectionItem.eCreationType.CreateAllItems);
            CreateBeamProfileHatCommandInitializer cmd = new CreateBeamProfileHatCommandInitializer(InteractionWindow.ActiveWindow,
                item,
                width1,
                width2,
                width3, 
                width4,
                thickness1,
                thickness2,
                thickness3,
                thickness4,
                thickness5,
                creationType,
                info);

            cmd.Execute();
            // The result is true only if at least one IPart was added.
            return cmd.AddedItems.OfType<OblaLio.IPart>().Any() ? new CreateBeamProfileResult(true) : new CreateBeamProfileResult(false);
        }

        /// <summary>
        /// Create I cross section profile
        /// </summary>
        /// <param name="baseWidth">Section base width</param>
        /// <param name="depth">Section depth</param>
        /// <param name="flangeThickness">Flange thickness</param>
        /// <param name="webThickness">Web thickness</param>
        /// <param name="csName">Profile name</param>
        public static CreateBeamProfileResult CreateI(double baseWidth, double depth, double flangeThickness, double webThickness, string csName) {
            ICommandInfo info = Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            CrossSectionItem.eCrossSectionItemType crossSectionItemType = CrossSectionItem.eCrossSectionItemType.I;
            CrossSectionItem.eCreationType creationType = CrossSectionItem.eCreationType.CreateWithoutAssembly;
            CrossSectionItem item = CrossSectionItem.CreateItem(crossSectionItemType, "I", "W", "F", csName);
            item.SetDimension("Base", "Base", baseWidth);
            item.SetDimension("D", "D", depth);
            item.SetDimension("TF", "TF", flangeThickness);
            item.SetDimension("TW", "TW", webThickness);
            // The creation type is repeated as a literal. It must match creationType, which goes
            // to the initializer.
            item.CreateCrossSection(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart, CrossSectionItem.eCreationType.CreateWithoutAssembly);
            CreateBeamProfileICommandInitializer cmd = new CreateBeamProfileICommandInitializer(InteractionWindow.ActiveWindow,
                item,
                baseWidth,
                depth,
                flangeThickness,
                webThickness,
                creationType,
                info);

            cmd.Execute();
            return cmd.AddedItems.OfType<OblaLio.IPart>().Any() ? new CreateBeamProfileResult(true) : new CreateBeamProfileResult(false);
        }

        /// <summary>
        /// Create L cross section profile
        /// </summary>
        /// <param name="baseWidth">Section base width</param>
        /// <param name="depth">Section depth</param>
        /// <param name="thickness">Section thickness</param>
        /// <param name="csName">Profile name</param>
        public static CreateBeamProfileResult CreateL(double thickness, double depth, double baseWidth, string csName) {
            // The parameter order is thickness, depth, baseWidth. That differs from the order in
            // the XML docs, so a positional call from a script must follow the signature.
            ICommandInfo info = Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            CrossSectionItem.eCrossSectionItemType crossSectionItemType = CrossSectionItem.eCrossSectionItemType.L;
            CrossSectionItem.eCreationType creationType = CrossSectionItem.eCreationType.CreateWithoutAssembly;
            // L uses CreateWithoutAssembly for both the cross section and the initializer.
            CrossSectionItem item = CrossSectionItem.CreateItem(crossSectionItemType, "L", "W", "F", csName);
            // thickness goes to "TL" and baseWidth goes to "BL". depth uses the shared "D" key.
            item.SetDimension("TL", "TL", thickness);
            item.SetDimension("D", "D", depth);
            item.SetDimension("BL", "BL", baseWidth);
            item.CreateCrossSection(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart, CrossSectionItem.eCreationType.CreateWithoutAssembly);
            CreateBeamProfileLCommandInitializer cmd = new CreateBeamProfileLCommandInitializer(InteractionWindow.ActiveWindow,
                item,
                thickness,
                depth,
                baseWidth,
                creationType,
                info);

            cmd.Execute();
            return cmd.AddedItems.OfType<OblaLio.IPart>().Any() ? new CreateBeamProfileResult(true) : new CreateBeamProfileResult(false);
        }

        /// <summary>
        /// Create rectangular cross section profile
        /// </summary>
        /// <param name="thickness">Wall thickness</param>
        /// <param name="width">Outer width</param>
        /// <param name="depth">Outer depth</param>
        /// <param name="csName">Profile name</param>
        public static CreateBeamProfileResult CreateRectangular(double thickness, double width, double depth, string csName) {
            ICommandInfo info = Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            CrossSectionItem.eCrossSectionItemType crossSectionItemType = CrossSectionItem.eCrossSectionItemType.Rectangle;
            CrossSectionItem.eCreationType creationType = CrossSectionItem.eCreationType.CreateAllItems;
            // The rectangle parameters map thickness to "TDES", width to "BB" and depth to "HT".
            // These keys are not shared with any other shape in this class.
            CrossSectionItem item = CrossSectionItem.CreateItem(crossSectionItemType, "Rectangle", "W", "F", csName);
            // The values are forwarded without any check that twice the thickness fits inside the
            // width or the depth.
            item.SetDimension("TDES", "TDES", thickness);
            item.SetDimension("BB", "BB", width);
            item.SetDimension("HT", "HT", depth);

            // The creation type is repeated as a literal. It must stay equal to creationType.
            item.CreateCrossSection(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart, CrossSectionItem.eCreationType.CreateAllItems);

            CreateBeamProfileRectangularCommandInitializer cmd = new CreateBeamProfileRectangularCommandInitializer(InteractionWindow.ActiveWindow,
               item,
               thickness,
               width,
               depth,
               creationType,
               info);

            cmd.Execute();
            return cmd.AddedItems.OfType<OblaLio.IPart>().Any() ? new CreateBeamProfileResult(true) : new CreateBeamProfileResult(false);
        }

        /// <summary>
        /// Create T cross section profile
        /// </summary>
        /// <param name="baseWidth">Section base width</param>
        /// <param name="flangeThickness">Flange thickness</param>
        /// <param name="webThickness">Web thickness</param>
        /// <param name="depth">Section depth</param>
        /// <param name="csName">Profile name</param>
        public static CreateBeamProfileResult CreateT(double baseWidth, double flangeThickness, double webThickness, double depth, string csName) {
            // The T profile parameters run baseWidth, flangeThickness, webThickness, depth. The
            // dimensions and the initializer arguments follow the same order, with D set last.
            ICommandInfo info = Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            CrossSectionItem.eCrossSectionItemType crossSectionItemType = CrossSectionItem.eCrossSectionItemType.T;
            CrossSectionItem.eCreationType creationType = CrossSectionItem.eCreationType.CreateWithoutAssembly;
            CrossSectionItem item = CrossSectionItem.CreateItem(crossSectionItemType, "T", "W", "F", csName);
            item.SetDimension("Base", "Base", baseWidth);
            item.SetDimension("TF", "TF", flangeThickness);
            item.SetDimension("TW", "TW", webThickness);
            item.SetDimension("D", "D", depth);
            item.CreateCrossSection(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart, CrossSectionItem.eCreationType.CreateWithoutAssembly);
            CreateBeamProfileTCommandInitializer cmd = new CreateBeamProfileTCommandInitializer(InteractionWindow.ActiveWindow,
                item,
                baseWidth,
                flangeThickness,
                webThickness,
                depth,
                creationType,
                info);

            cmd.Execute();
            return cmd.AddedItems.OfType<OblaLio.IPart>().Any() ? new CreateBeamProfileResult(true) : new CreateBeamProfileResult(false);
        }

        /// <summary>
        /// Create Z cross section profile
        /// </summary>
        /// <param name="width1">Section width 1</param>
        /// <param name="width2">Section width 2</param>
        /// <param name="width3">Section width 3</param>
        /// <param name="thickness1">Section thickness 1</param>
        /// <param name="thickness2">Section thickness 2</param>
        /// <param name="thickness3">Section thickness 3</param>
        /// <param name="csName">Profile name</param>
        public static CreateBeamProfileResult CreateZ(double width1, double width2, double width3, double thickness1, double thickness2,
                                                                  double thickness3, string csName) {
            // The Z profile maps three widths and three thicknesses to W1..W3 and T1..T3, using
            // the same key names as the first three of each on the Hat.
            ICommandInfo info = Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;
            CrossSectionItem.eCrossSectionItemType crossSectionItemType = CrossSectionItem.eCrossSectionItemType.Z;
            CrossSectionItem.eCreationType creationType = CrossSectionItem.eCreationType.CreateAllItems;
            CrossSectionItem item = CrossSectionItem.CreateItem(crossSectionItemType, "Z", "W", "F", csName);
            item.SetDimension("W1", "W1", width1);
            item.SetDimension("W2", "W2", width2);
            item.SetDimension("W3", "W3", width3);
            item.SetDimension("T1", "T1", thickness1);
            item.SetDimension("T2", "T2", thickness2);
            item.SetDimension("T3", "T3", thickness3);
            item.CreateCrossSection(InteractionWindow.ActiveWindow.GetActiveContext<OblaLio.UserInterface.IDesignContext>().RootPart, CrossSectionItem.eCreationType.CreateAllItems);
            CreateBeamProfileZCommandInitializer cmd = new CreateBeamProfileZCommandInitializer(InteractionWindow.ActiveWindow,
                item,
                width1,
                width2,
                width3,
                thickness1,
                thickness2,
                thickness3,
                creationType,
                info);

            cmd.Execute();
            return cmd.AddedItems.OfType<OblaLio.IPart>().Any() ? new CreateBeamProfileResult(true) : new CreateBeamProfileResult(false);
        }

        /// <summary>
        /// Create Custom cross section profile
        /// </summary>
        /// <param name="area">Profile area</param>
        /// <param name="Xcentroid">Profile X Centroid</param>
        /// <param name="Ycentroid">Profile Y Centroid</param>
        /// <param name="Ixx">Profile moment of inertia about x</param>
        /// <param name="Ixy">Profile moment of inertia about xy</param>
        /// <param name="Iyy">Profile moment of inertia about y</param>
        /// <param name="X_shearCenter">Profile X shear center</param>
        /// <param name="Y_shearCenter">Profile Y shear center</param>
        /// <param name="torsionalConstant">Profile torsional constant</param>
        /// <param name="warpingConstant">Profile warping constant</param>
        /// <param name="csName">Profile name</param>
        public static CreateBeamProfileResult CreateCustom(double area, double Xcentroid, double Ycentroid, double Ixx, double Ixy, double Iyy,
                                                                       double X_shearCenter, double Y_shearCenter, double torsionalConstant, double warpingConstant, string csName) {

            // A custom profile is described only by its section properties, not by shape
            // dimensions. Unlike the shape creators, CreateCrossSection is not called here, and
            // the properties reach the command through beamProperties.
            ICommandInfo info = Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

            // The item type is Disk even though the family name is "Custom". The single dimension
            // set below is the Disk key "OD".
            CrossSectionItem.eCrossSectionItemType crossSectionItemType = CrossSectionItem.eCrossSectionItemType.Disk;
            CrossSectionItem.eCreationType creationType = CrossSectionItem.eCreationType.CreateAllItems;
            // The family name "Custom" is passed where the shape creators pass the shape name.
            CrossSectionItem item = CrossSectionItem.CreateItem(crossSectionItemType, "Custom", "W", "F", csName);
            // CustomName is set to true only on this path. The shape creators leave it as
            // CreateItem set it.
            item.CustomName = true;
            item.SetDimension("OD", "OD", 0.001); // Custom profiles do not work without a dimension 
            // All ten section properties are copied straight from the arguments, without any range
            // or consistency check. For example, a negative area or inertia is passed on as given.
            BeamProperties beamProperties = new BeamProperties();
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
            // Only the item and beamProperties reach the initializer, so the 0.001 "OD" value is
            // carried on the item and is not one of the section properties.
            CreateBeamProfileCustomCommandInitializer cmd = new CreateBeamProfileCustomCommandInitializer(InteractionWindow.ActiveWindow,
               item,
               beamProperties,
               creationType,
               info);

            cmd.Execute();
            // The result is true only if the command added at least one IPart.
            return cmd.AddedItems.OfType<OblaLio.IPart>().Any() ? new CreateBeamProfileResult(true) : new CreateBeamProfileResult(false);
        }


        /// <summary>
        /// Command to set the area for a beam profile
        /// </summary>
        /// <param name="profileSelection">profile selection</param>
        /// <param name="area">area</param>
        [SelectionValidation("SetBeamArea", "profileSelection", "Select a Beam or Beam Profile to set area", SelectionType.Beam | SelectionType.Profile, 1, ValidationComparer.Greater, "The SetBeamArea command must include a Beam or Beam Profile selection")]
        public static CommandResults.CommandResult SetArea(ISelection profileSelection, double area) {
            // The validation attributes are read from the method that is executing right now. The
            // SelectionValidation attribute therefore has to stay on this exact overload, or no
            // rule is found for "profileSelection".
            ICollection<IDocObject> selectionProfile = DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), profileSelection, "profileSelection"));
            // Only the first IPart and the first IComponent in the selection are used. Any further
            // selected objects are ignored.
            IPart part = selectionProfile.OfType<IPart>().FirstOrDefault();
            IComponent component = selectionProfile.OfType<IComponent>().FirstOrDefault();
            // When the selection holds a component, its master part replaces any selected part.
            // The component wins even if a part was also selected.
            if (component != null)
                part = component.Content.Master;

            // part is declared as IPart, so this resolves to the IPart overload and not back to
            // this method. If the selection held neither a part nor a component, part is null
            // here.
            return SetArea(part, area);
        }

        /// <summary>
        /// Command to set the area for part
        /// </summary>
        /// <param name="part">Part</param>
        /// <param name="area">Area</param>
        public static CommandResult SetArea(IPart part, double area) {
            // Every property setter ends up here. It wraps the unwrapped part in a SelectionPoint
            // with no second argument and runs a single session command, so the command's Result
            // is what the caller sees.
            bool result =
                Session.Current.ExecuteCommand(
                    OblaLio.Commands.SetBeamProfileAreaCommand.Create(new SelectionPoint(PartGeneral.Unwrap("part", part), null),
                        area));
            CommandResult cmd = new CommandResult(result);

            return cmd;
        }

        /// <summary>
        /// Command to set the area for component
        /// </summary>
        /// <param name="comp">component</param>
        /// <param name="area">area</param>
        public static CommandResult SetArea(IComponent comp, double area) {
            // A component is redirected to its master part, so the area is set on the master
            // content and not on this occurrence.
            CommandResult cmd = BeamProfile.SetArea(comp.Content.Master, area);
            return cmd;
        }

        /// <summary>
        /// Command to set the area for a beam
        /// </summary>
        /// <param name="beam">beam</param>
        /// <param name="area">area</param>
        public static CommandResult SetArea(IBeam beam, double area) {
            // The area is set on the beam's SectionSource part, not on the beam object itself.
            CommandResult cmd = BeamProfile.SetArea(PartGeneral.Wrap(BeamGeneral.Unwrap("beam", beam).SectionSource), area);
            return cmd;
        }

        /// <summary>
        /// Command to set the area for a given curve
        /// </summary>
        /// <param name="curve">Design curve</param>
        /// <param name="area">Area</param>
        public static CommandResult SetArea(IDesignCurve curve, double area) {
            // A design curve is resolved to the beam that owns that segment. The property is then
            // set on that beam's section source.
            OblaLio.IBeam beamForSegment = OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("curve", curve));
            // A curve that does not belong to any beam throws here, before any command runs, so
            // nothing is changed.
            if (beamForSegment == null) {
                throw new ArgumentException("Curve parameter must be a valid Beam path");
            }

            CommandResult cmd = BeamProfile.SetArea(PartGeneral.Wrap(beamForSegment.SectionSource), area);
            return cmd;
        }

        /// <summary>
        /// Command to set the centroid for a beam profile
        /// </summary>
        /// <param name="profile">profile selection</param>
        /// <param name="Xcentroid">X centroid</param>
        /// <param name="Ycentroid">Y centroid</param>
        [SelectionValidation("SetBeamCentroid", "profile", "Select a Beam or Beam Profile Profile to set centroid", SelectionType.Beam | SelectionType.Profile, 1, ValidationComparer.Greater, "The SetCentroid command must include a Beam or Beam Profile selection")]
        public static CommandResult SetCentroid(ISelection profile, double? Xcentroid, double? Ycentroid) {
            // As in SetArea, the attribute is looked up on the running method, so it must stay on
            // this overload. The parameter name "profile" must match the name given in the
            // attribute.
            ICollection<IDocObject> selectionProfile = DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), profile, "profile"));
            IPart part = selectionProfile.OfType<IPart>().FirstOrDefault();
            IComponent component = selectionProfile.OfType<IComponent>().FirstOrDefault();
            if (component != null)
                part = component.Content.Master;

            // Xcentroid and Ycentroid are nullable, and a null value is forwarded unchanged to the
            // command.
            return SetCentroid(part, Xcentroid, Ycentroid);
        }

        /// <summary>
        /// Command to set the centroid for a part
        /// </summary>
        /// <param name="part">Part</param>
        /// <param name="Xcentroid">X centroid</param>
        /// <param name="Ycentroid">Y centroid</param>
        public static CommandResult SetCentroid(IPart part, double? Xcentroid, double? Ycentroid) {
            // Both coordinates are passed as given, including null. What a null coordinate does is
            // decided by SetBeamProfileCentroidCommand.
            bool result =
                Session.Current.ExecuteCommand(
                    OblaLio.Commands.SetBeamProfileCentroidCommand.Create(new SelectionPoint(PartGeneral.Unwrap("part", part), null),
                    Xcentroid, Ycentroid));
            CommandResult cmd = new CommandResult(result);
            return cmd;
        }

        /// <summary>
        /// Command to set the centroid for a component
        /// </summary>
        /// <param name="comp">component</param>
        /// <param name="Xcentroid">X centroid</param>
        /// <param name="Ycentroid">Y centroid</param>
        public static CommandResult SetCentroid(IComponent comp, double? Xcentroid, double? Ycentroid) {
            CommandResult cmd = BeamProfile.SetCentroid(comp.Content.Master, Xcentroid, Ycentroid);
            return cmd;
        }

        /// <summary>
        /// Command to set the centroid for a beam
        /// </summary>
        /// <param name="beam">beamSelection</param>
        /// <param name="Xcentroid">X centroid</param>
        /// <param name="Ycentroid">Y centroid</param>
        public static CommandResult SetCentroid(IBeam beam, double? Xcentroid, double? Ycentroid) {
            CommandResult cmd = BeamProfile.SetCentroid(PartGeneral.Wrap(BeamGeneral.Unwrap("beam", beam).SectionSource), Xcentroid, Ycentroid);
            return cmd;
        }

        /// <summary>
        /// Command to set the centroid for a design curve
        /// </summary>
        /// <param name="curve">beamPath</param>
        /// <param name="Xcentroid">X centroid</param>
        /// <param name="Ycentroid">Y centroid</param>
        public static CommandResult SetCentroid(IDesignCurve curve, double? Xcentroid, double? Ycentroid) {
            OblaLio.IBeam beamForSegment = OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("curve", curve));
            if (beamForSegment == null) {
                throw new ArgumentException("Curve parameter must be a valid Beam path");
            }
            CommandResult cmd = BeamProfile.SetCentroid(PartGeneral.Wrap(beamForSegment.SectionSource), Xcentroid, Ycentroid);
            return cmd;
        }

        /// <summary>
        /// Command to set the area moment of inertia for beam profile
        /// </summary>
        /// <param name="profile">profile selection</param>
        /// <param name="Ixx">Moment of inertia about x</param>
        /// <param name="Ixy">Moment of inertia about xy</param>
        /// <param name="Iyy">Moment of inertia about y</param>
        [SelectionValidation("SetMomentOfInertia", "profile", "Select a Beam or Beam Profile to set area moment of inertia", SelectionType.Beam | SelectionType.Profile, 1, ValidationComparer.Greater, "The SetMomentOfInertia command must include a Beam or Beam Profile selection")]
        public static CommandResult SetMomentOfInertia(ISelection profile, double Ixx, double Ixy, double Iyy) {
            // This selection overload takes non-nullable doubles, while the other
            // SetMomentOfInertia overloads take nullable ones. A script going through a selection
            // therefore always supplies all three values.
            ICollection<IDocObject> selectionProfile = DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), profile, "profile"));
            IPart part = selectionProfile.OfType<IPart>().FirstOrDefault();
            IComponent component = selectionProfile.OfType<IComponent>().FirstOrDefault();
            if (component != null)
                part = component.Content.Master;

            // The doubles convert implicitly to double?, which selects the IPart overload.
            return SetMomentOfInertia(part, Ixx, Ixy, Iyy);
        }
        /// <summary>
        /// Command to set the area moment of inertia for a component
        /// </summary>
        /// <param name="comp">comp</param>
        /// <param name="Ixx">Moment of inertia about x</param>
        /// <param name="Ixy">Moment of inertia about xy</param>
        /// <param name="Iyy">Moment of inertia about y</param>
        public static CommandResult SetMomentOfInertia(IComponent comp, double? Ixx, double? Ixy, double? Iyy) {
            // A component is redirected to its master part, as in the other setters.
            CommandResult cmd = BeamProfile.SetMomentOfInertia(comp.Content.Master, Ixx, Ixy, Iyy);
            return cmd;
        }

        /// <summary>
        /// Command to set the area moment of inertia for a part
        /// </summary>
        /// <param name="part">part</param>
        /// <param name="Ixx">Moment of inertia about x</param>
        /// <param name="Ixy">Moment of inertia about xy</param>
        /// <param name="Iyy">Moment of inertia about y</param>
        public static CommandResult SetMomentOfInertia(IPart part, double? Ixx, double? Ixy, double? Iyy) {
            // Ixx, Ixy and Iyy are forwarded in that order. Null values are passed through to the
            // command unchanged.
            bool result =
                Session.Current.ExecuteCommand(
                    OblaLio.Commands.SetBeamProfileMomentOfInertiaCommand.Create(new SelectionPoint(PartGeneral.Unwrap("part", part), null),
                    Ixx,
                    Ixy,
                    Iyy));
            CommandResult cmd = new CommandResult(result);
            return cmd;
        }

        /// <summary>
        /// Command to set the area moment of inertia for a beam
        /// </summary>
        /// <param name="beam">beam</param>
        /// <param name="Ixx">Moment of inertia about x</param>
        /// <param name="Ixy">Moment of inertia about xy</param>
        /// <param name="Iyy">Moment of inertia about y</param>
        public static CommandResult SetMomentOfInertia(IBeam beam, double? Ixx, double? Ixy, double? Iyy) {
            CommandResult cmd = BeamProfile.SetMomentOfInertia(PartGeneral.Wrap(BeamGeneral.Unwrap("beam", beam).SectionSource), Ixx, Ixy, Iyy);
            return cmd;
        }

        /// <summary>
        /// Command to set the area moment of inertia for a curve
        /// </summary>
        /// <param name="curve">curve</param>
        /// <param name="Ixx">Moment of inertia about x</param>
        /// <param name="Ixy">Moment of inertia about xy</param>
        /// <param name="Iyy">Moment of inertia about y</param>
        public static CommandResult SetMomentOfInertia(IDesignCurve curve, double? Ixx, double? Ixy, double? Iyy) {
            OblaLio.IBeam beamForSegment = OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("curve", curve));
            if (beamForSegment == null) {
                throw new ArgumentException("Curve parameter must be a valid Beam path");
            }

            CommandResult cmd = BeamProfile.SetMomentOfInertia(PartGeneral.Wrap(beamForSegment.SectionSource), Ixx, Ixy, Iyy);
            return cmd;
        }

        /// <summary>
        /// Command to set the shear center for beam profile
        /// </summary>
        /// <param name="profile">profile selection</param>
        /// <param name="X_ShearCenter">X shear center</param>
        /// <param name="Y_ShearCenter">Y shear center</param>
        [SelectionValidation("SetBeamCentroid", "profile", "Select a Beam or Beam Profile to set shear center", SelectionType.Beam | SelectionType.Profile, 1, ValidationComparer.Greater, "The SetShearCenter command must include a Beam or Beam Profile selection")]
        public static CommandResult SetShearCenter(ISelection profile, double? X_ShearCenter, double? Y_ShearCenter) {
            // The attribute is read from this method through GetCurrentMethod, so its first
            // argument and text belong to this overload alone.
            ICollection<IDocObject> selectionProfile = DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), profile, "profile"));
            IPart part = selectionProfile.OfType<IPart>().FirstOrDefault();
            IComponent component = selectionProfile.OfType<IComponent>().FirstOrDefault();
            if (component != null)
                part = component.Content.Master;
            return SetShearCenter(part, X_ShearCenter, Y_ShearCenter);
        }
        /// <summary>
        /// Command to set the shear center for part
        /// </summary>
        /// <param name="part">part</param>
        /// <param name="X_ShearCenter">X shear center</param>
        /// <param name="Y_ShearCenter">Y shear center</param>
        public static CommandResult SetShearCenter(IPart part, double? X_ShearCenter, double? Y_ShearCenter) {
            // Both shear center coordinates are forwarded as given, including null.
            bool result =
                Session.Current.ExecuteCommand(
                    OblaLio.Commands.SetBeamProfileShearCenterCommand.Create(new SelectionPoint(PartGeneral.Unwrap("part", part), null),
                        X_ShearCenter,
                        Y_ShearCenter));
            CommandResult cmd = new CommandResult(result);
            return cmd;
        }

        /// <summary>
        /// Command to set the shear center for component
        /// </summary>
        /// <param name="comp">comp</param>
        /// <param name="X_ShearCenter">X shear center</param>
        /// <param name="Y_ShearCenter">Y shear center</param>
        public static CommandResult SetShearCenter(IComponent comp, double? X_ShearCenter, double? Y_ShearCenter) {
            CommandResult cmd = BeamProfile.SetShearCenter(comp.Content.Master, X_ShearCenter, Y_ShearCenter);
            return cmd;
        }

        /// <summary>
        /// Command to set the shear center for beam
        /// </summary>
        /// <param name="beam">beam</param>
        /// <param name="X_ShearCenter">X shear center</param>
        /// <param name="Y_ShearCenter">Y shear center</param>
        public static CommandResult SetShearCenter(IBeam beam, double? X_ShearCenter, double? Y_ShearCenter) {
            CommandResult cmd = BeamProfile.SetShearCenter(PartGeneral.Wrap(BeamGeneral.Unwrap("beam", beam).SectionSource), X_ShearCenter, Y_ShearCenter);
            return cmd;
        }

        /// <summary>
        /// Command to set the shear center for design curve
        /// </summary>
        /// <param name="curve">curve</param>
        /// <param name="X_ShearCenter">X shear center</param>
        /// <param name="Y_ShearCenter">Y shear center</param>
        public static CommandResult SetShearCenter(IDesignCurve curve, double? X_ShearCenter, double? Y_ShearCenter) {
            OblaLio.IBeam beamForSegment = OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("curve", curve));
            if (beamForSegment == null) {
                throw new ArgumentException("Curve parameter must be a valid Beam path");
            }
            CommandResult cmd = BeamProfile.SetShearCenter(PartGeneral.Wrap(beamForSegment.SectionSource), X_ShearCenter, Y_ShearCenter);
            return cmd;
        }

        /// <summary>
        /// Command to set the torsional constant for beam profile
        /// </summary>
        /// <param name="profile">profile selection</param>
        /// <param name="torsionalConstant">torsional constant</param>
        [SelectionValidation("SetBeamTorsionalConstant", "profile", "Select a Beam or Beam Profile to set torsional constant", SelectionType.Beam | SelectionType.Profile, 1, ValidationComparer.Greater, "The SetTorsionalConstant command must include a Beam or Beam Profile selection")]
        public static CommandResult SetTorsionalConstant(ISelection profile, double torsionalConstant) {
            // The attribute on this method supplies the validation rule. Renaming the "profile"
            // parameter requires the same change in the attribute.
            ICollection<IDocObject> selectionProfile = DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), profile, "profile"));
            IPart part = selectionProfile.OfType<IPart>().FirstOrDefault();
            IComponent component = selectionProfile.OfType<IComponent>().FirstOrDefault();
            if (component != null)
                part = component.Content.Master;
            return SetTorsionalConstant(part, torsionalConstant);
        }

        /// <summary>
        /// Command to set the torsional constant for part
        /// </summary>
        /// <param name="part">part</param>
        /// <param name="torsionalConstant">torsional constant</param>
        public static CommandResult SetTorsionalConstant(IPart part, double torsionalConstant) {
            // The torsional constant is a plain double, so every call sets a value. No null path
            // exists here.
            bool result =
                Session.Current.ExecuteCommand(
                    OblaLio.Commands.SetBeamProfileTorsionalConstantCommand.Create(
                    new SelectionPoint(PartGeneral.Unwrap("part", part), null), torsionalConstant));
            CommandResult cmd = new CommandResult(result);
            return cmd;
        }

        /// <summary>
        /// Command to set the torsional constant for component
        /// </summary>
        /// <param name="comp">comp</param>
        /// <param name="torsionalConstant">torsional constant</param>
        public static CommandResult SetTorsionalConstant(IComponent comp, double torsionalConstant) {
            CommandResult cmd = BeamProfile.SetTorsionalConstant(comp.Content.Master, torsionalConstant);
            return cmd;
        }

        /// <summary>
        /// Command to set the torsional constant for beam
        /// </summary>
        /// <param name="beam">beam</param>
        /// <param name="torsionalConstant">torsional constant</param>
        public static CommandResult SetTorsionalConstant(IBeam beam, double torsionalConstant) {
            CommandResult cmd = BeamProfile.SetTorsionalConstant(PartGeneral.Wrap(BeamGeneral.Unwrap("beam", beam).SectionSource), torsionalConstant);
            return cmd;
        }

        /// <summary>
        /// Command to set the torsional constant for a design curve
        /// </summary>
        /// <param name="selCurve">curve</param>
        /// <param name="torsionalConstant">torsional constant</param>
        public static CommandResult SetTorsionalConstant(IDesignCurve selCurve, double torsionalConstant) {
            // The parameter is named selCurve, and that name is what is passed to Unwrap, so it is
            // the name any unwrap error refers to.
            OblaLio.IBeam beamForSegment = OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("selCurve", selCurve));
            if (beamForSegment == null) {
                throw new ArgumentException("Curve parameter must be a valid Beam path");
            }
            CommandResult cmd = BeamProfile.SetTorsionalConstant(PartGeneral.Wrap(beamForSegment.SectionSource), torsionalConstant);
            return cmd;
        }

        /// <summary>
        /// Command to set the warping constant for beam profile
        /// </summary>
        /// <param name="profile">profile selection</param>
        /// <param name="warpingConstant">warping constant</param>
        [SelectionValidation("SetBeamCentroid", "profile", "Select a Beam or Beam Profile to set warping constant", SelectionType.Beam | SelectionType.Profile, 1, ValidationComparer.Greater, "The SetWarpingConstant command must include a Beam or Beam Profile selection")]
        public static CommandResult SetWarpingConstant(ISelection profile, double warpingConstant) {
            // The attribute found on this method is what validates the selection. Its first
            // argument is not used to look it up.
            ICollection<IDocObject> selectionProfile = DocObjectGeneral.Wrap(SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute)).Cast<SelectionValidationAttribute>().ToList(), profile, "profile"));
            IPart part = selectionProfile.OfType<IPart>().FirstOrDefault();
            IComponent component = selectionProfile.OfType<IComponent>().FirstOrDefault();
            if (component != null)
                part = component.Content.Master;

            return SetWarpingConstant(part, warpingConstant);
        }

        /// <summary>
        /// Command to set the warping constant for part
        /// </summary>
        /// <param name="part">part</param>
        /// <param name="warpingConstant">warping constant</param>
        public static CommandResult SetWarpingConstant(IPart part, double warpingConstant) {
            // The warping constant is forwarded as a plain double, with no range check.
            bool result =
                Session.Current.ExecuteCommand(
                    OblaLio.Commands.SetBeamProfileWarpingConstantCommand.Create(new SelectionPoint(PartGeneral.Unwrap("part", part), null), warpingConstant));
            CommandResult cmd = new CommandResult(result);
            return cmd;
        }

        /// <summary>
        /// Command to set the warping constant for component
        /// </summary>
        /// <param name="comp">comp</param>
        /// <param name="warpingConstant">warping constant</param>
        public static CommandResult SetWarpingConstant(IComponent comp, double warpingConstant) {
            CommandResult cmd = BeamProfile.SetWarpingConstant(comp.Content.Master, warpingConstant);
            return cmd;
        }

        /// <summary>
        /// Command to set the warping constant for beam
        /// </summary>
        /// <param name="beam">beam</param>
        /// <param name="warpingConstant">warping constant</param>
        public static CommandResult SetWarpingConstant(IBeam beam, double warpingConstant) {
            CommandResult cmd = BeamProfile.SetWarpingConstant(PartGeneral.Wrap(BeamGeneral.Unwrap("beam", beam).SectionSource), warpingConstant);
            return cmd;
        }
        /// <summary>
        /// Command to set the warping constant for a curve
        /// </summary>
        /// <param name="selCurve">selCurve</param>
        /// <param name="warpingConstant">warping constant</param>
        public static CommandResult SetWarpingConstant(IDesignCurve selCurve, double warpingConstant) {
            // A curve that is not part of a beam throws ArgumentException before any command runs.
            OblaLio.IBeam beamForSegment = OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("selCurve", selCurve));
            if (beamForSegment == null) {
                throw new ArgumentException("Curve parameter must be a valid Beam path");
            }
            CommandResult cmd = BeamProfile.SetWarpingConstant(PartGeneral.Wrap(beamForSegment.SectionSource), warpingConstant);
            return cmd;
        }
    }
}
