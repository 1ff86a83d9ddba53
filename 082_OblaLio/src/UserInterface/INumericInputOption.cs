using System;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// A numeric input with optional bounds; a null MinimumValue or MaximumValue leaves that side
	/// open.
	/// </summary>
	public interface INumericInputOption : IValueOption<double>, IOption, IOverlayHelpId
	{
		bool ReadOnly
		{
			get;
			set;
		}

		double? MinimumValue
		{
			get;
			set;
		}

		double? MaximumValue
		{
			get;
			set;
		}

		OptionValueType ValueType
		{
			get;
		}

		LengthFormatOptions LengthFormatOptions
		{
			get; set;
		}

		/// <summary>
		/// Null keeps the formatting's default precision.
		/// </summary>
		int? DecimalPlaces
		{
			get; set;
		}

		/// <summary>
		/// The owner whose IsActive says whether the input takes part; null when it always does.
		/// </summary>
		IHasIsActive Owner
		{
			get; set;
		}

		void SetValue(double value);

		void Focus();

		void ClearValue();

		/// <summary>
		/// Returns false when the current text does not pass validation.
		/// </summary>
		bool Validate();

		event EventHandler<PreValidationEventArgs> PreValidate;
		/// <summary>
		/// EnterPreview and LeavePreview mark the start and end of a live preview.
		/// </summary>
		event EventHandler EnterPreview;
		event EventHandler LeavePreview;
	}
}
