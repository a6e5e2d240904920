/*
 * Shows a preview of one call: the contact's number and name, the other party's number and name,
 * an avatar, a direction icon, an endpoint tag, the duration, notes and a row of clickable action
 * icons. Setting Call subscribes to it and runs UpdateCall, which picks the Caller for incoming
 * calls or the Called party otherwise and assigns it to Contact. That setter subscribes to the
 * contact and its action list, then UpdateContact fills the labels and ReloadActions rebuilds the
 * icons. Later change notifications pass the property name, so only the matching sections refresh.
 * Clicking an icon raises PerformCrmAction with the action stored in the icon's Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using IXRIRIX.Common;
using IXRIRIX.Common.Branding;
using IXRIRIX.Common.Diagnostics;
using IXRIRIX.Common.Extensions;
using IXRIRIX.Common.Graphics.Default.Extensions;
using IXRIRIX.Common.Graphics.Primitives;
using IXRIRIX.Common.Misc;
using IXRIRIX.Common.Windows;
using IXRIRIX.Common.Windows.Components;
using IXRIRIX.Common.Windows.Extensions;
using IXRIRIX.Presentation.EventArgs;
using IXRIRIX.Presentation.Fragments;
using IXRIRIX.Presentation.Misc;
using IXRIRIX.Presentation.ViewModels;
using IXRIRIX.Presentation.Windows.Controls;

namespace IXRIRIX.Presentation.Windows.Fragments
{
    /// <summary>
    /// These attributes map brand keys to the colours of the endpoint and duration labels and to
    /// ShowEndpoint; ApplyBranding in the constructor applies them.
    /// </summary>
    [BrandableField("BackColor", "PreviewWindowEndpointBackColor", nameof(epLabel))]
    [BrandableField("ForeColor", "PreviewWindowEndpointForeColor", nameof(epLabel))]
    [BrandableField("BackColor", "PreviewWindowDurationBackColor", nameof(durationLabel))]
    [BrandableField("ForeColor", "PreviewWindowDurationForeColor", nameof(durationLabel))]
    [BrandableProperty(nameof(ShowEndpoint), "PreviewWindowShowEndpointBoolean")]
    public class CallPreviewControlFragment2 : BaseControl, ICrmAddinActionFragment, IHookStateThumbnailImageProfileProvider, ICallPreviewFragment
    {
        #region Fields ////////////////////////////////////////////////////////

        /// <summary>
        /// Backing field for ThumbnailWithHookStateProfile, created on first read.
        /// </summary>
        private HookStateThumbnailImageProfile _thumbnailWithHookStateProfile;

        /// <summary>
        /// Kept only through the Call and Contact setters, so that every event subscription is
        /// matched by an unsubscription when the value is replaced.
        /// </summary>
        private MergedCallViewModel _call;
        private ContactViewModel _contact;

        #endregion ////////////////////////////////////////////////////////////

        #region Properties ////////////////////////////////////////////////////

        /// <summary>
        /// Set by branding; when false the endpoint label stays hidden even if the call has an
        /// endpoint name.
        /// </summary>
        private bool ShowEndpoint { get; set; } = true;

        public CallPreviewControlFragment2()
        {
            InitializeComponent();

            // Runs after InitializeComponent so that the labels named by the BrandableField
            // attributes already exist.
            this.ApplyBranding();
        }

        [Browsable(false)]
        [Brandable("GeneralDirectionIncomingImage")]
        public Image IncomingImage { get; set; }

        [Browsable(false)]
        [Brandable("GeneralDirectionOutgoingImage")]
        public Image OutgoingImage { get; set; }

        [Browsable(false)]
        [Brandable("GeneralFont")]
        public override Font Font
        {
            get => base.Font;
            set => base.Font = value;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MergedCallViewModel Call
        {
            get => _call;
            set
            {
                // The old call is unhooked first, so a replaced call no longer refreshes this
                // control.
                if (_call != null)
                    _call.PropertyChanged -= CallOnPropertyChanged;

                _call = value;

                if (_call != null)
                    _call.PropertyChanged += CallOnPropertyChanged;

                // Runs for null too, which clears every label and hides the endpoint.
                UpdateCall();
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContactViewModel Contact
        {
            get => _contact;
            set
            {
                if (_contact != null)
                {
                    _contact.PropertyChanged -= ContactOnPropertyChanged;
                    _contact.Actions.CollectionChanged -= ActionsOnCollectionChanged;
                    _contact.Actions.ItemPropertyChanged -= ActionsOnItemPropertyChanged;
                }
                
                _contact = value;

                if (_contact != null)
                {                    
                    _contact.PropertyChanged += ContactOnPropertyChanged;
                    _contact.Actions.CollectionChanged += ActionsOnCollectionChanged;
                    _contact.Actions.ItemPropertyChanged += ActionsOnItemPropertyChanged;
                }

                // Runs for a null contact too, which clears the contact's labels, notes and
                // action buttons.
                UpdateContact();
                ReloadActions();
            }
        }
        #endregion ///////////////////////////////////////////////////////////
        #region Events ////////////////////////////////////////////////////////

        private void ActionsOnItemPropertyChanged([CanBeNull] object sender, [NotNull] System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a visibility change alters which icons appear, so changes to other item
            // properties are ignored.
            if (e.PropertyName == "IsVisible")
                ReloadActions();
        }

        private void ActionsOnCollectionChanged([CanBeNull] object sender, [NotNull] System.Collections.Specialized.NotifyCollectionChangedEventArgs e) => ReloadActions();
        /// <summary>
        /// Passing the property name lets UpdateContact skip the notes and action sections that are
        /// not affected.
        /// </summary>
        private void ContactOnPropertyChanged([CanBeNull] object sender, [NotNull] System.ComponentModel.PropertyChangedEventArgs e) => UpdateContact(e.PropertyName);

        private void UpdateContact(string propertyName = null)
        {           
            var name = this.Contact?.Name;

            // Falls back to the department when the name is null or empty; with Number 100, no
            // name and Department Sales, line1 reads "100 Sales".
            if (name.IsNullOrEmpty())
                name = this.Contact?.Department;
            
            var numberName =
                string.Join(" ", (new[]
                {
                    this.Contact?.Number,
                    name 
                }).WhereIsNotNullOrEmpty());                
                
            line1Label.Text = numberName;

            // Without a call, line2 keeps its text here; UpdateCall clears it when the call is
            // null.
            if (this.Call != null)
            {
                // For incoming calls Contact is the Caller, so this picks the opposite party:
                // line2 shows the other side of the call from line1.
                var callRemoteContact = this.Call.Direction == CallDirection.Incoming ? this.Call.Called : this.Call.Caller;
                var callNumberName =
                    string.Join(" ", (new[]
                    {
                        callRemoteContact?.Number,
                        callRemoteContact?.Name
                    }).WhereIsNotNullOrEmpty());
                line2Label.Text = callNumberName;
            }

            // Replaced on every run, so a missing contact or thumbnail leaves the avatar empty
            // rather than showing the designer placeholder.
            avatarPictureBox.Image = this.Contact?.ThumbnailWithHookState?.ToImage();

            if (propertyName.IsNullOrEmpty() || propertyName == nameof(ContactViewModel.Actions))
            {
                // An empty action list does not clear the icons here; the Contact setter and the
                // collection events call ReloadActions for that.
                if (this.Contact?.Actions?.Any() == true)
                    ReloadActions();
            }
            
            
            if (propertyName.IsNullOrEmpty() || propertyName == nameof(ContactViewModel.AllNotes))
            {
                // A null contact gives an empty box; notes "VIP" and "call back" show as "VIP |
                // call back".
                notesTextBox.Text = this.Contact.IfNull(() => string.Empty, m => string.Join(" | ", m.AllNotes.ToEnumerableWithNullCheck()));
            }
        }
        private void CrmActionOnClick([CanBeNull] object sender, [NotNull] System.EventArgs e)
        {
            // Relies on ReloadActions having stored the action in the Tag of the clicked label.
            var action = sender.Cast<Control>().Tag.Cast<CrmAddinActionViewModel>();
            PerformCrmAction.Raise(this, new CrmAddinActionViewModelEventArgs(action));
        }

        private void ReloadActions()
        {
            // Only visible actions, sorted by Ordinal; a null contact gives an empty array, so
            // Populate receives no actions.
            var actions = this.Contact?.Actions.Where(w => w.IsVisible).OrderBy(o => o.Ordinal).ToArray() ?? new CrmAddinActionViewModel[0];

            actionsFlowLayoutPanel.Populate<CrmAddinActionViewModel, Label>(actions, (action, control) =>
            {                
                var image = action.Icon?.ToImage();
                // Sized to the icon, or 24 by 24 when the action has no icon.
                control.Size = new Size(image?.Width ?? 24, image?.Height ?? 24);
                control.Image = image;
                control.ImageAlign = ContentAlignment.MiddleCenter;
                control.AutoSize = false;
                control.Text = string.Empty;
                // Removing the handler before adding it keeps a single Click handler even if the
                // same label is configured again.
                control.Click -= CrmActionOnClick;
                control.Click += CrmActionOnClick;
                control.Tag = action;                
                toolTip1.SetToolTip(control, action.TranslatedDisplayText);
                // Hovering shows HoverIcon and leaving restores Icon.
                hoverImageExtenderProvider1?.SetHoverImage(control, action.HoverIcon?.ToImage());
                hoverImageExtenderProvider1?.SetUnhoverImage(control, action.Icon?.ToImage());
            });
        }

        private void UpdateCall(string propertyName = null)
        {
            // Contact is not changed here, so its subscriptions and action icons stay in place.
            if (this.Call == null)
            {
                epLabel.Visible = false;
                line1Label.Text = string.Empty;
                line2Label.Text = string.Empty;
                avatarPictureBox.Image = null;
                notesTextBox.Text = string.Empty;
                durationLabel.Text = string.Empty;                
                return;
            }

            // Visible only when branding allows it and the call has a non-empty endpoint name.
            epLabel.Visible = ShowEndpoint && !this.Call.EndpointName.IsNullOrEmpty();
            epLabel.Text = this.Call.EndpointName;

            var isInbound = this.Call.Direction == CallDirection.Incoming;

            // Assigning Contact runs its setter, which moves the subscriptions and refreshes the
            // contact labels and the action icons.
            if (propertyName == null || propertyName == nameof(MergedCallViewModel.Caller) || propertyName == nameof(MergedCallViewModel.Called))
                this.Contact = isInbound ? this.Call.Caller : this.Call.Called;

            // Direction images come from branding and are reapplied on every notification.
            dirPictureBox.Image = isInbound ? IncomingImage : OutgoingImage;

            if (propertyName.IsNullOrEmpty() || propertyName == nameof(MergedCallViewModel.TranslatedDuration))
            {
                durationLabel.Text = this.Call.TranslatedDuration;
            }            
        }

        /// <summary>
        /// Passes no property name, so every section of both the call and the contact refreshes.
        /// </summary>
        private void UpdateAll()
        {
            UpdateCall();
            UpdateContact();
        }

        /// <summary>
        /// Forwards the property name so UpdateCall refreshes the contact or the duration only when
        /// they are named.
        /// </summary>
        private void CallOnPropertyChanged([CanBeNull] object sender, [NotNull] System.ComponentModel.PropertyChangedEventArgs e) => UpdateCall(e.PropertyName);

        public event EventHandler<CrmAddinActionViewModelEventArgs> PerformCrmAction;

        
        /// <summary>
        /// Created once at 47 by 47 on first read, and the same instance is returned afterwards.
        /// </summary>
        public HookStateThumbnailImageProfile ThumbnailWithHookStateProfile =>
            _thumbnailWithHookStateProfile ?? (
                            _thumbnailWithHookStateProfile =
                            new HookStateThumbnailImageProfile
                            {
                                ImageSize = new UcSizeF(47, 47)
                            });

        private void label1_Click(object sender, System.EventArgs e)
        {
        }
        #endregion ///////////////////////////////////////////////////////////

        private void CallPreviewControlFragment2_Load(object sender, System.EventArgs e)
        {

        }

        #region Designer //////////////////////////////////////////////////////

        private IContainer components;
        private Label line1Label;
        private Label line2Label;
        private PictureBox avatarPictureBox;
        private PictureBox dirPictureBox;
        private HoverImageExtenderProvider hoverImageExtenderProvider1;
        private ToolTip toolTip1;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private TableLayoutPanel tableLayoutPanel3;
        private Label durationLabel;
        private TextBox notesTextBox;
        /// <summary>
        /// Filled with one label per visible action by ReloadActions.
        /// </summary>
        private IXRIRIX.Common.Windows.Controls.VirtualFlowLayoutPanel actionsFlowLayoutPanel;
        /// <summary>
        /// Marks the line and duration labels, which show call data, as non-translatable.
        /// </summary>
        private NonTranslableControlsComponent nonTranslableControlsComponent1;
        private Label epLabel;

        protected override void Dispose(bool disposing)
        {
            // The call and the contact are unhooked, so they no longer keep this panel alive. Only
            // the components container is disposed here; the child controls are released by
            // base.Dispose.
            if (disposing)
            {
                Call = null;
                Contact = null;
            }

            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a three-column table: the avatar spans both rows on the left, the panel with the
        /// two lines and the direction icon sits in the middle, and the action icons sit on the
        /// right; the bottom row holds the notes, the endpoint and the duration.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.line1Label = new Label();
            this.line2Label = new Label();
            this.avatarPictureBox = new PictureBox();
            this.dirPictureBox = new PictureBox();
            this.hoverImageExtenderProvider1 = new HoverImageExtenderProvider();
            this.toolTip1 = new ToolTip(this.components);
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.durationLabel = new Label();
            this.notesTextBox = new TextBox();
            this.epLabel = new Label();
            this.panel1 = new Panel();
            this.actionsFlowLayoutPanel = new IXRIRIX.Common.Windows.Controls.VirtualFlowLayoutPanel();
            this.nonTranslableControlsComponent1 = new NonTranslableControlsComponent(this.components);
            ((ISupportInitialize)(this.avatarPictureBox)).BeginInit();
            ((ISupportInitialize)(this.dirPictureBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // line1Label
            // 
            this.line1Label.AutoSize = true;
            this.line1Label.BackColor = Color.Transparent;
            this.line1Label.ForeColor = Color.Navy;
            this.line1Label.Location = new Point(4, 8);
            this.line1Label.Margin = new Padding(4, 0, 4, 0);
            this.line1Label.Name = "line1Label";
            this.line1Label.Size = new Size(42, 20);
            this.line1Label.TabIndex = 1;
            this.line1Label.Text = "line1";
            this.nonTranslableControlsComponent1.SetTranslatable(this.line1Label, TranslatableState.NonTranslatable);
            // 
            // line2Label
            // 
            this.line2Label.AutoSize = true;
            this.line2Label.BackColor = Color.Transparent;
            this.line2Label.ForeColor = Color.Navy;
            this.line2Label.Location = new Point(28, 35);
            this.line2Label.Margin = new Padding(4, 0, 4, 0);
            this.line2Label.Name = "line2Label";
            this.line2Label.Size = new Size(42, 20);
            this.line2Label.TabIndex = 1;
            this.line2Label.Text = "line2";
            this.nonTranslableControlsComponent1.SetTranslatable(this.line2Label, TranslatableState.NonTranslatable);
            // 
            // avatarPictureBox
            // 
            this.avatarPictureBox.Anchor = AnchorStyles.Left;
            this.avatarPictureBox.Image = Properties.Resources.placeholder32;
            this.avatarPictureBox.Location = new Point(0, 16);
            this.avatarPictureBox.Margin = new Padding(0);
            this.avatarPictureBox.Name = "avatarPictureBox";
            this.tableLayoutPanel1.SetRowSpan(this.avatarPictureBox, 2);
            this.avatarPictureBox.Size = new Size(70, 72);
            this.avatarPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.avatarPictureBox.TabIndex = 8;
            this.avatarPictureBox.TabStop = false;
            // 
            // dirPictureBox
            // 
            this.dirPictureBox.Image = Properties.Resources.placeholder16;
            this.dirPictureBox.Location = new Point(10, 38);
            this.dirPictureBox.Margin = new Padding(4, 5, 4, 5);
            this.dirPictureBox.Name = "dirPictureBox";
            this.dirPictureBox.Size = new Size(15, 15);
            this.dirPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.dirPictureBox.TabIndex = 2;
            this.dirPictureBox.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.avatarPictureBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.actionsFlowLayoutPanel, 2, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(4, 5, 4, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(1167, 105);
            this.tableLayoutPanel1.TabIndex = 13;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel3, 2);
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.durationLabel, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.notesTextBox, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.epLabel, 1, 0);
            this.tableLayoutPanel3.Location = new Point(70, 78);
            this.tableLayoutPanel3.Margin = new Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new Size(1097, 27);
            this.tableLayoutPanel3.TabIndex = 11;
            // 
            // durationLabel
            // 
            this.durationLabel.Anchor = AnchorStyles.Right;
            this.durationLabel.AutoSize = true;
            this.durationLabel.BackColor = Color.FromArgb(226, 237, 253);
            this.durationLabel.Location = new Point(1067, 2);
            this.durationLabel.Margin = new Padding(4, 2, 4, 5);
            this.durationLabel.Name = "durationLabel";
            this.durationLabel.Size = new Size(26, 20);
            this.durationLabel.TabIndex = 1;
            this.durationLabel.Text = "0s";
            this.nonTranslableControlsComponent1.SetTranslatable(this.durationLabel, TranslatableState.NonTranslatable);
            this.durationLabel.Click += new EventHandler(this.label1_Click);
            // 
            // notesTextBox
            // 
            this.notesTextBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.notesTextBox.BackColor = Color.White;
            this.notesTextBox.BorderStyle = BorderStyle.None;
            this.notesTextBox.Location = new Point(9, 4);
            this.notesTextBox.Margin = new Padding(9, 0, 0, 0);
            this.notesTextBox.Name = "notesTextBox";
            this.notesTextBox.ReadOnly = true;
            this.notesTextBox.Size = new Size(977, 19);
            this.notesTextBox.TabIndex = 3;
            // 
            // epLabel
            // 
            this.epLabel.Anchor = AnchorStyles.Right;
            this.epLabel.AutoSize = true;
            this.epLabel.BackColor = Color.FromArgb(221, 208, 221);
            this.epLabel.Location = new Point(990, 2);
            this.epLabel.Margin = new Padding(4, 2, 0, 5);
            this.epLabel.Name = "epLabel";
            this.epLabel.Size = new Size(73, 20);
            this.epLabel.TabIndex = 1;
            this.epLabel.Text = "Endpoint";
            this.epLabel.Visible = false;
            this.epLabel.Click += new EventHandler(this.label1_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.Controls.Add(this.line1Label);
            this.panel1.Controls.Add(this.dirPictureBox);
            this.panel1.Controls.Add(this.line2Label);
            this.panel1.Location = new Point(70, 7);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1022, 63);
            this.panel1.TabIndex = 12;
            // 
            // actionsFlowLayoutPanel
            // 
            this.actionsFlowLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.actionsFlowLayoutPanel.AutoSize = true;
            this.actionsFlowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.actionsFlowLayoutPanel.Location = new Point(1167, 5);
            this.actionsFlowLayoutPanel.Margin = new Padding(0, 5, 0, 0);
            this.actionsFlowLayoutPanel.Name = "actionsFlowLayoutPanel";
            this.actionsFlowLayoutPanel.Size = new Size(0, 0);
            this.actionsFlowLayoutPanel.TabIndex = 13;
            this.actionsFlowLayoutPanel.WrapContents = false;
            // 
            // CallPreviewControlFragment2
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new Padding(0);
            this.Name = "CallPreviewControlFragment2";
            this.Size = new Size(1167, 105);
            this.Load += new EventHandler(this.CallPreviewControlFragment2_Load);
            ((ISupportInitialize)(this.avatarPictureBox)).EndInit();
            ((ISupportInitialize)(this.dirPictureBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion ////////////////////////////////////////////////////////////
    }
}
