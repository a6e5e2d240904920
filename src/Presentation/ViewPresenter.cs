/*
 * When View is set, the presenter walks the view's tree of fragments and wires each one, by the
 * fragment interfaces it implements, to a Session that holds the view models of the server's
 * peers, calls and history. It then listens for the session's syncs and the server's cap-ready
 * events until the form closes, and syncs once. One Session is shared by every presenter that New
 * creates, while each presenter carries its own navigation StateObject. Requests from fragments
 * arrive as events; OnAction and the other handlers call the server and report
 * InvalidOperationException back to the fragment or in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IXRIRIX.Common;
using IXRIRIX.Common.Misc;
using IXRIRIX.Common.Presentation;
using IXRIRIX.Common.Windows.Utils;
using IXRIRIX.Domain.Models;
using IXRIRIX.Presentation.EventArgs;
using IXRIRIX.Presentation.Fragments;
using IXRIRIX.Presentation.ViewModels;
using IXRIRIX.Presentation.Windows.Views;
using IXRIRIX.StandIn;

namespace IXRIRIX.Presentation
{
    /// <summary>
    /// Binds a view's fragments to the stand-in's data through the fragment interfaces, and
    /// carries out what the fragments ask for.
    /// </summary>
    public class ViewPresenter : IViewPresenter
    {
        private readonly Session _session;
        private readonly StateObject _state;
        private readonly ObservableCollectionEx<PeerHubModelViewModel> _peers = new ObservableCollectionEx<PeerHubModelViewModel>();
        private readonly List<IAppCapsFragment> _capsFragments = new List<IAppCapsFragment>();
        private readonly List<ICallPreviewFragment> _previews = new List<ICallPreviewFragment>();
        private IAdvancedPresenceListFragment _presenceList;
        private object _view;

        /// <summary>
        /// Creates a new Session, which starts its timer; New reuses the existing session instead.
        /// </summary>
        public ViewPresenter(StandInServer server)
            : this(new Session(server), null)
        {
        }

        private ViewPresenter(Session session, StateObject state)
        {
            this._session = session;
            this._state = state;
        }

        public object View
        {
            get => this._view;
            set
            {
                this._view = value;
                // The value must be a HideOnAppBarTranslatableFormView, and further down it is
                // also cast to Form; any other type throws InvalidCastException.
                foreach (var fragment in Walk(((HideOnAppBarTranslatableFormView)value).Fragments))
                {
                    this.Bind(fragment);
                }

                // Removed again on FormClosed, so the session, which outlives the form, stops
                // calling into a closed view.
                this._session.Synced += this.OnSynced;
                this._session.Server.CapReady += this.OnCapReady;
                ((Form)value).FormClosed += (s, e) =>
                {
                    this._session.Synced -= this.OnSynced;
                    this._session.Server.CapReady -= this.OnCapReady;
                };

                // Syncs right away so that the fragments show the current calls without waiting
                // for the first timer tick.
                this._session.Sync();
            }
        }

        /// <summary>A presenter for another view, sharing this one's data.</summary>
        public ViewPresenter New(StateObject state = null) => new ViewPresenter(this._session, state);

        /// <summary>
        /// Depth-first and parent first: a compound C holding A and B yields C, A, B, and nesting
        /// recurses to any depth.
        /// </summary>
        private static IEnumerable<IFragment> Walk(IEnumerable<IFragment> fragments)
            => fragments.SelectMany(f => new[] { f }.Concat(f is ICompoundFragment compound ? Walk(compound.Fragments) : Enumerable.Empty<IFragment>()));

        /// <summary>
        /// The checks are separate ifs and not else-ifs, because one fragment may implement several
        /// interfaces and must be wired for each of them.
        /// </summary>
        private void Bind(IFragment fragment)
        {
            var server = this._session.Server;
            if (fragment is ICommonActionsFragment actions)
            {
                actions.Action += this.OnAction;
            }

            if (fragment is ICrmAddinActionFragment crm)
            {
                crm.PerformCrmAction += this.OnPerformCrmAction;
            }

            if (fragment is IFavouritesAddRemoveFragment favourites)
            {
                favourites.AddRemoveFavourites += this.OnAddRemoveFavourites;
            }

            if (fragment is ICallAwareFragment callAware)
            {
                // All call-aware fragments share the session's one Calls collection.
                callAware.Calls = this._session.Calls;
            }

            if (fragment is ICallHistoryFragment history)
            {
                history.CallHistory = this._session.History;
            }

            if (fragment is ICallPreviewFragment preview)
            {
                // Previews get their call later, in OnSynced.
                this._previews.Add(preview);
            }

            if (fragment is IAdvancedPresenceListFragment presence)
            {
                this._presenceList = presence;
                presence.AvailableGroupBy = new[] { new EnumViewModel(PresenceGroupBy.Domain, "Group"), new EnumViewModel(PresenceGroupBy.Status, "Status") };
                presence.AvailableSortBy = new[] { new EnumViewModel(PresenceSortBy.Name, "Name"), new EnumViewModel(PresenceSortBy.Status, "Status"), new EnumViewModel(PresenceSortBy.Telephone, "Telephone") };
                // Starts empty, so every group is expanded.
                presence.CollapsedGroups = new HashSet<string>();
                presence.GroupByChanged += (s, e) => this.FillPeers();
                presence.SortByChanged += (s, e) => this.FillPeers();
                presence.SearchTextChanged += (s, e) => this.FillPeers();
                // Always the same collection object; FillPeers refills it in place so that the
                // binding stays valid.
                presence.Peers = this._peers;
                this.FillPeers();
            }

            if (fragment is IAppCapsFragment caps)
            {
                this._capsFragments.Add(caps);
                // ApplyCaps first receives the set of all known caps, then HandleCapReady reports
                // each cap's current readiness; later changes arrive through OnCapReady.
                caps.ApplyCaps(new HashSet<AppCap>(server.Caps.Keys));
                foreach (var cap in server.Caps)
                {
                    caps.HandleCapReady(cap.Key, cap.Value);
                }
            }

            if (fragment is IContactFragment contact)
            {
                contact.Contact = this.StateContact();
                // The payload is read as a string; a payload of any other type passes null to
                // FindContact.
                contact.ChangeContact += (s, e) => contact.Contact = this._session.Contact(server.FindContact(e.Payload as string));
            }

            if (fragment is IAddressBookSearchFragment addressBook)
            {
                addressBook.Sources = server.Sources.Select(s => s.Name).ToArray();
                // Starts on the first source with an empty result list, which Search fills.
                addressBook.SelectedSourceIndex = 0;
                addressBook.SearchResults = new ObservableCollectionEx<SearchAddressBookRecordViewModel>();
                addressBook.SearchParametersChanged += (s, e) => this.Search(addressBook);
            }

            if (fragment is ISessionStatusFragment session)
            {
                session.User = server.User;
            }
        }

        /// <summary>The contact the navigation's state names: a contact, or a colleague's.</summary>
        private ContactViewModel StateContact()
        {
            // A ContactModel in the state wins; a colleague is only looked up, by number, when no
            // contact is stored. A null state yields null for both.
            var contact = this._state?.Get<ContactModel>("#ContactModel");
            var peer = this._state?.Get<PeerHubPeerModel>("#PeerHubPeerModel");
            if (contact == null && peer != null)
            {
                contact = this._session.Server.FindContact(peer.Number);
            }

            // Null when nothing is found, and the fragment then gets a null contact.
            return contact == null ? null : this._session.Contact(contact);
        }

        /// <summary>The colleagues the search text matches, grouped and sorted as the list asks.</summary>
        private void FillPeers()
        {
            var list = this._presenceList;
            // An empty search matches everyone, because IndexOf of "" returns 0. Names match
            // case-insensitively, while numbers match by ordinal Contains with null treated as "".
            // Example: "an" matches "Anna". Ties on the chosen key fall back to ordering by name.
            var search = list.SearchText ?? string.Empty;
            var peers = this._session.Peers
                .Where(p => p.Line1.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0 || (p.Tel ?? string.Empty).Contains(search))
                .OrderBy(p => list.SortBy == PresenceSortBy.Status ? p.TranslatedLine2 : list.SortBy == PresenceSortBy.Telephone ? p.Tel : p.Line1)
                .ThenBy(p => p.Line1)
                .ToList();
            // Group keys are set before the items are added, so the list groups them on arrival.
            peers.ForEach(p => p.GroupBy(list.GroupBy));
            // Clears and re-adds each item, keeping the collection object the fragment holds.
            this._peers.Clear();
            peers.ForEach(this._peers.Add);
        }

        private void Search(IAddressBookSearchFragment addressBook)
        {
            try
            {
                // Results are cleared only after the query succeeds, so a failing query leaves the
                // old results shown and reports the error.
                var records = this._session.Server.Search(addressBook.SelectedSourceIndex, addressBook.SearchQuery);
                addressBook.SearchResults.Clear();
                records.ForEach(r => addressBook.SearchResults.Add(new SearchAddressBookRecordViewModel(r)));
            }
            catch (InvalidOperationException exception)
            {
                MessageBoxUtils.GenericExceptionHandler(exception);
            }
        }

        private void OnSynced()
        {
            // Only the first connected call is previewed; with none, every preview is hidden.
            var connected = this._session.Calls.FirstOrDefault(c => c.CallState == CallState.CallConnected);
            foreach (var preview in this._previews)
            {
                // The call is reassigned only when a different call is connected.
                if (preview.Call != connected)
                {
                    preview.Call = connected;
                }

                preview.Visible = connected != null;
            }
        }

        private void OnCapReady(AppCap cap, bool isReady) => this._capsFragments.ForEach(f => f.HandleCapReady(cap, isReady));

        /// <summary>
        /// Failures are given to the handler the event carries, or, when it has none, to the
        /// generic message box.
        /// </summary>
        public void OnAction(object sender, FragmentActionEventArgs e)
        {
            var server = this._session.Server;
            try
            {
                switch (e.Kind)
                {
                    case FragmentActionEventArgs.ActionKind.Email:
                        // Subject and body are escaped with EscapeDataString, with null taken as
                        // empty.
                        ProcessUtils.OpenUrl(new Uri($"mailto:{e.Target}?subject={Uri.EscapeDataString(e.Subject ?? string.Empty)}&body={Uri.EscapeDataString(e.Body ?? string.Empty)}"));
                        break;
                    case FragmentActionEventArgs.ActionKind.Website:
                        ProcessUtils.OpenUrl(new Uri(e.Target));
                        break;
                    case FragmentActionEventArgs.ActionKind.MakeCall:
                        server.MakeCall(e.Target);
                        break;
                    case FragmentActionEventArgs.ActionKind.PickupCall:
                        server.PickupCall(e.Target);
                        break;
                    case FragmentActionEventArgs.ActionKind.Transfer:
                        server.Transfer(e.Target, e.Consult);
                        break;
                    case FragmentActionEventArgs.ActionKind.ConferenceStart:
                        server.ConferenceStart(e.Target);
                        break;
                    case FragmentActionEventArgs.ActionKind.Navigate:
                        ((Form)Activator.CreateInstance(e.ViewType, this.New(e.State))).Show();
                        break;
                }
            }
            catch (InvalidOperationException exception)
            {
                (e.Handler ?? MessageBoxUtils.GenericExceptionHandler)(exception);
            }
        }

        public void OnPerformCrmAction(object sender, CrmAddinActionViewModelEventArgs e)
        {
            var action = e.Action;
            // The server is told about every action; "#showContact" also opens the contact.
            this._session.Server.PerformCrmAction(action.Id, action.OwnerName);
            if (action.Id == "#showContact")
            {
                // A ContactModel owner is used directly; a directory record is resolved by its
                // first phone.
                var contact = action.Owner as ContactModel ?? this._session.Server.FindContact((action.Owner as DirectoryRecordModel)?.Phones.FirstOrDefault());
                // Stores the contact under "#ContactModel", the key StateContact reads when the
                // new view binds.
                this.OnAction(sender, FragmentActionEventArgs.Navigate<ContactFormView>(StateObject.New(contact.Id).Add("#ContactModel", contact)));
            }
        }

        private void OnAddRemoveFavourites(object sender, FavouritesAddRemoveEventArgs e)
        {
            try
            {
                // Completed is only invoked on failure, with the exception.
                this._session.Server.ToggleFavourite(e.Peer.Peer.Id);
            }
            catch (InvalidOperationException exception)
            {
                e.Completed?.Invoke(exception);
            }
        }

        /// <summary>
        /// The view models of the stand-in's data, shared by every presenter of the program, and
        /// kept in step with it: on each change it reports and each second.
        /// </summary>
        private class Session
        {
            /// <summary>
            /// A Windows Forms timer, so Tick runs on the UI thread once a second.
            /// </summary>
            private readonly Timer _clock = new Timer { Interval = 1000 };

            public Session(StandInServer server)
            {
                this.Server = server;
                // Colleague view models are made once, from the server's peers at construction;
                // Sync updates those and never adds any.
                this.Peers = server.Peers.Select(p => new PeerHubModelViewModel(p)).ToList();
                // Both a reported change and each tick call Sync; a tick first advances the server
                // with Tick.
                server.Changed += (s, e) => this.Sync();
                this._clock.Tick += (s, e) =>
                {
                    server.Tick();
                    this.Sync();
                };
                this._clock.Start();
            }

            public event Action Synced;

            public StandInServer Server { get; }

            public List<PeerHubModelViewModel> Peers { get; }

            public ObservableCollectionEx<MergedCallViewModel> Calls { get; } = new ObservableCollectionEx<MergedCallViewModel>();

            public ObservableCollectionEx<CallHistoryViewModel> History { get; } = new ObservableCollectionEx<CallHistoryViewModel>();

            public ContactViewModel Contact(ContactModel model) => new ContactViewModel(model);

            /// <summary>
            /// Built anew on each read from the server's user.
            /// </summary>
            private ContactViewModel Me => this.Contact(new ContactModel { Id = this.Server.User.Number, Name = this.Server.User.Name, DialString = this.Server.User.Number });

            /// <summary>
            /// The order is peers, then removed calls, new calls, updating all calls, new history
            /// entries, and last Synced, so that handlers see the finished state.
            /// </summary>
            public void Sync()
            {
                this.Peers.ForEach(p => p.Update());

                // ToList copies the stale calls first, so removing them does not alter the
                // collection being enumerated.
                foreach (var call in this.Calls.Where(c => !this.Server.Calls.Contains(c.Model)).ToList())
                {
                    this.Calls.Remove(call);
                }

                // Calls are matched to view models by model reference.
                foreach (var call in this.Server.Calls.Where(c => this.Calls.All(vm => vm.Model != c)))
                {
                    var remote = this.Contact(this.Server.FindContact(call.RemoteNumber));
                    var incoming = call.Direction == CallDirection.Incoming;
                    // For an incoming call the remote party is the caller and the user is the
                    // called party; otherwise the other way round.
                    var vm = new MergedCallViewModel(call) { Caller = incoming ? remote : this.Me, Called = incoming ? this.Me : remote };
                    vm.Update();
                    this.Calls.Add(vm);
                }

                foreach (var call in this.Calls)
                {
                    call.Update();
                }

                // Reverse buffers every new entry before the first Insert, and inserting them in
                // reverse at index 0 keeps the server's order. Example: new A, B, C give C, then
                // B, C, then A, B, C, ahead of older entries.
                foreach (var call in this.Server.History.Where(c => this.History.All(vm => vm.Model != c)).Reverse())
                {
                    this.History.Insert(0, new CallHistoryViewModel(call, this.Contact(this.Server.FindContact(call.RemoteNumber))));
                }

                this.Synced?.Invoke();
            }
        }
    }
}
