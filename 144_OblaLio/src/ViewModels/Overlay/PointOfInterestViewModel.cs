/*
 * Holds one point of interest for the overlay: a position, optional text, a secondary flag and an
 * arbitrary Tag, each raising a property notification only when its value actually changes.
 */
using System.Windows;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Overlay;

namespace OblaLio.ViewModels.Overlay
{
	/// <summary>
	/// The implementation of IPointOfInterestViewModel for OblaLio's Immersive UI.
	/// </summary>
	internal class PointOfInterestViewModel : BaseViewModel, IPointOfInterestViewModel
	{
		/// <summary>
		/// Only the point is required; text and tag default to null and isSecondary to false.
		/// </summary>
		public PointOfInterestViewModel(Point point, string text = null, object tag = null, bool isSecondary = false)
		{
			Point = point;
			Text = text;
			IsSecondary = isSecondary;
			Tag = tag;
		}

		private bool _IsSecondary;
		public bool IsSecondary
		{
			get { return _IsSecondary; }
			set
			{
		   	 	if (_IsSecondary != value)
				{
                    _IsSecondary= value;
					Notify("IsSecondary");
				}
			}

		}

		private Point _Point;
		public Point Point
		{
			get { return _Point; }
			set
			{
				if (_Point != value)
				{
                    _Point= value;
					Notify("Point");
				}	
			}
		}

		private string _Text;
		public string Text
		{
			get { return _Text; }
			set
			{
				if (_Text != value)
				{
                    _Text= value;
					Notify("Text");
				}	
			}
		}

		/// <summary>
		/// Compared with object's reference inequality, so assigning a different boxed copy of an
		/// equal value still raises Tag.
		/// </summary>
		private object _Tag;
        /// <summary>
        /// Data associated with the point of interest
        /// </summary>
        /// <value>
        /// The tag.
        /// </value>
        public object Tag
		{
			get { return _Tag; }
			set
			{
				if (_Tag != value)
				{
					_Tag = value;
					Notify("Tag");
				}
			}
		}
	}
}
