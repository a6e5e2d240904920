/*
 * Checks the colleague presence list and the compound control around it in the main window: search
 * filtering, favourites, grouping and sorting, collapsed groups, the empty-list text and the
 * status banner. Most tests change a public property of the list and then read its Peers, groups
 * and labels through the Support helpers. Two tests build controls alone to check their menu and
 * designer defaults.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXRIRIX.Common;
using IXRIRIX.Common.Windows.Controls;
using IXRIRIX.Presentation.Misc;
using IXRIRIX.Presentation.ViewModels;
using IXRIRIX.Presentation.Windows.Controls;
using IXRIRIX.Presentation.Windows.Fragments;
using IXRIRIX.Presentation.Windows.Views;
using Xunit;
using static Program.Tests.Support;

namespace Program.Tests
{
    public class PresenceTests
    {
        [Fact]
        public void SearchFiltersTheListAndTheFavouriteButtonTogglesAColleague()
        {
            var presenter = Presenter(out var server);
            using (var view = Shown(new MainFormView(presenter)))
            {
                var list = PresenceList(view);
                // The sample holds 12 colleagues, and setting SearchText narrows Peers at once.
                Assert.Equal(12, list.Peers.Count);

                list.SearchText = "mia";
                Assert.Equal(new[] { "Mia Green" }, list.Peers.Select(p => p.Line1));

                // Pump lets the tiles follow the filtered list before Mia's tile is looked up.
                Pump();
                var tile = Tile(view, "Mia Green");
                // The favourite button sets the flag on the server and switches its tooltip to the
                // remove text.
                Click(Field<Label>(tile, "favouritesLabel"));

                Assert.True(server.Peers.Single(p => p.Name == "Mia Green").IsFavourite);
                Assert.Equal("Remove from favorites", Field<ToolTip>(tile, "toolTip").GetToolTip(Field<Label>(tile, "favouritesLabel")));
            }
        }

        [Fact]
        public void ColleaguesAreGroupedSortedAndACollapsedGroupStaysCollapsedAcrossARegroup()
        {
            using (var view = Shown(new MainFormView(Presenter())))
            {
                var list = PresenceList(view);
                string[] Groups() => Field<GroupState<PeerHubModelViewModel>[]>(list, "_groupedViewModels").Select(g => g.Title).ToArray();
                // Groups come in title order, and within a group colleagues are listed by name.
                Assert.Equal(new[] { "Development", "Sales", "Support" }, Groups());
                Assert.Equal(new[] { "Emma Clarke", "Liam Walker", "Noah Lewis", "Olivia Harris" }, list.Peers.Where(p => p.GroupName == "Sales").Select(p => p.Line1));

                var header = Field<TileControl>(list, "tileControl1").HostedControls.OfType<PresenceGroupHeaderControl>().Single(h => h.Text == "Sales");
                // Collapsing through the header's icon records the group's title in
                // CollapsedGroups.
                Raise(header, "IconClicked");
                Assert.Contains("Sales", list.CollapsedGroups);

                // Sorting by telephone reorders Sales, and the regroup keeps Sales collapsed.
                list.SortBy = PresenceSortBy.Telephone;
                Assert.Equal(new[] { "Olivia Harris", "Liam Walker", "Emma Clarke", "Noah Lewis" }, list.Peers.Where(p => p.GroupName == "Sales").Select(p => p.Line1));
                Assert.False(Field<GroupState<PeerHubModelViewModel>[]>(list, "_groupedViewModels").Single(g => g.Title == "Sales").IsExpanded);

                // A search shows every group expanded without forgetting the collapsed one.
                list.SearchText = "a";
                Assert.True(Field<GroupState<PeerHubModelViewModel>[]>(list, "_groupedViewModels").Single(g => g.Title == "Sales").IsExpanded);
                // Clearing the search collapses Sales again.
                list.SearchText = null;
                Assert.False(Field<GroupState<PeerHubModelViewModel>[]>(list, "_groupedViewModels").Single(g => g.Title == "Sales").IsExpanded);

                // Grouping by status replaces the department titles with status titles.
                list.GroupBy = PresenceGroupBy.Status;
                Assert.Contains("Available", Groups());
            }

            // Before the sort options come, the menu checks the designer's items.
            using (var compound = new PresenceCompoundControlFragment())
            {
                // OnOpening is called on the menu of a new control before any sort option is set;
                // the name item must then be checked.
                typeof(ToolStripDropDown).GetMethod("OnOpening", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<ContextMenuStrip>(compound, "contextMenuStrip1"), new object[] { new CancelEventArgs() });
                Assert.True(Field<ToolStripMenuItem>(compound, "nameToolStripMenuItem").Checked);
            }
        }

        [Fact]
        public void ATilesCallSwitchesSetInADesignerAreKept()
        {
            using (var tile = new PresenceItemControl { CanMakeCall = false, CanCallbackEmail = true })
            {
                // ShouldSerializeValue returns true for both, so a designer writes out these
                // non-default switches and they survive a reload.
                var properties = TypeDescriptor.GetProperties(tile);
                Assert.True(properties["CanMakeCall"].ShouldSerializeValue(tile));
                Assert.True(properties["CanCallbackEmail"].ShouldSerializeValue(tile));
            }
        }

        [Fact]
        public void TheEmptyTextTellsWhetherASearchFoundNothingOrNoFavouritesAreThere()
        {
            using (var view = Shown(new MainFormView(Presenter())))
            {
                var list = PresenceList(view);
                var empty = Field<Label>(list, "emptyLabel");
                // With colleagues to show, the empty label stays hidden.
                Assert.False(empty.Visible);

                list.SearchText = "nobody";
                Assert.True(empty.Visible);
                Assert.Equal("No matching results found", empty.Text);

                // With no colleagues, no search and large mode on, the text asks the user to add
                // favourites instead.
                list.Peers = new IXRIRIX.Common.Misc.ObservableCollectionEx<PeerHubModelViewModel>();
                list.SearchText = null;
                list.IsLargeMode = true;
                Assert.Equal("Search and add favorites to appear here", empty.Text);
            }
        }

        [Fact]
        public void TheStatusBannerFollowsTheWriteReadyCapability()
        {
            using (var view = Shown(new MainFormView(Presenter())))
            {
                var compound = Field<PresenceCompoundControlFragment>(view, "presenceCompoundControl");
                var banner = Field<Label>(compound, "infoLabel");
                // The banner shows until the write-ready capability is reported as ready.
                Assert.True(banner.Visible);

                compound.HandleCapReady(AppCap.UC_AppCap_DataFabric_FabricChannelWriteReady, true);
                Assert.False(banner.Visible);

                // Once ApplyCaps has run, a later not-ready report leaves the banner hidden.
                compound.ApplyCaps(new HashSet<AppCap> { AppCap.CallbackEmail });
                Assert.False(banner.Visible);
                compound.HandleCapReady(AppCap.UC_AppCap_DataFabric_FabricChannelWriteReady, false);
                Assert.False(banner.Visible);
            }
        }
    }
}
