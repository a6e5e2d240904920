/*
 * Shows one call-history row: the contact's name, a details line, an avatar and a direction icon.
 * It also holds a roll-over panel, hidden at start, with call, consult, transfer, conference and
 * contact buttons plus the contact's add-in action buttons. Setting ViewModel fills the row and
 * subscribes to the contact's action list, so any change there rebuilds the add-in buttons. The
 * setter unsubscribes from the previous view model first, so a reused control follows only its
 * current row. Button clicks are just re-raised as this control's events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IXRIRIX.Common;
using IXRIRIX.Common.Branding;
using IXRIRIX.Common.Extensions;
using IXRIRIX.Common.Graphics.Default.Extensions;
using IXRIRIX.Common.Localization;
using IXRIRIX.Common.Windows.Attributes;
using IXRIRIX.Common.Windows.Components;
using IXRIRIX.Common.Windows.Controls;
using IXRIRIX.Common.Windows.Extensions;
using IXRIRIX.Presentation.ViewModels;
using IXRIRIX.Presentation.Windows.Properties;
using IXRIRIX.Presentation.Windows.Utils;

namespace IXRIRIX.Presentation.Windows.Controls
{
    /// <summary>
    /// ApplyBranding's first pass reads this BrandableProperty attribute and sets the named
    /// property from the brand's key.
    /// </summary>
    [NonTranslatableControl]
    [BrandableProperty("HoverColor", "GeneralHoverColor")]
    public class CallHistoryItemControl : RollingPanelUserControl
    {
        private CallHistoryViewModel _viewModel;
        /// <summary>
        /// These defaults match the designer, where only the call button starts visible.
        /// </summary>
        private bool _showMakeCall = true;
        private bool _showConsult;
        private bool _showTransfer;
        private bool _showConferenceStart;

        /// <summary>
        /// Holds the border component and the tooltip, which are created with it as their
        /// container, so Dispose releases them.
        /// </summary>
        private IContainer components;
        private HoverImageExtenderProvider hoverImageComponent1;
        private BorderComponent borderComponent1;
        private ToolTip toolTip;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox avatarPictureBox;
        private Label lblName;
        private PictureBox dirPictureBox;
        private Label lblDetails;
        private TableLayoutPanel rollOverTableLayoutPanel;
        private Label callLabel;
        private Label consLabel;
        private Label transLabel;
        private Label confStartLabel;
        private Label contactLabel;
        private VirtualFlowLayoutPanel actionsFlowLayoutPanel;

        public CallHistoryItemControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the labels and hover provider that branding
            // writes to only exist afterwards.
            this.ApplyBranding();
            toolTip.SetToolTip(callLabel, (string)(TranslatedString)"Call back");
            toolTip.SetToolTip(consLabel, (string)(TranslatedString)"Consult");
            toolTip.SetToolTip(transLabel, (string)(TranslatedString)"Transfer");
            toolTip.SetToolTip(confStartLabel, (string)(TranslatedString)"Conference");
            toolTip.SetToolTip(contactLabel, (string)(TranslatedString)"Show contact");
        }

        /// <summary>
        /// All events below pass this control as sender and System.EventArgs.Empty. The row is
        /// found through Tag.
        /// </summary>
        public event EventHandler Call;
        public event EventHandler Consult;
        public event EventHandler Transfer;
        public event EventHandler ConferenceStart;
        public event EventHandler Contact;

        /// <summary>
        /// Raised by the contact's add-in action buttons, with this control as sender.
        /// </summary>
        public event EventHandler<IXRIRIX.Presentation.EventArgs.CrmAddinActionViewModelEventArgs> ActionClicked;

        /// <summary>
        /// The flags are kept in fields because a label's Visible reads false while the hidden
        /// roll-over panel holds it.
        /// </summary>
        [DefaultValue(true)]
        public bool ShowMakeCall
        {
            get => _showMakeCall;
            set
            {
                _showMakeCall = value;
                callLabel.Visible = value;
            }
        }

        /// <summary>
        /// DefaultValue matches the field's initial value, so the designer does not serialize the
        /// default.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowConsult
        {
            get => _showConsult;
            set
            {
                _showConsult = value;
                consLabel.Visible = value;
            }
        }

        [DefaultValue(false)]
        public bool ShowTransfer
        {
            get => _showTransfer;
            set
            {
                _showTransfer = value;
                transLabel.Visible = value;
            }
        }

        [DefaultValue(false)]
        public bool ShowConferenceStart
        {
            get => _showConferenceStart;
            set
            {
                _showConferenceStart = value;
                confStartLabel.Visible = value;
            }
        }

        /// <summary>
        /// Hidden from the designer and not serialized; it is set at run time for each row.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CallHistoryViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                // The control is reused for other rows, so the old contact's actions are unhooked
                // before switching and can no longer rebuild this row's buttons.
                if (_viewModel != null)
                {
                    // Unsubscribing goes through the old view model's Contact, so it must happen
                    // before _viewModel is replaced.
                    _viewModel.Contact.Actions.CollectionChanged -= ActionsOnCollectionChanged;
                    _viewModel.Contact.Actions.ItemPropertyChanged -= ActionsOnItemPropertyChanged;
                }
                _viewModel = value;
                // value must not be null, since its Contact.Actions is subscribed to at once.
                _viewModel.Contact.Actions.CollectionChanged += ActionsOnCollectionChanged;
                _viewModel.Contact.Actions.ItemPropertyChanged += ActionsOnItemPropertyChanged;

                // Both calls read ViewModel, so they run only after _viewModel holds the new
                // value.
                UpdateAll();
                PopulateActions();
            }
        }

        [Brandable("GeneralDirectionIncomingImage")]
        private Image IncomingImage { get; set; } = Resources.placeholder16;

        [Brandable("GeneralDirectionOutgoingImage")]
        private Image OutgoingImage { get; set; } = Resources.placeholder16;

        /// <summary>
        /// Each button gets the same image as both its current and its unhover image, so the hover
        /// provider puts back the branded image, not the designer placeholder, when the mouse
        /// leaves.
        /// </summary>
        [BrandableMethod]
        private void OnBranding
        (
            [Brandable("TelephonyActionMakeCallImage")] Image makeCallImage,
            [Brandable("TelephonyActionMakeCallHoverImage")] Image makeCallHoverImage,
            [Brandable("TelephonyActionConsultImage")] Image consImage,
            [Brandable("TelephonyActionConsultHoverImage")] Image consHoverImage,
            [Brandable("TelephonyActionTransferImage")] Image transImage,
            [Brandable("TelephonyActionTransferHoverImage")] Image transHoverImage,
            [Brandable("TelephonyActionConferenceImage")] Image confImage,
            [Brandable("TelephonyActionConferenceHoverImage")] Image confHoverImage,
            [Brandable("PresenceShowImage")] Image contactImage,
            [Brandable("PresenceShowHoverImage")] Image contactHoverImage
        )
        {
            // Runs only when the brand holds all ten keys; otherwise the designer placeholders
            // stay.
            SetButtonImages(callLabel, makeCallImage, makeCallHoverImage);
            SetButtonImages(consLabel, consImage, consHoverImage);
            SetButtonImages(transLabel, transImage, transHoverImage);
            SetButtonImages(confStartLabel, confImage, confHoverImage);
            SetButtonImages(contactLabel, contactImage, contactHoverImage);
        }

        private void SetButtonImages(Label label, Image image, Image hoverImage)
        {
            label.Image = image;
            hoverImageComponent1.SetUnhoverImage(label, image);
            hoverImageComponent1.SetHoverImage(label, hoverImage);
        }

        private void UpdateAll()
        {
            // Overwrites all four display elements, so nothing from a previous row survives a
            // ViewModel change.
            var vm = ViewModel;
            lblName.Text = vm.DisplayName;
            // Second line: number, start and duration, leaving out the empty ones.
            lblDetails.Text = string.Join("   ", new[] { vm.Contact.Number, vm.DateTime.ToString("g"), vm.TranslatedDuration }.WhereIsNotNullOrEmpty());
            avatarPictureBox.Image = vm.Contact.ThumbnailWithHookState?.ToImage();
            dirPictureBox.Image = vm.Direction == CallDirection.Incoming ? IncomingImage : OutgoingImage;
        }

        /// <summary>
        /// The 24x24 size matches the built-in button labels, and the panel's ChildrenMargin gives
        /// the add-in buttons the same 4-pixel right spacing.
        /// </summary>
        private void PopulateActions()
        {
            // Any change to the contact's action list or to an action's property rebuilds all
            // buttons; each click raises ActionClicked with this control as sender.
            PopulationUtils.PopulateVPanelWithCrmActions(actionsFlowLayoutPanel, ViewModel.Contact.Actions,
                new Size(24, 24),
                args => ActionClicked.Raise(this, args), hoverImageComponent1, toolTip);
        }

        #region Event handlers.

        /// <summary>
        /// Both list handlers react the same way: any change, however small, rebuilds all add-in
        /// buttons.
        /// </summary>
        private void ActionsOnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PopulateActions();
        }

        private void ActionsOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            PopulateActions();
        }

        /// <summary>
        /// Wired in InitializeComponent; the handlers below follow the same pattern for their own
        /// labels and events.
        /// </summary>
        private void callLabel_Click(object sender, System.EventArgs e)
        {
            Call.Raise(this);
        }

        private void consLabel_Click(object sender, System.EventArgs e)
        {
            Consult.Raise(this);
        }

        private void transLabel_Click(object sender, System.EventArgs e)
        {
            Transfer.Raise(this);
        }

        private void confStartLabel_Click(object sender, System.EventArgs e)
        {
            ConferenceStart.Raise(this);
        }

        private void contactLabel_Click(object sender, System.EventArgs e)
        {
            Contact.Raise(this);
        }

        #endregion

        /// <summary>
        /// Disposes the designer container before the base control releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// tableLayoutPanel1 fills the row with three columns and two rows. The avatar spans both
        /// rows of column 0, the name spans columns 1 and 2 of row 0, and row 1 holds the direction
        /// icon and the details. rollOverTableLayoutPanel starts hidden and has a 4-pixel spacer
        /// column, the five 24x24 button labels and the add-in action panel; it is handed over as
        /// RollOverPanel. The 1-pixel bottom padding makes room for the bottom border.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.hoverImageComponent1 = new HoverImageExtenderProvider();
            this.borderComponent1 = new BorderComponent(this.components);
            this.toolTip = new ToolTip(this.components);
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.avatarPictureBox = new PictureBox();
            this.lblName = new Label();
            this.dirPictureBox = new PictureBox();
            this.lblDetails = new Label();
            this.rollOverTableLayoutPanel = new TableLayoutPanel();
            this.callLabel = new Label();
            this.consLabel = new Label();
            this.transLabel = new Label();
            this.confStartLabel = new Label();
            this.contactLabel = new Label();
            this.actionsFlowLayoutPanel = new VirtualFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.avatarPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dirPictureBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.rollOverTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel1
            //
            this.borderComponent1.SetBorderWidths(this.tableLayoutPanel1, new Padding(0));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.avatarPictureBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.dirPictureBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDetails, 2, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new Size(391, 39);
            this.tableLayoutPanel1.TabIndex = 0;
            //
            // avatarPictureBox
            //
            this.avatarPictureBox.Anchor = AnchorStyles.Left;
            this.borderComponent1.SetBorderWidths(this.avatarPictureBox, new Padding(0));
            this.avatarPictureBox.Location = new Point(3, 3);
            this.avatarPictureBox.Margin = new Padding(3, 0, 5, 0);
            this.avatarPictureBox.Name = "avatarPictureBox";
            this.tableLayoutPanel1.SetRowSpan(this.avatarPictureBox, 2);
            this.avatarPictureBox.Size = new Size(32, 32);
            this.avatarPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.avatarPictureBox.TabIndex = 0;
            this.avatarPictureBox.TabStop = false;
            //
            // lblName
            //
            this.lblName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lblName.AutoEllipsis = true;
            this.lblName.BackColor = Color.Transparent;
            this.borderComponent1.SetBorderWidths(this.lblName, new Padding(0));
            this.tableLayoutPanel1.SetColumnSpan(this.lblName, 2);
            this.lblName.Font = new Font("Segoe UI", 10F);
            this.lblName.ForeColor = Color.Black;
            this.lblName.Location = new Point(40, 1);
            this.lblName.Margin = new Padding(0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(351, 18);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "Name";
            this.lblName.UseMnemonic = false;
            //
            // dirPictureBox
            //
            this.dirPictureBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.borderComponent1.SetBorderWidths(this.dirPictureBox, new Padding(0));
            this.dirPictureBox.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder16;
            this.dirPictureBox.Location = new Point(40, 20);
            this.dirPictureBox.Margin = new Padding(0, 1, 3, 0);
            this.dirPictureBox.Name = "dirPictureBox";
            this.dirPictureBox.Size = new Size(14, 14);
            this.dirPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.dirPictureBox.TabIndex = 2;
            this.dirPictureBox.TabStop = false;
            //
            // lblDetails
            //
            this.lblDetails.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lblDetails.AutoEllipsis = true;
            this.lblDetails.BackColor = Color.Transparent;
            this.borderComponent1.SetBorderWidths(this.lblDetails, new Padding(0));
            this.lblDetails.Font = new Font("Segoe UI", 8.25F);
            this.lblDetails.ForeColor = Color.Gray;
            this.lblDetails.Location = new Point(57, 19);
            this.lblDetails.Margin = new Padding(0);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new Size(334, 16);
            this.lblDetails.TabIndex = 3;
            this.lblDetails.Text = "Number   Time   Duration";
            this.lblDetails.UseMnemonic = false;
            //
            // rollOverTableLayoutPanel
            //
            this.rollOverTableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.rollOverTableLayoutPanel.AutoSize = true;
            this.rollOverTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.rollOverTableLayoutPanel.BackColor = Color.White;
            this.borderComponent1.SetBorderWidths(this.rollOverTableLayoutPanel, new Padding(1, 1, 0, 1));
            this.borderComponent1.SetBottomBorderColor(this.rollOverTableLayoutPanel, Color.LightGray);
            this.borderComponent1.SetLeftBorderColor(this.rollOverTableLayoutPanel, Color.LightGray);
            this.borderComponent1.SetTopBorderColor(this.rollOverTableLayoutPanel, Color.LightGray);
            this.rollOverTableLayoutPanel.ColumnCount = 7;
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 4F));
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.rollOverTableLayoutPanel.Controls.Add(this.callLabel, 1, 0);
            this.rollOverTableLayoutPanel.Controls.Add(this.consLabel, 2, 0);
            this.rollOverTableLayoutPanel.Controls.Add(this.transLabel, 3, 0);
            this.rollOverTableLayoutPanel.Controls.Add(this.confStartLabel, 4, 0);
            this.rollOverTableLayoutPanel.Controls.Add(this.contactLabel, 5, 0);
            this.rollOverTableLayoutPanel.Controls.Add(this.actionsFlowLayoutPanel, 6, 0);
            this.rollOverTableLayoutPanel.Location = new Point(331, 0);
            this.rollOverTableLayoutPanel.Margin = new Padding(0);
            this.rollOverTableLayoutPanel.Name = "rollOverTableLayoutPanel";
            this.rollOverTableLayoutPanel.RowCount = 1;
            this.rollOverTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.rollOverTableLayoutPanel.Size = new Size(60, 40);
            this.rollOverTableLayoutPanel.TabIndex = 4;
            this.rollOverTableLayoutPanel.Visible = false;
            //
            // callLabel
            //
            this.callLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.callLabel, new Padding(0));
            this.callLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.callLabel.Location = new Point(4, 8);
            this.callLabel.Margin = new Padding(0, 0, 4, 0);
            this.callLabel.Name = "callLabel";
            this.callLabel.Size = new Size(24, 24);
            this.callLabel.TabIndex = 0;
            this.callLabel.Click += new System.EventHandler(this.callLabel_Click);
            //
            // consLabel
            //
            this.consLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.consLabel, new Padding(0));
            this.consLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.consLabel.Location = new Point(32, 8);
            this.consLabel.Margin = new Padding(0, 0, 4, 0);
            this.consLabel.Name = "consLabel";
            this.consLabel.Size = new Size(24, 24);
            this.consLabel.TabIndex = 1;
            this.consLabel.Visible = false;
            this.consLabel.Click += new System.EventHandler(this.consLabel_Click);
            //
            // transLabel
            //
            this.transLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.transLabel, new Padding(0));
            this.transLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.transLabel.Location = new Point(60, 8);
            this.transLabel.Margin = new Padding(0, 0, 4, 0);
            this.transLabel.Name = "transLabel";
            this.transLabel.Size = new Size(24, 24);
            this.transLabel.TabIndex = 2;
            this.transLabel.Visible = false;
            this.transLabel.Click += new System.EventHandler(this.transLabel_Click);
            //
            // confStartLabel
            //
            this.confStartLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.confStartLabel, new Padding(0));
            this.confStartLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.confStartLabel.Location = new Point(88, 8);
            this.confStartLabel.Margin = new Padding(0, 0, 4, 0);
            this.confStartLabel.Name = "confStartLabel";
            this.confStartLabel.Size = new Size(24, 24);
            this.confStartLabel.TabIndex = 3;
            this.confStartLabel.Visible = false;
            this.confStartLabel.Click += new System.EventHandler(this.confStartLabel_Click);
            //
            // contactLabel
            //
            this.contactLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.contactLabel, new Padding(0));
            this.contactLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.contactLabel.Location = new Point(116, 8);
            this.contactLabel.Margin = new Padding(0, 0, 4, 0);
            this.contactLabel.Name = "contactLabel";
            this.contactLabel.Size = new Size(24, 24);
            this.contactLabel.TabIndex = 4;
            this.contactLabel.Click += new System.EventHandler(this.contactLabel_Click);
            //
            // actionsFlowLayoutPanel
            //
            this.actionsFlowLayoutPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.actionsFlowLayoutPanel.AutoSize = true;
            this.actionsFlowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.borderComponent1.SetBorderWidths(this.actionsFlowLayoutPanel, new Padding(0));
            this.actionsFlowLayoutPanel.ChildrenMargin = new Padding(0, 0, 4, 0);
            this.actionsFlowLayoutPanel.Location = new Point(144, 20);
            this.actionsFlowLayoutPanel.Margin = new Padding(0);
            this.actionsFlowLayoutPanel.Name = "actionsFlowLayoutPanel";
            this.actionsFlowLayoutPanel.Size = new Size(0, 0);
            this.actionsFlowLayoutPanel.TabIndex = 5;
            this.actionsFlowLayoutPanel.WrapContents = false;
            //
            // CallHistoryItemControl
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.borderComponent1.SetBorderWidths(this, new Padding(0, 0, 0, 1));
            this.borderComponent1.SetBottomBorderColor(this, Color.LightGray);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.rollOverTableLayoutPanel);
            this.Name = "CallHistoryItemControl";
            this.Padding = new Padding(0, 0, 0, 1);
            this.RollOverPanel = this.rollOverTableLayoutPanel;
            this.Size = new Size(391, 40);
            ((System.ComponentModel.ISupportInitialize)(this.avatarPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dirPictureBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.rollOverTableLayoutPanel.ResumeLayout(false);
            this.rollOverTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
