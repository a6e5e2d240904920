/*
 * Builds card-ready view models from domain models. A ContactViewModel copies its actions, record
 * types, contact types and related records into observable collections once, at construction, and
 * draws an initials avatar; its scalar properties read the model live. One label, the name or else
 * the dial string, serves both as the actions' owner name and as the avatar's text. Related
 * records and directory search hits are wrapped the same way, and each one passes itself as the
 * owner of its own actions so that the presenter can resolve an action back to its source.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using IXRIRIX.Common.CrmAddin;
using IXRIRIX.Common.Graphics;
using IXRIRIX.Common.Graphics.Primitives;
using IXRIRIX.Common.Misc;
using IXRIRIX.Domain.Models;
using IXRIRIX.Presentation.Windows.Properties;

namespace IXRIRIX.Presentation.ViewModels
{
    /// <summary>A contact as a card shows it: the CRM's data for a number, or the number alone.</summary>
    public class ContactViewModel : ViewModelWithLifecycle
    {
        public ContactViewModel(ContactModel model)
        {
            this.ContactModel = model;
            // Name falls back to the dial string when it is null, so an unknown number still gets
            // an initials avatar and a label for its actions.
            var name = model.Name ?? model.DialString;
            // The collections are filled once from the model's lists; later changes to those lists
            // do not show up here.
            this.Actions = new ObservableCollectionEx<CrmAddinActionViewModel>(model.Actions.Select(a => new CrmAddinActionViewModel(a, model, name)));
            this.RecordTypes = new ObservableCollection<AddressBookRecordTypeViewModel>(model.RecordTypes.Select(t => new AddressBookRecordTypeViewModel(t)));
            this.ContactTypes = new ObservableCollection<ColoredTextViewModel>(model.ContactTypes.Select(t => new ColoredTextViewModel(t)));
            this.RelatedData = new ObservableCollectionEx<CrmRelatedDataRecordViewModel>(model.Related.Select(r => new CrmRelatedDataRecordViewModel(r)));
            this.ThumbnailWithHookState = Avatar.Initials(name, new UcSizeF(48, 48));
        }

        public ContactModel ContactModel { get; }

        public bool IsUnknown => this.ContactModel.IsUnknown;

        public string Name => this.ContactModel.Name;

        public string Number => this.ContactModel.DialString;

        public string Department => this.ContactModel.Department;

        public string TranslatedLocation => this.ContactModel.Location;

        public IEnumerable<string> AllNotes => this.ContactModel.Notes;

        public Image ThumbnailWithHookState { get; }

        public ObservableCollectionEx<CrmAddinActionViewModel> Actions { get; }

        /// <summary>
        /// Worked out again on every read: hidden actions are dropped, the rest are ordered by
        /// Ordinal, and OrderBy is stable, so equal ordinals keep their order in Actions.
        /// </summary>
        public IEnumerable<CrmAddinActionViewModel> VisibleOrderedActions => this.Actions.Where(a => a.IsVisible).OrderBy(a => a.Ordinal);

        public ObservableCollection<AddressBookRecordTypeViewModel> RecordTypes { get; }

        public ObservableCollection<ColoredTextViewModel> ContactTypes { get; }

        public ObservableCollectionEx<CrmRelatedDataRecordViewModel> RelatedData { get; }

        /// <summary>
        /// The card's lines: the name; the aka name and the company, only when aka is shown; the
        /// department and title joined with " / "; and the notes.
        /// </summary>
        public void CalcAkaString(bool showAka, out string name, out string akaName, out string departmentAndTitle, out string company, out IEnumerable<string> notes)
        {
            var model = this.ContactModel;
            // Name becomes empty rather than null; akaName and company are null whenever showAka
            // is false.
            name = model.Name ?? string.Empty;
            akaName = showAka ? model.AkaName : null;
            // Example: Department "Sales" and Title null give "Sales"; with Title "Lead" they give
            // "Sales / Lead"; with neither the result is "".
            departmentAndTitle = string.Join(" / ", new[] { model.Department, model.Title }.Where(s => !string.IsNullOrEmpty(s)));
            company = showAka ? model.Company : null;
            notes = model.Notes;
        }

        /// <summary>
        /// Creates new field view models on each call.
        /// </summary>
        public IEnumerable<ContactFieldViewModel> GetAllFields() => this.ContactModel.Fields.Select(f => new ContactFieldViewModel(f));
    }

    public class ContactFieldViewModel : ViewModelWithLifecycle
    {
        public ContactFieldViewModel(ContactFieldModel model)
        {
            this.WellKnownName = model.WellKnownName;
            this.Value = model.Value;
        }

        public FieldWellKnownName WellKnownName { get; }

        public string Value { get; }
    }

    /// <summary>One CRM record related to a contact: a call, an e-mail, a meeting.</summary>
    public class CrmRelatedDataRecordViewModel : ViewModelWithLifecycle
    {
        public CrmRelatedDataRecordViewModel(RelatedRecordModel model)
        {
            this.RelatedDataKind = model.Kind;
            // GroupName and TranslatedGroupName both hold the model's group text unchanged.
            this.GroupName = model.Group;
            this.TranslatedGroupName = model.Group;
            this.Title = model.Title;
            this.Description = model.Description;
            this.DateTime = model.Time;
            // "g" is the general short date and time pattern of the current culture.
            this.TimeFormatted = model.Time.ToString("g");
            // The related record is the owner of its actions and is labelled by its title.
            this.Actions = new ObservableCollectionEx<CrmAddinActionViewModel>(model.Actions.Select(a => new CrmAddinActionViewModel(a, model, model.Title)));
        }

        public RelatedDataKind RelatedDataKind { get; }

        public string GroupName { get; }

        public string TranslatedGroupName { get; }

        public string Title { get; }

        public string Description { get; }

        public DateTime DateTime { get; }

        public string TimeFormatted { get; }

        public Image Icon => Resources.placeholder16;

        public ObservableCollectionEx<CrmAddinActionViewModel> Actions { get; }
    }

    /// <summary>One record a directory search found.</summary>
    public class SearchAddressBookRecordViewModel : ViewModelWithLifecycle
    {
        public SearchAddressBookRecordViewModel(DirectoryRecordModel model)
        {
            this.DisplayText = model.Name;
            this.Phones = model.Phones;
            // A missing record type or contact type stays null instead of being wrapped.
            this.RecordType = model.RecordType == null ? null : new AddressBookRecordTypeViewModel(model.RecordType);
            this.ContactType = model.ContactType == null ? null : new ColoredTextViewModel(model.ContactType);
            // The directory record is the owner; for "#showContact" the presenter finds the
            // contact by its first phone.
            this.Actions = new ObservableCollectionEx<CrmAddinActionViewModel>(model.Actions.Select(a => new CrmAddinActionViewModel(a, model, model.Name)));
            // Fully qualified because, inside this class, the name Avatar refers to the Avatar
            // property below.
            this.Avatar = Common.Graphics.Avatar.Initials(model.Name, new UcSizeF(32, 32));
        }

        public string DisplayText { get; }

        public IEnumerable<string> Phones { get; }

        public AddressBookRecordTypeViewModel RecordType { get; }

        public ColoredTextViewModel ContactType { get; }

        public Image Avatar { get; }

        public ObservableCollectionEx<CrmAddinActionViewModel> Actions { get; }
    }
}
