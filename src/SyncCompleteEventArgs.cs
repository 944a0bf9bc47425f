/*
 * Event data holding a module string and a list of conflict strings, both set once in the
 * constructor.
 */
using System;
using System.Collections.Generic;

namespace OutlookAddIn
{
    public class SyncCompleteEventArgs : EventArgs
    {
        public readonly string module;
        public readonly List<string> conflicts;
        public SyncCompleteEventArgs(string mod, List<string> itemsConflicted)
        {
            this.module = mod;
            // Keeps the caller's list reference rather than a copy, so later changes to that list
            // show through here.
            this.conflicts = itemsConflicted;
        }
    }
}
