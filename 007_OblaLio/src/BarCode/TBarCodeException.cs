/*
 * Exception for barcode errors that carries a numeric error code and an optional position, which
 * is -1 when none is given.
 */
using System;

namespace OblaLio.BarCode
{
	internal class TBarCodeException : Exception
	{
		private int errorCode;
		private int pos;
		
		internal TBarCodeException(string message, int errorCode, int pos = -1)
			: base(message)
		{
			this.errorCode = errorCode;
			this.pos = pos;
		}
		
		internal int ErrorCode
		{
			get { return errorCode; }
		}
		
		internal int Position
		{
			get { return pos; }
		}
	}
}
