/*
 * Shows one address book search result as a selectable row: a radio button, an avatar, the display
 * name, up to five phone links, optional type tags, and actionsTableLayoutPanel with icons for
 * calls and add-in actions. Assigning ViewModel subscribes to the view model's property changes
 * and to its Actions collection and item changes, then redraws everything through UpdateAll. Later
 * notifications refresh the whole row, or only the actions strip when just the actions changed.
 * Clicks on phone links and action icons come back out as MakeCall or ActionClicked, and selection
 * is reported through CheckedChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IXRIRIX.Common.Branding;
using IXRIRIX.Common.Extensions;
using IXRIRIX.Common.Graphics.Default.Extensions;
using IXRIRIX.Common.Localization;
using IXRIRIX.Common.Windows.Attributes;
using IXRIRIX.Common.Windows.Components;
using IXRIRIX.Common.Windows.Controls;
using IXRIRIX.Common.Windows.Extensions;
using IXRIRIX.Presentation.EventArgs;
using IXRIRIX.Presentation.ViewModels;

namespace IXRIRIX.Presentation.Windows.Controls
{

    [NonTranslatableControl]
    [BrandableProperty("HoverColor", "GeneralHoverColor")]
    public class AddressBookRecordItemControl2 : RollingPanelUserControl
    {
        /// <summary>
        /// Only the ViewModel setter assigns this field, so the event subscriptions always belong
        /// to the instance held here.
        /// </summary>
        private SearchAddressBookRecordViewModel _viewModel;
        /// <summary>
        /// Starts true, matching the DefaultValue(true) on ShowCallActions.
        /// </summary>
        private bool _showCallActions = true;

        private IContainer components;
        private PictureBox pictureBox1;
        private Label lblName;
        private TableLayoutPanel tableLayoutPanel;
        private VirtualFlowLayoutPanel linksFlowLayoutPanel;
        private TableLayoutPanel actionsTableLayoutPanel;
        private VirtualFlowLayoutPanel actionsFlowLayoutPanel;
        private HoverImageExtenderProvider hoverImageExtenderProvider1;
        private BorderComponent borderComponent1;
        private ToolTip toolTip1;
        private VirtualFlowLayoutPanel typesFlowLayoutPanel;
        private TableLayoutPanel tableLayoutPanel1;
        private RadioButton radioButton;

        public AddressBookRecordItemControl2()
        {
            InitializeComponent();
            this.ApplyBranding();
            pictureBox1.LocationChanged += PictureBox1OnLocationChanged;
        }

        private void PictureBox1OnLocationChanged(object sender, System.EventArgs e)
        {
           
        }

        [DefaultValue(false)]
        public bool HasCheckBox { get => radioButton.Visible; set => radioButton.Visible = value; }

        [DefaultValue(false)]
        public bool Checked { get => radioButton.Checked; set => radioButton.Checked = value; }

        /// <summary>
        /// Raised from radioButton_CheckedChanged, both when the button becomes checked and when it
        /// becomes unchecked, whether the change came from a click or from the Checked setter.
        /// </summary>
        public event EventHandler CheckedChanged;
        /// <summary>
        /// Raised by phone links in linksFlowLayoutPanel and by phone icons in the actions strip.
        /// </summary>
        public event EventHandler<Presentation.Windows.EventArgs.MakeCallEventArgs> MakeCall;
        public event EventHandler<Presentation.EventArgs.CrmAddinActionViewModelEventArgs> ActionClicked;

        /// <summary>
        /// Used as the normal image for each phone icon in the actions strip; it is read when
        /// UpdateActions runs, so it is still null for any labels built before it is set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Brandable("TelephonyActionMakeCallImage")]
        public Image TelImage { get; set; }

        [Browsable(false)]
        [Brandable("TelephonyActionMakeCallHoverImage")]
        public Image TelHoverImage { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SearchAddressBookRecordViewModel ViewModel
        {
            get => _viewModel;
            // The old instance is unsubscribed before it is replaced, so assigning the same
            // instance again leaves one handler per event. Assigning null clears the picture and
            // name and hands empty lists to every panel.
            set
            {
                if (_viewModel != null)
                {
                    _viewModel.PropertyChanged -= ViewModelOnPropertyChanged;
                    _viewModel.Actions.CollectionChanged -= ActionsOnCollectionChanged;
                    _viewModel.Actions.ItemPropertyChanged -= ActionsOnItemPropertyChanged;
                }

                _viewModel = value;

                if (_viewModel != null)
                {
                    _viewModel.PropertyChanged += ViewModelOnPropertyChanged;
                    _viewModel.Actions.CollectionChanged += ActionsOnCollectionChanged;
                    _viewModel.Actions.ItemPropertyChanged += ActionsOnItemPropertyChanged;
                }

                // No property name is passed, so the actions strip is rebuilt as well.
                UpdateAll();
            }
        }

        [DefaultValue(true)]
        public bool ShowCallActions
        {
            get => _showCallActions;
            set
            {
                // Only a real change rebuilds the strip; setting the current value does nothing.
                if (value != _showCallActions)
                {
                    _showCallActions = value;
                    UpdateActions();
                }
            }
        }

        /// <summary>
        /// Limits both the phone links and the phone icons; with seven phones only the first five
        /// appear in each place.
        /// </summary>
        private const int maxPhones = 5;

        /// <summary>
        /// One static font is shared by the phone links of every instance.
        /// </summary>
        private static readonly Font PhoneFont = new Font("Segoe UI", 10F);

        public bool ShowTags { get => typesFlowLayoutPanel.Visible; set => typesFlowLayoutPanel.Visible = value; }

        /// <summary>
        /// A click on the control's own surface selects its radio button; CheckedChanged follows
        /// only if the button was not already checked.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            radioButton.Checked = true;
        }

        /// <summary>
        /// Only IsVisible changes trigger a rebuild; a change to Ordinal or to an icon leaves the
        /// strip as it is until something else rebuilds it.
        /// </summary>
        private void ActionsOnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CrmAddinActionViewModel.IsVisible))
                UpdateActions();
        }

        /// <summary>
        /// Any change to the Actions collection rebuilds the whole strip rather than patching
        /// single labels.
        /// </summary>
        private void ActionsOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateActions();
        }

        /// <summary>
        /// Passing the property name lets UpdateAll skip the actions strip unless Actions itself
        /// changed.
        /// </summary>
        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateAll(e.PropertyName);
        }

        /// <summary>
        /// Fits the control's height to the bottom of the inner table; no code in this class calls
        /// it, so it must be called after content changes the table's height.
        /// </summary>
        public void AdjustHeight()
        {
            Height = tableLayoutPanel.Bottom;
        }

        private void lblName_Click(object sender, System.EventArgs e)
        {

        }

        private void tableLayoutPanelEx1_SizeChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Record type comes first, then contact type, and each is added only when it is non-null;
        /// with both null the panel is populated from an empty list.
        /// </summary>
        private void UpdateTypes()
        {
            var items = new List<object>();

            if (ViewModel?.RecordType != null)
                items.Add(ViewModel.RecordType);

            if (ViewModel?.ContactType != null)
                items.Add(ViewModel?.ContactType);

            typesFlowLayoutPanel.Populate<object, LabelWithBorder>(items, (item, control) =>
            {
                string text;
                Color backcolor;
                Color forecolor;

                // Record types get white text on their colour and coloured text gets black text;
                // any other item type throws, so these cases must match the types that RecordType
                // and ContactType can hold.
                switch (item)
                {
                    case AddressBookRecordTypeViewModel type:
                        text = type.TranslatedShortDisplayName;
                        backcolor = type.Color.ToColor();
                        forecolor = Color.White;
                        break;

                    case ColoredTextViewModel colored:
                        text = colored.Text;
                        backcolor = colored.Color.ToColor();
                        forecolor = Color.Black;
                        break;

                    default:
                        throw new NotSupportedException();
                }

                control.Margin = new Padding(1, 1, 1, 1);
                control.Padding = new Padding(1, 3, 1, 3);
                control.Text = text;
                control.AutoSize = true;
                control.TextAlign = ContentAlignment.MiddleCenter;
                control.BackColor = backcolor;
                control.ForeColor = forecolor;
                control.Visible = true;
            });
        }

        /// <summary>
        /// Phones come first (up to five, and only when ShowCallActions is true), then the visible
        /// actions sorted by Ordinal. With two phones and visible actions of ordinal 3 and 1, the
        /// order is phone, phone, ordinal 1, ordinal 3.
        /// </summary>
        private void UpdateActions()
        {
            var items = new List<object>();
    
            if (ViewModel != null)
            {
                if (ShowCallActions)
                    items.AddRange(ViewModel.Phones.ToEnumerableWithNullCheck().Take(maxPhones));
                
                items.AddRange(ViewModel.Actions
                    .ToEnumerableWithNullCheck()
                    .Where(w => w.IsVisible)
                    .OrderBy(o => o.Ordinal)
                );
            }
            
            // Each item becomes a 24×24 text-less icon label whose Tag holds the source object,
            // which ActionLabelOnClick reads to decide which event to raise.
            actionsFlowLayoutPanel.Populate<object, Label>(items, (obj, label) =>
            {
                label.AutoSize = false;
                label.Size = new Size(24, 24);
                label.Text = string.Empty;
                label.Tag = obj;
      
                // Removing the handler before adding it keeps exactly one Click handler on a label
                // that is populated more than once.
                label.Click -= ActionLabelOnClick;
                label.Click += ActionLabelOnClick;

                if (obj is CrmAddinActionViewModel action)
                {
                    toolTip1.SetToolTip(label, action.TranslatedDisplayText);

                    // An action without an icon or hover icon shows the placeholder image instead.
                    hoverImageExtenderProvider1.SetUnhoverImage(label,
                        action.Icon?.ToImage() ?? Properties.Resources.placeholder24);

                    hoverImageExtenderProvider1.SetHoverImage(label,
                        action.HoverIcon?.ToImage() ?? Properties.Resources.placeholder24);
                }
                else
                {
                    // Any item that is not an action is treated as a phone, and its string form is
                    // the number shown and later called.
                    var phone = obj.ToString();

                    toolTip1.SetToolTip(label, $"{(TranslatedString)"Call"}: {phone}");

                    hoverImageExtenderProvider1.SetUnhoverImage(label, TelImage);
                    hoverImageExtenderProvider1.SetHoverImage(label, TelHoverImage);
                }
            });
        }

        private void UpdateAll(string propertyName = null)
        {
            var vm = this.ViewModel;

            // A missing avatar, or no view model, clears the picture.
            this.pictureBox1.Image = vm?.Avatar?.ToImage();
            this.lblName.Text = vm?.DisplayText;

            // Link text is cut to 40 characters by Ellipsis, but Tag keeps the full string, so a
            // click always dials the untruncated number.
            this.linksFlowLayoutPanel.Populate<string, LinkLabel>((vm?.Phones).ToEnumerableWithNullCheck().Take(maxPhones), (text, label) =>
            {

                label.ActiveLinkColor = Color.FromArgb(52, 48, 115);
                label.Anchor = AnchorStyles.Right;
                label.AutoSize = true;
                label.BackColor = Color.Transparent;
                label.Font = PhoneFont;
                label.ForeColor = Color.FromArgb(52, 48, 115);
                label.LinkBehavior = LinkBehavior.HoverUnderline;
                label.LinkColor = Color.FromArgb(52, 48, 115);
                label.Margin = new Padding(0);
                label.Padding = new Padding(0);
                label.Text = text.Ellipsis(40);

                label.LinkClicked -= LabelOnClick;
                label.LinkClicked += LabelOnClick;

                label.Tag = text;
                label.Visible = true;
            });

            UpdateTypes();

            // A null name (a full refresh) returns true through IfNull; otherwise only a change to
            // "Actions" rebuilds the strip. A DisplayText change, for example, redraws the
            // picture, name, links and tags but leaves the action icons as they are.
            if (propertyName.IfNull(() => true, s => s.Equals(nameof(SearchAddressBookRecordViewModel.Actions))))
                UpdateActions();
        }

        private void LabelOnClick(object sender, System.EventArgs e)
        {
            // The number comes from Tag rather than from the possibly shortened link text.
            var phone = sender.Cast<Control>().Tag.Cast<string>();

            MakeCall.Raise(this, new Presentation.Windows.EventArgs.MakeCallEventArgs(phone));
        }

        private void ActionLabelOnClick(object sender, System.EventArgs e)
        {
            var tag = sender.Cast<Control>().Tag;

            // Tags are either action view models or phones, matching what UpdateActions puts in
            // them; every other tag is sent as a call using its ToString value.
            switch (tag)
            {
                case CrmAddinActionViewModel action:
                    ActionClicked.Raise(this, new CrmAddinActionViewModelEventArgs(action));
                    break;

                default:
                    MakeCall.Raise(this, new Presentation.Windows.EventArgs.MakeCallEventArgs(tag.ToString()));
                    break;
            }
        }

        private void lblNumber_SizeChanged(object sender, System.EventArgs e)
        {
            
        }

        private void AddressBookRecordItemControl_SizeChanged(object sender, System.EventArgs e)
        {
            
        }

        private void tableLayoutPanel_SizeChanged(object sender, System.EventArgs e)
        {
            // Places the tag panel 5 px to the right of the inner table and centres it vertically
            // against it. With Top 0, Bottom 38 and a panel height of 22, y = (0 + 38 − 22) / 2 =
            // 8.
            typesFlowLayoutPanel.Location = new Point(tableLayoutPanel.Right + 5, (tableLayoutPanel.Top + tableLayoutPanel.Bottom - typesFlowLayoutPanel.Height) / 2);
        }

        private void radioButton_CheckedChanged(object sender, System.EventArgs e)
        { 
            CheckedChanged?.Invoke(this, System.EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1 and borderComponent1, so disposing it releases those with
            // the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tableLayoutPanel1, docked to the top, holds the inner four-column table: radio button,
        /// picture, name (which takes the remaining width) and phone links. That table is kept
        /// between 200 and 600 px wide. The tag panel and the actions panel sit directly on the
        /// control, outside both tables.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.lblName = new Label();
            this.pictureBox1 = new PictureBox();
            this.linksFlowLayoutPanel = new VirtualFlowLayoutPanel();
            this.radioButton = new RadioButton();
            this.typesFlowLayoutPanel = new VirtualFlowLayoutPanel();
            this.actionsTableLayoutPanel = new TableLayoutPanel();
            this.actionsFlowLayoutPanel = new VirtualFlowLayoutPanel();
            this.toolTip1 = new ToolTip(this.components);
            this.hoverImageExtenderProvider1 = new HoverImageExtenderProvider();
            this.borderComponent1 = new BorderComponent(this.components);
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.actionsTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.borderComponent1.SetBorderWidths(this.tableLayoutPanel, new Padding(0));
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel.Controls.Add(this.lblName, 2, 0);
            this.tableLayoutPanel.Controls.Add(this.pictureBox1, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.linksFlowLayoutPanel, 3, 0);
            this.tableLayoutPanel.Controls.Add(this.radioButton, 0, 0);
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.MaximumSize = new Size(600, 0);
            this.tableLayoutPanel.MinimumSize = new Size(200, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 1;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.Size = new Size(367, 38);
            this.tableLayoutPanel.TabIndex = 32;
            this.tableLayoutPanel.SizeChanged += new EventHandler(this.tableLayoutPanel_SizeChanged);
            // 
            // lblName
            // 
            this.lblName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblName.AutoEllipsis = true;
            this.lblName.BackColor = Color.Transparent;
            this.borderComponent1.SetBorderWidths(this.lblName, new Padding(0));
            this.lblName.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblName.ForeColor = Color.Black;
            this.lblName.Location = new Point(72, 9);
            this.lblName.Margin = new Padding(0, 0, 3, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(292, 20);
            this.lblName.TabIndex = 30;
            this.lblName.TabStop = true;
            this.lblName.Text = "John Doe";
            this.lblName.TextAlign = ContentAlignment.MiddleLeft;
            this.lblName.UseMnemonic = false;
            this.lblName.Click += new EventHandler(this.lblName_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Left;
            this.borderComponent1.SetBorderWidths(this.pictureBox1, new Padding(0));
            this.pictureBox1.Location = new Point(37, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(32, 32);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 28;
            this.pictureBox1.TabStop = false;
            // 
            // linksFlowLayoutPanel
            // 
            this.linksFlowLayoutPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.linksFlowLayoutPanel.AutoSize = true;
            this.linksFlowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.borderComponent1.SetBorderWidths(this.linksFlowLayoutPanel, new Padding(0));
            this.linksFlowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            this.linksFlowLayoutPanel.Location = new Point(367, 19);
            this.linksFlowLayoutPanel.Margin = new Padding(0);
            this.linksFlowLayoutPanel.Name = "linksFlowLayoutPanel";
            this.linksFlowLayoutPanel.Size = new Size(1, 0);
            this.linksFlowLayoutPanel.TabIndex = 31;
            this.linksFlowLayoutPanel.WrapContents = false;
            // 
            // radioButton
            // 
            this.radioButton.Anchor = AnchorStyles.Left;
            this.radioButton.AutoSize = true;
            this.borderComponent1.SetBorderWidths(this.radioButton, new Padding(0));
            this.radioButton.Location = new Point(10, 12);
            this.radioButton.Margin = new Padding(10);
            this.radioButton.Name = "radioButton";
            this.radioButton.Size = new Size(14, 13);
            this.radioButton.TabIndex = 32;
            this.radioButton.TabStop = true;
            this.radioButton.UseVisualStyleBackColor = true;
            this.radioButton.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            // 
            // typesFlowLayoutPanel
            // 
            this.typesFlowLayoutPanel.AutoSize = true;
            this.typesFlowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.borderComponent1.SetBorderWidths(this.typesFlowLayoutPanel, new Padding(0));
            this.typesFlowLayoutPanel.Location = new Point(0, 0);
            this.typesFlowLayoutPanel.Margin = new Padding(0);
            this.typesFlowLayoutPanel.Name = "typesFlowLayoutPanel";
            this.typesFlowLayoutPanel.Size = new Size(0, 0);
            this.typesFlowLayoutPanel.TabIndex = 32;
            this.typesFlowLayoutPanel.Visible = false;
            this.typesFlowLayoutPanel.WrapContents = false;
            // 
            // actionsTableLayoutPanel
            // 
            this.actionsTableLayoutPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.actionsTableLayoutPanel.AutoSize = true;
            this.actionsTableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.actionsTableLayoutPanel.BackColor = Color.White;
            this.borderComponent1.SetBorderWidths(this.actionsTableLayoutPanel, new Padding(1, 1, 0, 1));
            this.borderComponent1.SetBottomBorderColor(this.actionsTableLayoutPanel, Color.Gray);
            this.actionsTableLayoutPanel.ColumnCount = 1;
            this.actionsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.actionsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.actionsTableLayoutPanel.Controls.Add(this.actionsFlowLayoutPanel, 0, 0);
            this.borderComponent1.SetLeftBorderColor(this.actionsTableLayoutPanel, Color.Gray);
            this.actionsTableLayoutPanel.Location = new Point(165, 0);
            this.actionsTableLayoutPanel.Margin = new Padding(0);
            this.actionsTableLayoutPanel.MinimumSize = new Size(0, 10);
            this.actionsTableLayoutPanel.Name = "actionsTableLayoutPanel";
            this.actionsTableLayoutPanel.Padding = new Padding(4, 0, 4, 0);
            this.actionsTableLayoutPanel.RowCount = 1;
            this.actionsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.actionsTableLayoutPanel.Size = new Size(8, 130);
            this.actionsTableLayoutPanel.TabIndex = 33;
            this.borderComponent1.SetTopBorderColor(this.actionsTableLayoutPanel, Color.Gray);
            this.actionsTableLayoutPanel.Visible = false;
            // 
            // actionsFlowLayoutPanel
            // 
            this.actionsFlowLayoutPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.actionsFlowLayoutPanel.AutoSize = true;
            this.actionsFlowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.actionsFlowLayoutPanel.BackColor = Color.Transparent;
            this.borderComponent1.SetBorderWidths(this.actionsFlowLayoutPanel, new Padding(0));
            this.actionsFlowLayoutPanel.ChildrenMargin = new Padding(0, 0, 4, 0);
            this.actionsFlowLayoutPanel.Location = new Point(4, 65);
            this.actionsFlowLayoutPanel.Margin = new Padding(0);
            this.actionsFlowLayoutPanel.Name = "actionsFlowLayoutPanel";
            this.actionsFlowLayoutPanel.Size = new Size(1, 0);
            this.actionsFlowLayoutPanel.TabIndex = 2;
            this.actionsFlowLayoutPanel.WrapContents = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.borderComponent1.SetBorderWidths(this.tableLayoutPanel1, new Padding(0));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new Size(367, 38);
            this.tableLayoutPanel1.TabIndex = 34;
            // 
            // AddressBookRecordItemControl2
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.borderComponent1.SetBorderWidths(this, new Padding(0));
            this.Controls.Add(this.typesFlowLayoutPanel);
            this.Controls.Add(this.actionsTableLayoutPanel);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Forward = BaseControlEx.ForwardEvents.MouseClick | BaseControlEx.ForwardEvents.MouseDoubleClick;
            this.Name = "AddressBookRecordItemControl2";
            this.RollOverPanel = this.actionsTableLayoutPanel;
            this.Size = new Size(367, 130);
            this.SizeChanged += new EventHandler(this.AddressBookRecordItemControl_SizeChanged);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.actionsTableLayoutPanel.ResumeLayout(false);
            this.actionsTableLayoutPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
