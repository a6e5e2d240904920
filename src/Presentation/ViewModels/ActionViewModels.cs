/*
 * Turns domain models into bindable view models. An add-in action copies its id, text, ordinal and
 * visibility from the model, and keeps the owner object and label it was given. Record types and
 * coloured texts parse the model's colour string into a UcColor. Only IsVisible can change after
 * construction, and it raises PropertyChanged through Set.
 */
using System.Drawing;
using IXRIRIX.Common.Graphics.Primitives;
using IXRIRIX.Domain.Models;
using IXRIRIX.Presentation.Windows.Properties;

namespace IXRIRIX.Presentation.ViewModels
{
    /// <summary>An add-in action offered on a contact, record or directory entry (Owner).</summary>
    public class CrmAddinActionViewModel : ViewModelWithLifecycle
    {
        private bool _isVisible;

        public CrmAddinActionViewModel(CrmActionModel model, object owner, string ownerName)
        {
            this.Id = model.Id;
            this.TranslatedDisplayText = model.DisplayText;
            this.Ordinal = model.Ordinal;
            // Visibility starts from the model, but the setter only updates this field and never
            // writes back to the model.
            this._isVisible = model.IsVisible;
            this.Owner = owner;
            this.OwnerName = ownerName;
        }

        public string Id { get; }

        public string TranslatedDisplayText { get; }

        public int Ordinal { get; }

        public bool IsVisible
        {
            get => this._isVisible;
            // Set raises PropertyChanged only when the new value differs from the stored one.
            set => this.Set(ref this._isVisible, value);
        }

        /// <summary>The add-in icons are missing art: blank placeholders.</summary>
        public Image Icon => Resources.placeholder24;

        public Image HoverIcon => Resources.placeholder24;

        /// <summary>
        /// This is the ContactModel, RelatedRecordModel or DirectoryRecordModel that listed the
        /// action; the presenter casts it back to find the contact for "#showContact".
        /// </summary>
        public object Owner { get; }

        public string OwnerName { get; }
    }

    public class AddressBookRecordTypeViewModel : ViewModelWithLifecycle
    {
        public AddressBookRecordTypeViewModel(ColoredTextModel model)
        {
            // Falls back to the full text only when ShortText is null; an empty short text is kept
            // as it is.
            this.TranslatedShortDisplayName = model.ShortText ?? model.Text;
            this.Color = UcColor.Parse(model.Color);
        }

        public string TranslatedShortDisplayName { get; }

        public UcColor Color { get; }
    }

    public class ColoredTextViewModel : ViewModelWithLifecycle
    {
        public ColoredTextViewModel(ColoredTextModel model)
        {
            this.Text = model.Text;
            this.Color = UcColor.Parse(model.Color);
        }

        public string Text { get; }

        public UcColor Color { get; }
    }

    public class CrmRelatedDataRecordTypeViewModel
    {
    }
}
