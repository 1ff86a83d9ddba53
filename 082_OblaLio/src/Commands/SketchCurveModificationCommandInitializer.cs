/*
 * Configures and creates a sketch curve modification command. The constructor records the command
 * type, copy flag, curve table and optional options, and derives a display name from the type.
 * GetCommand builds a new command from these values and keeps it, so CreatedOrModifiedCurves can
 * report that command's curves afterwards; before GetCommand has run it returns null.
 */
using System;
using System.Collections.Generic;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	public sealed class SketchCurveModificationCommandInitializer: ContextCommandInitializer, ISketchCommandInitializer, IScripter, IScripterHasName
	{
		public SketchCurveModificationCommandInitializer(IRootContext context, SketchCommandType commandType, bool copy, ModifiedCurveTable curveTable, ISketchCurveModifiedOptions options = null) : 
			base(context)
		{
			this.Type = commandType;
			base.Name = this.GetCommandName(this.Type);
			this.Copy = copy;
			this.CurveTable = curveTable;
			this.Options = options;
		}
		public override ICommand GetCommand()
		{
			// The options given to the constructor are handed on to the command.
			this.command = new SketchCurveModificationCommand(base.Context, base.Name, this.Type, this.Copy, this.CurveTable, this.Options);
			// Each call builds and stores a fresh command, so CreatedOrModifiedCurves follows the
			// most recent one.
			return this.command;
		}
		public ICollection<ISketchCurve> CreatedOrModifiedCurves
		{
			get
			{
				if (this.command == null)
				{
					return null;
				}
				return this.command.CreatedOrModifiedCurves;
			}
		}
		/// <summary>
		/// Maps each listed sketch command type to its resource string; any type not listed falls
		/// back to SketchOther.
		/// </summary>
		private string GetCommandName(SketchCommandType type)
		{
			switch (type)
			{
			case SketchCommandType.Arc:
				return Resources.SketchArc;
			case SketchCommandType.Blend:
				return Resources.SketchBend;
			case SketchCommandType.Circle:
				return Resources.SketchCircle;
			case SketchCommandType.Constraint:
				return Resources.SketchConstraint;
			case SketchCommandType.Corner:
				return Resources.SketchCorner;
			case SketchCommandType.Ellipse:
				return Resources.SketchEllipse;
			case SketchCommandType.Line:
				return Resources.SketchLine;
			case SketchCommandType.Offset:
				return Resources.SketchOffset;
			case SketchCommandType.Point:
				return Resources.SketchPoint;
			case SketchCommandType.Polygon:
				return Resources.SketchPolygon;
			case SketchCommandType.Project:
				return Resources.SketchProject;
			case SketchCommandType.Rectangle:
				return Resources.SketchRectangle;
			case SketchCommandType.Round:
				return Resources.SketchRound;
			case SketchCommandType.Spline:
				return Resources.SketchSpline;
			case SketchCommandType.Split:
				return Resources.SketchSplit;
			case SketchCommandType.Trim:
				return Resources.SketchTrim;
			default:
				return Resources.SketchOther;
			}
		}
		public DragCurvesCommandInitializerBundle DragCurveBundle
		{
			get;
			set;
		}
		public bool Copy
		{
			get;
			private set;
		}
		/// <summary>
		/// The setter is public, but a table set after GetCommand does not reach the command
		/// already built.
		/// </summary>
		public ModifiedCurveTable CurveTable
		{
			get;
			set;
		}
		public ISketchCurveModifiedOptions Options
		{
			get;
			private set;
		}
		public SketchCommandType Type
		{
			get;
			private set;
		}
		/// <summary>
		/// Fixed at false for every instance of this initializer.
		/// </summary>
		public bool AddToPreScript
		{
			get
			{
				return false;
			}
		}
		private SketchCurveModificationCommand command;
	}
}
