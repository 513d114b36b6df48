/*
 * Exception for result errors, built either without a message or with one.
 */
namespace LraResult
{
   using System;
  using Borland.Delphi;

  [Borland.Delphi.TUnitName("LraResult")]
  public class ELra_ResultError : System.Exception
  {
    public ELra_ResultError() { }
    public ELra_ResultError(string Msg) : base(Msg) { }
  }

}
