/*
 * Checks the lookups that link Outlook entry IDs to server IDs in SyncDataManager, the parsing of
 * a sync reply by SyncHelper, and the date conversions in SyncController and DateTimeWithZone. It
 * also checks the ignored-address list kept across form instances. Store tests draw fresh GUIDs
 * from NewId, so each test's records cannot match another's.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace OutlookAddIn.Tests
{
    /// <summary>
    /// The rules the sync rests on: the sync store's lookups, the records read from the CRM's sync
    /// reply, the server dates read as local time; and the ignored addresses kept by the settings
    /// screen.
    /// </summary>
    public class SyncStoreTests
    {
        static string NewId()
        {
            return Guid.NewGuid().ToString();
        }

        [Fact]
        public void CallsAreFoundUnderCallAndAppointment()
        {
            var store = new SyncDataManager();
            string entryId = NewId(), sugarId = NewId();

            // as UpdateOutlookAppointment records a call: "Appointment" with the call flag
            store.AddSyncItem("Appointment", entryId, sugarId, 1, DateTime.Now.ToString(), 1);

            Assert.True(store.IsCall(entryId));
            Assert.Equal(sugarId, store.GetSugarID("Call", entryId));
            Assert.Equal(sugarId, store.GetSugarID("Appointment", entryId));
            Assert.Equal(entryId, store.GetOutlookID("Call", sugarId));
            Assert.True(store.IsMarked("Call", entryId));
            // An empty string, not null, means there is no link. A call is not found under "Task".
            Assert.Equal("", store.GetSugarID("Task", entryId));
            Assert.False(store.IsCall(NewId()));
        }

        [Fact]
        public void MarkedItemIsUnsyncedUntilAddedAndAddingAgainReplacesTheLink()
        {
            var store = new SyncDataManager();
            string entryId = NewId(), first = NewId(), second = NewId(), when = DateTime.Now.ToString();

            // Marking alone gives no last sync date and no server ID; both read as "".
            store.MarkForSync("Contact", entryId, 1);
            Assert.True(store.IsMarked("Contact", entryId));
            Assert.Equal("", store.GetLastSyncDate("Contact", entryId));
            Assert.Equal("", store.GetSugarID("Contact", entryId));

            store.AddSyncItem("Contact", entryId, first, 1, when, 0);
            // A second add for the same entry replaces the link. The first server ID no longer
            // maps back, and the date comes from the latest add.
            store.AddSyncItem("Contact", entryId, second, 1, when, 0);
            Assert.Equal(second, store.GetSugarID("Contact", entryId));
            Assert.Equal("", store.GetOutlookID("Contact", first));
            Assert.Equal(when, store.GetLastSyncDate("Contact", entryId));
        }

        [Fact]
        public void AppointmentRelationshipsAreReplacedAfterAClear()
        {
            var store = new SyncDataManager();
            string entryId = NewId(), contact = NewId(), account = NewId();

            // Relationships come back keyed by related record ID with the module as value. An
            // unknown entry gives an empty collection.
            Assert.Empty(store.GetAppointmentRelationships(entryId));
            store.CreateAppointmentRelationship(entryId, "Contacts", contact);
            store.CreateAppointmentRelationship(entryId, "Accounts", account);
            // Adding the same account twice keeps one entry, so the count is 2, not 3.
            store.CreateAppointmentRelationship(entryId, "Accounts", account);
            Assert.Equal(2, store.GetAppointmentRelationships(entryId).Count);
            Assert.Equal("Accounts", store.GetAppointmentRelationships(entryId)[account]);

            store.ClearAppointmentRelationships(entryId);
            // After the clear, the contact ID can be added again under a new module, and only that
            // entry remains.
            store.CreateAppointmentRelationship(entryId, "Users", contact);
            Assert.Single(store.GetAppointmentRelationships(entryId));
            Assert.Equal("Users", store.GetAppointmentRelationships(entryId)[contact]);
        }

        [Fact]
        public void SyncReplyItemsKeepTheirOrderAndFields()
        {
            // The description is escaped twice in the XML. Parsing leaves "R &amp; D", which
            // GetValue turns into "R & D".
            string xml = "<?xml version=\"1.0\"?><items>"
                + "<item><id>a1</id><module>Contacts</module><name_value_list>"
                + "<name_value><name>id</name><value>a1</value></name_value>"
                + "<name_value><name>date_modified</name><value>2026-01-02 03:04:05</value></name_value>"
                + "<name_value><name>description</name><value>R &amp;amp; D</value></name_value>"
                + "</name_value_list></item>"
                + "<item><id>b2</id><module>Contacts</module><name_value_list>"
                + "<name_value><name>id</name><value>b2</value></name_value>"
                + "<name_value><name>date_modified</name><value>2026-02-03 00:00:00</value></name_value>"
                + "</name_value_list></item></items>";

            Item[] items = SyncHelper.GetSugarItems(xml).Items;

            Assert.Equal(new[] { "a1", "b2" }, Array.ConvertAll(items, i => i.Id));
            Assert.Equal("Contacts", items[0].Module);
            // name_values keep the reply's order, so index 1 is date_modified.
            Assert.Equal("2026-01-02 03:04:05", items[0].name_value_list.name_values[1].Value);
            Assert.Equal("R & D", items[0].name_value_list.GetValue("description"));
            // A reply with no items yields an empty array rather than null.
            Assert.Empty(SyncHelper.GetSugarItems("<items></items>").Items);
        }

        [Fact]
        public void ServerDatesAreUtcAndComeBackUnchangedAfterARoundTrip()
        {
            TestAddin.Start();
            SyncController controller = TestAddin.Ui(() => new SyncController("MARK", false));

            // GetCorrectDate reads server text as UTC and returns local time, and GetUTCDateTime
            // reverses it. In a zone one hour ahead, 10:30 becomes 11:30 and formats back to
            // 10:30.
            DateTime local = controller.GetCorrectDate("2026-03-04 10:30:00");
            Assert.Equal(new DateTime(2026, 3, 4, 10, 30, 0, DateTimeKind.Utc).ToLocalTime(), local);
            Assert.Equal("2026-03-04 10:30:00", string.Format("{0:yyyy-MM-dd HH:mm:ss}", controller.GetUTCDateTime(local)));
            TimeZoneInfo berlin = TimeZoneInfo.FindSystemTimeZoneById("Europe/Berlin");
            // LocalTime applies the offset in force at that date: 10:00 gives 12:00 in July, when
            // the given zone is two hours ahead.
            Assert.Equal(new DateTime(2026, 7, 1, 12, 0, 0), new DateTimeWithZone(new DateTime(2026, 7, 1, 10, 0, 0), berlin).LocalTime);
            // no text: the fixed fallback date
            Assert.Equal(new DateTime(1970, 1, 1, 1, 1, 0), controller.GetCorrectDate(""));
        }

        [Fact]
        public void IgnoredAddressesStayAfterTheFormClosesAndMatchWithoutCase()
        {
            TestAddin.Start();
            string address = NewId() + "@Example.com";

            TestAddin.Ui(() =>
            {
                // The Manage Addresses handler is private, so it is invoked by reflection on a new
                // SettingsForm. It opens an IgnoredAddresses form, which OpenForm then returns.
                typeof(SettingsForm).GetMethod("buttonManageAddresses_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new SettingsForm(), new object[] { null, EventArgs.Empty });
                IgnoredAddresses form = TestAddin.OpenForm<IgnoredAddresses>();
                Field<TextBox>(form, "textBoxAddress").Text = address;
                Field<Button>(form, "buttonAdd").PerformClick();
                form.Close();
            });
            // The check runs after the form has closed and uses the address in upper case. The
            // list outlives the form, and matching ignores case.
            Assert.True(IgnoredAddresses.IsIgnored(address.ToUpper()));

            TestAddin.Ui(() =>
            {
                // A newly built form lists the saved address, and removing it there makes
                // IsIgnored false.
                var form = new IgnoredAddresses();
                form.Show();
                ListBox list = Field<ListBox>(form, "listBoxAddresses");
                Assert.Contains(address, list.Items.Cast<object>());
                list.SelectedItem = address;
                Field<Button>(form, "buttonRemove").PerformClick();
                Assert.DoesNotContain(address, list.Items.Cast<object>());
                form.Close();
            });
            Assert.False(IgnoredAddresses.IsIgnored(address));
        }

        static T Field<T>(Form form, string name)
        {
            // Only non-public instance fields are searched. A wrong name makes GetField return
            // null and this line throw.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
