/*
 * Shows a list of peer view models as tiles in a virtual-mode tile control. Peers are grouped by
 * translated group name and ordered by each group's sorting key, and a header click can collapse a
 * group. When the Peers collection changes, or an item's GroupName changes, the group array is
 * rebuilt and the tiles are reorganized; other item property changes refresh only the tile bound
 * to that item. Changes to the call list are delayed 500 ms through the scheduler before the
 * connected call is looked up again, and that call decides which actions each peer tile offers.
 * Clicks on tiles become Action or AddRemoveFavourites events.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using IXRIRIX.Common;
using IXRIRIX.Common.Analytics;
using IXRIRIX.Common.Extensions;
using IXRIRIX.Common.Graphics.Primitives;
using IXRIRIX.Common.Misc;
using IXRIRIX.Common.Presentation;
using IXRIRIX.Common.Windows;
using IXRIRIX.Common.Windows.Components;
using IXRIRIX.Common.Windows.Controls;
using IXRIRIX.Common.Windows.Extensions;
using IXRIRIX.Common.Windows.Utils;
using IXRIRIX.Presentation.EventArgs;
using IXRIRIX.Presentation.Fragments;
using IXRIRIX.Presentation.Fragments.Configuration;
using IXRIRIX.Presentation.Misc;
using IXRIRIX.Presentation.Utils;
using IXRIRIX.Presentation.ViewModels;
using IXRIRIX.Presentation.Windows.Controls;
using IXRIRIX.Presentation.Windows.Views;
using EventArgs = IXRIRIX.Presentation.EventArgs.EventArgs;

namespace IXRIRIX.Presentation.Windows.Fragments
{
    public partial class PresenceControlFragment : BaseControlEx, IAdvancedPresenceListFragment, IPresenceListFragment, IFragment, IHookStateImageProfileProvider, IHookStateThumbnailImageProfileProvider, IAvailabilityImageProfileProvider, ICommonActionsFragment, IFavouritesAddRemoveFragment, ICallAwareFragment, IAppCapsFragment
    {
        /// <summary>
        /// Runs the delayed connected-call refreshes; it is disposed in InnerDispose.
        /// </summary>
        private readonly Scheduler _scheduler = new Scheduler();
        /// <summary>
        /// Backing field for Peers. UpdateGrouping enumerates it without a null check, which is why
        /// the constructor assigns an empty collection before any grouping can run.
        /// </summary>
        private ObservableCollectionEx<PeerHubModelViewModel> _list;

        /// <summary>
        /// Backing field for Calls; the setter hooks its collection and item events.
        /// </summary>
        private ObservableCollectionEx<MergedCallViewModel> _calls;
        private string _searchText;
        /// <summary>
        /// Shown by UpdateGrouping in place of the designer text when large mode has nothing to
        /// show and no search is active.
        /// </summary>
        private const string AddFavouritesText = "Search and add favorites to appear here";
        private const string NoResults = "No matching results found";

        private HookStateThumbnailImageProfile _thumbnailWithHookStateProfile;
        private AvailabilityImageProfile _availabilityImageProfile;

        /// <summary>
        /// Groups are in the order the tile control indexes them, so a group index from the tile
        /// control is an index into this array. It starts empty, so VirtualModeInfo reports no
        /// groups before the first grouping runs.
        /// </summary>
        private GroupState<PeerHubModelViewModel>[] _groupedViewModels = new GroupState<PeerHubModelViewModel>[0];

        /// <summary>
        /// Holds GroupName values, not translated keys. Null means no group is remembered as
        /// collapsed, and header clicks change this set in place.
        /// </summary>
        private HashSet<string> _collapsedGroups;

        /// <summary>
        /// The first call in Calls whose state is CallConnected, or null when there is none. The
        /// per-tile action flags depend on it.
        /// </summary>
        private MergedCallViewModel _connectedCall;

        /// <summary>
        /// GroupBy and SortBy are only stored and announced through events; UpdateGrouping reads
        /// neither of them.
        /// </summary>
        PresenceGroupBy _groupBy = PresenceGroupBy.Domain;
        PresenceSortBy _sortBy = PresenceSortBy.AZ;

        public PresenceControlFragment()
        {
            this.InitializeComponent();
            // InitializeComponent must run first, because the Peers setter regroups, updates
            // emptyLabel and reorganizes tileControl1.
            this.Peers = new ObservableCollectionEx<PeerHubModelViewModel>();
        }

        protected override void InnerDispose()
        {
            _scheduler.Dispose();
        }

        public IAvailabilityImageProfileProvider AvailabilityImageProfileProvider => this;

        public event EventHandler AvailableGroupByChanged;
        public event EventHandler AvailableSortByChanged;

        private bool _isLargeMode;

        private EnumViewModel[] _availableGroupBy;
        private EnumViewModel[] _availableSortBy;

        /// <summary>
        /// The setter raises AvailableSortByChanged on every assignment, even when the same array
        /// is assigned again.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)] public EnumViewModel[] AvailableSortBy
        {
            get => _availableSortBy;
            set
            {
                _availableSortBy = value;
                AvailableSortByChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)] public EnumViewModel[] AvailableGroupBy
        {
            get => _availableGroupBy;
            set
            {
                _availableGroupBy = value;
                AvailableGroupByChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// A change regroups because the empty-state text depends on large mode; the tiles are not
        /// reorganized here.
        /// </summary>
        public bool IsLargeMode
        {
            get => _isLargeMode;
            set
            {
                if (value != _isLargeMode)
                {
                    _isLargeMode = value;
                    this.UpdateGrouping();
                }
            }
        }

        /// <summary>
        /// Every assignment regroups and reorganizes, with no equality check. It does not raise
        /// CollapsedGroupsChanged; only a header click does.
        /// </summary>
        public HashSet<string> CollapsedGroups
        {
            get => _collapsedGroups;
            set
            {
                _collapsedGroups = value;
                this.UpdateGrouping();
                this.tileControl1.ReorganizeControls(false);
            }
        }


        public event EventHandler GroupByChanged;
        public event EventHandler SortByChanged;
        public event EventHandler CollapsedGroupsChanged;

        /// <summary>
        /// Only raises SearchTextChanged. IsSearchActive, and with it the forced expansion and the
        /// no-results text, takes effect at the next UpdateGrouping.
        /// </summary>
        public string SearchText
        {
            get => _searchText;
            set
            {
                if (value != _searchText)
                {
                    _searchText = value;
                    SearchTextChanged?.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler SearchTextChanged;

        [DefaultValue(PresenceGroupBy.Domain)]
        public PresenceGroupBy GroupBy
        {
            get => _groupBy;
            set
            {
                if (value != _groupBy)
                {
                    _groupBy = value;
                    GroupByChanged?.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        [DefaultValue(PresenceSortBy.AZ)]
        public PresenceSortBy SortBy
        {
            get => _sortBy;
            set
            {
                if (value != _sortBy)
                {
                    _sortBy = value;
                    SortByChanged?.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Picks the first connected call, or null, and reorganizes the tiles so that the
        /// call-dependent flags set in VirtualModeUpdateControl can be applied again.
        /// </summary>
        void UpdateConnectedCall()
        {
            _connectedCall = this.Calls?.ToEnumerableWithNullCheck().FirstOrDefault(f => f.CallState == CallState.CallConnected);
            tileControl1.ReorganizeControls(false);
        }

        /// <summary>
        /// Any add, remove or reset schedules a refresh 500 ms later, run through SmartInvoke.
        /// </summary>
        void CallsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _scheduler.ScheduleAction(TimeSpan.FromMilliseconds(500), () =>
            {
                this.SmartInvoke(this.UpdateConnectedCall);
            });
        }

        public ObservableCollectionEx<MergedCallViewModel> Calls
        {
            get => _calls;
            // Unhooks the old collection before hooking the new one, then refreshes at once
            // instead of waiting for the delay.
            set
            {
                if (_calls != null)
                {
                    _calls.CollectionChanged -= this.CallsOnCollectionChanged;
                    _calls.ItemPropertyChanged -= this.CallsOnItemPropertyChanged;
                }

                _calls = value;

                if (_calls != null)
                {
                    _calls.CollectionChanged += this.CallsOnCollectionChanged;
                    _calls.ItemPropertyChanged += this.CallsOnItemPropertyChanged;
                }

                this.UpdateConnectedCall();
            }
        }

        void CallsOnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only properties that affect which call is connected, or which actions are offered,
            // schedule a refresh; all other property changes are ignored.
            if (e.PropertyName == nameof(MergedCallViewModel.CanTransferBlind) ||
                e.PropertyName == nameof(MergedCallViewModel.CanTransferConsult) ||
                e.PropertyName == nameof(MergedCallViewModel.CanConferenceStart) ||
                e.PropertyName == nameof(MergedCallViewModel.Direction) ||
                e.PropertyName == nameof(MergedCallViewModel.CallState))
            {
                _scheduler.ScheduleAction(TimeSpan.FromMilliseconds(500), () =>
                {
                    this.SmartInvoke(this.UpdateConnectedCall);
                });
            }
        }

        public IThumbnailImageProfileProvider ThumbnailImageProfileProvider => null;
        public IAddinActionImageProfileProvider AddinActionImageProfileProvider => null;
        public IAddinImageProfileProvider AddinImageProfileProvider => null;
        public IHookStateThumbnailImageProfileProvider HookStateThumbnailImageProfileProvider => this;
        public IHookStateImageProfileProvider HookStateImageProfileProvider => this;

        [Browsable(false)]
        public IEnumerable<PeerHubModelViewModel> VisiblePeers => this.tileControl1.VisibleItems.Select(s => _groupedViewModels[s.Item1][s.Item2]);
        public event EventHandler VisiblePeersChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public ObservableCollectionEx<PeerHubModelViewModel> Peers
        {
            get => _list;
            set
            {
                if (_list != null)
                {
                    _list.CollectionChanged -= this.ListOnCollectionChanged;
                    _list.ItemPropertyChanged -= this.ListOnItemPropertyChanged;
                }

                _list = value;

                if (_list != null)
                {
                    _list.CollectionChanged += this.ListOnCollectionChanged;
                    _list.ItemPropertyChanged += this.ListOnItemPropertyChanged;
                }

                this.UpdateGrouping();
                this.tileControl1.ReorganizeControls(false);
            }
        }

        public override void Pinned()
        {
            // Pinned reorganizes with true, as ListOnCollectionChanged does, while the other
            // callers pass false.
            this.tileControl1.ReorganizeControls(true);
        }

        void ListOnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A GroupName change can move the peer to another group, so the whole grouping is
            // rebuilt instead of a single tile.
            if (e.PropertyName == nameof(PeerHubModelViewModel.GroupName))
            {
                this.UpdateGrouping();
                this.tileControl1.ReorganizeControls(false);
                return;
            }


            var vm = (PeerHubModelViewModel)sender;
            // Finds the hosted tile whose Tag is this view model. If no tile currently hosts it,
            // nothing is updated.
            var control = (PresenceItemControl)this.tileControl1.HostedControls.FirstOrDefault(f => f.Tag == vm);
            control?.UpdateFrom(vm);
        }

        void ListOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any change to the peer list rebuilds every group, then reorganizes with true.
            this.UpdateGrouping();
            this.tileControl1.ReorganizeControls(true);
        }

        bool IsSearchActive => !this.SearchText.IsNullOrEmpty();

        /// <summary>
        /// Groups keep the item order of _list. A group is expanded when a search is active or when
        /// its first member's GroupName is not in CollapsedGroups. For example, with
        /// CollapsedGroups {"Sales"} and no search, the "Sales" group is collapsed; with SearchText
        /// "an" it is expanded.
        /// </summary>
        void UpdateGrouping()
        {
            _groupedViewModels = _list.GroupBy(g => g.TranslatedGroupName).OrderBy(o => o.First().GroupNameForSorting).Select(s =>
            {
                var groupName = s.First().GroupName;
                var isExpanded = this.IsSearchActive || this.CollapsedGroups?.Contains(groupName) != true;
                return new GroupState<PeerHubModelViewModel>(groupName, s.Key, s) { IsExpanded = isExpanded };
            }).ToArray();

            // Groups come only from items, so there are no groups exactly when the list is empty.
            // The add-favorites text needs large mode and no search, while the no-results text
            // needs a search.
            var emptyState = this.IsLargeMode && this.SearchText.IsNullOrEmpty() && this._groupedViewModels.Any() == false;
            var searchState = !this.SearchText.IsNullOrEmpty() && this._groupedViewModels.Any() == false;


            if (emptyState)
            {
                emptyLabel.Text = AddFavouritesText;
                emptyLabel.Visible = true;
            }
            else if (searchState)
            {
                emptyLabel.Text = NoResults;
                emptyLabel.Visible = true;
            }
            else
            {
                emptyLabel.Visible = false;
            }
        }

        protected override void OnActuallyMouseEnter()
        {
            base.OnActuallyMouseEnter();
            // The vertical scrollbar appears only while the pointer is over the fragment, and is
            // hidden again on leave.
            this.tileControl1.VScrollbarMode = ScrollbarMode.Auto;
        }

        protected override void OnActuallyMouseLeave()
        {
            base.OnActuallyMouseLeave();
            this.tileControl1.VScrollbarMode = ScrollbarMode.Hidden;
        }

        /// <summary>
        /// Handlers are attached once for each created tile. They read the tile's Tag at click time
        /// instead of capturing a view model, so a reused tile always acts on the item it currently
        /// shows.
        /// </summary>
        private void tileControl1_VirtualModeControlCreated(object sender, TileControl.VirtualModeControlEventArgs e)
        {
            if (e.Control is PresenceItemControl pc)
            {
                pc.AddRemoveFavourites += (s, args) =>
                {
                    // The favourites request carries the generic exception handler as its
                    // Completed callback.
                    s.Cast<Control>().Tag.Cast<PeerHubModelViewModel>().IfNotNull(vm => this.AddRemoveFavourites?.Invoke(this, new FavouritesAddRemoveEventArgs(vm) { Completed = MessageBoxUtils.GenericExceptionHandler }));
                };

                pc.Pickup += (s, args) =>
                {
                    s.Cast<Control>().Tag.Cast<PeerHubModelViewModel>().IfNotNull(vm => this.Action.Raise(this, FragmentActionEventArgs.PickupCall(vm.Tel, null, MessageBoxUtils.MakeCallExceptionHandler)));
                };

                pc.Consult += (s, args) =>
                {
                    // Consult passes true to Transfer, while the blind transfer handler passes
                    // false; both target the peer's Tel.
                    s.Cast<Control>().Tag.Cast<PeerHubModelViewModel>().IfNotNull(vm => this.Action.Raise(this, FragmentActionEventArgs.Transfer(vm.Tel, true)));
                };

                pc.Transfer += (s, args) =>
                {
                    s.Cast<Control>().Tag.Cast<PeerHubModelViewModel>().IfNotNull(vm => this.Action.Raise(this, FragmentActionEventArgs.Transfer(vm.Tel, false)));
                };

                pc.ConferenceStart += (s, args) =>
                {
                    s.Cast<Control>().Tag.Cast<PeerHubModelViewModel>().IfNotNull(vm => this.Action.Raise(this, FragmentActionEventArgs.ConferenceStart(vm.Tel)));
                };

                pc.MakeCallClicked += (s, args) =>
                {
                    var control = ((Control)s);
                    if (control.Tag == null)
                        return;

                    var vm = (PeerHubModelViewModel)control.Tag;

                    // Making a call uses DialString, while pickup, transfer and conference use
                    // Tel.
                    this.Action.Raise(this, new MakeCallFragmentActionEventArgs(vm.DialString));
                };

                pc.PeerInfoClicked += (s, args) =>
                {
                    var control = ((Control)s);
                    if (control.Tag == null)
                        return;

                    var vm = (PeerHubModelViewModel)control.Tag;

                    // Opens the peer info view with a state keyed by the peer id, and also carries
                    // the peer model under a fixed key.
                    this.Action.Raise(this, FragmentActionEventArgs.Navigate<PeerInfoFormView>(StateObject.New(vm.Peer.Id).Add("#PeerHubPeerModel", vm.Peer)));
                };

                pc.CallbackEmail += (s, args) =>
                {
                    var control = ((Control)s);
                    if (control.Tag == null)
                        return;

                    var vm = (PeerHubModelViewModel)control.Tag;

                    // A callback email needs a connected call, because the subject and body are
                    // built from that call.
                    if (vm != null && _connectedCall != null)
                    {
                        Analyst.Current.TrackEvent("Action.CallbackEmail");
                        this.Action.Raise(this, FragmentActionEventArgs.Email(vm.Email, _connectedCall.GetCallbackEmailSubject(), _connectedCall.GetCallbackEmailBody()));
                    }
                };
            }
            else if (e.Control is PresenceGroupHeaderControl gc)
            {
                // Toggles the group, updates the header arrow and stores the change in
                // CollapsedGroups when that set exists. If CollapsedGroups is null, the next
                // UpdateGrouping sets IsExpanded back to true.
                gc.IconClicked += (s, args) =>
                {
                    var control = (PresenceGroupHeaderControl)s;
                    if (control.Tag == null)
                        return;

                    var state = (GroupState<PeerHubModelViewModel>)control.Tag;
                    state.IsExpanded = !state.IsExpanded;
                    control.IsOpen = state.IsExpanded;
                    // First() cannot fail, because each GroupState is built from a non-empty
                    // group.
                    var groupName = state.First().GroupName;

                    if (state.IsExpanded)
                        CollapsedGroups?.Remove(groupName);
                    else
                        CollapsedGroups?.Add(groupName);

                    this.tileControl1.ReorganizeControls(false);

                    this.CollapsedGroupsChanged.Raise(this);
                };
            }
        }

        private void tileControl1_VirtualModeCreateControl(object sender, TileControl.VirtualModeControlEventArgs e)
        {
            // Header slots get PresenceGroupHeaderControl and item slots get PresenceItemControl;
            // VirtualModeUpdateControl casts to these same types.
            e.ControlType = e.IsGroupHeader ? typeof(PresenceGroupHeaderControl) : typeof(PresenceItemControl);
        }

        private void tileControl1_VirtualModeInfo(object sender, TileControl.VirtualModeInfoEventArgs e)
        {
            // A collapsed group reports zero controls, so only its 40-pixel header is laid out.
            e.Groups = _groupedViewModels.Select(s => new TileControl.GroupInfo()
            {
                Tag = s,
                ControlCount = s.IsExpanded ? s.Count : 0,
                Size = PresenceItemControl.SizeInfo,
                GroupHeaderHeight = 40
            }).ToArray();
        }

        private void tileControl1_VirtualModeUpdateControl(object sender, TileControl.VirtualModeControlEventArgs e)
        {
            // GroupTag is the GroupState that VirtualModeInfo placed in each GroupInfo.
            var group = (GroupState<PeerHubModelViewModel>)e.GroupTag;

            if (e.IsGroupHeader)
            {
                var control = (PresenceGroupHeaderControl)e.Control;

                control.Text = group.Title;
                control.Tag = group;
                control.IsOpen = group.IsExpanded;

                return;
            }

            // e.Index is the item's position inside its group, so it stays below the count
            // reported in VirtualModeInfo.
            var item = group[e.Index];
            var itemControl = (PresenceItemControl)e.Control;



            // With no connected call, only making a call is allowed. With an incoming connected
            // call and the CallbackEmail capability marked true, the email action is offered as
            // well. _caps being null gives false.
            itemControl.CanMakeCall = _connectedCall == null;
            itemControl.CanCallbackEmail = _connectedCall != null && _connectedCall.Direction == CallDirection.Incoming && _caps?.GetValueOrDefault(AppCap.CallbackEmail) == true;
            itemControl.ShowConsult = _connectedCall?.CanTransferConsult ?? false;
            itemControl.ShowTransfer = _connectedCall?.CanTransferBlind ?? false;
            itemControl.ShowConferenceStart = _connectedCall?.CanConferenceStart ?? false;
            itemControl.UpdateFrom(item);
        }

        private void tileControl1_VisibleItemsChanged(object sender, System.EventArgs e) => this.VisiblePeersChanged?.Invoke(this, e);

        Dictionary<AppCap, bool> _caps;
        public void ApplyCaps(ISet<AppCap> cap)
        {
            // Each given capability starts as ready when its enum value is greater than zero.
            _caps = cap.ToDictionary(d => d, d => (int)d > 0);
            this.tileControl1.ReorganizeControls(false);
        }

        public void HandleCapReady(AppCap cap, bool isReady)
        {
            // Adds or overwrites the entry. _caps is null until ApplyCaps has run, so ApplyCaps
            // must be called first.
            _caps[cap] = isReady;
            this.tileControl1.ReorganizeControls(false);
        }

        public HookStateImageProfile HookStateImageProfile => null;

        /// <summary>
        /// Created on first use and then reused: a 48×48 thumbnail without a border, with a 16×16
        /// hook-state icon that always has a gray border and is offset by (2, 2).
        /// </summary>
        public HookStateThumbnailImageProfile ThumbnailWithHookStateProfile => _thumbnailWithHookStateProfile ??
                                                                               (_thumbnailWithHookStateProfile = new HookStateThumbnailImageProfile()
                                                                               {
                                                                                   ImageSize = new UcSizeF(48, 48),
                                                                                   HookStateIcon =
                                                                                   {
                                                                                       ImageSize = new UcSizeF(16, 16),
                                                                                       DrawBorder = HookStateImageProfile.DrawBorderMode.Always,
                                                                                       BorderColor = UcColor.Gray
                                                                                   },
                                                                                   DrawBorder = false,
                                                                                   HookStateOffset = new UcPointF(2, 2)
                                                                               });


        /// <summary>
        /// Created on first use and then reused, at 16×16.
        /// </summary>
        public AvailabilityImageProfile AvailabilityImageProfile => _availabilityImageProfile ??
                                                                    (_availabilityImageProfile = new AvailabilityImageProfile()
                                                                    {
                                                                        Size = new UcSizeF(16, 16)
                                                                    });

        /// <summary>
        /// Raised through the Raise extension by the tile handlers for pickup, transfer,
        /// conference, calls, navigation and email.
        /// </summary>
        public event EventHandler<FragmentActionEventArgs> Action;
        public event EventHandler<FavouritesAddRemoveEventArgs> AddRemoveFavourites;
    }
}
