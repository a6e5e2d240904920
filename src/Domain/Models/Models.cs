/*
 * Plain data passed between the telephony and CRM side and the views: the signed-in user,
 * colleagues in the presence list, calls, CRM contacts with their fields, actions and related
 * records, and directory sources with their records. Apart from CallModel.Duration, no member
 * computes anything, and each other property just holds what a caller sets. Every list property is
 * get-only and created with its object, so it is never null and is filled in place rather than
 * replaced.
 */
using System;
using System.Collections.Generic;
using IXRIRIX.Common;
using IXRIRIX.Common.CrmAddin;

namespace IXRIRIX.Domain.Models
{
    /// <summary>A call as the telephone system reports it; the source a contact is looked up for.</summary>
    public interface ICallSourceModel
    {
    }

    /// <summary>
    /// Name and Number are what the session status view shows; a null in either is shown there as
    /// empty text.
    /// </summary>
    public class UserModel
    {
        public string Name { get; set; }
        public string Number { get; set; }
    }

    /// <summary>A colleague in the presence list.</summary>
    public class PeerHubPeerModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public string Email { get; set; }
        public string Status { get; set; }
        public bool HasAvailability { get; set; }
        public string Group { get; set; }
        public bool IsFavourite { get; set; }
        public string TeamsAddress { get; set; }
        public string WebexAddress { get; set; }
        /// <summary>A call ringing at this colleague that the user may pick up, or null.</summary>
        public CallModel RingingCall { get; set; }
    }

    /// <summary>
    /// Implements ICallSourceModel, so a call can be passed wherever a call action or a contact
    /// lookup takes a call source.
    /// </summary>
    public class CallModel : ICallSourceModel
    {
        public string Id { get; set; }
        public CallDirection Direction { get; set; }
        public CallState State { get; set; }
        public string RemoteNumber { get; set; }
        public string RemoteName { get; set; }
        public string EndpointName { get; set; }
        public DateTime Start { get; set; }
        /// <summary>
        /// Null while the call is still going on.
        /// </summary>
        public DateTime? End { get; set; }
        /// <summary>
        /// Recomputed on each read: with End set it is End minus Start, e.g. 10:00:00 to 10:02:30
        /// gives 2 min 30 s. With End null it is measured against the local clock, so it keeps
        /// growing while the call lasts.
        /// </summary>
        public TimeSpan Duration => (this.End ?? DateTime.Now) - this.Start;
        /// <summary>
        /// These three flags are independent; any mix can be set, and each is false until a caller
        /// sets it.
        /// </summary>
        public bool CanTransferBlind { get; set; }
        public bool CanTransferConsult { get; set; }
        public bool CanConferenceStart { get; set; }
    }

    public class ColoredTextModel
    {
        public string Text { get; set; }
        public string ShortText { get; set; }
        public string Color { get; set; }
    }

    public class CrmActionModel
    {
        public string Id { get; set; }
        public string DisplayText { get; set; }
        public int Ordinal { get; set; }
        /// <summary>
        /// Starts true, so an action counts as visible unless a caller turns it off.
        /// </summary>
        public bool IsVisible { get; set; } = true;
    }

    public class ContactFieldModel
    {
        public FieldWellKnownName WellKnownName { get; set; }
        public string Value { get; set; }
    }

    public class RelatedRecordModel
    {
        public RelatedDataKind Kind { get; set; }
        public string Group { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime Time { get; set; }
        public List<CrmActionModel> Actions { get; } = new List<CrmActionModel>();
    }

    /// <summary>A contact of the CRM add-in, or a bare number when the CRM knows nobody by it.</summary>
    public class ContactModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string DialString { get; set; }
        public bool IsUnknown { get; set; }
        public string Department { get; set; }
        public string Title { get; set; }
        public string Company { get; set; }
        public string AkaName { get; set; }
        public string Location { get; set; }
        public List<string> Notes { get; } = new List<string>();
        /// <summary>
        /// Contact tags come as lists here, unlike the single RecordType and ContactType of a
        /// DirectoryRecordModel.
        /// </summary>
        public List<ColoredTextModel> RecordTypes { get; } = new List<ColoredTextModel>();
        public List<ColoredTextModel> ContactTypes { get; } = new List<ColoredTextModel>();
        public List<ContactFieldModel> Fields { get; } = new List<ContactFieldModel>();
        public List<CrmActionModel> Actions { get; } = new List<CrmActionModel>();
        public List<RelatedRecordModel> Related { get; } = new List<RelatedRecordModel>();
    }

    public class DirectoryRecordModel
    {
        public string Name { get; set; }
        public ColoredTextModel RecordType { get; set; }
        public ColoredTextModel ContactType { get; set; }
        /// <summary>
        /// A directory record may carry several numbers or none.
        /// </summary>
        public List<string> Phones { get; } = new List<string>();
        public List<CrmActionModel> Actions { get; } = new List<CrmActionModel>();
    }

    public class DirectorySourceModel
    {
        public string Name { get; set; }
        public List<DirectoryRecordModel> Records { get; } = new List<DirectoryRecordModel>();
    }
}
