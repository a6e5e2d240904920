/*
 * Contracts a presenter uses to drive fragments without knowing their controls: data goes in
 * through settable properties, and the user's intent comes back as events. A fragment takes on
 * only the capabilities it has by implementing several of these, as the Address Book fragment does
 * with search, common actions and add-in actions. Collections are ObservableCollectionEx, so a
 * fragment can follow their changes after they are set.
 */
using System;
using System.Collections.Generic;
using IXRIRIX.Common;
using IXRIRIX.Common.Misc;
using IXRIRIX.Common.Presentation;
using IXRIRIX.Domain.Models;
using IXRIRIX.Presentation.EventArgs;
using IXRIRIX.Presentation.Misc;
using IXRIRIX.Presentation.ViewModels;

namespace IXRIRIX.Presentation.Fragments
{
    public interface ICommonActionsFragment
    {
        event EventHandler<FragmentActionEventArgs> Action;
    }

    public interface ICrmAddinActionFragment
    {
        event EventHandler<CrmAddinActionViewModelEventArgs> PerformCrmAction;
    }

    public interface IContactFragment : IFragment
    {
        ContactViewModel Contact { get; set; }

        event EventHandler<ChangeContactEventArgs> ChangeContact;
    }

    public interface ICallAwareFragment
    {
        ObservableCollectionEx<MergedCallViewModel> Calls { get; set; }
    }

    public interface ICallHistoryFragment
    {
        ObservableCollectionEx<CallHistoryViewModel> CallHistory { get; set; }
    }

    public interface IPresenceListFragment
    {
        ObservableCollectionEx<PeerHubModelViewModel> Peers { get; set; }

        string SearchText { get; set; }

        event EventHandler SearchTextChanged;
    }

    public interface IAdvancedPresenceListFragment : IPresenceListFragment
    {
        PresenceGroupBy GroupBy { get; set; }

        PresenceSortBy SortBy { get; set; }

        event EventHandler GroupByChanged;

        event EventHandler SortByChanged;

        EnumViewModel[] AvailableGroupBy { get; set; }

        EnumViewModel[] AvailableSortBy { get; set; }

        /// <summary>
        /// Names of the groups shown collapsed; the set holds each name at most once.
        /// </summary>
        HashSet<string> CollapsedGroups { get; set; }
    }

    public interface IFavouritesAddRemoveFragment
    {
        event EventHandler<FavouritesAddRemoveEventArgs> AddRemoveFavourites;
    }

    public interface IAppCapsFragment
    {
        void ApplyCaps(ISet<AppCap> caps);

        void HandleCapReady(AppCap cap, bool isReady);
    }

    /// <summary>The Address Book's query, source choice and results.</summary>
    public interface IAddressBookSearchFragment
    {
        string[] Sources { get; set; }

        int SelectedSourceIndex { get; set; }

        /// <summary>
        /// Read-only here: the presenter reads the query, and no member of this interface sets it.
        /// </summary>
        string SearchQuery { get; }

        ObservableCollectionEx<SearchAddressBookRecordViewModel> SearchResults { get; set; }

        event EventHandler SearchParametersChanged;
    }

    /// <summary>Shows who is signed in.</summary>
    public interface ISessionStatusFragment
    {
        UserModel User { get; set; }
    }

    /// <summary>Shows the connected call while there is one.</summary>
    public interface ICallPreviewFragment : IFragment
    {
        MergedCallViewModel Call { get; set; }

        /// <summary>
        /// Has the shape of Control.Visible, so a WinForms control implementing this interface
        /// satisfies it with its own property.
        /// </summary>
        bool Visible { get; set; }
    }
}
