using System;
using System.Collections;
using System.Data.SQLite;
using System.IO;

namespace OutlookAddIn
{
    /// <summary>
    /// The sync store: for each Outlook item (by EntryID) and type (Contact, Task, Appointment,
    /// Call) the linked CRM id, the sync mark, the last sync time and whether it is a call, plus
    /// the CRM records related to each appointment. Kept in an SQLite file in the user's
    /// application-data folder, which also holds the ignored addresses (IgnoredAddresses).
    /// Calls are kept as appointments with is_call 1, so "Call" and "Appointment" find the same
    /// record. Every call opens its own connection under one lock, so short-lived instances can be
    /// used on the UI thread and on worker threads at once.
    /// </summary>
    public class SyncDataManager
    {
        private static readonly string DatabasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OutlookAddIn", "OutlookAddIn.db");

        internal static readonly object DatabaseLock = new object();

        private static bool tablesCreated;

        /// <summary>
        /// Opens the database, creating the file and its tables when missing (once per process).
        /// Callers hold DatabaseLock.
        /// </summary>
        internal static SQLiteConnection Open()
        {
            if (!tablesCreated)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(DatabasePath));
            }
            SQLiteConnection connection = new SQLiteConnection("Data Source=" + DatabasePath);
            connection.Open();
            if (!tablesCreated)
            {
                using (SQLiteCommand command = new SQLiteCommand(
                    "CREATE TABLE IF NOT EXISTS sync_items (type TEXT NOT NULL, outlook_id TEXT NOT NULL, sugar_id TEXT, marked INTEGER NOT NULL DEFAULT 0, last_sync TEXT, is_call INTEGER NOT NULL DEFAULT 0, PRIMARY KEY (type, outlook_id));" +
                    "CREATE TABLE IF NOT EXISTS appointment_relationships (outlook_id TEXT NOT NULL, module TEXT NOT NULL, sugar_id TEXT NOT NULL, PRIMARY KEY (outlook_id, sugar_id));" +
                    "CREATE TABLE IF NOT EXISTS ignored_addresses (address TEXT NOT NULL PRIMARY KEY COLLATE NOCASE);", connection))
                {
                    command.ExecuteNonQuery();
                }
                tablesCreated = true;
            }
            return connection;
        }

        /// <summary>
        /// Runs one statement with the given name/value parameter pairs; returns the first column
        /// of the first row (null when there is none) or, with scalar false, the rows changed.
        /// </summary>
        internal static object Execute(string sql, bool scalar, params object[] parameters)
        {
            lock (DatabaseLock)
            {
                using (SQLiteConnection connection = Open())
                using (SQLiteCommand command = new SQLiteCommand(sql, connection))
                {
                    for (int i = 0; i < parameters.Length; i += 2)
                    {
                        command.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                    }
                    return scalar ? command.ExecuteScalar() : command.ExecuteNonQuery();
                }
            }
        }

        // Calls are stored as appointments.
        private static string StoreType(string type)
        {
            return type == "Call" ? "Appointment" : type;
        }

        private static int IsCallType(string type)
        {
            return type == "Call" ? 1 : 0;
        }

        public string GetSugarID(string type, string outlookId)
        {
            return Convert.ToString(Execute("SELECT sugar_id FROM sync_items WHERE type = @type AND outlook_id = @outlook_id", true,
                "@type", StoreType(type), "@outlook_id", outlookId));
        }

        public void SetSugarID(string type, string outlookId, string sugarId)
        {
            Execute("INSERT INTO sync_items (type, outlook_id, sugar_id, is_call) VALUES (@type, @outlook_id, @sugar_id, @is_call) " +
                "ON CONFLICT (type, outlook_id) DO UPDATE SET sugar_id = excluded.sugar_id", false,
                "@type", StoreType(type), "@outlook_id", outlookId, "@sugar_id", sugarId, "@is_call", IsCallType(type));
        }

        public string GetOutlookID(string type, string sugarId)
        {
            return Convert.ToString(Execute("SELECT outlook_id FROM sync_items WHERE type = @type AND sugar_id = @sugar_id LIMIT 1", true,
                "@type", StoreType(type), "@sugar_id", sugarId));
        }

        public bool IsMarked(string type, string outlookId)
        {
            return Convert.ToInt32(Execute("SELECT marked FROM sync_items WHERE type = @type AND outlook_id = @outlook_id", true,
                "@type", StoreType(type), "@outlook_id", outlookId)) == 1;
        }

        public void MarkForSync(string type, string outlookId, int flag)
        {
            Execute("INSERT INTO sync_items (type, outlook_id, marked, is_call) VALUES (@type, @outlook_id, @marked, @is_call) " +
                "ON CONFLICT (type, outlook_id) DO UPDATE SET marked = excluded.marked", false,
                "@type", StoreType(type), "@outlook_id", outlookId, "@marked", flag, "@is_call", IsCallType(type));
        }

        /// <summary>
        /// The time of the item's last sync as stored, "" when it has never been synced.
        /// </summary>
        public string GetLastSyncDate(string type, string outlookId)
        {
            return Convert.ToString(Execute("SELECT last_sync FROM sync_items WHERE type = @type AND outlook_id = @outlook_id", true,
                "@type", StoreType(type), "@outlook_id", outlookId));
        }

        /// <summary>
        /// Adds the item, or replaces every stored value of an item already there.
        /// </summary>
        public void AddSyncItem(string type, string outlookId, string sugarId, int syncFlag, string lastSync, int isCall)
        {
            Execute("INSERT INTO sync_items (type, outlook_id, sugar_id, marked, last_sync, is_call) VALUES (@type, @outlook_id, @sugar_id, @marked, @last_sync, @is_call) " +
                "ON CONFLICT (type, outlook_id) DO UPDATE SET sugar_id = excluded.sugar_id, marked = excluded.marked, last_sync = excluded.last_sync, is_call = excluded.is_call", false,
                "@type", StoreType(type), "@outlook_id", outlookId, "@sugar_id", sugarId, "@marked", syncFlag, "@last_sync", lastSync, "@is_call", isCall);
        }

        public bool IsCall(string outlookId)
        {
            return Convert.ToInt32(Execute("SELECT is_call FROM sync_items WHERE type = 'Appointment' AND outlook_id = @outlook_id", true,
                "@outlook_id", outlookId)) == 1;
        }

        public void CreateAppointmentRelationship(string outlookId, string module, string sugarId)
        {
            Execute("INSERT OR REPLACE INTO appointment_relationships (outlook_id, module, sugar_id) VALUES (@outlook_id, @module, @sugar_id)", false,
                "@outlook_id", outlookId, "@module", module, "@sugar_id", sugarId);
        }

        public void ClearAppointmentRelationships(string outlookId)
        {
            Execute("DELETE FROM appointment_relationships WHERE outlook_id = @outlook_id", false, "@outlook_id", outlookId);
        }

        /// <summary>
        /// The CRM records related to the appointment: id to module name.
        /// </summary>
        public Hashtable GetAppointmentRelationships(string outlookId)
        {
            Hashtable table = new Hashtable();
            lock (DatabaseLock)
            {
                using (SQLiteConnection connection = Open())
                using (SQLiteCommand command = new SQLiteCommand("SELECT sugar_id, module FROM appointment_relationships WHERE outlook_id = @outlook_id", connection))
                {
                    command.Parameters.AddWithValue("@outlook_id", outlookId);
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            table[reader.GetString(0)] = reader.GetString(1);
                        }
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// The record's name as the CRM server gives it (first and last name for people), ""
        /// when it cannot be read. Uses the add-in's logged-in helper.
        /// </summary>
        public string GetItemName(string module, string sugarId)
        {
            try
            {
                SugarHelper helper = Globals.OSOP.helper;
                SugarCRM.get_entry_result result = helper.GetEntry(module, sugarId, new string[] { "name", "first_name", "last_name" });
                SugarCRM.entry_value entry = result.entry_list[0];
                string name = helper.GetValueByKey(entry, "name");
                if (name == string.Empty)
                {
                    name = helper.GetValueByKey(entry, "first_name") + " " + helper.GetValueByKey(entry, "last_name");
                }
                return name;
            }
            catch (Exception ex)
            {
                Globals.OSOP.Log("Error getting the name of " + module + " " + sugarId + ": " + ex.Message, "ERROR");
                return string.Empty;
            }
        }
    }
}
