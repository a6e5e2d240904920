/*
 * Shows one contact as a compact preview: a thumbnail, name and alias lines, department, phone and
 * location, optional notes, colored type badges, add-in action icons and, on request, a
 * virtualized list of the contact's non-empty fields. Setting Contact subscribes to the view
 * model's property and collection events and rebuilds the labels through UpdateAll, the badges
 * through ReloadTypes and the icons through ReloadActions; later notifications rerun the matching
 * rebuild. Clicks are passed outward as PerformCrmAction or Action events, and LoadContact only
 * raises ChangeContact. Detached, which Dispose also runs, drops the subscriptions and deactivates
 * the field view models.
 */
namespace IXRIRIX.Presentation.Windows.Fragments
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using Common;
    using Common.Branding;
    using Common.CrmAddin;
    using Common.Extensions;
    using Common.Graphics;
    using Common.Graphics.Default.Extensions;
    using Common.Graphics.Primitives;
    using Common.Logging;
    using Common.Presentation;
    using Common.Windows.Attributes;
    using Common.Windows.Components;
    using Common.Windows.Controls;
    using Common.Windows.Extensions;
    using Common.Windows.Utils;
    using Controls;
    using Domain.Models;
    using Presentation.EventArgs;
    using Misc;
    using Presentation.Fragments;
    using ViewModels;
    using Windows.Utils;

    /// <summary>
    /// The branding attributes refer to the private label fields by their names as strings, so
    /// renaming telLabel, nameLabel, dptLabel, akaCompanyLabel or akaContactNameLabel means
    /// updating these lists too.
    /// </summary>
    [NonTranslatableControl]
    [BrandableProperty("BackColor", "PreviewWindowContactBackColor")]
    [BrandableProperty("Font", "GeneralFont")]
    [BrandableField("ForeColor", "PreviewWindowContactForeColor", "telLabel", "nameLabel", "dptLabel")]
    [BrandableField("ForeColor", "PreviewWindowContactAkaForeColor", "akaCompanyLabel", "akaContactNameLabel")]
    public class ContactPreviewControlFragment : BaseControl,
        ICrmAddinActionFragment,
        IFragment,
        ICommonActionsFragment,
        IContactFragment,
        IHookStateThumbnailImageProfileProvider,
        ViewModelWithLifecycle.IOwner
    {
        /// <summary>
        /// Never added to the layout; it is only used as a measuring template, bound to the first
        /// field so that its adjusted height can be reported as the tile size for every row of the
        /// all-fields list.
        /// </summary>
        private readonly ContactFieldItemControl _example = new ContactFieldItemControl();

        #region Fields

        /// <summary>
        /// The view model whose events are currently subscribed; it is replaced only through the
        /// Contact setter so that subscribing and unsubscribing stay paired.
        /// </summary>
        private ContactViewModel _contactViewModel;

        /// <summary>
        /// Static, so every instance of this fragment hands out the same provider for add-in action
        /// images at the 24 by 24 size.
        /// </summary>
        private static readonly PerAddinActionImageProfileProvider PerAddinActionImageProfileProvider =
            new PerAddinActionImageProfileProvider(UcSizeF.Size24, UcColor.Transparent, 2);

        /// <summary>
        /// Created lazily by ThumbnailWithHookStateProfile and reused after that.
        /// </summary>
        private HookStateThumbnailImageProfile _thumbnailWithHookStateProfile;

        private bool _showAllFields;

        private bool _showAka;

        private bool _showContact = true;

        private bool _showNotes;

        /// <summary>
        /// Exists only while ShowAllFields is true; it is created when the flag turns on and
        /// disposed when it turns off.
        /// </summary>
        private TileControl _allFieldsControl;

        /// <summary>
        /// Filtered and ordered snapshot of the contact's fields that the tile control indexes
        /// into; it is rebuilt by UpdateAll only while ShowAllFields is on.
        /// </summary>
        private ContactFieldViewModel[] _allFields;

        private IContainer components;

        private HoverImageExtenderProvider hoverImageExtenderProvider;

        private ToolTip toolTip1;

        private TableLayoutPanel tableLayoutPanel2;

        private TableLayoutPanel tableLayoutPanel1;

        private PictureBox pictureBox1;

        private TableLayoutPanel tableLayoutPanel3;

        private Label telLabel;

        private Label nameLabel;

        private Label dptLabel;

        private TableLayoutPanel tableLayoutPanel4;

        private VirtualFlowLayoutPanel typesFlowLayoutPanel;

        private VirtualFlowLayoutPanel actionsFlowLayoutPanel;

        private Label akaContactNameLabel;

        private Label akaCompanyLabel;

        private SeparatorControl separatorControl1;

        private Panel notesPanel;

        private TextBoxEx notesTextBox;

        #endregion

        public ContactPreviewControlFragment()
        {
            // InitializeComponent has to come first because the branded properties, such as
            // LabelsFont and NotesBackColor, write straight into child controls that stay null
            // until they are created.
            this.InitializeComponent();
            this.ApplyBranding();
        }

        #region Overrides

#pragma warning disable S2953 // Methods named "Dispose" should implement "IDisposable.Dispose"
        protected override void Dispose(bool disposing)
#pragma warning restore S2953 // Methods named "Dispose" should implement "IDisposable.Dispose"
        {
            // The components container owns the tooltip, so disposing it releases the tooltip too.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // Detaching here drops the view model subscriptions, so a disposed control is not
            // called back when the contact changes.
            this.Detached();

            base.Dispose(disposing);
        }

        #endregion

        [Brandable("PreviewWindowLabelsFont", Ordinal = 1)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font LabelsFont
        {
            // Only nameLabel is read back, on the assumption that the setter below keeps all five
            // labels on the same font.
            get => this.nameLabel.Font;
            set
            {
                this.nameLabel.Font = value;
                this.akaCompanyLabel.Font = value;
                this.akaContactNameLabel.Font = value;
                this.dptLabel.Font = value;
                this.telLabel.Font = value;
            }
        }

        [Brandable("PreviewWindowNotesForeColor")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color NotesForeColor
        {
            get => this.notesTextBox.ForeColor;
            set => this.notesTextBox.ForeColor = value;
        }

        [Brandable("PreviewWindowNotesBackColor")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color NotesBackColor
        {
            get => this.notesTextBox.BackColor;
            set => this.notesTextBox.BackColor = value;
        }

        [DefaultValue(false)]
        public bool ShowSeparator
        {
            // Shows or hides the one-pixel line in the last row of the outer table.
            get => this.separatorControl1.Visible;
            set => this.separatorControl1.Visible = value;
        }

        [DefaultValue(false)]
        public bool ShowAllFields
        {
            get => this._showAllFields;
            set
            {
                // Repeated writes of the same value do nothing, so the tile control is never
                // created twice or removed when it is absent.
                if (value != this._showAllFields)
                {
                    this._showAllFields = value;

                    // First time on: the tile control is built and appended as a new row that
                    // takes the remaining height.
                    if (value && this._allFieldsControl == null)
                    {
                        this._allFieldsControl = new TileControl
                        {
                            GroupHeaderVisible = false,
                            FullWidth = true,
                            Margin = new Padding(0),
                        };

                        // The four virtual-mode handlers work as a set: the create step names the
                        // tile type, the created step wires its click, the info step reports count
                        // and row size, and the update step binds a field by index.
                        this._allFieldsControl.VirtualModeControlCreated += this.AllFieldsControlOnVirtualModeControlCreated;
                        this._allFieldsControl.VirtualModeInfo += this.AllFieldsControlOnVirtualModeInfo;
                        this._allFieldsControl.VirtualModeUpdateControl += this.AllFieldsControlOnVirtualModeUpdateControl;
                        this._allFieldsControl.VirtualModeCreateControl += this.AllFieldsControlOnVirtualModeCreateControl;

                        this.tableLayoutPanel2.AddRow(new RowStyle(SizeType.Percent, 100), this._allFieldsControl);

                        // The outer table stops sizing to its content and fills the control,
                        // otherwise the percent row added for the tile control would have no spare
                        // height to take.
                        this.tableLayoutPanel2.AutoSize = false;
                        this.tableLayoutPanel2.Dock = DockStyle.Fill;
                        this._allFieldsControl.Dock = DockStyle.Fill;

                        // Fills _allFields and asks the tile control to lay itself out now that it
                        // exists.
                        this.UpdateAll();
                    }
                    else if (!value && this._allFieldsControl != null)
                    {
                        // Row is checked because GetPositionFromControl reports -1 when the
                        // control is no longer in the table, and RemoveRow must not receive that.
                        var indexControl = this.tableLayoutPanel2.GetPositionFromControl(this._allFieldsControl);

                        if (indexControl.Row >= 0)
                        {
                            this.tableLayoutPanel2.RemoveRow(indexControl.Row);
                        }

                        this._allFieldsControl?.Dispose();
                        this._allFieldsControl = null;

                        // With the fill row gone the table returns to sizing around its remaining
                        // rows.
                        this.tableLayoutPanel2.AutoSize = true;
                    }
                }
            }
        }

        private void AllFieldsControlOnVirtualModeCreateControl(object sender, TileControl.VirtualModeControlEventArgs e)
        {
            // Only the type is given here; the tile control creates and reuses the instances
            // itself.
            e.ControlType = typeof(ContactFieldItemControl);
        }

        private void AllFieldsControlOnVirtualModeUpdateControl(object sender, TileControl.VirtualModeControlEventArgs e)
        {
            // e.Index points into _allFields, so the number of items in the info step must match
            // that array's length.
            var f = this._allFields[e.Index];

            if (e.Control is ContactFieldItemControl control)
            {
                // The field is stored in Tag as well as ViewModel because the click handler wired
                // at creation time reads Tag, which follows the field when the tile is reused for
                // another index.
                control.Tag = f;
                control.ViewModel = f;
            }
        }

        private void AllFieldsControlOnVirtualModeInfo(object sender, TileControl.VirtualModeInfoEventArgs e)
        {
            // All tiles share one height, measured from the first field; with no fields the
            // template keeps whatever size it had and the item count is 0.
            var first = this._allFields?.FirstOrDefault();

            if (first != null)
            {
                this._example.ViewModel = first;
                this._example.AdjustHeight();
            }

            e.Groups = new[]
            {
                new TileControl.GroupInfo
                {
                    ControlCount = this._allFields?.Length ?? 0,
                    Size = this._example.Size,
                },
            };
        }

        private void AllFieldsControlOnVirtualModeControlCreated(object sender, TileControl.VirtualModeControlEventArgs e)
        {
            if (e.Control is ContactFieldItemControl control)
            {
                // The handler is attached once per created tile and finds the field through Tag at
                // click time rather than capturing it.
                control.ActionClicked += (s, args) =>
                {
                    var viewModel = ((Control)s).Tag.Cast<ContactFieldViewModel>();

                    // Only email, web and call fields start an action; a click on any other field
                    // kind raises nothing.
                    switch (viewModel.WellKnownName)
                    {
                        case FieldWellKnownName.Email:
                            this.Action?.Raise(this, FragmentActionEventArgs.Email(viewModel.Value, string.Empty, string.Empty, null, null));
                            break;

                        case FieldWellKnownName.Web:
                            this.Action?.Raise(this, FragmentActionEventArgs.Website(viewModel.Value, null, null));
                            break;

                        case FieldWellKnownName.CallTo:
                            // The call request carries MessageBoxUtils.MakeCallExceptionHandler,
                            // so failures while placing the call are handed to that handler.
                            this.Action?.Raise(this, FragmentActionEventArgs.MakeCall(viewModel.Value, null, MessageBoxUtils.MakeCallExceptionHandler));
                            break;
                    }
                };
            }
        }

        /// <summary>
        /// Private and hidden from the designer; its value comes only through branding, and a
        /// change refreshes the labels because UpdateAll passes it into CalcAkaString.
        /// </summary>
        [Brandable("GeneralShowAkaBoolean")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        private bool ShowAka
        {
            get => this._showAka;
            set
            {
                if (value != this._showAka)
                {
                    this._showAka = value;
                    this.UpdateAll();
                }
            }
        }

        [DefaultValue(true)]
        public bool ShowTel
        {
            get => this.telLabel.Visible;
            // UpdateAll sets telLabel.Visible too, so this setting holds only until the next
            // refresh.
            set => this.telLabel.Visible = value;
        }

        [DefaultValue(false)]
        public bool ShowNotes
        {
            get => this._showNotes;
            set
            {
                if (value != this._showNotes)
                {
                    this._showNotes = value;
                    // Refreshing decides the notes panel visibility, which also needs a contact
                    // with at least one note.
                    this.UpdateAll();
                }
            }
        }

        [DefaultValue(false)]
        public bool ShowActions
        {
            get => this.actionsFlowLayoutPanel.Visible;
            set
            {
                // Both panels follow the one flag; the getter reads only the actions panel.
                this.actionsFlowLayoutPanel.Visible = value;
                this.typesFlowLayoutPanel.Visible = value;
            }
        }

        [DefaultValue(true)]
        public bool ShowContact
        {
            get => this._showContact;
            set
            {
                if (value != this._showContact)
                {
                    this._showContact = value;
                    // Only the action icons depend on this flag, through the "#showContact" filter
                    // in ReloadActions.
                    this.ReloadActions();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WithRelatedData => false;

        [DefaultValue(false)]
        public bool TrackConnectedCall { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContactViewModel Contact
        {
            get => this._contactViewModel;
            set
            {
                // Unsubscribe from the old view model before replacing it; assigning the same
                // instance again therefore ends with one subscription per event, not two.
                if (this._contactViewModel != null)
                {
                    this._contactViewModel.PropertyChanged -= this.ViewModelOnPropertyChanged;
                    this._contactViewModel.Actions.CollectionChanged -= this.ActionsOnCollectionChanged;
                    this._contactViewModel.Actions.ItemPropertyChanged -= this.ActionsOnItemPropertyChanged;
                    this._contactViewModel.RecordTypes.CollectionChanged -= this.RecordTypesOnCollectionChanged;
                    this._contactViewModel.ContactTypes.CollectionChanged -= this.ContactTypesOnCollectionChanged;
                }

                this._contactViewModel = value;

                if (this._contactViewModel != null)
                {
                    this._contactViewModel.PropertyChanged += this.ViewModelOnPropertyChanged;
                    this._contactViewModel.Actions.CollectionChanged += this.ActionsOnCollectionChanged;
                    this._contactViewModel.Actions.ItemPropertyChanged += this.ActionsOnItemPropertyChanged;
                    this._contactViewModel.RecordTypes.CollectionChanged += this.RecordTypesOnCollectionChanged;
                    this._contactViewModel.ContactTypes.CollectionChanged += this.ContactTypesOnCollectionChanged;
                }

                // Every visible part is rebuilt, including for null, which clears the texts, image
                // and badges; ContactChanged is raised only after this so listeners see the new
                // state.
                this.UpdateAll();
                this.ReloadTypes();
                this.ReloadActions();
                this.ContactChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        public event EventHandler<ChangeContactEventArgs> ChangeContact;

        public event EventHandler RefreshCrmInfo;

        public event EventHandler SaveRecordTypes;

        public event EventHandler ContactChanged;

        public void TrackRelatedDataProgress(int state)
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAddinActionImageProfileProvider AddinActionImageProfileProvider
        {
            // Every instance returns the shared static provider.
            get => PerAddinActionImageProfileProvider;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IHookStateThumbnailImageProfileProvider HookStateThumbnailImageProfileProvider
        {
            // The fragment is its own provider and exposes its profile through
            // ThumbnailWithHookStateProfile.
            get => this;
        }

        public CrmRelatedDataRecordTypeViewModel[] RelatedRecordTypes { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HookStateThumbnailImageProfile ThumbnailWithHookStateProfile =>
            this._thumbnailWithHookStateProfile ?? (this._thumbnailWithHookStateProfile = new HookStateThumbnailImageProfile
            {
                ImageSize = new UcSizeF(60, 60),
            });

        public override void Detached()
        {
            base.Detached();

            // Fields were activated with this fragment as owner in UpdateAll, so they are released
            // with the same owner here.
            this._allFields?.ForEach(f => f.Deactivate(this));

            if (this._contactViewModel == null)
            {
                return;
            }

            // The reference in _contactViewModel is kept; only the event handlers are removed.
            this._contactViewModel.PropertyChanged -= this.ViewModelOnPropertyChanged;
            this._contactViewModel.Actions.CollectionChanged -= this.ActionsOnCollectionChanged;
            this._contactViewModel.Actions.ItemPropertyChanged -= this.ActionsOnItemPropertyChanged;
            this._contactViewModel.RecordTypes.CollectionChanged -= this.RecordTypesOnCollectionChanged;
            this._contactViewModel.ContactTypes.CollectionChanged -= this.ContactTypesOnCollectionChanged;
        }

        private void ActionsOnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Only a change of an action's visibility alters the icon list, so other property
                // changes are ignored.
                if (e.PropertyName == nameof(CrmAddinActionViewModel.IsVisible))
                {
                    this.ReloadActions();
                }
            }
            catch
            {
                // Any exception from the rebuild is caught and logged as a warning instead of
                // travelling back into the view model's notification.
                Logger.Warning("Disposed action types exception");
            }
        }

        private void ContactTypesOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            try
            {
                // Contact types and record types share one badge panel, so a change to either list
                // rebuilds all badges.
                this.ReloadTypes();
            }
            catch
            {
                Logger.Warning("Disposed contact types exception");
            }
        }

        private void RecordTypesOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            try
            {
                this.ReloadTypes();
            }
            catch
            {
                Logger.Warning("Disposed record types exception");
            }
        }

        private void ActionsOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            try
            {
                this.ReloadActions();
            }
            catch
            {
                Logger.Warning("Disposed action types exception");
            }
        }

        private void ReloadActions()
        {
            // The "#showContact" action is dropped while ShowContact is false; for example,
            // actions "#showContact" and "note" give only the "note" icon. With no contact the
            // query is null.
            var controlActions = this.Contact?.VisibleOrderedActions.Where(w => w.Id != "#showContact" || this.ShowContact);

            this.actionsFlowLayoutPanel.Populate<CrmAddinActionViewModel, Label>(
                controlActions.ToEnumerableWithNullCheck(),
                (action, control) =>
                {
                    var image = action.Icon?.ToImage();
                    // Each icon label takes the image's own size, and 24 by 24 when the action has
                    // no icon.
                    control.Size = new Size(image?.Width ?? 24, image?.Height ?? 24);
                    control.Image = image;
                    control.ImageAlign = ContentAlignment.MiddleCenter;
                    control.AutoSize = false;
                    control.Text = string.Empty;
                    // Removing before adding keeps exactly one click subscription when the panel
                    // hands back a label that was already set up.
                    control.Click -= this.CrmActionOnClick;
                    control.Click += this.CrmActionOnClick;
                    // The action is stored in Tag so that CrmActionOnClick can recover it from the
                    // clicked label.
                    control.Tag = action;
                    control.Name = PopulationUtils.CreateControlNameForAddinAction(action);
                    this.toolTip1.SetToolTip(control, action.TranslatedDisplayText);
                    // The hover extender swaps between the hover icon and the normal icon as the
                    // pointer enters and leaves the label.
                    this.hoverImageExtenderProvider?.SetHoverImage(control, action.HoverIcon.ToImage());
                    this.hoverImageExtenderProvider?.SetUnhoverImage(control, action.Icon.ToImage());
                });
        }

        private void CrmActionOnClick(object sender, System.EventArgs e)
        {
            // Tag holds the action placed there by ReloadActions.
            var action = ((Control)sender).Tag.Cast<CrmAddinActionViewModel>();

            this.PerformCrmAction.Raise(this, new CrmAddinActionViewModelEventArgs(action));
        }

        private void ReloadTypes()
        {
            // Record types come first, then contact types, which fixes the badge order on screen.
            var items = new List<object>();

            if (this.Contact != null)
            {
                items.AddRange(this.Contact.RecordTypes);
                items.AddRange(this.Contact.ContactTypes);
            }

            this.typesFlowLayoutPanel.Populate<object, LabelWithBorder>(
                items,
                (item, control) =>
                {
                    string text;
                    Color backColor;
                    Color foreColor;

                    // Record type badges get white text on their own color; colored text badges
                    // get black text.
                    if (item is AddressBookRecordTypeViewModel recordType)
                    {
                        text = recordType.TranslatedShortDisplayName;
                        backColor = recordType.Color.ToColor();
                        foreColor = Color.White;
                    }
                    else if (item is ColoredTextViewModel coloredTextNode)
                    {
                        text = coloredTextNode.Text;
                        backColor = coloredTextNode.Color.ToColor();
                        foreColor = Color.Black;
                    }
                    else
                    {
                        // Any other item type stops the rebuild; the collection-change handlers
                        // catch and log it.
                        throw new NotSupportedException();
                    }

                    control.Margin = new Padding(1, 3, 1, 3);
                    control.Padding = new Padding(1, 3, 1, 3);
                    control.Text = text;
                    control.AutoSize = true;
                    control.TextAlign = ContentAlignment.MiddleCenter;
                    control.BackColor = backColor;
                    control.ForeColor = foreColor;
                    // The border takes the fill color, so it does not show as a separate outline.
                    control.BorderColor = backColor;
                    control.Visible = true;
                });
        }

        private void UpdateAll(string propertyName = null)
        {
            var akaName = string.Empty;
            var name = string.Empty;
            var departmentAndTitle = string.Empty;
            var company = string.Empty;

            // With no contact CalcAkaString is not called and all four strings stay empty, which
            // blanks the labels below.
            this.Contact?.CalcAkaString(this.ShowAka, out name, out akaName, out departmentAndTitle, out company, out var notes);

            // The alias line is shown only when CalcAkaString returned a non-empty alias.
            if (!string.IsNullOrEmpty(akaName))
            {
                this.nameLabel.Text = name;
                this.akaContactNameLabel.Text = akaName;
                this.akaContactNameLabel.Visible = true;
            }
            else
            {
                this.akaContactNameLabel.Visible = false;

                this.nameLabel.Text = name;
            }

            if (!string.IsNullOrEmpty(company))
            {
                this.akaCompanyLabel.Text = company;
                this.akaCompanyLabel.Visible = true;
            }
            else
            {
                this.akaCompanyLabel.Visible = false;
            }

            // When there is no name the department and title move up into the name line; for
            // example name "" and department "Sales" give nameLabel "Sales" and an empty dptLabel.
            if (string.IsNullOrEmpty(this.nameLabel.Text))
            {
                this.nameLabel.Text = departmentAndTitle;
                this.dptLabel.Text = string.Empty;
            }
            else
            {
                this.dptLabel.Text = departmentAndTitle;
            }

            var contactTel = this.Contact?.Number ?? "";
            var contactLocation = this.Contact?.TranslatedLocation;
            // The separator is added only when both parts are non-empty: "123" and "Room 4" give
            // "123 | Room 4", "123" with no location gives "123", and no number gives "Room 4".
            var tel = contactTel + (contactTel.IsNullOrEmpty() || contactLocation.IsNullOrEmpty() ? "" : " | ") + contactLocation;
            this.telLabel.Text = tel;
            // The phone line is hidden whenever the combined text is empty.
            this.telLabel.Visible = !string.IsNullOrEmpty(tel);

            // All notes are joined with a line of four dashes between them, so notes "a" and "b"
            // show as "a", then "----", then "b".
            this.notesTextBox.Text = this.Contact.IfNull(
                                         () => string.Empty,
                                         m => string.Join(Environment.NewLine + "----" + Environment.NewLine, m.AllNotes.ToEnumerableWithNullCheck()));

            this.pictureBox1.Image = this.Contact?.ThumbnailWithHookState?.ToImage();

            // The panel needs all three conditions: ShowNotes on, a contact, and at least one
            // note.
            if (this.ShowNotes && this.Contact != null && this.Contact.AllNotes.ToEnumerableWithNullCheck().Any())
            {
                this.notesPanel.Visible = true;
            }
            else
            {
                this.notesPanel.Visible = false;
            }

            // The field list is only refreshed while the tile control is in use; otherwise
            // _allFields keeps its last value.
            if (this.ShowAllFields)
            {
                // remove old ones

                this._allFields?.ForEach(f => f.Deactivate(this));

                // use new

                this._allFields = this.Contact?.GetAllFields()
                    .Where(
                        w => !(
                            !string.IsNullOrEmpty(w.Value)
                            && (w.WellKnownName == FieldWellKnownName.Phone1
                                || w.WellKnownName == FieldWellKnownName.Phone2
                                || w.WellKnownName == FieldWellKnownName.Phone5)))
                    .Where(w => !string.IsNullOrEmpty(w.Value))
                    .OrderBy(
                        o =>
                        {
                            // Call fields sort first, then email, then everything else, with notes
                            // last; OrderBy keeps the original order among fields of the same
                            // rank.
                            switch (o.WellKnownName)
                            {
                                case FieldWellKnownName.CallTo: return 0;
                                case FieldWellKnownName.Email: return 1;
                                case FieldWellKnownName.Notes: return int.MaxValue;
                                default: return 2;
                            }
                        })
                    .ToArray();

                // activate new

                this._allFields?.ForEach(f => f.Activate(this));

                // Makes the tile control ask for a new count and row size through the info
                // handler.
                this._allFieldsControl?.ReorganizeControls();
            }
        }

        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change refreshes all labels, whatever property changed.
            this.UpdateAll(e.PropertyName);
        }

        private void tableLayoutPanel2_SizeChanged(object sender, System.EventArgs e)
        {
        }

        private void ContactPreviewControlFragment_Load(object sender, System.EventArgs e)
        {
            // Each text label's height is adjusted once the control has loaded.
            this.nameLabel.AdjustHeight();
            this.akaCompanyLabel.AdjustHeight();
            this.akaContactNameLabel.AdjustHeight();
            this.dptLabel.AdjustHeight();
            this.telLabel.AdjustHeight();
        }

        public event EventHandler<CrmAddinActionViewModelEventArgs> PerformCrmAction;

        private void avatarLabel_Click(object sender, System.EventArgs e)
        {
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
        }

        public event EventHandler<FragmentActionEventArgs> Action;

        private void tableLayoutPanel1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void tableLayoutPanel2_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void fontScalingLabel1_Click(object sender, System.EventArgs e)
        {
        }

        private void typesFlowLayoutPanel_Paint(object sender, PaintEventArgs e)
        {
        }

        private void typesFlowLayoutPanel_SizeChanged(object sender, System.EventArgs e)
        {
            // Both flow panels share this handler; the middle row is set to the taller of the two,
            // so badges 48 high next to icons 24 high give a height of 48.
            var maxHeight = System.Math.Max(this.typesFlowLayoutPanel.Height, this.actionsFlowLayoutPanel.Height);

            if (this.tableLayoutPanel4.Height != maxHeight)
            {
                // With a handle the resize is posted to run after the current layout pass and
                // reads the heights again at that time; BeginInvoke needs a handle, so before one
                // exists the height is set directly.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new MethodInvoker(() => { this.tableLayoutPanel4.Height = System.Math.Max(this.typesFlowLayoutPanel.Height, this.actionsFlowLayoutPanel.Height); }));
                }
                else
                {
                    this.tableLayoutPanel4.Height = System.Math.Max(this.typesFlowLayoutPanel.Height, this.actionsFlowLayoutPanel.Height);
                }
            }
        }

        public void LoadContact(object payload, ICallSourceModel call)
        {
            // No loading happens here; the payload and call are only passed to whoever handles
            // ChangeContact.
            this.ChangeContact.Raise(this, new ChangeContactEventArgs(payload, call));
        }

        /// <summary>
        /// Builds the fixed layout: the outer table stacks the header (thumbnail beside a column of
        /// name, alias, department, alias company and phone labels), the notes panel, the row of
        /// type badges and action icons, and the separator. The all-fields tile control is appended
        /// to that outer table at run time by ShowAllFields.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.toolTip1 = new ToolTip(this.components);
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.notesPanel = new Panel();
            this.notesTextBox = new TextBoxEx();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.pictureBox1 = new PictureBox();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.telLabel = new Label();
            this.nameLabel = new Label();
            this.dptLabel = new Label();
            this.akaContactNameLabel = new Label();
            this.akaCompanyLabel = new Label();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.typesFlowLayoutPanel = new VirtualFlowLayoutPanel();
            this.actionsFlowLayoutPanel = new VirtualFlowLayoutPanel();
            this.separatorControl1 = new SeparatorControl();
            this.hoverImageExtenderProvider = new HoverImageExtenderProvider();
            this.tableLayoutPanel2.SuspendLayout();
            this.notesPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.notesPanel, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.separatorControl1, 0, 3);
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new Size(421, 166);
            this.tableLayoutPanel2.TabIndex = 7;
            this.tableLayoutPanel2.SizeChanged += this.tableLayoutPanel2_SizeChanged;
            //
            // notesPanel
            //
            this.notesPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.notesPanel.Controls.Add(this.notesTextBox);
            this.notesPanel.Location = new Point(0, 87);
            this.notesPanel.Margin = new Padding(0);
            this.notesPanel.Name = "notesPanel";
            this.notesPanel.Padding = new Padding(4, 10, 4, 10);
            this.notesPanel.Size = new Size(421, 75);
            this.notesPanel.TabIndex = 4;
            this.notesPanel.Visible = false;
            //
            // notesTextBox
            //
            this.notesTextBox.BackColor = Color.Lime;
            this.notesTextBox.BorderStyle = BorderStyle.None;
            this.notesTextBox.Dock = DockStyle.Fill;
            this.notesTextBox.Location = new Point(4, 10);
            this.notesTextBox.Margin = new Padding(0);
            this.notesTextBox.Multiline = true;
            this.notesTextBox.Name = "notesTextBox";
            this.notesTextBox.ReadOnly = true;
            this.notesTextBox.Size = new Size(413, 55);
            this.notesTextBox.TabIndex = 4;
            this.notesTextBox.Text = "contactNotes\r\ncontactNotes\r\ncontactNotes";
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 0);
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 87F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 87F));
            this.tableLayoutPanel1.Size = new Size(421, 87);
            this.tableLayoutPanel1.TabIndex = 7;
            this.tableLayoutPanel1.MouseDoubleClick += this.tableLayoutPanel1_MouseDoubleClick;
            //
            // pictureBox1
            //
            this.pictureBox1.Anchor = AnchorStyles.Left;
            this.pictureBox1.Location = new Point(3, 20);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(47, 47);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            //
            // tableLayoutPanel3
            //
            this.tableLayoutPanel3.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.telLabel, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.nameLabel, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.dptLabel, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.akaContactNameLabel, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.akaCompanyLabel, 0, 3);
            this.tableLayoutPanel3.Location = new Point(53, 0);
            this.tableLayoutPanel3.Margin = new Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 6;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new Size(368, 87);
            this.tableLayoutPanel3.TabIndex = 6;
            //
            // telLabel
            //
            this.telLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.telLabel.AutoEllipsis = true;
            this.telLabel.BackColor = Color.Transparent;
            this.telLabel.Location = new Point(5, 70);
            this.telLabel.Margin = new Padding(5, 0, 0, 0);
            this.telLabel.Name = "telLabel";
            this.telLabel.Size = new Size(363, 13);
            this.telLabel.TabIndex = 1;
            this.telLabel.Text = "1232";
            this.telLabel.TextAlign = ContentAlignment.MiddleLeft;
            //
            // nameLabel
            //
            this.nameLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.nameLabel.AutoEllipsis = true;
            this.nameLabel.BackColor = Color.Transparent;
            this.nameLabel.Location = new Point(5, 3);
            this.nameLabel.Margin = new Padding(5, 3, 5, 0);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(358, 16);
            this.nameLabel.TabIndex = 1;
            this.nameLabel.Text = "calContactName";
            this.nameLabel.TextAlign = ContentAlignment.MiddleLeft;
            //
            // dptLabel
            //
            this.dptLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.dptLabel.AutoEllipsis = true;
            this.dptLabel.BackColor = Color.Transparent;
            this.dptLabel.Location = new Point(5, 35);
            this.dptLabel.Margin = new Padding(5, 0, 5, 0);
            this.dptLabel.Name = "dptLabel";
            this.dptLabel.Size = new Size(358, 16);
            this.dptLabel.TabIndex = 1;
            this.dptLabel.Text = "calDepartment / calCompany";
            this.dptLabel.TextAlign = ContentAlignment.MiddleLeft;
            //
            // akaContactNameLabel
            //
            this.akaContactNameLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.akaContactNameLabel.AutoEllipsis = true;
            this.akaContactNameLabel.BackColor = Color.Transparent;
            this.akaContactNameLabel.ForeColor = Color.FromArgb(64, 64, 64);
            this.akaContactNameLabel.Location = new Point(5, 19);
            this.akaContactNameLabel.Margin = new Padding(5, 0, 5, 0);
            this.akaContactNameLabel.Name = "akaContactNameLabel";
            this.akaContactNameLabel.Size = new Size(358, 16);
            this.akaContactNameLabel.TabIndex = 1;
            this.akaContactNameLabel.Text = "aka";
            this.akaContactNameLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.akaContactNameLabel.Visible = false;
            //
            // akaCompanyLabel
            //
            this.akaCompanyLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.akaCompanyLabel.AutoEllipsis = true;
            this.akaCompanyLabel.BackColor = Color.Transparent;
            this.akaCompanyLabel.ForeColor = Color.FromArgb(64, 64, 64);
            this.akaCompanyLabel.Location = new Point(5, 51);
            this.akaCompanyLabel.Margin = new Padding(5, 0, 5, 0);
            this.akaCompanyLabel.Name = "akaCompanyLabel";
            this.akaCompanyLabel.Size = new Size(358, 16);
            this.akaCompanyLabel.TabIndex = 1;
            this.akaCompanyLabel.Text = "aka company";
            this.akaCompanyLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.akaCompanyLabel.Visible = false;
            //
            // tableLayoutPanel4
            //
            this.tableLayoutPanel4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.typesFlowLayoutPanel, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.actionsFlowLayoutPanel, 1, 0);
            this.tableLayoutPanel4.Location = new Point(3, 162);
            this.tableLayoutPanel4.Margin = new Padding(3, 0, 1, 3);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.Size = new Size(417, 0);
            this.tableLayoutPanel4.TabIndex = 8;
            //
            // typesFlowLayoutPanel
            //
            this.typesFlowLayoutPanel.Anchor = AnchorStyles.Left;
            this.typesFlowLayoutPanel.AutoSize = true;
            this.typesFlowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.typesFlowLayoutPanel.ChildrenMargin = new Padding(1, 0, 4, 2);
            this.typesFlowLayoutPanel.Location = new Point(0, 0);
            this.typesFlowLayoutPanel.Margin = new Padding(0);
            this.typesFlowLayoutPanel.Name = "typesFlowLayoutPanel";
            this.typesFlowLayoutPanel.Size = new Size(0, 0);
            this.typesFlowLayoutPanel.TabIndex = 0;
            this.typesFlowLayoutPanel.SizeChanged += this.typesFlowLayoutPanel_SizeChanged;
            //
            // actionsFlowLayoutPanel
            //
            this.actionsFlowLayoutPanel.Anchor = AnchorStyles.Right;
            this.actionsFlowLayoutPanel.AutoSize = true;
            this.actionsFlowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.actionsFlowLayoutPanel.ChildrenMargin = new Padding(0, 0, 4, 2);
            this.actionsFlowLayoutPanel.Location = new Point(418, 0);
            this.actionsFlowLayoutPanel.Margin = new Padding(0);
            this.actionsFlowLayoutPanel.Name = "actionsFlowLayoutPanel";
            this.actionsFlowLayoutPanel.Size = new Size(0, 0);
            this.actionsFlowLayoutPanel.TabIndex = 0;
            this.actionsFlowLayoutPanel.WrapContents = false;
            this.actionsFlowLayoutPanel.SizeChanged += this.typesFlowLayoutPanel_SizeChanged;
            //
            // separatorControl1
            //
            this.separatorControl1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.separatorControl1.BackColor = Color.Silver;
            this.separatorControl1.Location = new Point(0, 165);
            this.separatorControl1.Margin = new Padding(0);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Size = new Size(421, 1);
            this.separatorControl1.TabIndex = 9;
            this.separatorControl1.Text = "separatorControl1";
            this.separatorControl1.Visible = false;
            //
            // ContactPreviewControlFragment
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Controls.Add(this.tableLayoutPanel2);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "ContactPreviewControlFragment";
            this.Size = new Size(421, 277);
            this.Load += this.ContactPreviewControlFragment_Load;
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.notesPanel.ResumeLayout(false);
            this.notesPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
