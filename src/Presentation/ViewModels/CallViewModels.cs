/*
 * MergedCallViewModel wraps a CallModel. Id, direction and endpoint are read live from the model,
 * while the state, the transfer and conference flags, and the duration text are cached copies.
 * Update refreshes those copies, so bound views hear of a change only when Update runs. Caller and
 * Called are assigned from outside, and Remote picks the other party by direction for the callback
 * e-mail text. CallHistoryViewModel puts a finished call into Today, Yesterday or Older by the
 * number of calendar days since it started.
 */
using System;
using System.Linq;
using IXRIRIX.Common;
using IXRIRIX.Domain.Models;

namespace IXRIRIX.Presentation.ViewModels
{
    /// <summary>A call of the user's with both parties; Update follows the model's changes.</summary>
    public class MergedCallViewModel : ViewModelWithLifecycle
    {
        private CallState _callState;
        private bool _canTransferBlind;
        private bool _canTransferConsult;
        private bool _canConferenceStart;
        private string _translatedDuration;
        private ContactViewModel _caller;
        private ContactViewModel _called;

        public MergedCallViewModel(CallModel model)
        {
            this.Model = model;
        }

        public CallModel Model { get; }

        public string Id => this.Model.Id;

        public CallDirection Direction => this.Model.Direction;

        public string EndpointName => this.Model.EndpointName;

        public CallState CallState
        {
            get => this._callState;
            private set => this.Set(ref this._callState, value);
        }

        public bool CanTransferBlind
        {
            get => this._canTransferBlind;
            private set => this.Set(ref this._canTransferBlind, value);
        }

        public bool CanTransferConsult
        {
            get => this._canTransferConsult;
            private set => this.Set(ref this._canTransferConsult, value);
        }

        public bool CanConferenceStart
        {
            get => this._canConferenceStart;
            private set => this.Set(ref this._canConferenceStart, value);
        }

        public string TranslatedDuration
        {
            get => this._translatedDuration;
            private set => this.Set(ref this._translatedDuration, value);
        }

        public ContactViewModel Caller
        {
            get => this._caller;
            set => this.Set(ref this._caller, value);
        }

        public ContactViewModel Called
        {
            get => this._called;
            set => this.Set(ref this._called, value);
        }

        /// <summary>
        /// For an incoming call the remote party is the caller; for any other direction it is the
        /// called party.
        /// </summary>
        private ContactViewModel Remote => this.Direction == CallDirection.Incoming ? this.Caller : this.Called;

        /// <summary>
        /// Uses the name when it is not null and the number otherwise; with no remote party the
        /// subject ends after "Please call back ".
        /// </summary>
        public string GetCallbackEmailSubject() => "Please call back " + (this.Remote?.Name ?? this.Remote?.Number);

        /// <summary>
        /// The start time is formatted with the "t" short-time pattern of the current culture.
        /// </summary>
        public string GetCallbackEmailBody() => $"{this.Remote?.Name} ({this.Remote?.Number}) called at {this.Model.Start:t}. Please call back.";

        /// <summary>
        /// Has to be called for bound views to see the model's changes; each setter raises
        /// PropertyChanged only for values that changed.
        /// </summary>
        public void Update()
        {
            this.CallState = this.Model.State;
            this.CanTransferBlind = this.Model.CanTransferBlind;
            this.CanTransferConsult = this.Model.CanTransferConsult;
            this.CanConferenceStart = this.Model.CanConferenceStart;
            this.TranslatedDuration = FormatDuration(this.Model.Duration);
        }

        /// <summary>
        /// Example: 1 h 5 min 3 s gives TotalHours ≥ 1, so "1:05:03"; 4 min 7 s gives "04:07".
        /// </summary>
        public static string FormatDuration(TimeSpan duration) => duration.ToString(duration.TotalHours >= 1 ? @"h\:mm\:ss" : @"mm\:ss");
    }

    /// <summary>A past call, grouped by the day it was made.</summary>
    public class CallHistoryViewModel : ViewModelWithLifecycle
    {
        private static readonly string[] Groups = { "Today", "Yesterday", "Older" };

        public CallHistoryViewModel(CallModel model, ContactViewModel contact)
        {
            this.Model = model;
            this.Contact = contact;
            // Compares whole dates, so a call at 23:59 yesterday is 1 day old, even if it was only
            // minutes ago.
            var days = (DateTime.Today - model.Start.Date).Days;
            // Clamped to 0..2: a future start (negative days) counts as Today, 1 is Yesterday, and
            // 5 becomes 2, Older.
            var group = Math.Min(Math.Max(days, 0), 2);
            // The index into Groups doubles as the sort key, so Today (0) comes before Older (2).
            this.GroupNameForSorting = group;
            this.GroupName = Groups[group];
        }

        public CallModel Model { get; }

        public ContactViewModel Contact { get; }

        public CallDirection Direction => this.Model.Direction;

        public DateTime DateTime => this.Model.Start;

        public string TranslatedDuration => MergedCallViewModel.FormatDuration(this.Model.Duration);

        /// <summary>The newest group sorts first.</summary>
        public int GroupNameForSorting { get; }

        public string GroupName { get; }

        public string TranslatedGroupName => this.GroupName;

        /// <summary>
        /// Falls back from the contact's name to the call's remote name, then to the contact's
        /// number.
        /// </summary>
        public string DisplayName => this.Contact.Name ?? this.Model.RemoteName ?? this.Contact.Number;
    }
}
