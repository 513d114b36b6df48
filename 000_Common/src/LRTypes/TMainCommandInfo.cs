/*
 * A pending main-window command: whether it is enabled, its id, and its text arguments.
 */
namespace LRTypes
{
    public struct TMainCommandInfo
    {
        public bool bEnabled;
        public TMainCommand iCmdId;
        public string[] CmdStrAddInfo;
    }
}
