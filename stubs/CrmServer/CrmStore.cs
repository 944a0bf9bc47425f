// Stands in for the CRM server's database: one SQLite table per module (lower-case module name),
// email_addresses + email_addr_bean_rel kept from the records' email1/email2 fields, a
// relationships table for links between records, and one <module>_users table per module for the
// links between records and users (the users' sync lists and meeting/call attendees).
// WHERE and ORDER BY texts come from the client written for a MySQL server: their quoted literals
// (MySQL backslash escapes) are turned into parameters, the rest runs as given.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace CrmServer
{
    public class CrmError : Exception
    {
        public string Number, Name;
        public CrmError(string number, string name, string description) : base(description) { Number = number; Name = name; }
    }

    public class Entry
    {
        public string Id, Module;
        public List<KeyValuePair<string, string>> Fields = new List<KeyValuePair<string, string>>();
    }

    public class CrmStore
    {
        const string Common = "name,date_entered,date_modified,modified_user_id,created_by,assigned_user_id,description";
        const string Person = "first_name,last_name,salutation,title,department,email1,email2,phone_work,phone_home,phone_mobile,phone_fax,"
            + "primary_address_street,primary_address_city,primary_address_state,primary_address_postalcode,primary_address_country,account_id,account_name";
        static readonly Dictionary<string, string> ModuleColumns = new Dictionary<string, string>
        {
            { "Accounts", "website,phone_office,phone_fax,email1,email2,account_type,industry" },
            { "Contacts", Person },
            { "Leads", Person + ",status,lead_source" },
            { "Users", Person + ",user_name,user_hash,status,is_admin" },
            { "Opportunities", "amount,sales_stage,date_closed,account_id" },
            { "Cases", "case_number INTEGER,status,priority,account_id" },
            { "Calls", "date_start,date_end,duration_hours,duration_minutes,status,direction,parent_type,parent_id" },
            { "Meetings", "date_start,date_end,duration_hours,duration_minutes,status,location,parent_type,parent_id" },
            { "Tasks", "date_start,date_due,status,priority,parent_type,parent_id,contact_id" },
            { "Emails", "date_sent,from_addr,to_addrs,cc_addrs,bcc_addrs,description_html,type,status,message_id,parent_type,parent_id" },
            { "Notes", "filename,file_mime_type,file,parent_type,parent_id,contact_id" },
            { "Projects", "status,estimated_start_date,estimated_end_date" }, // a custom module
        };
        static readonly Regex Identifier = new Regex("^[A-Za-z_][A-Za-z0-9_]*$");

        readonly SQLiteConnection db;

        public CrmStore(string file)
        {
            db = new SQLiteConnection("Data Source=" + file + ";Version=3;");
            db.Open();
            Exec("CREATE TABLE IF NOT EXISTS modules (name TEXT PRIMARY KEY COLLATE NOCASE)");
            foreach (var m in ModuleColumns)
            {
                Exec("INSERT OR IGNORE INTO modules (name) VALUES (@p0)", m.Key);
                CreateTable(m.Key.ToLowerInvariant(), Common + "," + m.Value);
            }
            CreateTable("email_addresses", "email_address,email_address_caps,invalid_email INTEGER DEFAULT 0,opt_out INTEGER DEFAULT 0,date_created,date_modified");
            CreateTable("email_addr_bean_rel", "email_address_id,bean_id,bean_module,primary_address INTEGER DEFAULT 0,reply_to_address INTEGER DEFAULT 0,date_created,date_modified");
            // Here relationships holds the links between records themselves, one row per linked
            // pair; in SugarCRM the relationships table holds relationship definitions, and the
            // links go in per-relationship join tables such as meetings_users.
            CreateTable("relationships", "module1,module1_id,module2,module2_id,date_modified");
        }

        static string Now() { return DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }

        public static string Md5(string text)
        {
            return string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        // Every table has id and deleted; other columns are text compared without case, as in the MySQL server.
        void CreateTable(string table, string columns)
        {
            var defs = columns.Split(',').Distinct().Select(c => c.Contains(" ") ? c : c + " TEXT COLLATE NOCASE");
            Exec("CREATE TABLE IF NOT EXISTS " + table + " (id TEXT PRIMARY KEY COLLATE NOCASE, deleted INTEGER DEFAULT 0, " + string.Join(", ", defs) + ")");
        }

        SQLiteCommand Cmd(string sql, params object[] args)
        {
            var cmd = new SQLiteCommand(sql, db);
            for (int i = 0; i < args.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, args[i]);
            }
            return cmd;
        }

        void Exec(string sql, params object[] args) { using (var c = Cmd(sql, args)) c.ExecuteNonQuery(); }

        object Scalar(string sql, params object[] args) { using (var c = Cmd(sql, args)) return c.ExecuteScalar(); }

        List<Dictionary<string, string>> Rows(SQLiteCommand cmd)
        {
            var rows = new List<Dictionary<string, string>>();
            using (cmd)
            using (var r = cmd.ExecuteReader())
            {
                while (r.Read())
                {
                    var row = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        row[r.GetName(i)] = r.IsDBNull(i) ? "" : Convert.ToString(r.GetValue(i), CultureInfo.InvariantCulture);
                    }
                    rows.Add(row);
                }
            }
            return rows;
        }

        List<string> Columns(string table)
        {
            return Rows(Cmd("PRAGMA table_info(" + table + ")")).Select(r => r["name"]).ToList();
        }

        void AddColumns(string table, IEnumerable<string> names)
        {
            var have = new HashSet<string>(Columns(table), StringComparer.OrdinalIgnoreCase);
            foreach (string n in names.Where(n => !have.Contains(n)))
            {
                Exec("ALTER TABLE " + table + " ADD COLUMN " + n + " TEXT COLLATE NOCASE");
            }
        }

        // The module's canonical name (as listed in the modules table), or a "Module Does Not Exist" error.
        public string Module(string module)
        {
            object name = Scalar("SELECT name FROM modules WHERE name = @p0", module ?? "");
            if (name == null)
            {
                throw new CrmError("20", "Module Does Not Exist", "This module is not available on this server");
            }
            return (string)name;
        }

        static string Table(string module) { return module.ToLowerInvariant(); }

        string LinkTable(string module)
        {
            string link = Table(module) + "_users";
            CreateTable(link, "record_id,user_id,date_modified");
            return link;
        }

        // MySQL string literals ('...' or "...", with \ escapes or doubled quotes) become parameters; `name` becomes "name".
        static string Literals(string sql, SQLiteCommand cmd)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < sql.Length; i++)
            {
                char q = sql[i];
                if (q == '\'' || q == '"')
                {
                    var v = new StringBuilder();
                    for (i++; i < sql.Length; i++)
                    {
                        char d = sql[i];
                        if (d == '\\' && i + 1 < sql.Length)
                        {
                            char e = sql[++i];
                            v.Append(e == 'n' ? '\n' : e == 'r' ? '\r' : e == 't' ? '\t' : e == '0' ? '\0' : e == 'Z' ? '\x1a' : e);
                        }
                        else if (d == q && i + 1 < sql.Length && sql[i + 1] == q) { v.Append(q); i++; }
                        else if (d == q) break;
                        else v.Append(d);
                    }
                    string p = "@q" + cmd.Parameters.Count;
                    cmd.Parameters.AddWithValue(p, v.ToString());
                    sb.Append(p);
                }
                else
                {
                    sb.Append(q == '`' ? '"' : q);
                }
            }
            return sb.ToString();
        }

        // Runs a client's query on a module table; a column it names that the table lacks is added
        // (as set_entry adds unknown fields), then the query runs again.
        List<Dictionary<string, string>> Query(string table, Func<SQLiteCommand> build)
        {
            for (int tries = 0; ; tries++)
            {
                try
                {
                    return Rows(build());
                }
                catch (SQLiteException e)
                {
                    // A query naming a column the table lacks gets that column added and runs
                    // again, so it matches nothing on that column instead of failing; SugarCRM's
                    // MySQL database rejects a query on an unknown column.
                    Match m = Regex.Match(e.Message, "no such column: (?:" + table + "\\.)?([A-Za-z_][A-Za-z0-9_]*)$", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                    if (!m.Success || tries > 10)
                    {
                        throw new CrmError("1000", "Query Failed", e.Message);
                    }
                    AddColumns(table, new[] { m.Groups[1].Value });
                }
            }
        }

        Entry ToEntry(string module, Dictionary<string, string> row, IEnumerable<string> fields)
        {
            var entry = new Entry { Id = row["id"], Module = module };
            var names = (fields ?? new string[0]).Where(f => !string.IsNullOrEmpty(f)).ToList();
            foreach (string f in names.Count > 0 ? names : row.Keys.ToList())
            {
                string value;
                if (f.Equals("name", StringComparison.OrdinalIgnoreCase) && row.ContainsKey("first_name") && (!row.TryGetValue("name", out value) || value == ""))
                {
                    entry.Fields.Add(new KeyValuePair<string, string>(f, (row["first_name"] + " " + row["last_name"]).Trim()));
                }
                else if (row.TryGetValue(f, out value))
                {
                    entry.Fields.Add(new KeyValuePair<string, string>(f, value));
                }
            }
            return entry;
        }

        public string EnsureUser(string userName, string password)
        {
            lock (this)
            {
                object id = Scalar("SELECT id FROM users WHERE user_name = @p0 AND deleted = 0", userName);
                if (id == null)
                {
                    id = Guid.NewGuid().ToString();
                    Exec("INSERT INTO users (id, user_name, last_name, status, is_admin, date_entered, date_modified) VALUES (@p0, @p1, @p1, 'Active', '1', @p2, @p2)", id, userName, Now());
                }
                Exec("UPDATE users SET user_hash = @p0 WHERE id = @p1", Md5(password), id);
                return (string)id;
            }
        }

        // The user's id when the password is the MD5 of the user's password (any case), or, with an
        // LDAP key, that password encrypted as the client's LDAP login does; else null.
        public string Login(string userName, string password, string ldapKey)
        {
            lock (this)
            {
                var rows = Rows(Cmd("SELECT id, user_hash FROM users WHERE user_name = @p0 AND deleted = 0", userName ?? ""));
                if (rows.Count == 0 || password == null)
                {
                    return null;
                }
                string hash = rows[0]["user_hash"];
                if (password.ToLowerInvariant() == hash || (ldapKey != null && Md5(LdapDecrypt(password, ldapKey)) == hash))
                {
                    return rows[0]["id"];
                }
                return null;
            }
        }

        // TripleDES-CBC, key = first 24 characters of the key's MD5 hex, IV "password", zero padding, hex text.
        static string LdapDecrypt(string hex, string ldapKey)
        {
            try
            {
                byte[] data = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
                var tdes = new TripleDESCryptoServiceProvider { Mode = CipherMode.CBC, Padding = PaddingMode.None };
                tdes.Key = Encoding.UTF8.GetBytes(Md5(ldapKey).Substring(0, 24));
                tdes.IV = Encoding.UTF8.GetBytes("password");
                return Encoding.UTF8.GetString(tdes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length)).TrimEnd('\0');
            }
            catch (Exception)
            {
                return "";
            }
        }

        public List<Entry> GetEntryList(string module, string query, string orderBy, int offset, IList<string> fields, int max, int deleted)
        {
            lock (this)
            {
                module = Module(module);
                string table = Table(module);
                return Query(table, () =>
                {
                    var cmd = new SQLiteCommand(db);
                    string sql = "SELECT * FROM " + table + " WHERE " + table + ".deleted = " + (deleted == 1 ? 1 : 0);
                    if (!string.IsNullOrWhiteSpace(query)) sql += " AND (" + Literals(query, cmd) + ")";
                    if (!string.IsNullOrWhiteSpace(orderBy)) sql += " ORDER BY " + Literals(orderBy, cmd);
                    cmd.CommandText = sql + " LIMIT " + (max > 0 ? max : -1) + " OFFSET " + Math.Max(offset, 0);
                    return cmd;
                }).Select(r => ToEntry(module, r, fields)).ToList();
            }
        }

        public List<Entry> GetEntry(string module, string id, IList<string> fields)
        {
            lock (this)
            {
                module = Module(module);
                return Rows(Cmd("SELECT * FROM " + Table(module) + " WHERE id = @p0 AND deleted = 0", id ?? "")).Select(r => ToEntry(module, r, fields)).ToList();
            }
        }

        // Updates the record whose id is given, else inserts one (new GUID unless an id is given).
        public string SetEntry(string module, string userId, IEnumerable<KeyValuePair<string, string>> pairs)
        {
            lock (this)
            {
                module = Module(module);
                string table = Table(module);
                var f = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var p in pairs.Where(p => p.Key != null && Identifier.IsMatch(p.Key)))
                {
                    f[p.Key.ToLowerInvariant()] = p.Value ?? "";
                }
                string id;
                f.TryGetValue("id", out id);
                f.Remove("id");
                string now = Now();
                bool exists = !string.IsNullOrEmpty(id) && Convert.ToInt32(Scalar("SELECT COUNT(*) FROM " + table + " WHERE id = @p0", id)) > 0;
                if (!exists)
                {
                    id = string.IsNullOrEmpty(id) ? Guid.NewGuid().ToString() : id;
                    f["date_entered"] = now;
                    f["created_by"] = userId;
                    if (!f.ContainsKey("deleted") || f["deleted"] == "") f["deleted"] = "0";
                    if (!f.ContainsKey("assigned_user_id") || f["assigned_user_id"] == "") f["assigned_user_id"] = userId;
                    if (module == "Cases" && (!f.ContainsKey("case_number") || f["case_number"] == ""))
                        f["case_number"] = Convert.ToString(Scalar("SELECT IFNULL(MAX(case_number), 0) + 1 FROM cases"));
                }
                f["date_modified"] = now;
                f["modified_user_id"] = userId;
                string accountId;
                if (f.TryGetValue("account_id", out accountId) && accountId != "" && !f.ContainsKey("account_name"))
                {
                    object accountName = Scalar("SELECT name FROM accounts WHERE id = @p0 AND deleted = 0", accountId);
                    if (accountName != null) f["account_name"] = (string)accountName;
                }
                // A field the table lacks becomes a new column here, so it is stored and returned
                // by later reads; SugarCRM's set_entry saves only the fields defined for the
                // module and drops the others.
                AddColumns(table, f.Keys);
                var keys = f.Keys.ToList();
                var args = new List<object> { id };
                args.AddRange(keys.Select(k => (object)f[k]));
                if (exists)
                {
                    Exec("UPDATE " + table + " SET " + string.Join(", ", keys.Select((k, i) => k + " = @p" + (i + 1))) + " WHERE id = @p0", args.ToArray());
                }
                else
                {
                    Exec("INSERT INTO " + table + " (id, " + string.Join(", ", keys) + ") VALUES (@p0, " + string.Join(", ", keys.Select((k, i) => "@p" + (i + 1))) + ")", args.ToArray());
                }
                if (f.ContainsKey("email1") || f.ContainsKey("email2"))
                {
                    SyncEmails(module, table, id, now);
                }
                return id;
            }
        }

        // email1 (primary) and email2 of the record become its active email_addr_bean_rel rows; others are marked deleted.
        void SyncEmails(string module, string table, string id, string now)
        {
            var row = Rows(Cmd("SELECT * FROM " + table + " WHERE id = @p0", id))[0];
            var wanted = new List<KeyValuePair<string, int>>();
            foreach (var slot in new[] { new KeyValuePair<string, int>("email1", 1), new KeyValuePair<string, int>("email2", 0) })
            {
                string address;
                if (row.TryGetValue(slot.Key, out address) && address.Trim() != "")
                    wanted.Add(new KeyValuePair<string, int>(address.Trim(), slot.Value));
            }
            var current = Rows(Cmd("SELECT r.id, ea.email_address, r.primary_address FROM email_addr_bean_rel r JOIN email_addresses ea ON ea.id = r.email_address_id "
                + "WHERE r.bean_id = @p0 AND r.bean_module = @p1 AND r.deleted = 0", id, module));
            foreach (var rel in current)
            {
                if (!wanted.Any(w => string.Equals(w.Key, rel["email_address"], StringComparison.OrdinalIgnoreCase) && w.Value.ToString() == rel["primary_address"]))
                    Exec("UPDATE email_addr_bean_rel SET deleted = 1, date_modified = @p0 WHERE id = @p1", now, rel["id"]);
            }
            foreach (var w in wanted)
            {
                if (current.Any(rel => string.Equals(w.Key, rel["email_address"], StringComparison.OrdinalIgnoreCase) && w.Value.ToString() == rel["primary_address"]))
                    continue;
                object addressId = Scalar("SELECT id FROM email_addresses WHERE email_address_caps = @p0 AND deleted = 0", w.Key.ToUpperInvariant());
                if (addressId == null)
                {
                    addressId = Guid.NewGuid().ToString();
                    Exec("INSERT INTO email_addresses (id, email_address, email_address_caps, date_created, date_modified) VALUES (@p0, @p1, @p2, @p3, @p3)",
                        addressId, w.Key, w.Key.ToUpperInvariant(), now);
                }
                Exec("INSERT INTO email_addr_bean_rel (id, email_address_id, bean_id, bean_module, primary_address, date_created, date_modified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p5)",
                    Guid.NewGuid().ToString(), addressId, id, module, w.Value, now);
            }
        }

        public string SetNoteAttachment(string userId, string id, string filename, string file)
        {
            return SetEntry("Notes", userId, new[] {
                new KeyValuePair<string, string>("id", id), new KeyValuePair<string, string>("filename", filename), new KeyValuePair<string, string>("file", file) });
        }

        // A link with Users goes on <module>_users (record_id, user_id); others on relationships.
        public void SetRelationship(string module1, string id1, string module2, string id2)
        {
            lock (this)
            {
                module1 = Module(module1);
                module2 = Module(module2);
                string now = Now();
                if ((module1 == "Users") != (module2 == "Users"))
                {
                    string link = LinkTable(module1 == "Users" ? module2 : module1);
                    string record = module1 == "Users" ? id2 : id1, user = module1 == "Users" ? id1 : id2;
                    if (Convert.ToInt32(Scalar("SELECT COUNT(*) FROM " + link + " WHERE record_id = @p0 AND user_id = @p1 AND deleted = 0", record, user)) > 0)
                        Exec("UPDATE " + link + " SET date_modified = @p2 WHERE record_id = @p0 AND user_id = @p1 AND deleted = 0", record, user, now);
                    else
                        Exec("INSERT INTO " + link + " (id, record_id, user_id, date_modified) VALUES (@p0, @p1, @p2, @p3)", Guid.NewGuid().ToString(), record, user, now);
                    return;
                }
                if (RelatedIds(module1, id1, module2).Contains(id2))
                    return;
                Exec("INSERT INTO relationships (id, module1, module1_id, module2, module2_id, date_modified) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                    Guid.NewGuid().ToString(), module1, id1, module2, id2, now);
            }
        }

        List<string> RelatedIds(string module, string id, string related)
        {
            if ((module == "Users") != (related == "Users"))
            {
                string link = LinkTable(module == "Users" ? related : module);
                return Rows(Cmd("SELECT " + (module == "Users" ? "record_id" : "user_id") + " AS rid FROM " + link + " WHERE "
                    + (module == "Users" ? "user_id" : "record_id") + " = @p0 AND deleted = 0", id)).Select(r => r["rid"]).ToList();
            }
            return Rows(Cmd("SELECT module2_id AS rid FROM relationships WHERE module1 = @p0 AND module1_id = @p1 AND module2 = @p2 AND deleted = 0 "
                + "UNION SELECT module1_id FROM relationships WHERE module2 = @p0 AND module2_id = @p1 AND module1 = @p2 AND deleted = 0", module, id, related))
                .Select(r => r["rid"]).ToList();
        }

        // The records of related linked to the record; each row has id, date_modified, deleted.
        public List<Dictionary<string, string>> GetRelationships(string module, string id, string related, string query, int deleted)
        {
            lock (this)
            {
                module = Module(module);
                related = Module(related);
                string table = Table(related);
                var ids = RelatedIds(module, id, related);
                if (ids.Count == 0)
                {
                    return new List<Dictionary<string, string>>();
                }
                return Query(table, () =>
                {
                    var cmd = new SQLiteCommand(db);
                    var names = ids.Select((x, i) => { cmd.Parameters.AddWithValue("@r" + i, x); return "@r" + i; });
                    string sql = "SELECT id, date_modified, deleted FROM " + table + " WHERE " + table + ".id IN (" + string.Join(", ", names) + ")";
                    if (deleted == 0) sql += " AND " + table + ".deleted = 0";
                    if (!string.IsNullOrWhiteSpace(query)) sql += " AND (" + Literals(query, cmd) + ")";
                    cmd.CommandText = sql;
                    return cmd;
                });
            }
        }

        public List<string> Modules()
        {
            lock (this)
            {
                return Rows(Cmd("SELECT name FROM modules ORDER BY rowid")).Select(r => r["name"]).ToList();
            }
        }

        public List<string> ModuleFields(string module)
        {
            lock (this)
            {
                return Columns(Table(Module(module)));
            }
        }

        // The users, contacts and leads linked to a meeting or call: [id, first_name, last_name, email1, module].
        public List<string[]> Attendees(string module, string id)
        {
            lock (this)
            {
                module = Module(module);
                var list = new List<string[]>();
                foreach (string related in new[] { "Users", "Contacts", "Leads" })
                {
                    foreach (string rid in RelatedIds(module, id, related))
                    {
                        foreach (var r in Rows(Cmd("SELECT id, first_name, last_name, email1 FROM " + Table(related) + " WHERE id = @p0 AND deleted = 0", rid)))
                            list.Add(new[] { r["id"], r["first_name"], r["last_name"], r["email1"], related });
                    }
                }
                return list;
            }
        }

        // search_by_module: records whose name (first or last name for people) or an email address starts with the text.
        public List<Entry> Search(string text, IEnumerable<string> modules)
        {
            lock (this)
            {
                var result = new List<Entry>();
                foreach (string m in modules.Where(m => !string.IsNullOrEmpty(m)))
                {
                    string module = Module(m), table = Table(module);
                    var cols = Columns(table);
                    string nameMatch = cols.Contains("first_name") ? "first_name LIKE @p0 OR last_name LIKE @p0" : "name LIKE @p0";
                    var rows = Rows(Cmd("SELECT * FROM " + table + " WHERE deleted = 0 AND (" + nameMatch + " OR id IN (SELECT r.bean_id FROM email_addr_bean_rel r "
                        + "JOIN email_addresses ea ON ea.id = r.email_address_id WHERE r.bean_module = @p1 AND r.deleted = 0 AND ea.deleted = 0 AND ea.email_address LIKE @p0))",
                        (text ?? "") + "%", module));
                    result.AddRange(rows.Select(r => ToEntry(module, r, new[] { "id", "name", "first_name", "last_name", "email1", "account_name" })));
                }
                return result;
            }
        }

        // sync_get_modified_relationships: the records of related on the user's <related>_users list
        // whose record or link was modified in (from, to]; returns the page and the total count.
        public List<Entry> ModifiedRelationships(string module, string related, string from, string to, int offset, int max, int deleted,
            string userId, IList<string> fields, string relationship, out int total)
        {
            lock (this)
            {
                related = Module(related);
                if (Module(module) != "Users" || !string.Equals(relationship, Table(related) + "_users", StringComparison.OrdinalIgnoreCase))
                {
                    throw new CrmError("1000", "Relationship Not Supported", "Only the <module>_users lists of Users are kept here");
                }
                string table = Table(related), link = LinkTable(related);
                string where = " FROM " + table + " m JOIN " + link + " r ON r.record_id = m.id WHERE r.user_id = @p0"
                    + (deleted == 0 ? " AND r.deleted = 0 AND m.deleted = 0" : "")
                    + " AND ((m.date_modified > @p1 AND m.date_modified <= @p2) OR (r.date_modified > @p1 AND r.date_modified <= @p2))";
                total = Convert.ToInt32(Scalar("SELECT COUNT(DISTINCT m.id)" + where, userId, from ?? "", to ?? ""));
                return Rows(Cmd("SELECT DISTINCT m.*" + where + " ORDER BY m.date_modified LIMIT " + (max > 0 ? max : -1) + " OFFSET " + Math.Max(offset, 0),
                    userId, from ?? "", to ?? "")).Select(r => ToEntry(related, r, fields)).ToList();
            }
        }
    }
}
