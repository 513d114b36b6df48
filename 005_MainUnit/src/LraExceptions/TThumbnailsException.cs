using System;

namespace LraExceptions
{
	/// <summary>
	/// The business-process thumbnails of the Word report could not be made (TMainForm
	/// CreateWordReport); InnerException holds the injector's own failure, if any.
	/// </summary>
	public class TThumbnailsException : Exception
	{
		public TThumbnailsException(string Message, Exception InnerException) : base(Message, InnerException)
		{
		}
	}
}
