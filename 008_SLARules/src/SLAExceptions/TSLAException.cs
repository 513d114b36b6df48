/*
 * Defines an exception type whose three constructors only forward the message and inner exception
 * to Exception.
 */
using System;
using System.Windows.Forms;
using Borland.Delphi;

namespace SLAExceptions
{
    [TUnitName("SLAExceptions")]
	public partial class TSLAException : Exception
	{
		public TSLAException() :
			base()
		{}

		public TSLAException(string msg): 
			base(msg)
		{
		}

		public TSLAException(string msg, Exception InnerException): 
			base(msg, InnerException)
		{
		}
        /// <summary>
        /// Makes sure the static initializer of the SLAExceptions unit class has run before
        /// TSLAException is first used.
        /// </summary>
        static TSLAException()
        { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SLAExceptions.Units.SLAExceptions).TypeHandle); }
	 }

}
