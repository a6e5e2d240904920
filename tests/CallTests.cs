using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IXRIRIX.Common;
using IXRIRIX.Common.Windows.Controls;
using IXRIRIX.Presentation.Fragments;
using IXRIRIX.Presentation.Misc;
using IXRIRIX.Presentation.ViewModels;
using IXRIRIX.Presentation.Windows.Controls;
using IXRIRIX.Presentation.Windows.Fragments;
using IXRIRIX.Presentation.Windows.Views;
using Xunit;
using static Program.Tests.Support;

namespace Program.Tests
{
    public class CallTests
    {
        /// <summary>The lists learn of a changed call after the scheduler's half second.</summary>
        private static void AfterCallChange()
        {
            // 700 ms leaves a margin over that delay; Pump then runs the updates queued on the UI
            // thread.
            Thread.Sleep(700);
            Pump();
        }

        [Fact]
        public void PresenceTilesOfferWhatTheConnectedCallAllowsAndCarryItOut()
        {
            var presenter = Presenter(out var server);
            using (var view = Shown(new MainFormView(presenter)))
            {
                AfterCallChange();
                // With c100 connected, Mia's tile offers transfer, consult and conference rather
                // than a plain call, and no pickup because nothing rings at her.
                var mia = Tile(view, "Mia Green");
                Assert.False(mia.CanMakeCall);
                Assert.True(ShowsOnHover(mia, "transLabel"));
                Assert.True(ShowsOnHover(mia, "consLabel"));
                Assert.True(ShowsOnHover(mia, "confStartLabel"));
                Assert.False(ShowsOnHover(mia, "pickupLabel"));

                // The blind transfer ends the connected call: the server keeps no live call and
                // c100 becomes the first history entry.
                Click(Field<Label>(mia, "transLabel"));
                Assert.Empty(server.Calls);
                Assert.Equal("c100", server.History[0].Id);

                AfterCallChange();
                // The tile is looked up again rather than reused, since the list may have rebuilt
                // its tiles after the change.
                mia = Tile(view, "Mia Green");
                Assert.False(ShowsOnHover(mia, "transLabel"));
                Click(Field<Label>(mia, "makecallLabel"));
                var call = server.Calls.Single();
                Assert.Equal("2209", call.RemoteNumber);
                Assert.Equal(CallState.CallConnected, call.State);
            }
        }

        [Fact]
        public void PickupTakesTheCallRingingAtAColleague()
        {
            var presenter = Presenter(out var server);
            using (var view = Shown(new MainFormView(presenter)))
            {
                AfterCallChange();
                Assert.False(ShowsOnHover(Tile(view, "Mia Green"), "pickupLabel"));
                // Noah has a call ringing at him, so his tile offers pickup while Mia's does not.
                var noah = Tile(view, "Noah Lewis");
                Assert.True(ShowsOnHover(noah, "pickupLabel"));

                Click(Field<Label>(noah, "pickupLabel"));
                // Pickup turns the ringing call r1 into a connected incoming call here and clears
                // it from Noah.
                Assert.Contains(server.Calls, c => c.Id == "r1" && c.State == CallState.CallConnected && c.Direction == CallDirection.Incoming);
                Assert.Null(server.Peers.Single(p => p.Name == "Noah Lewis").RingingCall);
            }
        }

        [Fact]
        public void CallbackEmailMailsTheColleagueAboutTheIncomingCall()
        {
            // The click's result is checked in the text written to Console.Out, so the console is
            // redirected into this writer for the click.
            var output = new StringWriter();
            var console = Console.Out;
            using (var view = Shown(new MainFormView(Presenter())))
            {
                AfterCallChange();
                var olivia = Tile(view, "Olivia Harris");
                Assert.True(ShowsOnHover(olivia, "callbackEmailLabel"));
                // Redirection lasts only for the click; the finally block puts the console back
                // even if the click throws, so later tests do not write into this writer.
                Console.SetOut(output);
                try
                {
                    Click(Field<Label>(olivia, "callbackEmailLabel"));
                }
                finally
                {
                    Console.SetOut(console);
                }
            }

            // Subject and body are percent-encoded; the body's time of call varies, so only its
            // fixed start and the words "called at" are checked.
            Assert.Contains("open: mailto:olivia.harris@example.com?subject=Please%20call%20back%20Alice%20Smith&body=Alice%20Smith%20", output.ToString());
            Assert.Contains("called%20at", output.ToString());
        }

        [Fact]
        public void ThePreviewShowsTheConnectedCallAndHidesWhenItEnds()
        {
            var presenter = Presenter(out var server);
            using (var view = Shown(new MainFormView(presenter)))
            {
                var preview = Field<CallPreviewControlFragment2>(view, "callPreviewControl");
                Assert.True(preview.Visible);
                Assert.Equal("+44 20 7946 0101 Alice Smith", Field<Label>(preview, "line1Label").Text);
                Assert.Equal("2200 Jamie Taylor", Field<Label>(preview, "line2Label").Text);
                Assert.Equal("Desk phone", Field<Label>(preview, "epLabel").Text);
                // The duration keeps running, so only a lower bound is checked, by ordinal string
                // comparison against "01:35".
                Assert.True(string.CompareOrdinal(Field<Label>(preview, "durationLabel").Text, "01:35") >= 0);
                // The contact's notes are joined on one line with " | ".
                Assert.Equal("Prefers calls in the morning. | Key contact for the annual supply contract.", Field<TextBox>(preview, "notesTextBox").Text);
                Assert.Equal(3, Field<VirtualFlowLayoutPanel>(preview, "actionsFlowLayoutPanel").Controls.Count);

                // Transferring away the only connected call leaves nothing to preview, so it
                // hides, and the new call below shows it again.
                presenter.OnAction(null, FragmentActionEventArgs.Transfer("2209", false));
                Assert.False(preview.Visible);

                presenter.OnAction(null, FragmentActionEventArgs.MakeCall("2205", null, null));
                Assert.True(preview.Visible);
                Assert.Equal("2205 Sophia Young", Field<Label>(preview, "line1Label").Text);

                // A call with no party clears the last contact, and a disposed preview lets go of its call.
                var call = preview.Call;
                preview.Call = new MergedCallViewModel(new IXRIRIX.Domain.Models.CallModel { Id = "x", State = CallState.CallConnected });
                Assert.Equal(string.Empty, Field<Label>(preview, "line1Label").Text);
                preview.Call = call;
                preview.Dispose();
                // The delegate list of the call's PropertyChanged field must hold no handler whose
                // target is the disposed preview.
                Assert.DoesNotContain(Field<System.ComponentModel.PropertyChangedEventHandler>(call, "PropertyChanged").GetInvocationList(), d => d.Target == preview);
            }
        }

        [Fact]
        public void HistoryGroupsNewestFirstAndOffersCallBackOnlyWithoutAConnectedCall()
        {
            var presenter = Presenter(out var server);

            // The sample's times count back from now; counted back from noon, its calls keep their days at any hour.
            var toNoon = DateTime.Today.AddHours(12) - DateTime.Now;
            server.History.ForEach(call => call.Start += toNoon);
            using (var view = Shown(new MainFormView(presenter)))
            {
                var history = Field<CallHistoryControlFragment>(view, "callHistoryControl");
                // The groups are read from the history's private grouped array; the three titles
                // come in this order.
                var groups = Field<GroupState<CallHistoryViewModel>[]>(history, "_groupedViewModels");
                Assert.Equal(new[] { "Today", "Yesterday", "Older" }, groups.Select(g => g.Title));
                // Within each group, rows run newest first.
                Assert.All(groups, g => Assert.Equal(g.OrderByDescending(c => c.DateTime), g));

                var alice = HistoryRow(view, "h2");
                // While c100 is connected, h2 offers transfer to its number instead of a new call.
                Assert.False(alice.ShowMakeCall);
                Assert.True(alice.ShowTransfer);

                // The same call losing a right takes its button off the rows.
                server.Calls.Single().CanTransferBlind = false;
                // The rows are read again only after the server reports a change, here a favourite
                // toggle on the first peer, and by then h2 no longer offers transfer.
                server.ToggleFavourite(server.Peers[0].Id);
                Assert.False(HistoryRow(view, "h2").ShowTransfer);
                // The right is given back so that the transfer below can go through.
                server.Calls.Single().CanTransferBlind = true;

                // After the transfer, c100 heads the history; h2 now offers call back and no
                // transfer, and h1 still offers no call back.
                presenter.OnAction(null, FragmentActionEventArgs.Transfer("2209", false));
                Assert.Equal("c100", history.CallHistory[0].Model.Id);
                Assert.True(HistoryRow(view, "h2").ShowMakeCall);
                Assert.False(HistoryRow(view, "h2").ShowTransfer);
                Assert.False(HistoryRow(view, "h1").ShowMakeCall);

                // Raising h2's Call event dials h2's number, which is then the only live call.
                Raise(HistoryRow(view, "h2"), "Call");
                Assert.Equal("+44 20 7946 0101", server.Calls.Single().RemoteNumber);

                // Another collection is grouped at once, or said to be empty.
                var all = history.CallHistory;
                // Assigning an empty collection regroups at once, leaving no groups and showing
                // the empty label.
                history.CallHistory = new IXRIRIX.Common.Misc.ObservableCollectionEx<CallHistoryViewModel>();
                Assert.Empty(Field<GroupState<CallHistoryViewModel>[]>(history, "_groupedViewModels"));
                Assert.True(Field<Label>(history, "label1").Visible);
                history.CallHistory = all;
                Assert.Equal(3, Field<GroupState<CallHistoryViewModel>[]>(history, "_groupedViewModels").Length);
                Assert.False(Field<Label>(history, "label1").Visible);

                // Clearing the bound collection in place also shows the empty label, so changes
                // inside the collection are followed, not only a new collection.
                history.CallHistory.Clear();
                Assert.True(Field<Label>(history, "label1").Visible);
                Assert.Equal("No calls to display", Field<Label>(history, "label1").Text);
            }
        }

        [Fact]
        public void ARefusedNumberReachesTheHandlerAndChangesNothing()
        {
            var presenter = Presenter(out var server);
            Exception refused = null;
            // The third argument is the error callback: it receives the refusal, OnAction returns
            // normally, and the server still holds only c100.
            presenter.OnAction(null, FragmentActionEventArgs.MakeCall(" ", null, e => refused = e));
            Assert.Equal("Cannot dial ' '", refused.Message);
            Assert.Equal("c100", server.Calls.Single().Id);
        }
    }
}
