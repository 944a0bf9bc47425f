// Stands in for the mail client's interop API (Microsoft.Office.Interop.Outlook): the enumerations
// the add-in, the host and the tests name.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderSentMail = 5, olFolderInbox = 6, olFolderCalendar = 9, olFolderContacts = 10,
        olFolderTasks = 13, olFolderDrafts = 16, olFolderOutbox = 4
    }

    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1, olContactItem = 2, olTaskItem = 3 }

    public enum OlInspectorClose { olSave = 0, olDiscard = 1, olPromptForSave = 2 }

    public enum OlUserPropertyType { olText = 1 }

    public enum OlTaskStatus { olTaskNotStarted = 0, olTaskInProgress = 1, olTaskComplete = 2, olTaskDeferred = 4 }

    public enum OlImportance { olImportanceLow = 0, olImportanceNormal = 1, olImportanceHigh = 2 }

    public enum OlMeetingStatus { olNonMeeting = 0, olMeeting = 1 }
}
