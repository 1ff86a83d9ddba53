/*
 * Replaces the Debug listener named "Default" with a shared instance whose Fail throws an
 * ApplicationException carrying the message. As a result, failed Debug assertions surface as
 * exceptions.
 */
using System;
using System.Diagnostics;

namespace OblaLio
{
	public class ExceptionAssertListener : DefaultTraceListener
	{
		public static readonly ExceptionAssertListener Instance = new ExceptionAssertListener();

		public static void Setup()
		{
			System.Diagnostics.Debug.Listeners.Remove("Default");
			System.Diagnostics.Debug.Listeners.Add(ExceptionAssertListener.Instance);
		}

		public override void Fail(string message, string detailMessage)
		{
			throw new ApplicationException(message);
		}
	}
}
