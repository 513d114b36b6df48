using System;

namespace RIUserSectionForm
{
	/// <summary>Raised by the user section editor when it is given an item of another kind.</summary>
	[Borland.Delphi.TUnitName("RIUserSectionForm")]
	public class ERIUserSection : Exception
	{
		public ERIUserSection() { }
		public ERIUserSection(string message) : base(message) { }
		public ERIUserSection(string message, Exception innerException) : base(message, innerException) { }
	}
}
