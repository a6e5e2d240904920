/*
 * Drives the address book search window through its private controls, reached by reflection with
 * the Support helpers, against the sample data loaded by Presenter. Each search sets the query on
 * the header fragment's search control, waits and pumps messages, then reads the record rows from
 * the results panel. A row keeps its call buttons and its add-in action buttons in one panel, call
 * buttons first, and the tests check both kinds.
 */
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IXRIRIX.Common.Windows.Controls;
using IXRIRIX.Presentation.Windows.Controls;
using IXRIRIX.Presentation.Windows.Fragments;
using IXRIRIX.Presentation.Windows.Views;
using Xunit;
using static Program.Tests.Support;

namespace Program.Tests
{
    public class AddressBookTests
    {
        /// <summary>
        /// The sleep and the Pump give the query time to run and the rows time to be added before
        /// the panel is read; only the record rows of the panel are returned.
        /// </summary>
        private static AddressBookRecordItemControl2[] Search(SearchFormView view, string query)
        {
            var fragment = Field<AddressBookSearchControlFragment>(view, "searchHeaderControl");
            Field<SearchControl>(fragment, "searchControl").SearchQuery = query;
            Thread.Sleep(600);
            Pump();
            return Field<FlowLayoutPanel>(fragment, "resultsFlowLayoutPanel").Controls.OfType<AddressBookRecordItemControl2>().ToArray();
        }

        /// <summary>
        /// Returns call buttons and action buttons together, in panel order.
        /// </summary>
        private static Control[] Buttons(AddressBookRecordItemControl2 row) => Field<VirtualFlowLayoutPanel>(row, "actionsFlowLayoutPanel").Controls.Cast<Control>().ToArray();

        [Fact]
        public void AQueryListsTheSourcesMatchingRecordsWhoseNumbersPlaceTheCall()
        {
            var presenter = Presenter(out var server);
            var view = Shown(new SearchFormView(presenter));
            var row = Search(view, "RECEPTION").Single();
            Assert.Equal("Head office reception", Field<Label>(row, "lblName").Text);
            Assert.Equal("LOC", Field<VirtualFlowLayoutPanel>(row, "typesFlowLayoutPanel").Controls[0].Text);

            var link = Field<VirtualFlowLayoutPanel>(row, "linksFlowLayoutPanel").Controls.OfType<LinkLabel>().First();
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            Assert.Contains(server.Calls, c => c.RemoteNumber == "2000");

            Assert.Empty(Search(view, "alice"));
            var fragment = Field<AddressBookSearchControlFragment>(view, "searchHeaderControl");
            fragment.SelectedSourceIndex = 1;
            // Raising SearchParametersChanged as the fragment would makes the view run the query
            // again on source 1, where "alice" has one match though the first source had none.
            Raise(fragment, "SearchParametersChanged");
            Pump();
            Assert.Equal("Alice Smith", Field<Label>(Field<FlowLayoutPanel>(fragment, "resultsFlowLayoutPanel").Controls.OfType<AddressBookRecordItemControl2>().Single(), "lblName").Text);

            // Escape is sent through the protected OnKeyDown; the form may close or only hide, and
            // either passes.
            typeof(Form).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { new KeyEventArgs(Keys.Escape) });
            Assert.True(view.IsDisposed || !view.Visible);
        }

        [Fact]
        public void ARowShowsAtMostFiveNumbersAndCallButtonsBeforeTheVisibleActions()
        {
            using (var view = Shown(new SearchFormView(Presenter())))
            {
                var reception = Search(view, "reception").Single();
                Assert.Equal(5, Field<VirtualFlowLayoutPanel>(reception, "linksFlowLayoutPanel").Controls.Count);
                // The first five buttons carry their dial strings as Tag, in the order of the five
                // links, and a sixth button follows as the one action.
                Assert.Equal(new object[] { "2000", "+44 20 7946 1000", "+44 20 7946 1001", "+44 20 7946 1002", "+44 20 7946 1003" }, Buttons(reception).Take(5).Select(b => b.Tag));
                Assert.Equal(6, Buttons(reception).Length);

                var james = Search(view, "james").Single();
                // A string Tag marks a call button and any other Tag is an add-in action known by
                // its Id, so James has one call button and then #sendEmail.
                Assert.Equal(new[] { "2212", "#sendEmail" }, Buttons(james).Select(b => b.Tag as string ?? ((IXRIRIX.Presentation.ViewModels.CrmAddinActionViewModel)b.Tag).Id));

                james.ShowCallActions = false;
                // With call actions off, only the action button is left in the panel.
                Assert.Single(Buttons(james));

                // A null view model blanks the name and hides every button rather than removing
                // them.
                james.ViewModel = null;
                Assert.Equal(string.Empty, Field<Label>(james, "lblName").Text);
                Assert.DoesNotContain(Buttons(james), b => b.Visible);
            }
        }
    }
}
