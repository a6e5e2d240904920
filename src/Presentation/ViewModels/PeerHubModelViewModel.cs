/*
 * Wraps a colleague's PeerHubPeerModel for the presence list. Name, number, e-mail and meeting
 * addresses are read live from the model. Status, favourite and pickup flags are cached, refreshed
 * by Update and raise PropertyChanged on change; the constructor runs Update once. GroupBy sets
 * the group key from the status or the group, depending on the grouping chosen, and the presenter
 * calls it each time it refills the list.
 */
using System.Drawing;
using IXRIRIX.Common;
using IXRIRIX.Common.Graphics;
using IXRIRIX.Common.Graphics.Primitives;
using IXRIRIX.Domain.Models;

namespace IXRIRIX.Presentation.ViewModels
{
    /// <summary>A colleague in the presence list; Update follows the model's changes.</summary>
    public class PeerHubModelViewModel : ViewModelWithLifecycle
    {
        private string _status;
        private bool _isFavourite;
        private bool _canPickup;
        private string _groupName;
        private string _groupNameForSorting;

        public PeerHubModelViewModel(PeerHubPeerModel peer)
        {
            this.Peer = peer;
            // Drawn once from the name at 48×48; a later change of name does not redraw it.
            this.ThumbnailWithHookStateUnselected = Avatar.Initials(peer.Name, new UcSizeF(48, 48));
            this.Update();
        }

        public PeerHubPeerModel Peer { get; }

        public AgentState AgentState => AgentState.Unknown;

        public Image AgentStateImage => null;

        public string Line1 => this.Peer.Name;

        public string TranslatedLine2
        {
            get => this._status;
            private set => this.Set(ref this._status, value);
        }

        public string Tel => this.Peer.Number;

        public string DialString => this.Peer.Number;

        /// <summary>
        /// A null or empty number turns calling off.
        /// </summary>
        public bool CanMakeCall => !string.IsNullOrEmpty(this.Peer.Number);

        public string Email => this.Peer.Email;

        public bool HasAvailability => this.Peer.HasAvailability;

        /// <summary>No colleague has a photo, so both avatars draw the initials.</summary>
        public Image ThumbnailWithHookStateUnselected { get; }

        public Image InitialsThumbnailWithHookStateUnselected => this.ThumbnailWithHookStateUnselected;

        /// <summary>
        /// Teams and Webex are enabled only when the address is non-empty; the Url properties
        /// return that address unchanged.
        /// </summary>
        public bool IsTeamsEnabled => !string.IsNullOrEmpty(this.Peer.TeamsAddress);

        public string TeamsUrl => this.Peer.TeamsAddress;

        public bool IsWebexEnabled => !string.IsNullOrEmpty(this.Peer.WebexAddress);

        public string WebexUrl => this.Peer.WebexAddress;

        public bool CanPickup
        {
            get => this._canPickup;
            private set => this.Set(ref this._canPickup, value);
        }

        public bool IsFavourite
        {
            get => this._isFavourite;
            private set => this.Set(ref this._isFavourite, value);
        }

        /// <summary>
        /// Returns the same value as IsFavourite.
        /// </summary>
        public bool IsInFavourites => this.IsFavourite;

        /// <summary>The untranslated key of the group the list shows the colleague in.</summary>
        public string GroupName
        {
            get => this._groupName;
            private set => this.Set(ref this._groupName, value);
        }

        public string TranslatedGroupName => this.GroupName;

        public string GroupNameForSorting
        {
            get => this._groupNameForSorting;
            private set => this.Set(ref this._groupNameForSorting, value);
        }

        /// <summary>Puts the colleague in its group for the chosen grouping.</summary>
        public void GroupBy(PresenceGroupBy groupBy)
        {
            // Status grouping uses the status text; every other choice, such as Domain in the
            // presenter, uses Peer.Group. The sort key and the shown name are the same string.
            this.GroupNameForSorting = groupBy == PresenceGroupBy.Status ? this.Peer.Status : this.Peer.Group;
            this.GroupName = this.GroupNameForSorting;
        }

        public void Update()
        {
            this.TranslatedLine2 = this.Peer.Status;
            this.IsFavourite = this.Peer.IsFavourite;
            // Pickup is possible exactly while the colleague has a ringing call.
            this.CanPickup = this.Peer.RingingCall != null;
        }
    }
}
