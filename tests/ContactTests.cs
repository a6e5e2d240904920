using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXRIRIX.Common.CrmAddin;
using IXRIRIX.Common.Presentation;
using IXRIRIX.Common.Windows.Controls;
using IXRIRIX.Presentation;
using IXRIRIX.Presentation.Misc;
using IXRIRIX.Presentation.ViewModels;
using IXRIRIX.Presentation.Windows.Controls;
using IXRIRIX.Presentation.Windows.Fragments;
using IXRIRIX.Presentation.Windows.Views;
using Xunit;
using static Program.Tests.Support;

namespace Program.Tests
{
    public class ContactTests
    {
        /// <summary>Opens the contact window of a past call from the history row's contact button.</summary>
        private static ContactFormView OpenFromHistory(ViewPresenter presenter, string callId)
        {
            // The main window is disposed on leaving the block, while the contact window it opened
            // stays open and is taken as the last such form.
            using (var main = Shown(new MainFormView(presenter)))
            {
                Raise(HistoryRow(main, callId), "Contact");
            }

            var view = Application.OpenForms.OfType<ContactFormView>().Last();
            // Pump lets the new window lay out and fill its card before the caller reads it.
            Pump();
            return view;
        }

        private static ContactPreviewControlFragment Card(Form view) => Field<ContactPreviewControlFragment>(view, "contactPreviewControl");

        private static string Text(Control card, string label) => Field<Label>(card, label).Text;

        /// <summary>
        /// Each action button carries its CrmAddinActionViewModel as Tag, so the Ids name the
        /// buttons in panel order.
        /// </summary>
        private static string[] ActionIds(ContactPreviewControlFragment card)
            => Field<VirtualFlowLayoutPanel>(card, "actionsFlowLayoutPanel").Controls.Cast<Control>().Select(c => ((CrmAddinActionViewModel)c.Tag).Id).ToArray();

        [Fact]
        public void TheCardShowsTheContactsDataAndItsFieldsActions()
        {
            var presenter = Presenter(out var server);
            using (var view = OpenFromHistory(presenter, "h2"))
            {
                var card = Card(view);
                Assert.Equal("Alice Smith", Text(card, "nameLabel"));
                Assert.Equal("Ali Smith", Text(card, "akaContactNameLabel"));
                Assert.Equal("Purchasing / Purchasing manager", Text(card, "dptLabel"));
                Assert.Equal("Contoso Ltd", Text(card, "akaCompanyLabel"));
                // The number and the contact's location are joined with " | ".
                Assert.Equal("+44 20 7946 0101 | London, UK", Text(card, "telLabel"));
                // In the card the notes are separated by a "----" line; carriage returns are
                // removed so the check does not depend on the line ending.
                Assert.Equal("Prefers calls in the morning.\n----\nKey contact for the annual supply contract.", Field<TextBoxEx>(card, "notesTextBox").Text.Replace("\r", string.Empty));
                // Short type codes come before the full type names.
                Assert.Equal(new[] { "CON", "KEY", "Customer", "Decision maker" }, Field<VirtualFlowLayoutPanel>(card, "typesFlowLayoutPanel").Controls.Cast<Control>().Select(c => c.Text));
                Assert.Equal(new[] { "#createTask", "#logCall" }, ActionIds(card));

                // Each field item's Tag is its ContactFieldViewModel, which gives the well-known
                // name checked below.
                var fields = Field<TileControl>(card, "_allFieldsControl").HostedControls.OfType<ContactFieldItemControl>().ToArray();
                Assert.Equal(new[] { FieldWellKnownName.CallTo, FieldWellKnownName.Email, FieldWellKnownName.Web, FieldWellKnownName.Other, FieldWellKnownName.Notes }, fields.Select(f => ((ContactFieldViewModel)f.Tag).WellKnownName).ToArray());

                // The first field is CallTo, and its action places an outgoing call to the
                // contact's number.
                Raise(fields[0], "ActionClicked");
                Assert.Contains(server.Calls, c => c.RemoteNumber == "+44 20 7946 0101" && c.Direction == IXRIRIX.Common.CallDirection.Outgoing);
            }
        }

        [Fact]
        public void TheAkaLinesFollowTheBrandAndShowContactAndShowAllFieldsFollowTheirSwitches()
        {
            var presenter = Presenter(out var server);
            using (var view = OpenFromHistory(presenter, "h2"))
            {
                var card = Card(view);
                // ShowAka is not public, so it is set through reflection; turning it off hides
                // both aka labels but leaves the main name.
                typeof(ContactPreviewControlFragment).GetProperty("ShowAka", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(card, false);
                Assert.False(Field<Label>(card, "akaContactNameLabel").Visible);
                Assert.False(Field<Label>(card, "akaCompanyLabel").Visible);
                Assert.Equal("Alice Smith", Text(card, "nameLabel"));

                // ShowContact puts #showContact ahead of the other actions.
                card.ShowContact = true;
                Assert.Equal(new[] { "#showContact", "#createTask", "#logCall" }, ActionIds(card));

                // Fields turned on again show the contact that came while they were off.
                card.ShowAllFields = false;
                // The contact is replaced while fields are hidden; turning them on must build them
                // from the new contact, which has only call, e-mail and web fields.
                card.Contact = new ContactViewModel(server.FindContact("+44 161 496 0202"));
                card.ShowAllFields = true;
                Assert.Equal(new[] { FieldWellKnownName.CallTo, FieldWellKnownName.Email, FieldWellKnownName.Web }, Field<ContactFieldViewModel[]>(card, "_allFields").Select(f => f.WellKnownName).ToArray());
            }
        }

        [Fact]
        public void TheTimelineGroupsTheCommunicationRecordsNewestFirst()
        {
            using (var view = OpenFromHistory(Presenter(), "h2"))
            {
                var timeline = Field<RelatedTimelineControlFragment>(view, "relatedTimelineControl");
                var groups = Field<GroupState<CrmRelatedDataRecordViewModel>[]>(timeline, "_groupedViewModels");
                // Only communication records appear, grouped by their Group, and the e-mails are
                // listed newest first.
                Assert.Equal(new[] { "Calls", "E-mails", "Meetings" }, groups.Select(g => g.Title));
                Assert.Equal(new[] { "Quote Q-2117 sent", "Price list request" }, groups[1].Select(r => r.Title));

                // A regroup expands every group again, and the headers say so.
                PresenceGroupHeaderControl Header() => Field<TileControl>(timeline, "tileControl1").HostedControls.OfType<PresenceGroupHeaderControl>().Single(h => h.Text == "Calls");
                // IconClicked on the Calls header collapses that group.
                Raise(Header(), "IconClicked");
                Assert.False(Header().IsOpen);
                // Assigning the same contact again is enough to regroup, and the regroup opens the
                // collapsed header.
                timeline.Contact = timeline.Contact;
                Assert.True(Header().IsOpen);
            }
        }

        [Fact]
        public void TimelineGroupsAreOrderedByTheirNewestRecordWhateverTheDataOrder()
        {
            var contact = new IXRIRIX.Domain.Models.ContactModel { Id = "c", DialString = "1" };
            // Calls has records 10 and 0 days old, E-mails 5 and Notes 1, so ordering groups by
            // their newest record gives Calls (0), Notes (1), E-mails (5), unlike the order of
            // insertion.
            foreach (var (group, daysAgo) in new[] { ("Calls", 10), ("E-mails", 5), ("Calls", 0), ("Notes", 1) })
            {
                contact.Related.Add(new IXRIRIX.Domain.Models.RelatedRecordModel { Kind = RelatedDataKind.Communication, Group = group, Title = group + daysAgo, Time = System.DateTime.Now.AddDays(-daysAgo) });
            }

            // This record is the newest of all but of another kind, and it is left out of the
            // timeline, so no Deals group appears.
            contact.Related.Add(new IXRIRIX.Domain.Models.RelatedRecordModel { Kind = RelatedDataKind.Other, Group = "Deals", Title = "Deal", Time = System.DateTime.Now });
            using (var timeline = new RelatedTimelineControlFragment { Contact = new ContactViewModel(contact) })
            {
                var groups = Field<GroupState<CrmRelatedDataRecordViewModel>[]>(timeline, "_groupedViewModels");
                Assert.Equal(new[] { "Calls", "Notes", "E-mails" }, groups.Select(g => g.Title));
                // Inside Calls the record from today comes before the one from ten days ago.
                Assert.Equal(new[] { "Calls0", "Calls10" }, groups[0].Select(r => r.Title));
            }
        }

        [Fact]
        public void ATimelineRecordsTooltipDropsBlankLinesAndIsCapped()
        {
            // CR LF, LF and a lone CR each end a line; the empty and whitespace-only lines drop
            // out, the leading space of " b" stays, and the lines are joined with LF.
            AssertTooltip("a\r\n\r\n  \n b\rc", "a\n b\nc");
            // A 1030-character description is cut to its first 1024 characters with "..."
            // appended.
            AssertTooltip(new string('x', 1030), new string('x', 1024) + "...");
        }

        private static void AssertTooltip(string description, string tooltip)
        {
            using (var item = new TimelineItemControl())
            {
                item.ViewModel = new CrmRelatedDataRecordViewModel(new IXRIRIX.Domain.Models.RelatedRecordModel { Group = "Calls", Title = "t", Description = description, Time = System.DateTime.Now });
                // The tooltip is attached to the name label.
                Assert.Equal(tooltip, Field<ToolTip>(item, "toolTip1").GetToolTip(Field<Label>(item, "lblName")));
            }
        }

        [Fact]
        public void AddinActionsArePerformedFromTheCardTheTimelineThePreviewAndTheAddressBook()
        {
            var presenter = Presenter(out var server);
            using (var view = OpenFromHistory(presenter, "h2"))
            {
                var card = Card(view);
                Click(Field<VirtualFlowLayoutPanel>(card, "actionsFlowLayoutPanel").Controls[0]);
                Assert.Contains("#createTask on Alice Smith", server.PerformedActions);

                // The first timeline item is the call record "Call about the spring order", and
                // its first action is #openRecord.
                var item = Field<TileControl>(Field<RelatedTimelineControlFragment>(view, "relatedTimelineControl"), "tileControl1").HostedControls.OfType<TimelineItemControl>().First();
                Click(Field<VirtualFlowLayoutPanel>(item, "actionsFlowLayoutPanel").Controls[0]);
                Assert.Contains("#openRecord on Call about the spring order", server.PerformedActions);
            }

            // A new main window on the same presenter shows the call still connected with Alice;
            // in its preview, index 0 is #showContact and index 2 is #logCall.
            using (var main = Shown(new MainFormView(presenter)))
            {
                var actions = Field<VirtualFlowLayoutPanel>(Field<CallPreviewControlFragment2>(main, "callPreviewControl"), "actionsFlowLayoutPanel").Controls;
                Click(actions[2]);
                Assert.Contains("#logCall on Alice Smith", server.PerformedActions);

                var open = Application.OpenForms.OfType<ContactFormView>().Count();
                // #showContact both reaches the server and opens one more contact window, which is
                // closed so later tests do not find it among the open forms.
                Click(actions[0]);
                Assert.Contains("#showContact on Alice Smith", server.PerformedActions);
                Assert.Equal(open + 1, Application.OpenForms.OfType<ContactFormView>().Count());
                Application.OpenForms.OfType<ContactFormView>().Last().Close();
            }
        }

        [Fact]
        public void AContactWithNoCrmDataShowsTheNumberAloneAndAnEmptyTimeline()
        {
            using (var view = OpenFromHistory(Presenter(), "h1"))
            {
                // h1's number has no CRM contact, so the card shows the number alone with no name,
                // and the timeline has no groups.
                Assert.Equal("+44 113 496 0999", Text(Card(view), "telLabel"));
                Assert.Equal(string.Empty, Text(Card(view), "nameLabel"));
                Assert.Empty(Field<GroupState<CrmRelatedDataRecordViewModel>[]>(Field<RelatedTimelineControlFragment>(view, "relatedTimelineControl"), "_groupedViewModels"));
            }
        }

        [Fact]
        public void AColleaguesShowUserButtonOpensItsCard()
        {
            var presenter = Presenter(out var server);
            using (var main = Shown(new MainFormView(presenter)))
            {
                // The main window is disposed before the colleague window is read; exactly one
                // PeerInfoFormView must be open.
                Click(Field<Label>(Tile(main, "Mia Green"), "showuserLabel"));
            }

            using (var view = Application.OpenForms.OfType<PeerInfoFormView>().Single())
            {
                Assert.Equal("Mia Green", Text(Card(view), "nameLabel"));
                // The colleague window uses the same card fragment, with the extension in its tel
                // label.
                Assert.Equal("2209", Text(Card(view), "telLabel"));
            }
        }
    }
}
