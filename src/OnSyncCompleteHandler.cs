/*
 * Defines the handler signature that takes a sender object and a SyncCompleteEventArgs.
 */
namespace OutlookAddIn
{
    public delegate void OnSyncCompleteHandler(object o, SyncCompleteEventArgs e);
}
