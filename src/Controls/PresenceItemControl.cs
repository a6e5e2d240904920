/*
 * Shows one peer as a row with avatar, name, a status line or phone-number link, an agent-state
 * icon, and a hidden strip of action icons. UpdateFrom copies a PeerHubModelViewModel into the
 * child controls. It decides each action's visibility from both the control's own flags and the
 * view model's flags, and leaves the view model in Tag. Branded images reach the action labels
 * through OnBranding and the private Brandable properties, which UpdateFrom reads for the
 * favourites icon. Clicks on action icons raise this control's events with the control as sender,
 * while Teams and Webex clicks open the URL held in the clicked label's Tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IXRIRIX.Common;
using IXRIRIX.Common.Analytics;
using IXRIRIX.Common.Branding;
using IXRIRIX.Common.Extensions;
using IXRIRIX.Common.Graphics.Default.Extensions;
using IXRIRIX.Common.Localization;
using IXRIRIX.Common.Windows.Attributes;
using IXRIRIX.Common.Windows.Components;
using IXRIRIX.Common.Windows.Controls;
using IXRIRIX.Common.Windows.Extensions;
using IXRIRIX.Common.Windows.Utils;
using IXRIRIX.Presentation.ViewModels;
using IXRIRIX.Presentation.Windows.Properties;

namespace IXRIRIX.Presentation.Windows.Controls
{
    using EventArgs = System.EventArgs;

    [NonTranslatableControl]
    [BrandableProperty("HoverColor", "GeneralHoverColor")]
    public class PresenceItemControl : RollingPanelUserControl
    {
        public PresenceItemControl()
        {
            // InitializeComponent must run first so the labels exist before ApplyBranding hands
            // out images for them.
            InitializeComponent();
            this.ApplyBranding();
        }

        /// <summary>
        /// Read only inside UpdateFrom, so a change takes effect on the next UpdateFrom call;
        /// Browsable(false) keeps it out of the designer property grid.
        /// </summary>
        [Browsable(false)]
        public bool ShowTel { get; set; }

        /// <summary>
        /// When true, UpdateFrom uses the initials thumbnail instead of the photo thumbnail.
        /// </summary>
        [Browsable(false)]
        public bool NoAvatar { get; set; }

        /// <summary>
        /// Each event is raised with this control as sender; handlers can read the peer's view
        /// model from Tag. MakeCallClicked fires from both the call icon and the number link.
        /// </summary>
        public event EventHandler MakeCallClicked;
        public event EventHandler PeerInfoClicked;
        public event EventHandler Consult;
        public event EventHandler ConferenceStart;
        /// <summary>
        /// Backing field for CanCallbackEmail; false matches its DefaultValue, so the callback icon
        /// stays hidden unless a caller opts in.
        /// </summary>
        private bool _canCallbackEmail = false;
        public event EventHandler CallbackEmail;
        public event EventHandler Pickup;
        public event EventHandler Transfer;
        public event EventHandler AddRemoveFavourites;

        /// <summary>
        /// Call again whenever the view model or any of the control's flags (ShowTel, NoAvatar,
        /// CanMakeCall, CanCallbackEmail) change, because visibility is computed only here.
        /// </summary>
        public void UpdateFrom(PeerHubModelViewModel vm)
        {
            // Event handlers use Tag to find which peer the clicked row stands for.
            Tag = vm;
            // When the state is Unknown, the old image is left in place but the box is hidden, so
            // nothing stale shows.
            if (vm.AgentState != AgentState.Unknown)
            {
                acdPictureBox.Image = vm.AgentStateImage?.ToImage();
            }
            acdPictureBox.Visible = vm.AgentState != AgentState.Unknown;

            lblName.Text = vm.Line1;

            avLabel.Text = vm.TranslatedLine2;
            linkLabel1.Text = vm.Tel;
            // Both the host (this.CanMakeCall) and the peer (vm.CanMakeCall) must allow calling
            // for the icon to show.
            makecallLabel.Visible = this.CanMakeCall && vm.CanMakeCall;
            callbackEmailLabel.Visible = this.CanCallbackEmail && !vm.Email.IsNullOrEmpty();
            
            // Example: ShowTel true, Tel "2233", HasAvailability false hides the status line and
            // shows only the number link. If HasAvailability is true, both show. If Tel is empty,
            // only the status line shows.
            bool isTelShownAsLine2 = ShowTel && !string.IsNullOrEmpty(vm.Tel);
            avLabel.Visible = vm.HasAvailability || !isTelShownAsLine2;
            linkLabel1.Visible = isTelShownAsLine2;

            // A null thumbnail yields a null Avatar through the null-conditional, leaving the
            // picture box empty.
            Avatar = (NoAvatar ? vm.InitialsThumbnailWithHookStateUnselected : vm.ThumbnailWithHookStateUnselected)?.ToImage();

            teamsLabel.Visible = vm.IsTeamsEnabled && !vm.TeamsUrl.IsNullOrEmpty();
            // The URL stored in Tag is read back by teamsLabel_Click when the label is clicked.
            teamsLabel.Tag = vm.TeamsUrl;

            webexLabel.Visible = vm.IsWebexEnabled && !vm.WebexUrl.IsNullOrEmpty();
            webexLabel.Tag = vm.WebexUrl;

            pickupLabel.Visible = vm.CanPickup;

            // A peer already in favourites gets the "Off" images, so the icon offers removal;
            // otherwise it gets the "On" images. The unhover image is set to match, so leaving the
            // icon restores the correct picture.
            var isFavourite = vm.IsFavourite || vm.IsInFavourites;
            favouritesLabel.Image = isFavourite ? FavOffImage : FavOnImage;
            hoverImageComponent1.SetUnhoverImage(favouritesLabel, isFavourite ? FavOffImage : FavOnImage);
            hoverImageComponent1.SetHoverImage(favouritesLabel, isFavourite ? FavOffHoverImage : FavOnHoverImage);

            // Replaces the designer's untranslated tooltips with translated text on every update;
            // the favourites tooltip follows the current favourite state.
            toolTip.SetToolTip(makecallLabel, (string)(TranslatedString)"Make call");
            toolTip.SetToolTip(showuserLabel, (string)(TranslatedString)"Show user");
            toolTip.SetToolTip(consLabel, (string)(TranslatedString)"Consult");
            toolTip.SetToolTip(transLabel, (string)(TranslatedString)"Transfer");
            toolTip.SetToolTip(confStartLabel, (string)(TranslatedString)"Conference");
            toolTip.SetToolTip(teamsLabel, (string)(TranslatedString)"Chat in Microsoft Teams");
            toolTip.SetToolTip(webexLabel, (string)(TranslatedString)"Chat in Cisco Webex");
            toolTip.SetToolTip(pickupLabel, (string)(TranslatedString)"Pickup");
            toolTip.SetToolTip(favouritesLabel, (string)(TranslatedString)(isFavourite ? "Remove from favorites" : "Add to favorites"));
            toolTip.SetToolTip(callbackEmailLabel, (string)(TranslatedString)"Callback Email");
        }

        /// <summary>
        /// Filled by branding and read by UpdateFrom; these stay null until branding supplies them.
        /// </summary>
        [Brandable("TelephonyActionAddToFavouritesOffImage")]
        private Image FavOffImage { get; set; }
        [Brandable("TelephonyActionAddToFavouritesOffHoverImage")]
        private Image FavOffHoverImage { get; set; }
        [Brandable("TelephonyActionAddToFavouritesOnImage")]
        private Image FavOnImage { get; set; }
        [Brandable("TelephonyActionAddToFavouritesOnHoverImage")]
        private Image FavOnHoverImage { get; set; }

        /// <summary>
        /// For each action label it sets the shown image and registers the same image as the
        /// unhover image, so hover swaps back correctly. The favourites icon is left out because
        /// its image depends on peer state and is set in UpdateFrom.
        /// </summary>
        [BrandableMethod]
        private void OnBranding
        (
            [Brandable("TelephonyActionMakeCallImage")] Image makeCallImage,
            [Brandable("TelephonyActionMakeCallHoverImage")] Image makeCallHoverImage,
            [Brandable("PresenceShowImage")] Image presenceImage,
            [Brandable("PresenceShowHoverImage")] Image presenceHoverImage,
            [Brandable("TelephonyActionTeamsImage")] Image teamsImage,
            [Brandable("TelephonyActionTeamsHoverImage")] Image teamsHoverImage,
            [Brandable("TelephonyActionWebexImage")] Image webexImage,
            [Brandable("TelephonyActionWebexHoverImage")] Image webexHoverImage,
            [Brandable("TelephonyActionConsultImage")] Image consImage,
            [Brandable("TelephonyActionConsultHoverImage")] Image consHoverImage,
            [Brandable("TelephonyActionTransferImage")] Image transImage,
            [Brandable("TelephonyActionTransferHoverImage")] Image transHoverImage,
            [Brandable("TelephonyActionPickupImage")] Image pickupImage,
            [Brandable("TelephonyActionPickupHoverImage")] Image pickupHoverImage,
            [Brandable("TelephonyActionConferenceImage")] Image confImage,
            [Brandable("TelephonyActionConferenceHoverImage")] Image confHoverImage,
            [Brandable("TelephonyActionCallbackEmailImage")] Image callbackImage,
            [Brandable("TelephonyActionCallbackEmailHoverImage")] Image callbackHoverImage
        )
        {
            // callback
            callbackEmailLabel.Image = callbackImage;
            hoverImageComponent1.SetUnhoverImage(callbackEmailLabel, callbackImage);
            hoverImageComponent1.SetHoverImage(callbackEmailLabel, callbackHoverImage);

            // make
            makecallLabel.Image = makeCallImage;
            hoverImageComponent1.SetUnhoverImage(makecallLabel, makeCallImage);
            hoverImageComponent1.SetHoverImage(makecallLabel, makeCallHoverImage);

            // pickup
            pickupLabel.Image = pickupImage;
            hoverImageComponent1.SetUnhoverImage(pickupLabel, pickupImage);
            hoverImageComponent1.SetHoverImage(pickupLabel, pickupHoverImage);

            // presence
            showuserLabel.Image = presenceImage;
            hoverImageComponent1.SetUnhoverImage(showuserLabel, presenceImage);
            hoverImageComponent1.SetHoverImage(showuserLabel, presenceHoverImage);

            // teams
            teamsLabel.Image = teamsImage;
            hoverImageComponent1.SetUnhoverImage(teamsLabel, teamsImage);
            hoverImageComponent1.SetHoverImage(teamsLabel, teamsHoverImage);

            // webex
            webexLabel.Image = webexImage;
            hoverImageComponent1.SetUnhoverImage(webexLabel, webexImage);
            hoverImageComponent1.SetHoverImage(webexLabel, webexHoverImage);

            // cons
            consLabel.Image = consImage;
            hoverImageComponent1.SetUnhoverImage(consLabel, consImage);
            hoverImageComponent1.SetHoverImage(consLabel, consHoverImage);

            // trans
            transLabel.Image = transImage;
            hoverImageComponent1.SetUnhoverImage(transLabel, transImage);
            hoverImageComponent1.SetHoverImage(transLabel, transHoverImage);

            // confstart
            confStartLabel.Image = confImage;
            hoverImageComponent1.SetUnhoverImage(confStartLabel, confImage);
            hoverImageComponent1.SetHoverImage(confStartLabel, confHoverImage);
        }

        /// <summary>
        /// The height 43 matches the designed control height.
        /// </summary>
        public static readonly Size SizeInfo = new Size(411, 43);

        #region Public properties.

        /// <summary>
        /// Gets or sets the avatar image.
        /// </summary>
        public Image Avatar
        {
            get
            {
                return avatarPictureBox.Image;
            }

            set
            {
                // Zoom size mode scales any image into the 32x32 box while keeping its aspect
                // ratio.
                avatarPictureBox.Image = value;
            }
        }


        /// <summary>
        /// Backing field for CanMakeCall; true matches its DefaultValue.
        /// </summary>
        private bool _canMakeCall = true;

        /// <summary>
        /// Gets or sets whether this control can make a call.
        /// </summary>
        [DefaultValue(true)]
        public bool CanMakeCall
        {
            get
            {
                return _canMakeCall;
            }

            set
            {
                _canMakeCall = value;
            }
        }

        /// <summary>
        /// Only consulted in UpdateFrom, together with the peer having a non-empty e-mail.
        /// </summary>
        [DefaultValue(false)]
        public bool CanCallbackEmail
        {
            get { return this._canCallbackEmail; }
            set { this._canCallbackEmail = value; }
        }

        /// <summary>
        /// Gets or sets whether the transfer button is shown.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowTransfer
        {
            get
            {
                // Control.Visible reports false while any parent is hidden, so this getter can
                // return false while the rollover strip is hidden, even after true was set.
                return transLabel.Visible;
            }

            set
            {
                transLabel.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the consult button is shown.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowConsult
        {
            get
            {
                return consLabel.Visible;
            }

            set
            {
                consLabel.Visible = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the conference start button is shown.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowConferenceStart
        {
            get
            {
                return confStartLabel.Visible;
            }

            set
            {
                confStartLabel.Visible = value;
            }
        }
        #endregion

        #region Event handlers.

        private void PresenceItemControl_MouseEnter(object sender, EventArgs e)
        {
            // not needed - overlay will do the rollover
        }

        private void PresenceItemControl_MouseLeave(object sender, EventArgs e)
        {
            // not needed - overlay will do the rollover
        }

        private void PresenceItemControl_Load(object sender, EventArgs e)
        {
        }

        private void makecallLabel_Click(object sender, EventArgs e)
        {
            // raise the event
            MakeCallClicked?.Invoke(this, EventArgs.Empty);
        }

        private void lblNumber_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // raise the event
            MakeCallClicked?.Invoke(this, EventArgs.Empty);
        }

        private void showuserLabel_Click(object sender, EventArgs e)
        {
            // raise the event
            PeerInfoClicked.Raise(this);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // raise the event
            MakeCallClicked?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        private void toolTip_Popup(object sender, PopupEventArgs e)
        {

        }

        /// <summary>
        /// Also wired to webexLabel, so Teams and Webex clicks both end here and both record the
        /// same analytics event. The URL comes from the sender's Tag, and the label is shown only
        /// when UpdateFrom stored a non-empty URL there. The Uri constructor throws on a string
        /// that is not an absolute URI.
        /// </summary>
        private void teamsLabel_Click(object sender, EventArgs e)
        {
            Analyst.Current.TrackEvent("Presence.TeamChat.Started");
            var url = sender.Cast<Label>().Tag.ToString();
            ProcessUtils.OpenUrl(new Uri(url));
        }

        private void transLabel_Click(object sender, EventArgs e)
        {
            // raise the event
            Transfer.Raise(this);
        }

        private void consLabel_Click(object sender, EventArgs e)
        {
            // raise the event
            Consult.Raise(this);
        }

        private void pickupLabel_Click(object sender, EventArgs e)
        {
            // raise the event
            Pickup.Raise(this);
        }

        private void favouritesLabel_Click(object sender, EventArgs e)
        {
            // raise the event
            AddRemoveFavourites.Raise(this);
        }

        private void confStartLabel_Click(object sender, EventArgs e)
        {
            // raise the event
            ConferenceStart.Raise(this);
        }

        private void callbackEmailLabel_Click(object sender, EventArgs e)
        {
            // raise the event
            CallbackEmail.Raise(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds the tooltip and the border component, so disposing it
            // releases both.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.hoverImageComponent1 = new IXRIRIX.Common.Windows.Components.HoverImageExtenderProvider();
            this.showuserLabel = new System.Windows.Forms.Label();
            this.makecallLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.avatarPictureBox = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.avLabel = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.acdPictureBox = new System.Windows.Forms.PictureBox();
            this.borderComponent1 = new IXRIRIX.Common.Windows.Components.BorderComponent(this.components);
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.rollOverTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.teamsLabel = new System.Windows.Forms.Label();
            this.confStartLabel = new System.Windows.Forms.Label();
            this.consLabel = new System.Windows.Forms.Label();
            this.transLabel = new System.Windows.Forms.Label();
            this.webexLabel = new System.Windows.Forms.Label();
            this.pickupLabel = new System.Windows.Forms.Label();
            this.favouritesLabel = new System.Windows.Forms.Label();
            this.callbackEmailLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.avatarPictureBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.acdPictureBox)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.rollOverTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // showuserLabel
            // 
            this.showuserLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.showuserLabel, new System.Windows.Forms.Padding(0));
            this.showuserLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.showuserLabel.Location = new System.Drawing.Point(172, 9);
            this.showuserLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.showuserLabel.Name = "showuserLabel";
            this.showuserLabel.Size = new System.Drawing.Size(24, 24);
            this.showuserLabel.TabIndex = 1;
            this.toolTip.SetToolTip(this.showuserLabel, "Show user");
            this.showuserLabel.Click += new System.EventHandler(this.showuserLabel_Click);
            // 
            // makecallLabel
            // 
            this.makecallLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.makecallLabel, new System.Windows.Forms.Padding(0));
            this.makecallLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.makecallLabel.Location = new System.Drawing.Point(32, 9);
            this.makecallLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.makecallLabel.Name = "makecallLabel";
            this.makecallLabel.Size = new System.Drawing.Size(24, 24);
            this.makecallLabel.TabIndex = 0;
            this.toolTip.SetToolTip(this.makecallLabel, "Make call");
            this.makecallLabel.Click += new System.EventHandler(this.makecallLabel_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.borderComponent1.SetBorderWidths(this.label4, new System.Windows.Forms.Padding(0));
            this.label4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label4.Location = new System.Drawing.Point(0, 42);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(367, 1);
            this.label4.TabIndex = 28;
            this.toolTip.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip_Popup);
            // 
            // avatarPictureBox
            // 
            this.avatarPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.borderComponent1.SetBorderWidths(this.avatarPictureBox, new System.Windows.Forms.Padding(0));
            this.avatarPictureBox.Location = new System.Drawing.Point(3, 3);
            this.avatarPictureBox.Name = "avatarPictureBox";
            this.tableLayoutPanel1.SetRowSpan(this.avatarPictureBox, 2);
            this.avatarPictureBox.Size = new System.Drawing.Size(32, 32);
            this.avatarPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.avatarPictureBox.TabIndex = 29;
            this.avatarPictureBox.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.borderComponent1.SetBorderWidths(this.tableLayoutPanel1, new System.Windows.Forms.Padding(0));
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.avatarPictureBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.avLabel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.linkLabel1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.acdPictureBox, 3, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.MaximumSize = new System.Drawing.Size(600, 0);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(200, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(367, 38);
            this.tableLayoutPanel1.TabIndex = 31;
            // 
            // lblName
            // 
            this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblName.AutoEllipsis = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.borderComponent1.SetBorderWidths(this.lblName, new System.Windows.Forms.Padding(0));
            this.lblName.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblName.ForeColor = System.Drawing.Color.Black;
            this.lblName.Location = new System.Drawing.Point(38, 0);
            this.lblName.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(253, 20);
            this.lblName.TabIndex = 24;
            this.lblName.TabStop = true;
            this.lblName.Text = "User";
            this.lblName.UseMnemonic = false;
            // 
            // avLabel
            // 
            this.avLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.avLabel.BackColor = System.Drawing.Color.Transparent;
            this.borderComponent1.SetBorderWidths(this.avLabel, new System.Windows.Forms.Padding(0));
            this.avLabel.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.avLabel.ForeColor = System.Drawing.Color.Gray;
            this.avLabel.Location = new System.Drawing.Point(38, 22);
            this.avLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.avLabel.Name = "avLabel";
            this.avLabel.Size = new System.Drawing.Size(253, 13);
            this.avLabel.TabIndex = 30;
            this.avLabel.Text = "Status";
            this.avLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabel1
            // 
            this.linkLabel1.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(48)))), ((int)(((byte)(115)))));
            this.linkLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.linkLabel1.AutoSize = true;
            this.borderComponent1.SetBorderWidths(this.linkLabel1, new System.Windows.Forms.Padding(0));
            this.linkLabel1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.linkLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(48)))), ((int)(((byte)(115)))));
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(48)))), ((int)(((byte)(115)))));
            this.linkLabel1.Location = new System.Drawing.Point(294, 9);
            this.linkLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.linkLabel1.Name = "linkLabel1";
            this.tableLayoutPanel1.SetRowSpan(this.linkLabel1, 2);
            this.linkLabel1.Size = new System.Drawing.Size(41, 19);
            this.linkLabel1.TabIndex = 34;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "2233";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabel1.Visible = false;
            this.linkLabel1.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(48)))), ((int)(((byte)(115)))));
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // acdPictureBox
            // 
            this.acdPictureBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.borderComponent1.SetBorderWidths(this.acdPictureBox, new System.Windows.Forms.Padding(0));
            this.acdPictureBox.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder16;
            this.acdPictureBox.Location = new System.Drawing.Point(335, 3);
            this.acdPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.acdPictureBox.Name = "acdPictureBox";
            this.tableLayoutPanel1.SetRowSpan(this.acdPictureBox, 2);
            this.acdPictureBox.Size = new System.Drawing.Size(32, 32);
            this.acdPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.acdPictureBox.TabIndex = 35;
            this.acdPictureBox.TabStop = false;
            this.acdPictureBox.Visible = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.borderComponent1.SetBorderWidths(this.tableLayoutPanel2, new System.Windows.Forms.Padding(0));
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(367, 42);
            this.tableLayoutPanel2.TabIndex = 32;
            // 
            // rollOverTableLayoutPanel
            // 
            this.rollOverTableLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.rollOverTableLayoutPanel.AutoSize = true;
            this.rollOverTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.rollOverTableLayoutPanel.BackColor = System.Drawing.Color.White;
            this.borderComponent1.SetBorderWidths(this.rollOverTableLayoutPanel, new System.Windows.Forms.Padding(1, 1, 0, 1));
            this.borderComponent1.SetBottomBorderColor(this.rollOverTableLayoutPanel, System.Drawing.Color.LightGray);
            this.rollOverTableLayoutPanel.ColumnCount = 11;
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 4F));
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rollOverTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rollOverTableLayoutPanel.Controls.Add(this.showuserLabel, 7, 0);
            this.rollOverTableLayoutPanel.Controls.Add(this.makecallLabel, 2, 0);
            this.rollOverTableLayoutPanel.Controls.Add(this.teamsLabel, 8, 0);
            this.rollOverTableLayoutPanel.Controls.Add(this.confStartLabel, 4, 0);
            this.rollOverTableLayoutPanel.Controls.Add(this.consLabel, 5, 0);
            this.rollOverTableLayoutPanel.Controls.Add(this.transLabel, 6, 0);
            this.rollOverTableLayoutPanel.Controls.Add(this.webexLabel, 9, 0);
            this.rollOverTableLayoutPanel.Controls.Add(this.pickupLabel, 3, 0);
            this.rollOverTableLayoutPanel.Controls.Add(this.favouritesLabel, 10, 0);
            this.rollOverTableLayoutPanel.Controls.Add(this.callbackEmailLabel, 1, 0);
            this.borderComponent1.SetLeftBorderColor(this.rollOverTableLayoutPanel, System.Drawing.Color.LightGray);
            this.rollOverTableLayoutPanel.Location = new System.Drawing.Point(106, 0);
            this.rollOverTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.rollOverTableLayoutPanel.Name = "rollOverTableLayoutPanel";
            this.borderComponent1.SetRightBorderColor(this.rollOverTableLayoutPanel, System.Drawing.Color.LightGray);
            this.rollOverTableLayoutPanel.RowCount = 1;
            this.rollOverTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rollOverTableLayoutPanel.Size = new System.Drawing.Size(284, 43);
            this.rollOverTableLayoutPanel.TabIndex = 33;
            this.borderComponent1.SetTopBorderColor(this.rollOverTableLayoutPanel, System.Drawing.Color.LightGray);
            this.rollOverTableLayoutPanel.Visible = false;
            // 
            // teamsLabel
            // 
            this.teamsLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.teamsLabel, new System.Windows.Forms.Padding(0));
            this.teamsLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.teamsLabel.Location = new System.Drawing.Point(200, 9);
            this.teamsLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.teamsLabel.Name = "teamsLabel";
            this.teamsLabel.Size = new System.Drawing.Size(24, 24);
            this.teamsLabel.TabIndex = 1;
            this.teamsLabel.Visible = false;
            this.teamsLabel.Click += new System.EventHandler(this.teamsLabel_Click);
            // 
            // confStartLabel
            // 
            this.confStartLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.confStartLabel, new System.Windows.Forms.Padding(0));
            this.confStartLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.confStartLabel.Location = new System.Drawing.Point(88, 9);
            this.confStartLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.confStartLabel.Name = "confStartLabel";
            this.confStartLabel.Size = new System.Drawing.Size(24, 24);
            this.confStartLabel.TabIndex = 0;
            this.confStartLabel.Visible = false;
            this.confStartLabel.Click += new System.EventHandler(this.confStartLabel_Click);
            // 
            // consLabel
            // 
            this.consLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.consLabel, new System.Windows.Forms.Padding(0));
            this.consLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.consLabel.Location = new System.Drawing.Point(116, 9);
            this.consLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.consLabel.Name = "consLabel";
            this.consLabel.Size = new System.Drawing.Size(24, 24);
            this.consLabel.TabIndex = 0;
            this.consLabel.Visible = false;
            this.consLabel.Click += new System.EventHandler(this.consLabel_Click);
            // 
            // transLabel
            // 
            this.transLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.transLabel, new System.Windows.Forms.Padding(0));
            this.transLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.transLabel.Location = new System.Drawing.Point(144, 9);
            this.transLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.transLabel.Name = "transLabel";
            this.transLabel.Size = new System.Drawing.Size(24, 24);
            this.transLabel.TabIndex = 0;
            this.transLabel.Visible = false;
            this.transLabel.Click += new System.EventHandler(this.transLabel_Click);
            // 
            // webexLabel
            // 
            this.webexLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.webexLabel, new System.Windows.Forms.Padding(0));
            this.webexLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.webexLabel.Location = new System.Drawing.Point(228, 9);
            this.webexLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.webexLabel.Name = "webexLabel";
            this.webexLabel.Size = new System.Drawing.Size(24, 24);
            this.webexLabel.TabIndex = 1;
            this.webexLabel.Visible = false;
            this.webexLabel.Click += new System.EventHandler(this.teamsLabel_Click);
            // 
            // pickupLabel
            // 
            this.pickupLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.pickupLabel, new System.Windows.Forms.Padding(0));
            this.pickupLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.pickupLabel.Location = new System.Drawing.Point(60, 9);
            this.pickupLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.pickupLabel.Name = "pickupLabel";
            this.pickupLabel.Size = new System.Drawing.Size(24, 24);
            this.pickupLabel.TabIndex = 0;
            this.pickupLabel.Visible = false;
            this.pickupLabel.Click += new System.EventHandler(this.pickupLabel_Click);
            // 
            // favouritesLabel
            // 
            this.favouritesLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.favouritesLabel, new System.Windows.Forms.Padding(0));
            this.favouritesLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.favouritesLabel.Location = new System.Drawing.Point(256, 9);
            this.favouritesLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.favouritesLabel.Name = "favouritesLabel";
            this.favouritesLabel.Size = new System.Drawing.Size(24, 24);
            this.favouritesLabel.TabIndex = 1;
            this.favouritesLabel.Click += new System.EventHandler(this.favouritesLabel_Click);
            // 
            // callbackEmailLabel
            // 
            this.callbackEmailLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.borderComponent1.SetBorderWidths(this.callbackEmailLabel, new System.Windows.Forms.Padding(0));
            this.callbackEmailLabel.Image = global::IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
            this.callbackEmailLabel.Location = new System.Drawing.Point(4, 9);
            this.callbackEmailLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.callbackEmailLabel.Name = "callbackEmailLabel";
            this.callbackEmailLabel.Size = new System.Drawing.Size(24, 24);
            this.callbackEmailLabel.TabIndex = 0;
            this.callbackEmailLabel.Visible = false;
            this.callbackEmailLabel.Click += new System.EventHandler(this.callbackEmailLabel_Click);
            // 
            // PresenceItemControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.borderComponent1.SetBorderWidths(this, new System.Windows.Forms.Padding(0));
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.rollOverTableLayoutPanel);
            this.Name = "PresenceItemControl";
            this.RollOverPanel = this.rollOverTableLayoutPanel;
            this.Size = new System.Drawing.Size(367, 43);
            this.Load += new System.EventHandler(this.PresenceItemControl_Load);
            this.MouseEnter += new System.EventHandler(this.PresenceItemControl_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.PresenceItemControl_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.avatarPictureBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.acdPictureBox)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.rollOverTableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private IContainer components;
        private Label makecallLabel;
        private Label showuserLabel;
        /// <summary>
        /// Holds a per-label pair of hover and unhover images; OnBranding and UpdateFrom register
        /// the pairs.
        /// </summary>
        private HoverImageExtenderProvider hoverImageComponent1;
        /// <summary>
        /// One-pixel line docked at the bottom that separates rows.
        /// </summary>
        private Label label4;
        private ToolTip toolTip;
        private PictureBox avatarPictureBox;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblName;
        private Label avLabel;
        private BorderComponent borderComponent1;
        /// <summary>
        /// Phone-number link spanning both rows; hidden until UpdateFrom finds ShowTel set and a
        /// number present.
        /// </summary>
        private LinkLabel linkLabel1;
        private TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Assigned as RollOverPanel and hidden at start. Column 0 is a 4-pixel spacer; columns 1
        /// to 10 hold callback e-mail, make call, pickup, conference, consult, transfer, show user,
        /// Teams, Webex and favourites. Hidden icons collapse their autosized columns.
        /// </summary>
        private TableLayoutPanel rollOverTableLayoutPanel;
        private Label teamsLabel;
        private Label consLabel;
        private Label transLabel;
        private Label webexLabel;
        private Label pickupLabel;
        private Label favouritesLabel;
        private Label confStartLabel;
        /// <summary>
        /// Agent-state icon in the last column, shown only when the agent state is known.
        /// </summary>
        private PictureBox acdPictureBox;
        private Label callbackEmailLabel;
    }
}
