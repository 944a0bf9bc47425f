// Stands in for the CRM server's SOAP service (<host>/soap.php), in the form the add-in's client
// speaks under Mono: document/literal, the operation element and every reply element in the
// namespace http://www.sugarcrm.com/sugarcrm, parameters as child elements, arrays as repeated
// <string>, <name_value>, <entry_value>, <field>, <id_mod> items, the reply as
// <opResponse><return>...</return></opResponse>.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace CrmServer
{
    public class SoapService
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace X = "http://www.sugarcrm.com/sugarcrm";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

        readonly CrmStore store;
        readonly string ldapKey;
        readonly Dictionary<string, string> sessions = new Dictionary<string, string>();

        public SoapService(CrmStore store, string ldapKey)
        {
            this.store = store;
            this.ldapKey = ldapKey;
        }

        public string Handle(string body, out int status)
        {
            XElement op = XDocument.Parse(body).Root.Element(Soap + "Body").Elements().First();
            string name = op.Name.LocalName;
            Console.WriteLine("soap " + name);
            status = 200;
            object[] result;
            try
            {
                result = Dispatch(name, op);
            }
            catch (NotSupportedException e)
            {
                status = 500;
                return Envelope(new XElement(Soap + "Fault", new XElement("faultcode", "s:Client"), new XElement("faultstring", e.Message)));
            }
            return Envelope(new XElement(X + (name + "Response"), new XElement(X + "return", result)));
        }

        static string Envelope(XElement content)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                new XAttribute(XNamespace.Xmlns + "xsi", Xsi), new XElement(Soap + "Body", content)).ToString(SaveOptions.DisableFormatting);
        }

        // ---- request parameters
        static string S(XElement op, string name)
        {
            XElement e = op.Elements().FirstOrDefault(c => c.Name.LocalName == name);
            return e == null || (string)e.Attribute(Xsi + "nil") == "true" ? null : e.Value;
        }

        static int I(XElement op, string name)
        {
            int n;
            return int.TryParse(S(op, name), out n) ? n : 0;
        }

        static XElement Child(XElement op, string name) { return op.Elements().FirstOrDefault(c => c.Name.LocalName == name); }

        static List<string> Strings(XElement op, string name)
        {
            XElement e = Child(op, name);
            return e == null ? new List<string>() : e.Elements().Select(c => (string)c.Attribute(Xsi + "nil") == "true" ? null : c.Value).ToList();
        }

        static List<KeyValuePair<string, string>> NameValues(XElement list)
        {
            return list == null ? new List<KeyValuePair<string, string>>()
                : list.Elements().Select(nv => new KeyValuePair<string, string>(S(nv, "name"), S(nv, "value"))).ToList();
        }

        // ---- reply parts
        static XElement E(string name, params object[] content) { return new XElement(X + name, content); }

        static XElement Error(string number, string name, string description) { return E("error", E("number", number), E("name", name), E("description", description)); }

        static XElement NoError() { return Error("0", "No Error", "No Error"); }

        static XElement Error(CrmError e) { return Error(e.Number, e.Name, e.Message); }

        static XElement NameValue(string name, string value) { return E("name_value", E("name", name), E("value", value)); }

        static XElement EntryValue(Entry e)
        {
            return E("entry_value", E("id", e.Id), E("module_name", e.Module), E("name_value_list", e.Fields.Select(f => NameValue(f.Key, f.Value))));
        }

        static XElement Field(string name)
        {
            // Every field other than id is reported as a non-required varchar whose label is its
            // own name, with empty options, whereas the real CRM service reports each field's
            // declared type, label, required flag and option list.
            return E("field", E("name", name), E("type", name == "id" ? "id" : "varchar"), E("label", name), E("required", name == "id" ? 1 : 0), E("options"));
        }

        static object[] EntryList(List<Entry> entries, int offset, XElement error)
        {
            var names = entries.SelectMany(e => e.Fields.Select(f => f.Key)).Distinct();
            return new object[] { E("result_count", entries.Count), E("next_offset", offset + entries.Count),
                E("field_list", names.Select(Field)), E("entry_list", entries.Select(EntryValue)), error };
        }

        static string Base64(XElement xml) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(xml.ToString(SaveOptions.DisableFormatting))); }

        static XElement InvalidSession() { return Error("11", "Invalid Session ID", "The session ID is invalid"); }

        string User(string session)
        {
            lock (sessions)
            {
                string user;
                return session != null && sessions.TryGetValue(session, out user) ? user : null;
            }
        }

        object[] Dispatch(string name, XElement op)
        {
            string user = User(S(op, "session"));
            try
            {
                switch (name)
                {
                    case "login":
                        {
                            XElement auth = Child(op, "user_auth");
                            string id = store.Login(S(auth, "user_name"), S(auth, "password"), ldapKey);
                            if (id == null)
                            {
                                return new object[] { E("id", "-1"), Error("10", "Invalid Login", "Login attempt failed please check the username and password") };
                            }
                            byte[] random = new byte[16];
                            new RNGCryptoServiceProvider().GetBytes(random);
                            string session = string.Concat(random.Select(b => b.ToString("x2")));
                            lock (sessions) sessions[session] = id;
                            return new object[] { E("id", session), NoError() };
                        }
                    case "seamless_login":
                        return new object[] { user != null ? 1 : 0 };
                    case "get_user_id":
                        return new object[] { user ?? "-1" };
                    case "get_entry_list":
                        {
                            if (user == null) return EntryList(new List<Entry>(), 0, InvalidSession());
                            int offset = I(op, "offset");
                            return EntryList(store.GetEntryList(S(op, "module_name"), S(op, "query"), S(op, "order_by"), offset, Strings(op, "select_fields"),
                                I(op, "max_results"), I(op, "deleted")), offset, NoError());
                        }
                    case "get_entry":
                        {
                            if (user == null) return new object[] { E("field_list"), E("entry_list"), InvalidSession() };
                            var entries = store.GetEntry(S(op, "module_name"), S(op, "id"), Strings(op, "select_fields"));
                            return new object[] { E("field_list", entries.SelectMany(e => e.Fields.Select(f => f.Key)).Distinct().Select(Field)),
                                E("entry_list", entries.Select(EntryValue)), NoError() };
                        }
                    case "set_entry":
                        if (user == null) return new object[] { E("id", "-1"), InvalidSession() };
                        return new object[] { E("id", store.SetEntry(S(op, "module_name"), user, NameValues(Child(op, "name_value_list")))), NoError() };
                    case "set_note_attachment":
                        {
                            if (user == null) return new object[] { E("id", "-1"), InvalidSession() };
                            XElement note = Child(op, "note");
                            return new object[] { E("id", store.SetNoteAttachment(user, S(note, "id"), S(note, "filename"), S(note, "file"))), NoError() };
                        }
                    case "set_relationship":
                        {
                            if (user == null) return InvalidSession().Elements().ToArray();
                            XElement v = Child(op, "set_relationship_value");
                            store.SetRelationship(S(v, "module1"), S(v, "module1_id"), S(v, "module2"), S(v, "module2_id"));
                            return NoError().Elements().ToArray();
                        }
                    case "get_relationships":
                        {
                            if (user == null) return new object[] { E("ids"), InvalidSession() };
                            var rows = store.GetRelationships(S(op, "module_name"), S(op, "module_id"), S(op, "related_module"), S(op, "related_module_query"), I(op, "deleted"));
                            return new object[] { E("ids", rows.Select(r => E("id_mod", E("id", r["id"]), E("date_modified", r["date_modified"]), E("deleted", r["deleted"])))), NoError() };
                        }
                    case "get_module_fields":
                        {
                            if (user == null) return new object[] { E("module_name", S(op, "module_name")), E("module_fields"), InvalidSession() };
                            return new object[] { E("module_name", store.Module(S(op, "module_name"))), E("module_fields", store.ModuleFields(S(op, "module_name")).Select(Field)), NoError() };
                        }
                    case "get_available_modules":
                        if (user == null) return new object[] { E("modules"), InvalidSession() };
                        return new object[] { E("modules", store.Modules().Select(m => E("string", m))), NoError() };
                    case "get_attendee_list":
                        {
                            if (user == null) return new object[] { E("result", ""), InvalidSession() };
                            var attendees = new XElement("attendees", store.Attendees(S(op, "module_name"), S(op, "id")).Select(a =>
                                new XElement("attendee", new XElement("id", a[0]), new XElement("first_name", a[1]), new XElement("last_name", a[2]),
                                    new XElement("email1", a[3]), new XElement("module", a[4]))));
                            return new object[] { E("result", Base64(attendees)), NoError() };
                        }
                    case "search_by_module":
                        {
                            if (store.Login(S(op, "user_name"), S(op, "password"), null) == null)
                            {
                                return EntryList(new List<Entry>(), 0, Error("10", "Invalid Login", "Login attempt failed please check the username and password"));
                            }
                            int offset = I(op, "offset"), max = I(op, "max_results");
                            var found = store.Search(S(op, "search_string"), Strings(op, "modules")).Skip(Math.Max(offset, 0)).ToList();
                            return EntryList(max > 0 ? found.Take(max).ToList() : found, offset, NoError());
                        }
                    case "sync_get_modified_relationships":
                        {
                            var fields = Strings(op, "select_fields");
                            if (user == null) return new object[] { E("result_count", 0), E("next_offset", 0), E("total_count", 0), E("field_list"), E("entry_list", ""), InvalidSession() };
                            int total, offset = I(op, "offset");
                            var entries = store.ModifiedRelationships(S(op, "module_name"), S(op, "related_module"), S(op, "from_date"), S(op, "to_date"), offset,
                                I(op, "max_results"), I(op, "deleted"), S(op, "module_id") ?? user, fields, S(op, "relationship_name"), out total);
                            // Values are HTML-escaped, as the client's sugar_name_value_list decodes them.
                            var items = new XElement("items", entries.Select(e => new XElement("item", new XElement("id", e.Id), new XElement("module", e.Module),
                                new XElement("name_value_list", e.Fields.Select(f => new XElement("name_value", new XElement("name", f.Key), new XElement("value", WebUtility.HtmlEncode(f.Value))))))));
                            return new object[] { E("result_count", entries.Count), E("next_offset", offset + entries.Count), E("total_count", total),
                                E("field_list", fields.Select(f => E("string", f))), E("entry_list", Base64(items)), NoError() };
                        }
                    default:
                        // An operation not named above gets a SOAP fault with HTTP status 500
                        // here, while the real CRM service answers many more operations with
                        // ordinary replies.
                        throw new NotSupportedException("Operation " + name + " is not answered by the CRM stand-in");
                }
            }
            catch (CrmError e)
            {
                Console.WriteLine("  error " + e.Number + " " + e.Name + ": " + e.Message);
                switch (name)
                {
                    case "set_relationship": return Error(e).Elements().ToArray();
                    case "get_entry_list": case "search_by_module": return EntryList(new List<Entry>(), 0, Error(e));
                    case "get_entry": return new object[] { E("field_list"), E("entry_list"), Error(e) };
                    case "get_relationships": return new object[] { E("ids"), Error(e) };
                    case "get_module_fields": return new object[] { E("module_name", S(op, "module_name")), E("module_fields"), Error(e) };
                    case "get_attendee_list": return new object[] { E("result", ""), Error(e) };
                    case "sync_get_modified_relationships": return new object[] { E("result_count", 0), E("next_offset", 0), E("total_count", 0), E("field_list"), E("entry_list", ""), Error(e) };
                    default: return new object[] { E("id", "-1"), Error(e) };
                }
            }
        }
    }
}
