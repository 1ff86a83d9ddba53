/*
 * Carries the outcome of an offset to API callers: an error kind, a message, hint points and the
 * entities at fault. Only this assembly creates instances. A new one reports NoError with empty
 * collections, and Wrap fills it from the modeler's offset error information by mapping the error
 * kind case by case, rebuilding each point from its coordinates and wrapping each entity.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;

namespace OblaLio.Api.V23.Unsupported
{
	[Serializable]
	public class OffsetErrorInfo
	{
		/// <summary>
		/// Readonly and returned as is by ProblemEntities, so only code in this class adds to it.
		/// </summary>
		readonly ICollection<Topology> _entities;

		public enum ErrorType
		{
			/// <summary>
			/// No error occured
			/// </summary>
			NoError,
			/// <summary>
			/// Incorrect input
			/// </summary>
			CannotOffset,
			/// <summary>
			/// General Error
			/// </summary>
			GeneralError
		}

		public ICollection<Topology> ProblemEntities
		{ get { return _entities; } }

		public ErrorType Error
		{ get; internal set; }

		public string Message
		{ get; internal set; }

		public ICollection<Point> HintPoints
		{ get; internal set; }

		internal OffsetErrorInfo()
		{
			_entities = new List<Topology>();
			HintPoints	= new List<Point>();
			this.Error = ErrorType.NoError;
		}
		/// <summary>
		/// Creates an OffsetErrorInfo from the internal modeler offset error information.
		/// </summary>
		/// <param name="scresult"></param>
		/// <returns></returns>
		internal static OffsetErrorInfo Wrap(OblaLio.Modeler.OffsetErrorInfo scresult)
		{
			var theResult = new OffsetErrorInfo();
			// Any modeler error kind other than these three throws ArgumentOutOfRangeException, so
			// a new kind there needs its own case here.
			switch (scresult.Error)
			{
				case OblaLio.Modeler.OffsetErrorInfo.ErrorType.NoError:
					theResult.Error = OffsetErrorInfo.ErrorType.NoError;
					break;
				case OblaLio.Modeler.OffsetErrorInfo.ErrorType.CannotOffset:
					theResult.Error = OffsetErrorInfo.ErrorType.CannotOffset;
					break;
				case OblaLio.Modeler.OffsetErrorInfo.ErrorType.GeneralError:
					theResult.Error = OffsetErrorInfo.ErrorType.GeneralError;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			theResult.Message = scresult.Message;
			// Each point is copied by X, Y and Z into a new API Point.
			foreach (var p in scresult.HintPoints)
				theResult.HintPoints.Add(Point.Create(p.X, p.Y, p.Z));
			foreach (var entity in scresult.ProblemEntities)
				theResult._entities.Add(Topology.Wrap(entity));
			return theResult;
		}

		public override string ToString()
		{
			return string.Format("OffsetErrorInfo : Error {0}, Entities {1}", Error, ProblemEntities.Count);
		}
	}
}
