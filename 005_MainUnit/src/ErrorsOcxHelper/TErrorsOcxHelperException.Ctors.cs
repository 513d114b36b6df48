/*
 * Three constructors for TErrorsOcxHelperException, each handing its arguments unchanged to the
 * base class constructor.
 */
namespace ErrorsOcxHelper
{
	public partial class TErrorsOcxHelperException
	{
		public TErrorsOcxHelperException() : base() { }
		public TErrorsOcxHelperException(string message) : base(message) { }
		public TErrorsOcxHelperException(string message, System.Exception innerException) : base(message, innerException) { }
	}
}
