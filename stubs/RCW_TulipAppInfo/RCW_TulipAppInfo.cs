// Replaces the maker's COM wrapper library "RCW_TulipAppInfo" (application information object
// the Word report's thumbnail pass asks for), written from its one caller, 005 TMainForm
// (CreateWordReport / CreateTulipAppInfo / spTulipAppInfo): the object is created, kept in
// the form and freed; no member of it is called.
namespace RCW_TulipAppInfo
{
    public interface IInitInfo
    {
    }

    public class InitInfoClass : IInitInfo
    {
    }
}
