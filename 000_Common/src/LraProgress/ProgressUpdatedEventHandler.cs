/*
 * Listener signature for ProgressUpdated: the reporting object and its progress report.
 */
namespace LraProgress
{
    public delegate void ProgressUpdatedEventHandler(object sender, ProgressUpdatedEventArgs e);
}
