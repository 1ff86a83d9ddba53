/*
 * Exposes the design window's create-sketch-curves option as an options object that can be
 * captured from and applied to settings. The value lives in the application's create-layout flag
 * with the opposite sense.
 */
using System;
using System.ComponentModel;

using DB = OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
	public class DesignWindowOptions : RemoteObject, IOptions
	{
		/// <summary>
		/// The create sketch curves setting
		/// </summary>
		[DefaultValue(true)]
		public bool CreateSketchCurves { get; set; }
		/// <summary>
		/// Handlers are attached to the Executed event of the command named CreateLayout, so they
		/// run when that command executes.
		/// </summary>
		public static event EventHandler<EventArgs> CreateSketchCurvesChanged
		{
			add { Command.GetCommand("CreateLayout").Executed += value; }
			remove { Command.GetCommand("CreateLayout").Executed -= value; }
		}

		internal DesignWindowOptions()
		{
			OptionsHelper.SetDefaults(this);
		}

		internal DesignWindowOptions(UserSettings settings)
		{
			CreateSketchCurves = CreateSketchCurvesSetting.GetValue(settings);
		}

		internal void Apply(UserSettings settings)
		{
			CreateSketchCurvesSetting.SetValue(settings, CreateSketchCurves);
		}

		#region IOptions
		IOptions IOptions.Capture(UserSettings settings)
		{
			return new DesignWindowOptions(settings);
		}

		void IOptions.Apply(UserSettings settings)
		{
			Apply(settings);
		}
		#endregion

		private static class CreateSketchCurvesSetting
		{
			public static bool GetValue(UserSettings settings)
			{
				// Inverted, so a layout flag of false reads as true for sketch curves. The
				// settings argument is not read here.
				return !OblaLio.ApplicationManager.Application.GetCreateLayout(false);
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				OblaLio.ApplicationManager.Application.SetCreateLayout(false, !value);
			}
		}
	}
}
