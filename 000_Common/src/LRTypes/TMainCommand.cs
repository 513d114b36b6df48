/*
 * Commands the main window can be asked to run; mcNone (0) stands for no command.
 */
namespace LRTypes
{
    public enum TMainCommand
    {
        mcNone, mcNewAfterCreateMessageFile
    }
}
