/*
 * Exposes beam operations to scripts as static methods that validate a script selection, turn it
 * into internal beams, and run one document command per call, returning its success wrapped in a
 * result object. Most selection-based methods split the selection into beams and design curves,
 * map each curve to the beam built on it, and forward to collection overloads that unwrap the
 * beams and execute the command. Two nested command classes, one for gaps between beam curves and
 * one for intersections between beams, share a find-then-repair flow. FindProblemAreas must run
 * first to fill the problem list. Exclusion and inclusion calls then toggle entries, and Fix acts
 * on whatever is not excluded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Commands.ProblemAreas;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using OblaLio.Scripting;
using SelectionType = OblaLio.Scripting.SelectionType;
using SelectionPoint = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.Api.V23.Scripting.Commands
{
	using ICurvePoint = OblaLio.Sketch.ICurvePoint;
	using Session = OblaLio.UserInterface.Session;
	/// <summary>
	/// Static and not nested, which C# requires of a class declaring extension methods, so the Type
	/// and AnchorPosition conversions can live beside the script commands that use them.
	/// </summary>
	public static class Beam
	{
		/// <summary>
		/// Creates a new Beam by sweeping the specified profile along the provided curve to form a solid
		/// </summary>
		/// <param name="selection">Curve along which the profile is swept</param>
		/// <param name="profile">The part which represents the cross-section of the beam. This will be swept along the path</param>
		/// <returns>Result of running CreateBeam operation</returns>
		[SelectionValidationAttribute2("CreateBeam", "selection", SelectionType.All ^ SelectionType.Depth, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptSelectionError")]
		[SelectionValidationAttribute2("CreateBeam", "profile", SelectionType.All, 0, ValidationComparer.Min, "ScriptSecondarySelection", null, "ScriptSelectionError")]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.BeamResult Create(OblaLio.Api.V23.Scripting.Selection.ISelection selection, OblaLio.Api.V23.Scripting.Selection.ISelection profile, OblaLio.Commands.Script.ICommandInfo info = null)
		{
			// Validates the path selection against this overload's attributes, rewraps the
			// validated evaluations as a new selection, and forwards to the IPart overload. The
			// profile is the first part among the profile selection's items, or null when it holds
			// none.
			return Create((OblaLio.Api.V23.Scripting.Selection.ISelection)new OblaLio.Api.V23.Scripting.Selection.Selection(DocObjectGeneral.Wrap(OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection"))), ((IScriptSelection)profile).Items.OfType<IPart>().FirstOrDefault(), info);
		}

		[SelectionValidationAttribute2("CreateBeam", "selection", SelectionType.All ^ SelectionType.Depth, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptSelectionError")]
		[LocalizedParameter("profile", "ScriptSecondarySelection")]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.BeamResult Create(OblaLio.Api.V23.Scripting.Selection.ISelection selection, IPart profile, ICommandInfo info = null)
		{
			// MethodBase.GetCurrentMethod returns the overload actually running, so only the
			// attributes declared on this overload drive validation; the same line placed in
			// another method picks up that method's attributes instead.
			ICollection<IEvaluation> validatedSelection = OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");

			// Converts the scripting profile into the internal part that the command initializer
			// takes.
			OblaLio.IPart part = PartGeneral.Unwrap("part", profile);

			// A caller that passes no command info gets a temporary one from the session's script
			// object manager, and the same instance goes both to the initializer and to the
			// returned result.
			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

			// An occurrence is replaced by its master part, so the initializer receives a master
			// part and never an occurrence on this path.
			if (part is IPartOcc)
			{
				part = OblaLio.Occurrence.GetMaster<OblaLio.IPart>(part);
			}

			// Each validated evaluation becomes a SelectionPoint, the initializer gets the path
			// points, the profile, the info and a true flag, and the value returned by Execute
			// becomes the BeamResult's outcome.
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.BeamResult(new CreateBeamCommandInitializer(validatedSelection.Select(e => new OblaLio.UserInterface.SelectionPoint(e)).ToList(), part, info, true).Execute(), info);
		}

		[SelectionValidationAttribute2("CreateBeam", "selection", SelectionType.All ^ SelectionType.Depth, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptSelectionError")]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.BeamResult Create(OblaLio.Api.V23.Scripting.Selection.ISelection selection, ICommandInfo info = null)
		{
			ICollection<IEvaluation> validatedSelection = OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");

			// With no explicit profile, the current profile of the active window's beam profile
			// manager is used; the cast throws InvalidCastException when the active window does
			// not implement IHasBeamProfileManager.
			OblaLio.IPart profile = ((OblaLio.IHasBeamProfileManager)OblaLio.UserInterface.InteractionWindow.ActiveWindow).BeamProfileManager.CurrentProfile;

			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.BeamResult(new CreateBeamCommandInitializer(validatedSelection.Select(e => new OblaLio.UserInterface.SelectionPoint(e)).ToList(), profile, info, true).Execute(), info);
		}

		/// <summary>
		/// Gets the requested property of the selected beam
		/// </summary>
		/// <param name="beamSelection">Beam or beam curve</param>
		/// <param name="property">Property to return</param>
		/// <returns>Value of the requested property</returns>
		[SelectionValidationAttribute2("GetBeamProperty", "beamSelection", SelectionType.All, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptSelectionError")]
		[LocalizedParameter("property", "ScriptProperty")]
		public static double GetProperty(OblaLio.Api.V23.Scripting.Selection.ISelection beamSelection, BeamProperty property)
		{
			// The GetBeamProperty attribute accepts any selection type; only the first validated
			// evaluation is used and any others are ignored.
			ICollection<IEvaluation> validatedSelection = OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), beamSelection, "beamSelection");

			IDocObject docObject = DocObjectGeneral.Wrap(validatedSelection.FirstOrDefault());
			IBeam beam = docObject as IBeam;
			// Both casts come from the same object. The design-curve cast is tried first, so an
			// object that is both a curve and a beam is answered through the curve's beam lookup.
			IDesignCurve designCurve = docObject as IDesignCurve;

			// check if designcurve then do as such
			if (designCurve != null)
			{
				return Beam.GetProperty(designCurve, property);
			}

			if (beam != null)
			{
				return Beam.GetProperty(beam, property);
			}

			// if neither then throw ArgumentException
			throw new ArgumentException("valid property not selected");
		}

		/// <summary>
		/// Gets the requested property of the beam on the given curve
		/// </summary>
		/// <param name="curveSel">Beam path curve</param>
		/// <param name="property">Property to return</param>
		/// <returns>Value of the requested property</returns>
		[LocalizedParameter("curveSel", "ScriptCurveSel")]
		[LocalizedParameter("property", "ScriptProperty")]
		public static double GetProperty(IDesignCurve curveSel, BeamProperty property)
		{
			// Looks up the beam whose path uses this curve segment; a curve that carries no beam
			// yields null and is rejected below.
			OblaLio.IBeam beam = OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("curveSel", curveSel));

			if (beam == null)
			{
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}

			// Rewraps the internal beam so the IBeam overload does the actual property lookup.
			return Beam.GetProperty(OblaLio.Api.V23.BeamGeneral.Wrap(beam), property);
		}

		/// <summary>
		/// Gets the requested property of the beam
		/// </summary>
		/// <param name="Beam">Beam</param>
		/// <param name="property">Property to return</param>
		/// <returns>Value of the requested property</returns>
		public static double GetProperty(IBeam Beam, BeamProperty property)
		{
			// Unwraps once. Section values are read from the beam profile aspect of the beam's
			// SectionSource, fetched anew in each case, while position, orientation and the flags
			// come from the beam itself.
			OblaLio.IBeam beam = BeamGeneral.Unwrap("Beam", Beam);

			switch (property)
			{
				// These ten cases read the computed BeamProperties of the profile aspect rather
				// than fields of the beam.
				case BeamProperty.Area:
					return BeamProfileAspect.GetBeamProfileAspect(beam.SectionSource).BeamProperties.Area;
				case BeamProperty.Xcentroid:
					return BeamProfileAspect.GetBeamProfileAspect(beam.SectionSource).BeamProperties.CentroidX;
				case BeamProperty.Ycentroid:
					return BeamProfileAspect.GetBeamProfileAspect(beam.SectionSource).BeamProperties.CentroidY;
				case BeamProperty.Ixx:
					return BeamProfileAspect.GetBeamProfileAspect(beam.SectionSource).BeamProperties.Ixx;
				case BeamProperty.Ixy:
					return BeamProfileAspect.GetBeamProfileAspect(beam.SectionSource).BeamProperties.Ixy;
				case BeamProperty.Iyy:
					return BeamProfileAspect.GetBeamProfileAspect(beam.SectionSource).BeamProperties.Iyy;
				case BeamProperty.XshearCenter:
					return BeamProfileAspect.GetBeamProfileAspect(beam.SectionSource).BeamProperties.ShearCenterX;
				case BeamProperty.YshearCenter:
					return BeamProfileAspect.GetBeamProfileAspect(beam.SectionSource).BeamProperties.ShearCenterY;
				case BeamProperty.TorsionalConstant:
					return BeamProfileAspect.GetBeamProfileAspect(beam.SectionSource).BeamProperties.TorsionalConstant;
				case BeamProperty.WarpingConstant:
					return BeamProfileAspect.GetBeamProfileAspect(beam.SectionSource).BeamProperties.WarpingConstant;
				// X maps to the anchor location's U component and Y to its V component.
				case BeamProperty.Xposition:
					return beam.AnchorLocation.U;
				case BeamProperty.Yposition:
					return beam.AnchorLocation.V;
				case BeamProperty.Orientation:
					return beam.Orientation;
				case BeamProperty.IsRigid:
					return Convert.ToDouble(beam.IsRigid);
				case BeamProperty.IsReversed:
					return Convert.ToDouble(beam.IsPathReversed);
				case BeamProperty.PropertiesModified:
					return Convert.ToDouble(BeamProfileAspect.GetBeamProfileAspect(beam.SectionSource).HasCustomBeamProperties);
				// Any BeamProperty value not listed above, including an undefined integer cast to
				// the enum, ends here.
				default:
					throw new ArgumentException("valid property not selected");
			}
		}

		/// <summary>
		/// Sets the beam's direction. If the direction changes, the beam profile is re-imposed in the new direction.
		/// </summary>
		/// <param name="beamSelection">Curve or Beam to reverse</param>
		/// <param name="isReversed">Specifies if the beams direction should be reversed</param>
		/// <returns>Result of running ReverseBeam operation</returns>
		[SelectionValidationAttribute2("ReverseBeam", "beamSelection", SelectionType.Curve, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptCurveSelectionError")]
		[LocalizedParameter("isReversed", "ScriptIsReversed")]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult ReverseBeam(OblaLio.Api.V23.Scripting.Selection.ISelection beamSelection, bool isReversed)
		{
			// Beams come from the validated evaluations wrapped as document objects; the
			// ReverseBeam attribute limits validation to curve selections.
			List<IBeam> beams = DocObjectGeneral.Wrap(OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), beamSelection, "beamSelection")).OfType<IBeam>().ToList();
			// Design curves are taken straight from the raw selection items, not from the
			// validated list, and are resolved to their beams by the curve overload.
			List<IDesignCurve> curveSel = ((IScriptSelection)beamSelection).Items.OfType<IDesignCurve>().ToList();

			// When neither list holds anything, no command runs and the result is an unsuccessful
			// CommandResult.
			if (CollectionHelper.IsEmpty(curveSel) && CollectionHelper.IsEmpty(beams))
			{
				return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(false);
			}

			// The beam overload runs first. Because && short-circuits, the curve overload and its
			// command run only when the beam command succeeded, and the combined result is true
			// only when both report success.
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(Beam.ReverseBeam(beams, isReversed).Success && Beam.ReverseBeam(curveSel, isReversed).Success);
		}

		/// <summary>
		/// Sets the beam's direction. If the direction changes, the beam profile is re-imposed in the new direction.
		/// </summary>
		/// <param name="beams">Collection of beams</param>
		/// <param name="isReversed">Specifies if the beams direction should be reversed</param>
		/// <returns>Result of running Reverse Beam operation</returns>
		[LocalizedParameter("beams", "ScriptBeams")]
		[LocalizedParameter("isReversed", "ScriptIsReversed")]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult ReverseBeam(ICollection<IBeam> beams, bool isReversed)
		{
			// Unwraps every scripting beam and executes one ReverseBeamCommand for all of them
			// through the current session; what ExecuteCommand returns becomes the CommandResult's
			// success.
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(
				Session.Current.ExecuteCommand(
					OblaLio.Commands.ReverseBeamCommand.Create(
						beams.Select(e => BeamGeneral.Unwrap("e", e)).ToList(), isReversed)));
		}

		/// <summary>
		/// Sets the beam's direction. If the direction changes, the beam profile is re-imposed in the new direction.
		/// </summary>
		/// <param name="curveSel">Selection of curves</param>
		/// <param name="isReversed">Specifies if the beams direction should be reversed</param>
		/// <returns>Result of running Reverse Beam operation</returns>
		[LocalizedParameter("curveSel", "ScriptCurveSel")]
		[LocalizedParameter("isReversed", "ScriptIsReversed")]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult ReverseBeam(ICollection<IDesignCurve> curveSel, bool isReversed)
		{
			// evals is a deferred query, so Count() and the later Select each run the unwrap and
			// beam lookup for every curve; the exception below fires only for an empty curve
			// collection.
			IEnumerable<OblaLio.IBeam> evals = curveSel.Select(e => OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("e", e)));

			if (evals.Count() == 0)
			{
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}

			return Beam.ReverseBeam(evals.Select(e => BeamGeneral.Wrap(e)).ToList(), isReversed);
		}

		/// <summary>
		/// Converts the scripting beam type to the internal one by name in the switch, so the two
		/// enums' integer values need not line up.
		/// </summary>
		public static OblaLio.BeamType GetInternal(this Beam.Type type)
		{
			switch (type)
			{
				case Beam.Type.Beam:
					return OblaLio.BeamType.Beam;
				// Cable is the only member whose internal counterpart has a different name.
				case Beam.Type.Cable:
					return OblaLio.BeamType.Hawser;
				case Beam.Type.Spring:
					return OblaLio.BeamType.Spring;
				case Beam.Type.Truss:
					return OblaLio.BeamType.Truss;
				// Throws for any value that is not a declared member, such as an integer cast to
				// Beam.Type.
				default:
					throw new ArgumentException("Invalid BeamType selected");
			}
		}

		/// <summary>
		/// Inverse of GetInternal for beam types, with Hawser mapping back to Cable; converting any
		/// declared member there and back returns the same value.
		/// </summary>
		public static Beam.Type GetExternal(this OblaLio.BeamType type)
		{
			switch (type)
			{
				case OblaLio.BeamType.Beam:
					return Type.Beam;
				case OblaLio.BeamType.Hawser:
					return Type.Cable;
				case OblaLio.BeamType.Spring:
					return Type.Spring;
				case OblaLio.BeamType.Truss:
					return Type.Truss;
				default:
					throw new ArgumentException("Invalid beamPosition selected");
			}
		}

		/// <summary>
		/// Sets the beam type.
		/// </summary>
		/// <param name="beamSelection">Curve selection</param>
		/// <param name="type">Type of beam</param>
		/// <returns>Result of running SetBeamType operation</returns>
		[SelectionValidationAttribute2("SetPosition", "beamSelection", SelectionType.Curve, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptCurveSelectionError")]
		[LocalizedParameter("type", "ScriptType")]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetType(OblaLio.Api.V23.Scripting.Selection.ISelection beamSelection, Beam.Type type)
		{
			List<IBeam> beams = DocObjectGeneral.Wrap(OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), beamSelection, "beamSelection")).OfType<IBeam>().ToList();
			List<IDesignCurve> curveSel = ((IScriptSelection)beamSelection).Items.OfType<IDesignCurve>().ToList();

			if (CollectionHelper.IsEmpty(curveSel) && CollectionHelper.IsEmpty(beams))
			{
				return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(false);
			}

			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(Beam.SetType(beams, type).Success && Beam.SetType(curveSel, type).Success);
		}

		/// <summary>
		/// Sets the beam type. Spring and Truss types can only be applied to straight beams.
		/// </summary>
		/// <param name="beams">Collection of beams</param>
		/// <param name="type">Type of beam</param>
		/// <returns>Result of running SetBeamType operation</returns>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetType(ICollection<IBeam> beams, Beam.Type type)
		{
			// Beams that cannot take a Spring or Truss type are gathered here before any command
			// runs.
			List<OblaLio.IBeam> notLinesBeams = new List<OblaLio.IBeam>();
			// The unwrapped list is materialized once and reused both for the straightness check
			// and for the command.
			List<OblaLio.IBeam> evals = beams.Select(e => BeamGeneral.Unwrap("e", e)).ToList();

			foreach (var eval in evals)
			{
				// Beam and Cable need no check, so for those types the loop only walks the list.
				if (type == Type.Spring || type == Type.Truss)
				{
					OblaLio.Geometry.ITrimmedCurve trimCurve;
					// A beam counts as straight only when it has a trimmed curve whose geometry is
					// a line; a beam with no trimmed curve is rejected as well. Example: three
					// beams set to Truss where one follows an arc puts that one beam in the list.
					if (eval.TryGetTrimmedCurve(out trimCurve))
					{
						if (trimCurve.GetGeometry<OblaLio.Geometry.ILine>() == null)
						{
							notLinesBeams.Add(eval);
						}
					}
					else
					{
						notLinesBeams.Add(eval);
					}
				}
			}

			// Any rejected beam aborts the whole call before the command is created, so no beam in
			// the collection changes type; in the example the two straight beams stay as they
			// were.
			if (notLinesBeams.Count != 0)
			{
				throw new ArgumentException("Spring and Truss types can only be applied to straight lines");
			}

			// Converts the type with GetInternal and applies it to every beam in one
			// SetBeamTypeCommand.
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(
				Session.Current.ExecuteCommand(
					OblaLio.Commands.SetBeamTypeCommand.Create(evals, type.GetInternal())));
		}

		/// <summary>
		/// Sets the beam type.
		/// </summary>
		/// <param name="curveSel">Collection of selected curves</param>
		/// <param name="type">Type of beam</param>
		/// <returns>Result of running SetBeamType operation</returns>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetType(ICollection<IDesignCurve> curveSel, Beam.Type type)
		{
			// Resolves each curve to its beam and reuses the beam overload, so the straight-line
			// rule applies to curve selections too; an empty collection throws instead.
			IEnumerable<OblaLio.IBeam> evals = curveSel.Select(e => OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("e", e)));

			if (evals.Count() == 0)
			{
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}

			return Beam.SetType(evals.Select(e => BeamGeneral.Wrap(e)).ToList(), type);
		}

		/// <summary>
		/// Maps anchor positions by name; the scripting enum declares ShearCenter first, and that
		/// order has no effect on the mapping.
		/// </summary>
		public static OblaLio.SectionAnchor GetInternal(this Beam.AnchorPosition position)
		{
			switch (position)
			{
				case AnchorPosition.Centroid:
					return OblaLio.SectionAnchor.Centroid;
				case AnchorPosition.ShearCenter:
					return OblaLio.SectionAnchor.ShearCenter;
				case AnchorPosition.Location:
					return OblaLio.SectionAnchor.Location;
				default:
					throw new ArgumentException("Invalid BeamPosition selected");
			}
		}

		/// <summary>
		/// Inverse of the anchor mapping; throws for internal values other than the three listed.
		/// </summary>
		public static Beam.AnchorPosition GetExternal(this OblaLio.SectionAnchor position)
		{
			switch (position)
			{
				case OblaLio.SectionAnchor.Centroid:
					return AnchorPosition.Centroid;
				case OblaLio.SectionAnchor.ShearCenter:
					return AnchorPosition.ShearCenter;
				case OblaLio.SectionAnchor.Location:
					return AnchorPosition.Location;
				default:
					throw new ArgumentException("Invalid beamPosition selected");
			}
		}

		/// <summary>
		/// Sets the beam position relative to the assigned profile.
		/// Note that if location is set to something other than 'Location', the XY position options provided are not necessarily descriptive and are just a reflection of the current beam location.
		/// </summary>
		/// <param name="beamSelection">Curve selection</param>
		/// <param name="Xposition">X position</param>
		/// <param name="Yposition">Y position</param>
		/// <returns>Result of running SetBeamPosition operation</returns>
		[SelectionValidationAttribute2("SetPosition", "beamSelection", SelectionType.Curve, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptCurveSelectionError")]
		[ValueParameter("Xposition", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptXposition", null)]
		[ValueParameter("Yposition", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptYposition", null)]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetPosition(OblaLio.Api.V23.Scripting.Selection.ISelection beamSelection, double Xposition, double Yposition)
		{
			// Same split as ReverseBeam: validated beams plus raw design curves, with an early
			// false when both lists are empty. The ValueParameter attributes declare both
			// coordinates as lengths.
			List<IBeam> beams = DocObjectGeneral.Wrap(OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), beamSelection, "beamSelection")).OfType<IBeam>().ToList();
			List<IDesignCurve> curveSel = ((IScriptSelection)beamSelection).Items.OfType<IDesignCurve>().ToList();

			if (CollectionHelper.IsEmpty(curveSel) && CollectionHelper.IsEmpty(beams))
			{
				return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(false);
			}

			// As in the other setters, the curve-based call runs only if the beam-based one
			// succeeds.
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(Beam.SetPosition(beams, Xposition, Yposition).Success && Beam.SetPosition(curveSel, Xposition, Yposition).Success);
		}

		/// <summary>
		/// Sends explicit X and Y coordinates to SetBeamPositionCommand for all beams at once; this
		/// overload and the anchor overload differ only in their parameter types.
		/// </summary>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetPosition(ICollection<IBeam> beams, double Xposition, double Yposition)
		{
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(
				Session.Current.ExecuteCommand(
					OblaLio.Commands.SetBeamPositionCommand.Create(
					beams.Select(e => BeamGeneral.Unwrap("e", e)).ToList(), Xposition, Yposition)));
		}

		/// <summary>
		/// Curve variant of the coordinate overload: resolves beams for the curves, throws on an
		/// empty collection, then forwards.
		/// </summary>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetPosition(ICollection<IDesignCurve> curveSel, double Xposition, double Yposition)
		{
			IEnumerable<OblaLio.IBeam> evals = curveSel.Select(e => OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("e", e)));

			if (evals.Count() == 0)
			{
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}

			return Beam.SetPosition(evals.Select(e => BeamGeneral.Wrap(e)).ToList(), Xposition, Yposition);
		}

		/// <summary>
		/// Sets the beam position relative to the assigned profile.
		/// Note that if location is set to something other than 'Location', the XY position options provided are not necessarily descriptive and are just a reflection of the current beam location.
		/// </summary>
		/// <param name="beamSelection">Curve selection</param>
		/// <param name="position">Position of the beam's location</param>
		/// <returns>Result of running SetBeamPosition operation</returns>
		[SelectionValidationAttribute2("SetPosition", "beamSelection", SelectionType.Curve, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptCurveSelectionError")]
		[LocalizedParameter("position", "ScriptPosition")]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetPosition(OblaLio.Api.V23.Scripting.Selection.ISelection beamSelection, Beam.AnchorPosition position)
		{
			List<IBeam> beams = DocObjectGeneral.Wrap(OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), beamSelection, "beamSelection")).OfType<IBeam>().ToList();
			List<IDesignCurve> curveSel = ((IScriptSelection)beamSelection).Items.OfType<IDesignCurve>().ToList();

			if (CollectionHelper.IsEmpty(curveSel) && CollectionHelper.IsEmpty(beams))
			{
				return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(false);
			}

			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(Beam.SetPosition(beams, position).Success && Beam.SetPosition(curveSel, position).Success);
		}

		/// <summary>
		/// Anchor variant: GetInternal turns the scripting position into the internal SectionAnchor
		/// before one command sets it on every beam.
		/// </summary>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetPosition(ICollection<IBeam> beams, Beam.AnchorPosition position)
		{
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(
				Session.Current.ExecuteCommand(
					OblaLio.Commands.SetBeamPositionCommand.Create(
					beams.Select(e => BeamGeneral.Unwrap("e", e)).ToList(), position.GetInternal())));
		}

		/// <summary>
		/// Curve variant of the anchor overload, with the same empty-collection exception.
		/// </summary>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetPosition(ICollection<IDesignCurve> curveSel, Beam.AnchorPosition position)
		{
			IEnumerable<OblaLio.IBeam> evals = curveSel.Select(e => OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("e", e)));

			if (evals.Count() == 0)
			{
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}

			return Beam.SetPosition(evals.Select(e => BeamGeneral.Wrap(e)).ToList(), position);
		}

		/// <summary>
		/// Sets the beam's orientation
		/// </summary>
		/// <param name="beamSelection">Curve selection</param>
		/// <param name="orientation">Orientation angle of the beam</param>
		/// <returns>Result of running SetOrientation operation</returns>
		[SelectionValidationAttribute2("SetOrientiation", "beamSelection", SelectionType.Curve, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptCurveSelectionError")]
		[ValueParameter("orientation", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptOrientation", null)]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetOrientation(OblaLio.Api.V23.Scripting.Selection.ISelection beamSelection, double orientation)
		{
			// The orientation value is declared as an angle; the method follows the same
			// beams-then-curves pattern, and the curve step is skipped when the beam command
			// fails.
			List<IBeam> beams = DocObjectGeneral.Wrap(OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), beamSelection, "beamSelection")).OfType<IBeam>().ToList();
			List<IDesignCurve> curveSel = ((IScriptSelection)beamSelection).Items.OfType<IDesignCurve>().ToList();

			if (CollectionHelper.IsEmpty(curveSel) && CollectionHelper.IsEmpty(beams))
			{
				return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(false);
			}

			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(Beam.SetOrientation(beams, orientation).Success && Beam.SetOrientation(curveSel, orientation).Success);
		}

		/// <summary>
		/// Sets the beam's orientation
		/// </summary>
		/// <param name="curveSel">Selection of curves</param>
		/// <param name="orientation">Orientation angle of the beam</param>
		/// <returns>Result of running SetOrientation operation</returns>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetOrientation(ICollection<IDesignCurve> curveSel, double orientation)
		{
			// Maps each curve to its beam and forwards to the beam overload; an empty curve
			// collection throws.
			IEnumerable<OblaLio.IBeam> evals = curveSel.Select(e => OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("e", e)));

			if (evals.Count() == 0)
			{
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}

			return Beam.SetOrientation(evals.Select(e => BeamGeneral.Wrap(e)).ToList(), orientation);
		}

		/// <summary>
		/// Sets the beam's orientation
		/// </summary>
		/// <param name="beams">Collection of beams</param>
		/// <param name="orientation">Orientation angle of the beams</param>
		/// <returns>Result of running SetOrientation operation</returns>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetOrientation(ICollection<IBeam> beams, double orientation)
		{
			// Applies one orientation value to all unwrapped beams in a single
			// SetBeamOrientationCommand.
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(
				Session.Current.ExecuteCommand(
					OblaLio.Commands.SetBeamOrientationCommand.Create(
					beams.Select(e => BeamGeneral.Unwrap("e", e)).ToList(), orientation)));
		}

		/// <summary>
		/// Sets the beam profile to a new part
		/// </summary>
		/// <param name="beamSelection">Curve selection</param>
		/// <param name="profileSel">Selection of new profile</param>
		/// <returns>Result of running SetProfile operation</returns>
		[SelectionValidationAttribute2("SetProfile", "beamSelection", SelectionType.Curve, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptCurveSelectionError")]
		[SelectionValidationAttribute2("SetProfile", "profileSel", SelectionType.Part | SelectionType.Component, 1, ValidationComparer.Max, "ScriptSecondarySelection", null, "ScriptPartComponentSelectionError")]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetProfile(OblaLio.Api.V23.Scripting.Selection.ISelection beamSelection, OblaLio.Api.V23.Scripting.Selection.ISelection profileSel)
		{
			// The attribute list is read once and shared by both validations below, one for each
			// parameter named in the attributes.
			var scripting = MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList();
			ICollection<IDocObject> beams = DocObjectGeneral.Wrap(OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(scripting, beamSelection, "beamSelection"));
			var newSelection = new OblaLio.Api.V23.Scripting.Selection.Selection(DocObjectGeneral.Wrap((OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(scripting, profileSel, "profileSel"))));
			// A part in the validated profile selection wins; only when there is none is the
			// master of the first component's content used as the profile.
			IPart part = newSelection.Items.OfType<IPart>().FirstOrDefault();
			part = part ?? newSelection.Items.OfType<IComponent>().FirstOrDefault().Content.Master;
			List<IBeam> validSelection = beams.OfType<IBeam>().ToList();
			List<IDesignCurve> curveSel = ((IScriptSelection)beamSelection).Items.OfType<IDesignCurve>().ToList();

			if (CollectionHelper.IsEmpty(curveSel) && CollectionHelper.IsEmpty(validSelection))
			{
				return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(false);
			}

			// Unlike the other selection methods, curves are converted to beams and appended to
			// the same list, so beams and curves get their new profile through one SetProfile call
			// and one command.
			validSelection.AddRange(curveSel.Select(e => BeamGeneral.Wrap(OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("e", e)))));


			return Beam.SetProfile(validSelection, part);
		}

		/// <summary>
		/// Sets the beam profile to a new part
		/// </summary>
		/// <param name="curveSel">Selection of curves</param>
		/// <param name="part">New part to utilize as the profile</param>
		/// <returns>Result of running SetProfile operation</returns>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetProfile(ICollection<IDesignCurve> curveSel, IPart part)
		{
			// Curve variant: resolves each curve's beam and forwards to the beam overload; throws
			// on an empty collection.
			IEnumerable<OblaLio.IBeam> evals = curveSel.Select(e => OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("e", e)));

			if (evals.Count() == 0)
			{
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}

			return Beam.SetProfile(evals.Select(e => BeamGeneral.Wrap(e)).ToList(), part);
		}

		/// <summary>
		/// Sets the beam profile to a new part
		/// </summary>
		/// <param name="beams">Collection of beams</param>
		/// <param name="part">New part to utilize as the profile</param>
		/// <returns>Result of running SetProfile operation</returns>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetProfile(ICollection<IBeam> beams, IPart part)
		{
			// Unwraps the beams and the part and runs one SetBeamProfileCommand that assigns the
			// same profile part to every beam.
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(
				Session.Current.ExecuteCommand(
					OblaLio.Commands.SetBeamProfileCommand.Create(
				   beams.Select(e => BeamGeneral.Unwrap("e", e)).ToList(), PartGeneral.Unwrap("part", part))));
		}

		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetProfile(ICollection<IDesignCurve> curveSel, IComponent comp)
		{
			// A component stands for its content's master part, which is then used exactly like a
			// part profile.
			Part part = comp.Content.Master;
			IEnumerable<OblaLio.IBeam> evals = curveSel.Select(e => OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("e", e)));

			if (evals.Count() == 0)
			{
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}

			return Beam.SetProfile(evals.Select(e => BeamGeneral.Wrap(e)).ToList(), part);
		}

		/// <summary>
		/// Component variant for beams: takes the component's master part and forwards to the part
		/// overload.
		/// </summary>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetProfile(ICollection<IBeam> beam, IComponent comp)
		{
			Part part = comp.Content.Master;
			return Beam.SetProfile(beam, part);
		}

		/// <summary>
		/// Sets the beam's rigidity property
		/// </summary>
		/// <param name="beamSelection">Curve selection</param>
		/// <param name="isRigid">True if beam is rigid</param>
		/// <returns>Result of running SetRigidity operation</returns>
		[SelectionValidationAttribute2("SetBeamRigidity", "beamSelection", SelectionType.Curve, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptCurveSelectionError")]
		[LocalizedParameter("isRigid", "ScriptIsRigid")]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetRigidity(OblaLio.Api.V23.Scripting.Selection.ISelection beamSelection, bool isRigid)
		{
			// Same selection split as the other setters; both the beam and the curve commands must
			// succeed for a true result.
			List<IBeam> beams = DocObjectGeneral.Wrap(OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), beamSelection, "beamSelection")).OfType<IBeam>().ToList();
			List<IDesignCurve> curveSel = ((IScriptSelection)beamSelection).Items.OfType<IDesignCurve>().ToList();

			if (CollectionHelper.IsEmpty(curveSel) && CollectionHelper.IsEmpty(beams))
			{
				return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(false);
			}

			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(Beam.SetRigidity(beams, isRigid).Success && Beam.SetRigidity(curveSel, isRigid).Success);
		}

		/// <summary>
		/// Sets the beam's rigidity property
		/// </summary>
		/// <param name="curveSel">Selection of curves</param>
		/// <param name="isRigid">True if beam is rigid</param>
		/// <returns>Result of running SetRigidity operation</returns>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetRigidity(ICollection<IDesignCurve> curveSel, bool isRigid)
		{
			// Resolves each curve's beam and forwards; an empty curve collection throws
			// ArgumentException.
			IEnumerable<OblaLio.IBeam> evals = curveSel.Select(e => OblaLio.BeamReferenceHelper.GetBeamForSegment(DesignCurveGeneral.Unwrap("e", e)));

			if (evals.Count() == 0)
			{
				throw new ArgumentException("Curve parameter must be a valid Beam path");
			}

			return Beam.SetRigidity(evals.Select(e => BeamGeneral.Wrap(e)).ToList(), isRigid);
		}

		/// <summary>
		/// Sets the beam's rigidity property
		/// </summary>
		/// <param name="beams">Collection of beams</param>
		/// <param name="isRigid">True if beams are rigid</param>
		/// <returns>Result of running SetRigidity operation</returns>
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult SetRigidity(ICollection<IBeam> beams, bool isRigid)
		{
			// Sets the rigidity flag on every unwrapped beam in one SetBeamRigidityCommand;
			// GetProperty reports this flag as 1.0 or 0.0.
			return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(
				Session.Current.ExecuteCommand(
					OblaLio.Commands.SetBeamRigidityCommand.Create(
					beams.Select(e => BeamGeneral.Unwrap("e", e)).ToList(), isRigid)));
		}

		/// <summary>
		/// Extracts a beam from a solid by searching for cylinders or mitered cylindrical segments
		/// </summary>
		/// <param name="selection">Selection containing the solid</param>
		/// <returns>Result of running ExtractBeam operation</returns>
		[SelectionValidationAttribute2("ExtractBeam", "selection", SelectionType.All, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptSelectionError")]
		public static OblaLio.Api.V23.Scripting.Commands.CommandResults.ExtractBeamResult ExtractProfile(OblaLio.Api.V23.Scripting.Selection.ISelection selection, ICommandInfo info = null)
		{
			// Every validated evaluation is treated as a candidate solid and becomes a
			// SelectionPoint for the initializer.
			ICollection<IEvaluation> solids = OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, "selection");

			info = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as ICommandInfo;

			ExtractBeamFromSolidCommandInitializer cmd = new ExtractBeamFromSolidCommandInitializer(solids.Select(s => new SelectionPoint(s)).ToList(), info);
			// The value returned by Execute is not used; success is judged only from the items the
			// command added.
			cmd.Execute();

			// The result is true only when at least one added item is an internal beam, so a run
			// that adds other items but no beam reports false.
			if (cmd.AddedItems.OfType<OblaLio.IBeam>().Any())
			{
				return new ExtractBeamResult(true, info);
			}

			return new ExtractBeamResult(false, info);
		}

		/// <summary>
		/// Scripting beam types, converted to the internal BeamType only through GetInternal and
		/// GetExternal, so a new member needs a case in both switches or the conversions throw.
		/// </summary>
		public enum Type
		{
			Beam,
			Cable,
			Spring,
			Truss
		}

		/// <summary>
		/// Scripting anchor positions; like Type, they reach the internal SectionAnchor only
		/// through the name-based switches above.
		/// </summary>
		public enum AnchorPosition
		{
			ShearCenter,
			Centroid,
			Location
		}

		/// <summary>
		/// Base class for FixBeamConnection operations
		/// </summary>
		public class FixBeamConnections : FixCurveCommand
		{
			/// <summary>
			/// Never null after construction, because both constructors substitute default options
			/// for a null argument.
			/// </summary>
			private readonly FixBeamConnectionsOptions _options;

			/// <summary>
			/// Passes the working field to the base constructor; the other constructor uses the
			/// base default constructor instead.
			/// </summary>
			public FixBeamConnections(WorkingField workingField, FixBeamConnectionsOptions options = null)
				: base(workingField)
			{
				_options = options ?? new FixBeamConnectionsOptions();
			}

			public FixBeamConnections(FixBeamConnectionsOptions options = null)
			{
				_options = options ?? new FixBeamConnectionsOptions();
			}

			/// <summary>
			/// Keeps the required order: FindProblemAreas fills ProblemAreas first, and Fix then
			/// repairs every area that is not excluded.
			/// </summary>
			public static CommandResult FindAndFix(WorkingField workingField, FixBeamConnectionsOptions opts = null)
			{
				if (opts == null)
				{
					opts = new FixBeamConnectionsOptions();
				}

				FixBeamConnections cmd = new FixBeamConnections(workingField, opts);
				cmd.FindProblemAreas();
				return cmd.Fix();
			}

			/// <summary>
			/// For a call with only options, C# overload resolution prefers this overload over the
			/// one with an optional command info, so Fix runs without command info.
			/// </summary>
			public static CommandResult FindAndFix(FixBeamConnectionsOptions opts)
			{
				if (opts == null)
				{
					opts = new FixBeamConnectionsOptions();
				}

				FixBeamConnections cmd = new FixBeamConnections(opts);
				cmd.FindProblemAreas();
				return cmd.Fix();
			}

			/// <summary>
			/// Same as above but hands the command info to Fix; a call with options alone never
			/// reaches here.
			/// </summary>
			public static CommandResult FindAndFix(FixBeamConnectionsOptions opts, ICommandInfo commandInfo = null)
			{
				if (opts == null)
				{
					opts = new FixBeamConnectionsOptions();
				}

				FixBeamConnections cmd = new FixBeamConnections(opts);
				cmd.FindProblemAreas();
				return cmd.Fix(commandInfo);
			}

			/// <summary>
			/// Default-options variant of FindAndFix that passes the command info through.
			/// </summary>
			public static CommandResult FindAndFix(OblaLio.Commands.Script.ICommandInfo commandInfo = null)
			{
				FixBeamConnections cmd = new FixBeamConnections(new FixBeamConnectionsOptions());
				cmd.FindProblemAreas();
				return cmd.Fix(commandInfo);
			}

			/// <summary>
			/// Returns the largest pairwise distance between the points, scaled by 1.1. Every pair
			/// is compared once, so the cost grows with the square of the point count.
			/// </summary>
			private static double GetMaxDistance(IList<Point3D> points)
			{
				double maxDist = 0;

				for (int i = 0; i < points.Count; i++)
				{
					Point3D p1 = points[i];
					for (int j = i + 1; j < points.Count; j++)
					{
						double dist = (points[j] - p1).Magnitude;
						if (dist > maxDist)
						{
							maxDist = dist;
						}
					}
				}

				// Example: points (0,0,0), (3,4,0) and (1,0,0) have a largest distance of 5,
				// between the first two, which gives 5.5. An empty or single-point list returns 0.
				return maxDist * 1.1;
			}

			[SelectionValidationAttribute2("FixBeamConnection", "selection", SelectionType.CurvePoint | SelectionType.Segment, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptCurvePointSelectionError")]
			public static CommandResult FixSpecific(OblaLio.Api.V23.Scripting.Selection.ISelection selection, ICommandInfo commandInfo = null)
			{
				// The attribute accepts curve points and segments, and null is passed as the
				// parameter name here.
				ICollection<IEvaluation> sel = OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, null);
				List<Point3D> points = new List<Point3D>();
				List<ISegment> curveSel = new List<ISegment>();

				// Point positions and segments are gathered separately; an evaluation that is both
				// is added to both lists.
				foreach (IEvaluation e in sel)
				{
					ICurvePoint pt = e as ICurvePoint;
					if (pt != null)
					{
						points.Add(pt.Point);
					}

					ISegment s = e as ISegment;
					if (s != null)
					{
						curveSel.Add(s);
					}
				}

				List<Point3D> projPoints = new List<Point3D>();
				// Each selected point is projected onto every selected segment that has a trimmed
				// curve, so the distance computed next spans from the points to their projections.
				// Example: one point 2 units from a segment adds a projection 2 units away, and
				// the search distance becomes 2.2.
				foreach (ISegment s in curveSel)
				{
					ITrimmedCurve trimCurve;
					if (s.TryGetTrimmedCurve(out trimCurve))
					{
						foreach (Point3D pt in points)
						{
							projPoints.Add(trimCurve.ProjectPointToCurve(pt).Point);
						}
					}
				}

				// Projections are added only after the loop, so they are never projected again
				// themselves.
				points.AddRange(projPoints);

				// With no selected points the list stays empty and the search distance is 0.
				double maxDistance = GetMaxDistance(points);

				// A separate search with this derived distance finds every gap in scope; the
				// selection only filters the result afterwards.
				FixBeamConnections cmdFindProblems = new FixBeamConnections(new FixBeamConnectionsOptions() { Distance = maxDistance });
				IList<ProblemArea> problems = cmdFindProblems.FindProblemAreas();
				List<ProblemArea> selectedPoints = new List<ProblemArea>();

				// An area is kept when all of its objects are selected, or when it contains every
				// selected item; the else stops an area that passes both tests from being added
				// twice. An area with no objects passes the first test, since All is true on an
				// empty sequence.
				foreach (ProblemArea problemArea in problems)
				{
					if (problemArea.DocObjects.All(o => ((IScriptSelection)selection).Items.Contains(o)))
					{
						selectedPoints.Add(problemArea);
					}
					else if (((IScriptSelection)selection).Items.All(i => problemArea.DocObjects.Contains(i)))
					{
						selectedPoints.Add(problemArea);
					}
				}

				return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(cmdFindProblems.FixProblemArea(selectedPoints, commandInfo));
			}

			/// <summary>
			/// Finds areas with the given options, then narrows them to connection areas whose
			/// beams include every selected beam.
			/// </summary>
			public static CommandResult FixSpecific(OblaLio.Api.V23.Scripting.Selection.ISelection selection, FixBeamConnectionsOptions options, OblaLio.Commands.Script.ICommandInfo commandInfo = null)
			{
				FixBeamConnections cmd = new FixBeamConnections(options);
				IList<ProblemArea> problemAreas = cmd.FindProblemAreas();

				// Beams come from the raw selection items plus the beams built on any selected
				// segment evaluations; a beam reached both ways is added twice, which does not
				// change the All test below.
				List<IBeam> beams = ((IScriptSelection)selection).Items.OfType<IBeam>().ToList();
				foreach (var edge in OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selection).OfType<ISegment>())
				{
					OblaLio.IBeam beam = OblaLio.BeamReferenceHelper.GetBeamForSegment(edge);
					if (beam != null)
					{
						beams.Add(OblaLio.Api.V23.BeamGeneral.Wrap(beam));
					}
				}

				// With no beams to match against, no repair runs and the result is false.
				if (!beams.Any())
				{
					return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(false);
				}

				// Example: selecting beams A and B keeps an area joining A, B and C but drops one
				// joining only A and C.
				List<BeamConnectionProblemArea> selectedProblemAreas = problemAreas
					.OfType<BeamConnectionProblemArea>()
					.Where(p => beams.All(obj => p.Beams.Contains(obj)))
					.ToList();

				return new OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult(cmd.FixProblemArea(selectedProblemAreas.Cast<ProblemArea>().ToList(), commandInfo));
			}

			/// <summary>
			/// Finds every area, excludes them all, then re-includes only those matched by a
			/// selection in the group, so Fix repairs just those. Null options fall back to
			/// defaults in the constructor.
			/// </summary>
			public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult FixGroup(ICollection<OblaLio.Api.V23.Scripting.Selection.ISelection> group, FixBeamConnectionsOptions options, ICommandInfo commandInfo = null)
			{
				FixBeamConnections cmd = new FixBeamConnections(options);
				foreach (ProblemArea problem in cmd.FindProblemAreas())
				{
					problem.Excluded = true;
				}

				foreach (OblaLio.Api.V23.Scripting.Selection.ISelection selection in group)
				{
					cmd.IncludeProblemArea(selection);
				}

				return cmd.Fix(commandInfo);
			}

			/// <summary>
			/// The cast selects the options overload explicitly, so null options get the defaults.
			/// </summary>
			public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult FixGroup(ICollection<OblaLio.Api.V23.Scripting.Selection.ISelection> group, OblaLio.Commands.Script.ICommandInfo commandInfo = null)
			{
				return Beam.FixBeamConnections.FixGroup(group, (FixBeamConnectionsOptions)null, commandInfo);
			}

			/// <summary>
			/// Scans each sketch in scope for gaps between beam path curves and appends one problem
			/// area per gap to ProblemAreas; the list is not cleared here first.
			/// </summary>
			public override IList<ProblemArea> FindProblemAreas()
			{
				ICollection<ISketchCurveContainer> sketches = GetSketches();
				TaskTracker tracker = TaskTracker.Instance;
				// Progress is sized by the total sketch count and advanced once for each sketch
				// that passes the filter below.
				tracker.Start(sketches.Count);

				foreach (ISketchCurveContainer sketch in sketches)
				{
					// A sketch is processed only when it is its own native evaluation in the
					// active window's root context and its master is not implicit; other sketches
					// add nothing.
					if (NativeContextHelper.GetNativeEval(InteractionWindow.ActiveWindow.RootContext, sketch) == sketch && !OblaLio.Occurrence.GetMaster(sketch).IsImplicit)
					{
						// One map per sketch links each trimmed curve to the sketch curve it came
						// from, and every area from this sketch holds this same map, which
						// FixProblemArea relies on when it reads the map from a group's first
						// area.
						Dictionary<ITrimmedCurve, ISketchCurve> trimmedCurveToSketchCurve = new Dictionary<ITrimmedCurve, ISketchCurve>();
						foreach (ISketchCurve sCurve in sketch.SketchCurves)
						{
							if (AppearanceHelper.IsVisible(sCurve, DesignContext.VisualOverrides))
							{
								ITrimmedCurve curve = sCurve.TrimmedCurve;
								// Only visible curves that are not point curves and that carry a
								// beam take part in the gap search.
								if (!curve.IsGeometry<IPointCurve>() && BeamReferenceHelper.GetBeamForSegment(sCurve) != null)
								{
									trimmedCurveToSketchCurve.Add(curve, sCurve);
								}
							}
						}

						ITrimmedCurve[] curves = trimmedCurveToSketchCurve.Keys.ToArray();
						// Push and Pop nest the gap search's own progress inside this sketch's
						// step.
						tracker.Push();
						// The search uses the option distance and the free-ends flag; FixSpecific
						// sets that distance from the selected points.
						var gaps = FixCurveGapsHelper.FindGaps(curves, _options.Distance, null, _options.FreeEndsOnly, tracker);
						tracker.Pop();
						tracker.Step();
						foreach (FixCurveGapsHelper.Gap gap in gaps)
						{
							// Each area keeps its gap, the shared curve map and the sketch, which
							// FixProblemArea later groups by.
							BeamConnectionProblemArea area = new BeamConnectionProblemArea(gap, trimmedCurveToSketchCurve, sketch);
							this.ProblemAreas.Add(area);
						}
					}
				}

				tracker.Stop();
				return this.ProblemAreas;
			}

			/// <summary>
			/// Repairs all areas that are not excluded; when no curve ends up modified, the result
			/// is false.
			/// </summary>
			public override CommandResult Fix(ICommandInfo commandInfo = null)
			{
				return new CommandResult(FixProblemArea(this.ProblemAreas, commandInfo));
			}

			/// <summary>
			/// Areas are grouped by sketch so each sketch's gaps are repaired together on that
			/// sketch's plane, and all changed curves are collected in one table for a single
			/// command.
			/// </summary>
			private bool FixProblemArea(ICollection<ProblemArea> problems, ICommandInfo commandInfo = null)
			{
				IEnumerable<IGrouping<ISketchCurveContainer, BeamConnectionProblemArea>> beamGroups = problems
					.Where(p => !p.Excluded)
					.OfType<BeamConnectionProblemArea>()
					.GroupBy(p => p.Container);

				ModifiedCurveTable table = new ModifiedCurveTable();
				bool allGroupsFixed = true;

				foreach (IGrouping<ISketchCurveContainer, BeamConnectionProblemArea> typedProblems in beamGroups)
				{
					// All areas in a group share one map, so the first area's map serves the whole
					// group.
					var curveToSketch = typedProblems.First().TrimmedCurveToSketchCurve;
					// The plane comes from the sketch and its beam curves, and the repaired curves
					// are computed on it.
					IPlane plane = GetPlane(typedProblems.Key, curveToSketch.Keys);
					var gaps = new List<FixCurveGapsHelper.Gap>(typedProblems.Select(p => p.Gap));
					try
					{
						ICollection<FixCurveGapsHelper.Gap> unfixedGaps;
						// A group whose gap fixing throws is dropped by the catch, adds no curves
						// and makes the result false. Other groups are still processed.
						var eval = FixCurveGapsHelper.FixGapsForBeams(gaps, plane, out unfixedGaps);
						foreach (KeyValuePair<ITrimmedCurve, ITrimmedCurve> pair in eval)
						{
							// Each returned pair maps an original trimmed curve to its new curve;
							// the original is looked up in the map so the table records sketch
							// curve and replacement. Gaps reported as unfixed are not used.
							table.Add(curveToSketch[pair.Key], pair.Value);
						}
					}
					catch
					{
						allGroupsFixed = false;
					}
				}

				// With no modified curves the command is never created and the result is false.
				// Otherwise the result is the command's own success, and false if any group threw.
				return table.KeyCount > 0 && new FixConnectBeamsCommandInitializer(InteractionWindow.ActiveWindow, table, new List<SelectionPoint>(), null, null, commandInfo).Execute() && allGroupsFixed;
			}

			/// <summary>
			/// First tries a direct match: any area whose objects all appear in the selection is
			/// excluded, and if one matched, the beam-based pass is skipped.
			/// </summary>
			public override void ExcludeProblemArea(OblaLio.Api.V23.Scripting.Selection.ISelection selectObject)
			{
				bool done = false;

				foreach (ProblemArea area in ProblemAreas)
				{
					if (area.DocObjects.All(o => ((IScriptSelection)selectObject).Items.Contains(o)))
					{
						area.Excluded = true;
						done = true;
					}
				}

				if (done)
				{
					return;
				}

				// Otherwise the selection's beams, plus the beams built on its segments, are
				// gathered and wrapped for comparison with each area's Beams.
				List<OblaLio.IBeam> beams = OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject).OfType<OblaLio.IBeam>().ToList();

				foreach (var edge in OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject).OfType<ISegment>())
				{
					OblaLio.IBeam beam = OblaLio.BeamReferenceHelper.GetBeamForSegment(edge);
					if (beam != null)
					{
						beams.Add(beam);
					}
				}

				IList<IBeam> beamEvals = BeamGeneral.Wrap(beams);

				// An area is excluded when all of its beams are in that set; areas that are not
				// connection areas are left as they are.
				foreach (ProblemArea area in ProblemAreas)
				{
					BeamConnectionProblemArea problemArea = area as BeamConnectionProblemArea;
					if (problemArea != null)
					{
						if (problemArea.Beams.All(b => beamEvals.Contains(b)))
						{
							area.Excluded = true;
						}
					}
				}
			}

			/// <summary>
			/// Mirror of ExcludeProblemArea that clears the flag instead; FixGroup calls it once
			/// per group selection after excluding everything.
			/// </summary>
			protected override void IncludeProblemArea(OblaLio.Api.V23.Scripting.Selection.ISelection selectionObject)
			{
				bool done = false;

				foreach (ProblemArea area in ProblemAreas)
				{
					if (area.DocObjects.All(o => ((IScriptSelection)selectionObject).Items.Contains(o)))
					{
						area.Excluded = false;
						done = true;
					}
				}

				if (done)
				{
					return;
				}

				List<OblaLio.IBeam> beams = OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectionObject).OfType<OblaLio.IBeam>().ToList();

				foreach (var edge in OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectionObject).OfType<ISegment>())
				{
					OblaLio.IBeam beam = OblaLio.BeamReferenceHelper.GetBeamForSegment(edge);
					if (beam != null)
					{
						beams.Add(beam);
					}
				}

				IList<IBeam> beamEvals = BeamGeneral.Wrap(beams);

				foreach (ProblemArea area in this.ProblemAreas)
				{
					BeamConnectionProblemArea problemArea = area as BeamConnectionProblemArea;
					if (problemArea != null)
					{
						if (problemArea.Beams.All(b => beamEvals.Contains(b)))
						{
							area.Excluded = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Pairs a selection with an intersection type so BeamSplits.FixGroup can re-include only
		/// areas of that type among the selected beams.
		/// </summary>
		public class BeamSplit
		{
			public OblaLio.Api.V23.Scripting.Selection.ISelection Selection { get; set; }
			public IntersectionType Type { get; set; }

			public BeamSplit(OblaLio.Api.V23.Scripting.Selection.ISelection selection, IntersectionType type)
			{
				this.Selection = selection;
				this.Type = type;
			}
		}

		/// <summary>
		/// Base class for FixBeamSplit operations
		/// </summary>
		public class BeamSplits : FixCurveCommand
		{
			/// <summary>
			/// Never null after construction, because a null argument becomes default options.
			/// </summary>
			private readonly BeamSplitsOptions _options;
			/// <summary>
			/// Curve parameters where a target beam's end meets a source beam, keyed by the
			/// target's selection point. They are recorded during FindProblemAreas instead of
			/// becoming areas, passed to the split collection in FixProblemArea, and only set in
			/// the constructor.
			/// </summary>
			private IMultiValueDictionary<SelectionPoint, double> meetEndParameters;

			public BeamSplits(BeamSplitsOptions options = null)
			{
				_options = options ?? new BeamSplitsOptions();
				meetEndParameters = new MultiValueDictionary<SelectionPoint, double>();
			}

			/// <summary>
			/// Finds then repairs all areas; the cast succeeds because Fix returns the
			/// BeamSplitsResult built by FixProblemArea. A call with options alone binds to this
			/// overload rather than the one with an optional command info.
			/// </summary>
			public static BeamSplitsResult FindAndFix(BeamSplitsOptions opts)
			{
				if (opts == null)
				{
					opts = new BeamSplitsOptions();
				}

				BeamSplits cmd = new BeamSplits(opts);
				cmd.FindProblemAreas();
				return cmd.Fix() as BeamSplitsResult;
			}

			public static BeamSplitsResult FindAndFix(BeamSplitsOptions opts, ICommandInfo commandInfo = null)
			{
				if (opts == null)
				{
					opts = new BeamSplitsOptions();
				}

				BeamSplits cmd = new BeamSplits(opts);
				cmd.FindProblemAreas();
				return cmd.Fix(commandInfo) as BeamSplitsResult;
			}

			/// <summary>
			/// Default-options variant that passes the command info through to Fix.
			/// </summary>
			public static BeamSplitsResult FindAndFix(OblaLio.Commands.Script.ICommandInfo commandInfo = null)
			{
				BeamSplits cmd = new BeamSplits(new BeamSplitsOptions());
				cmd.FindProblemAreas();
				return cmd.Fix(commandInfo) as BeamSplitsResult;
			}

			[SelectionValidationAttribute2("FixBeamSplit", "selection", SelectionType.Curve, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptCurveSelectionError")]
			public static BeamSplitsResult FixSpecific(OblaLio.Api.V23.Scripting.Selection.ISelection selection, ICommandInfo commandInfo = null)
			{
				// Validates the curve selection and rewraps it, so the beam lookups below see only
				// validated objects.
				OblaLio.Api.V23.Scripting.Selection.Selection sel = new OblaLio.Api.V23.Scripting.Selection.Selection(DocObjectGeneral.Wrap(OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, null)));

				// Beams come from the selection's beam items plus the beam on each selected
				// segment.
				List<IBeam> beams = ((IScriptSelection)(sel)).Items.OfType<IBeam>().ToList();
				foreach (var edge in OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(sel).OfType<ISegment>())
				{
					OblaLio.IBeam beam = OblaLio.BeamReferenceHelper.GetBeamForSegment(edge);
					if (beam != null)
					{
						beams.Add(OblaLio.Api.V23.BeamGeneral.Wrap(beam));
					}
				}

				// With fewer than two beams no search runs and the result is false with no beams.
				if (beams.Count < 2)
				{
					return new BeamSplitsResult(false, null);
				}

				// The search runs with IgnoreSimilarPercent set to 0, whatever the defaults hold,
				// and keeps only areas whose objects include every selected beam.
				BeamSplits cmd = new BeamSplits(new OblaLio.Api.V23.Scripting.Commands.CommandOptions.BeamSplitsOptions() { IgnoreSimilarPercent = 0 });
				List<ProblemArea> selectedProblemAreas = cmd.FindProblemAreas()
					.Where(p => beams.All(obj => p.DocObjects.Contains(obj)))
					.ToList();

				return cmd.FixProblemArea(selectedProblemAreas, commandInfo);
			}

			[SelectionValidationAttribute2("FixBeamSplit", "selection", SelectionType.Curve, 0, ValidationComparer.Min, "ScriptSelection", null, "ScriptCurveSelectionError")]
			[LocalizedParameter("type", "ScriptType")]
			public static BeamSplitsResult FixSpecific(OblaLio.Api.V23.Scripting.Selection.ISelection selection, IntersectionType type, ICommandInfo commandInfo = null)
			{
				OblaLio.Api.V23.Scripting.Selection.Selection sel = new OblaLio.Api.V23.Scripting.Selection.Selection(DocObjectGeneral.Wrap(OblaLio.Api.V23.Scripting.Internal.SelectionValidation.SelectionValid(MethodBase.GetCurrentMethod().GetCustomAttributes(typeof(SelectionValidationAttribute2)).Cast<SelectionValidationAttribute2>().ToList(), selection, null)));
				List<IBeam> beams = ((IScriptSelection)(sel)).Items.OfType<IBeam>().ToList();
				foreach (var edge in OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(sel).OfType<ISegment>())
				{
					OblaLio.IBeam beam = OblaLio.BeamReferenceHelper.GetBeamForSegment(edge);
					if (beam != null)
					{
						beams.Add(OblaLio.Api.V23.BeamGeneral.Wrap(beam));
					}
				}

				if (beams.Count < 2)
				{
					return new BeamSplitsResult(false, null);
				}

				// The typed variant also sets IgnoreEndCases to false, then keeps only areas of
				// the requested intersection type that involve every selected beam.
				BeamSplits cmd = new BeamSplits(new OblaLio.Api.V23.Scripting.Commands.CommandOptions.BeamSplitsOptions() { IgnoreSimilarPercent = 0, IgnoreEndCases = false });
				List<BeamSplitProblemArea> selectedProblemAreas = cmd.FindProblemAreas()
					.OfType<BeamSplitProblemArea>()
					.Where(p => beams.All(obj => p.DocObjects.Contains(obj)) && type == IntersectionTypeHelper.GetExternal(p.Intersection.InOutType))
					.ToList();

				return cmd.FixProblemArea(selectedProblemAreas.Cast<ProblemArea>().ToList(), commandInfo);
			}

			/// <summary>
			/// Excludes every area found, re-includes those matching each group entry's selection
			/// and intersection type, and repairs the rest; null options fall back to defaults.
			/// </summary>
			public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult FixGroup(ICollection<Beam.BeamSplit> group, BeamSplitsOptions options, ICommandInfo commandInfo = null)
			{
				BeamSplits cmd = new BeamSplits(options);
				foreach (ProblemArea problem in cmd.FindProblemAreas())
				{
					problem.Excluded = true;
				}

				foreach (BeamSplit selection in group)
				{
					cmd.IncludeProblemArea(selection.Selection, selection.Type);
				}

				return cmd.Fix(commandInfo);
			}

			/// <summary>
			/// The null cast selects the options overload.
			/// </summary>
			public static OblaLio.Api.V23.Scripting.Commands.CommandResults.CommandResult FixGroup(ICollection<Beam.BeamSplit> group, OblaLio.Commands.Script.ICommandInfo commandInfo = null)
			{
				return Beam.BeamSplits.FixGroup(group, (BeamSplitsOptions)null, commandInfo);
			}

			/// <summary>
			/// Scans each sketch for intersections between the beams on its visible curves, records
			/// end-meeting cases in meetEndParameters and makes a split area for every other
			/// intersection.
			/// </summary>
			public override IList<ProblemArea> FindProblemAreas()
			{
				double tolPercentage = _options.IgnoreSimilarPercent;

				// Rounds the percentage to three decimal places by adding 0.5 and truncating:
				// 2.34567 gives 2345.67 + 0.5 = 2346.17, truncated to 2346, so 2.346.
				tolPercentage = (int)(tolPercentage * 1000 + .5) * 0.001;
				// Checked after each processed sketch; an interrupt stops the scan but keeps the
				// areas found so far.
				ScriptInterruptHandle handle = new ScriptInterruptHandle();
				List<ProblemArea> areas = new List<ProblemArea>();
				foreach (ISketchCurveContainer sketch in GetSketches())
				{
					// Same sketch filter as the connection search: native in the root context and
					// not implicit.
					if (NativeContextHelper.GetNativeEval(InteractionWindow.ActiveWindow.RootContext, sketch) == sketch && !OblaLio.Occurrence.GetMaster(sketch).IsImplicit)
					{
						// Keys are beams, so Dictionary.Add throws ArgumentException if two
						// visible curves of one sketch resolve to the same beam.
						Dictionary<OblaLio.IBeam, ISketchCurve> beamCurveMap = new Dictionary<OblaLio.IBeam, ISketchCurve>();
						foreach (ISketchCurve sketchCurve in sketch.SketchCurves)
						{
							if (AppearanceHelper.IsVisible(sketchCurve, DesignContext.VisualOverrides) && !sketchCurve.TrimmedCurve.IsGeometry<IPointCurve>())
							{
								OblaLio.IBeam beam = BeamReferenceHelper.GetBeamForSegment(sketchCurve);
								if (beam != null)
								{
									beamCurveMap.Add(beam, sketchCurve);
								}
							}
						}

						// The rounded percentage and the end-case flag shape which intersections
						// come back.
						var bIntersections = SplitBeamsHelper.FindBeamIntersections(beamCurveMap.Keys.ToArray(), tolPercentage, this._options.IgnoreEndCases, null);
						foreach (BeamIntersection intersect in bIntersections)
						{
							// An intersection where the target's ends meet the source produces no
							// area; its curve parameter at the intersection position is stored per
							// target beam and later fed into the split collection.
							if (intersect.InOutType == OblaLio.Commands.ParamInOutType.TargetEndsMeetSource)
							{
								meetEndParameters.Add(new SelectionPoint(intersect.TargetBeam), TrimmedCurveEvaluationHelper.GetBestEvaluation(intersect.Path, intersect.Position).Param);
							}
							else
							{
								areas.Add(new BeamSplitProblemArea(intersect));
							}
						}

						if (handle.CheckInterrupt())
						{
							break;
						}
					}
				}

				// Stores a copy in the problemAreas field and returns the local list, so the
				// returned list and the stored list are separate objects.
				this.problemAreas = areas.ToList();
				return areas;
			}

			/// <summary>
			/// Repairs every stored area that is still alive and not excluded.
			/// </summary>
			public override CommandResult Fix(ICommandInfo commandInfo = null)
			{
				return FixProblemArea(this.ProblemAreas, commandInfo);
			}

			/// <summary>
			/// Collects split parameters from every live, non-excluded intersection area together
			/// with the recorded end-meeting parameters, then runs one combined split command.
			/// </summary>
			private CommandResults.BeamSplitsResult FixProblemArea(ICollection<ProblemArea> problems, ICommandInfo commandInfo = null)
			{
				IDictionary<OblaLio.IBeam, ISketchCurve> beamsToSketchCurves;
				IMultiValueDictionary<SelectionPoint, double> startSplits;
				IMultiValueDictionary<SelectionPoint, double> endSplits;
				IMultiValueDictionary<SelectionPoint, double> dots;

				SplitBeamsHelper.CollectingBeamSplitInformaiton(
					problems.Where(p => !p.Excluded && p.Alive).OfType<IHasBeamIntersection>().ToList(),
					meetEndParameters,
					out beamsToSketchCurves, out startSplits, out endSplits, out dots);

				// The single split command is wrapped in the fix-all initializer along with this
				// instance's options and the command info.
				FixAllSplitBeamsCommandInitializer cmd = new FixAllSplitBeamsCommandInitializer(new List<IFixCommand>() { FixSplitBeamsCommand.Create(InteractionWindow.ActiveWindow, beamsToSketchCurves, startSplits, endSplits, dots) }, false, null, _options.IgnoreEndCases, _options.IgnoreSimilarPercent, null, false, commandInfo);
				// A failed run returns false with no beams.
				if (!cmd.Execute())
				{
					return new CommandResults.BeamSplitsResult(false, null);
				}

				// Success with no added-item list returns true and null beams; otherwise the
				// result carries the added internal beams, rewrapped.
				if (cmd.AddedItems == null)
				{
					return new CommandResults.BeamSplitsResult(true, null);
				}

				return new CommandResults.BeamSplitsResult(true, BeamGeneral.Wrap(cmd.AddedItems.OfType<OblaLio.IBeam>().ToList()));
			}

			/// <summary>
			/// Excludes each area whose unwrapped objects are all among the selection's beams,
			/// including beams on selected segments; unlike the connection version there is no
			/// direct first pass.
			/// </summary>
			public override void ExcludeProblemArea(OblaLio.Api.V23.Scripting.Selection.ISelection selectObject)
			{
				IList<OblaLio.IBeam> evals = OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject).OfType<OblaLio.IBeam>().ToList();

				foreach (var edge in OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject).OfType<ISegment>())
				{
					OblaLio.IBeam beam = OblaLio.BeamReferenceHelper.GetBeamForSegment(edge);
					if (beam != null)
					{
						evals.Add(beam);
					}
				}

				foreach (ProblemArea area in ProblemAreas)
				{
					// RemoveWrapper turns each area object back into an internal evaluation so it
					// can be compared with the internal beams gathered above.
					if (area.DocObjects.Select(nom => WrapperHelper.RemoveWrapper(nom)).ToList().All(x => evals.Contains(x)))
					{
						area.Excluded = true;
					}
				}
			}

			/// <summary>
			/// Mirror of the untyped exclusion that clears the flag instead.
			/// </summary>
			protected override void IncludeProblemArea(OblaLio.Api.V23.Scripting.Selection.ISelection selectionObject)
			{
				IList<OblaLio.IBeam> evals = OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectionObject).OfType<OblaLio.IBeam>().ToList();

				foreach (var edge in OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectionObject).OfType<ISegment>())
				{
					OblaLio.IBeam beam = OblaLio.BeamReferenceHelper.GetBeamForSegment(edge);
					if (beam != null)
					{
						evals.Add(beam);
					}
				}

				foreach (ProblemArea area in ProblemAreas)
				{
					if (area.DocObjects.Select(nom => WrapperHelper.RemoveWrapper(nom)).ToList().All(x => evals.Contains(x)))
					{
						area.Excluded = false;
					}
				}
			}

			/// <summary>
			/// The typed exclusion reverses the subset test: an area is excluded when it holds
			/// every selected beam and its intersection type matches, so extra beams in the area do
			/// not prevent a match.
			/// </summary>
			public void ExcludeProblemArea(OblaLio.Api.V23.Scripting.Selection.ISelection selectObject, IntersectionType type)
			{
				IList<OblaLio.IBeam> evals = OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject).OfType<OblaLio.IBeam>().ToList();

				foreach (var edge in OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject).OfType<ISegment>())
				{
					OblaLio.IBeam beam = OblaLio.BeamReferenceHelper.GetBeamForSegment(edge);
					if (beam != null)
					{
						evals.Add(beam);
					}
				}

				foreach (ProblemArea area in ProblemAreas)
				{
					IList<IEvaluation> problemAreaEvals;

					IHasBeamIntersection splitter = area as IHasBeamIntersection;
					if (splitter != null)
					{
						problemAreaEvals = area.DocObjects.Select(nom => WrapperHelper.RemoveWrapper(nom)).ToList();
						// An empty selection passes the All test, so then every area of the given
						// type is excluded.
						if (evals.All(x => problemAreaEvals.Contains(x)) && IntersectionTypeHelper.GetExternal(splitter.Intersection.InOutType) == type)
						{
							area.Excluded = true;
						}
					}
				}
			}

			/// <summary>
			/// Used by FixGroup; same matching rule as the typed exclusion, clearing the flag
			/// instead.
			/// </summary>
			internal void IncludeProblemArea(OblaLio.Api.V23.Scripting.Selection.ISelection selectObject, IntersectionType type)
			{
				IList<OblaLio.IBeam> evals = OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject).OfType<OblaLio.IBeam>().ToList();

				foreach (var edge in OblaLio.Api.V23.Scripting.Selection.SelectionMethods.GetEvaluations(selectObject).OfType<ISegment>())
				{
					OblaLio.IBeam beam = OblaLio.BeamReferenceHelper.GetBeamForSegment(edge);
					if (beam != null)
					{
						evals.Add(beam);
					}
				}

				foreach (ProblemArea area in ProblemAreas)
				{
					IList<IEvaluation> problemAreaEvals;

					IHasBeamIntersection splitter = area as IHasBeamIntersection;
					if (splitter != null)
					{
						problemAreaEvals = area.DocObjects.Select(nom => WrapperHelper.RemoveWrapper(nom)).ToList();
						// Example: including beams A and B with one type re-includes an A, B and C
						// area of that type, but not an A and C area or an A and B area of another
						// type.
						if (evals.All(x => problemAreaEvals.Contains(x)) && IntersectionTypeHelper.GetExternal(splitter.Intersection.InOutType) == type)
						{
							area.Excluded = false;
						}
					}
				}
			}
		}
	}
}
