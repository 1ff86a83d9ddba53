/*
 * Exposes two drawing window options, create sketch curves and allow rotation, for capture from
 * and apply to user settings. The first lives in the application's create-layout flag for drawings
 * and the second in LockSpinInDrawings. Both are stored inverted, so each getter and setter
 * negates the value.
 */
using System;
using System.ComponentModel;

using DB = OblaLio.UserInterface;

namespace OblaLio.Api.V19
{
	public class DrawingWindowOptions : RemoteObject, IOptions
	{
		/// <summary>
		/// The create sketch curves setting
		/// </summary>
		[DefaultValue(true)]
		public bool CreateSketchCurves { get; set; }
		/// <summary>
		/// Handlers are attached to the CreateLayout command's Executed event, the same event the
		/// design window options use.
		/// </summary>
		public static event EventHandler<EventArgs> CreateSketchCurvesChanged
		{
			add { Command.GetCommand("CreateLayout").Executed += value; }
			remove { Command.GetCommand("CreateLayout").Executed -= value; }
		}

		/// <summary>
		/// The allow rotation setting
		/// </summary>
		[DefaultValue(true)]
		public bool AllowRotation { get; set; }
		public static event EventHandler<EventArgs> AllowRotationChanged
		{
			// Registers through OptionsStatic under AllowRotationSetting.Name, wrapping the
			// handler in an EventHandlerShim.
			add { OptionsStatic.Instance.Add_SettingChanged(AllowRotationSetting.Name, new EventHandlerShim<EventArgs>(value)); }
			remove { OptionsStatic.Instance.Remove_SettingChanged(AllowRotationSetting.Name, new EventHandlerShim<EventArgs>(value)); }
		}

		internal DrawingWindowOptions()
		{
			OptionsHelper.SetDefaults(this);
		}

		internal DrawingWindowOptions(UserSettings settings)
		{
			CreateSketchCurves = CreateSketchCurvesSetting.GetValue(settings);
			AllowRotation = AllowRotationSetting.GetValue(settings);
		}

		internal void Apply(UserSettings settings)
		{
			CreateSketchCurvesSetting.SetValue(settings, CreateSketchCurves);
			AllowRotationSetting.SetValue(settings, AllowRotation);
		}

		#region IOptions
		IOptions IOptions.Capture(UserSettings settings)
		{
			return new DrawingWindowOptions(settings);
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
				// Passes true where the design window options pass false, and a stored layout flag
				// of true reads as false here.
				return !OblaLio.ApplicationManager.Application.GetCreateLayout(true);
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				OblaLio.ApplicationManager.Application.SetCreateLayout(true, !value);
			}
		}

		private static class AllowRotationSetting
		{
			public const string Name = "LockSpinInDrawings";

			public static bool GetValue(UserSettings settings)
			{
				// Example: LockSpinInDrawings set to true reads as AllowRotation false, and
				// SetValue(settings, true) stores false.
				return !settings.LockSpinInDrawings;
			}

			public static void SetValue(UserSettings settings, bool value)
			{
				settings.LockSpinInDrawings = !value;
			}
		}
	}
}
