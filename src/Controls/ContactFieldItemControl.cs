/*
 * Shows one contact field as a row, with a gray caption in an 80-pixel column and the value in the
 * column that takes the remaining width. Setting ViewModel fills both cells. It also shows either
 * a clickable link or a plain label, depending on the field kind. Clicking the link raises
 * ActionClicked, and AdjustHeight can be called afterwards to size the control to its table.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IXRIRIX.Common.CrmAddin;
using IXRIRIX.Common.Extensions;
using IXRIRIX.Common.Localization;
using IXRIRIX.Common.Windows.Attributes;
using IXRIRIX.Presentation.ViewModels;

namespace IXRIRIX.Presentation.Windows.Controls
{
    [NonTranslatableControl]
    public class ContactFieldItemControl : UserControl
    {
        private ContactFieldViewModel _viewModel;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblCaption;
        private Label lblValue;
        private LinkLabel linkValue;
        private Panel valuePanel;
        private ToolTip toolTip;

        public ContactFieldItemControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised when the value link is clicked, with this control as sender and
        /// System.EventArgs.Empty. The field is found through Tag.
        /// </summary>
        public event EventHandler ActionClicked;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContactFieldViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                _viewModel = value;
                // The value must not be null, because UpdateAll reads its members at once.
                UpdateAll();
            }
        }

        /// <summary>
        /// Sets the height to the content's, so the hosting list can size its rows from one example.
        /// </summary>
        public void AdjustHeight()
        {
            // The table is AutoSize and sits at the top, so its Bottom follows the content. With
            // the designer layout that gives 22.
            this.Height = tableLayoutPanel1.Bottom;
        }

        private void UpdateAll()
        {
            var vm = ViewModel;
            // The caption comes from the enum member's name, passed through the TranslatedString
            // conversions rather than shown raw.
            lblCaption.Text = (string)(TranslatedString)vm.WellKnownName.ToString();
            lblValue.Text = vm.Value;
            linkValue.Text = vm.Value;

            // Only these fields have an action: mail, browser or call. The others show plain text.
            // The link and the plain label are docked over each other in valuePanel, so the
            // visible one fills the value cell.
            var hasAction = vm.WellKnownName == FieldWellKnownName.Email
                || vm.WellKnownName == FieldWellKnownName.Web
                || vm.WellKnownName == FieldWellKnownName.CallTo;
            linkValue.Visible = hasAction;
            lblValue.Visible = !hasAction;

            // The value is cut to one line, so the tooltip gives the whole of it.
            toolTip.SetToolTip(lblValue, vm.Value);
            toolTip.SetToolTip(linkValue, vm.Value);
        }

        private void linkValue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ActionClicked.Raise(this);
        }

        /// <summary>
        /// The container holds the tooltip, so disposing it releases the tooltip too.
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
        /// The link starts hidden, so the plain label shows until a view model is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblCaption = new Label();
            this.lblValue = new Label();
            this.linkValue = new LinkLabel();
            this.valuePanel = new Panel();
            this.toolTip = new ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.valuePanel.SuspendLayout();
            this.SuspendLayout();
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblCaption, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.valuePanel, 1, 0);
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(300, 22);
            this.tableLayoutPanel1.TabIndex = 0;
            //
            // lblCaption
            //
            this.lblCaption.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblCaption.AutoEllipsis = true;
            this.lblCaption.Font = new Font("Segoe UI", 9F);
            this.lblCaption.ForeColor = Color.Gray;
            this.lblCaption.Location = new Point(3, 2);
            this.lblCaption.Margin = new Padding(3, 2, 3, 2);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new Size(74, 18);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "Field";
            this.lblCaption.UseMnemonic = false;
            //
            // valuePanel
            //
            this.valuePanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.valuePanel.Controls.Add(this.linkValue);
            this.valuePanel.Controls.Add(this.lblValue);
            this.valuePanel.Location = new Point(80, 2);
            this.valuePanel.Margin = new Padding(0, 2, 3, 2);
            this.valuePanel.Name = "valuePanel";
            this.valuePanel.Size = new Size(217, 18);
            this.valuePanel.TabIndex = 1;
            //
            // lblValue
            //
            this.lblValue.Dock = DockStyle.Fill;
            this.lblValue.AutoEllipsis = true;
            this.lblValue.Font = new Font("Segoe UI", 9F);
            this.lblValue.Location = new Point(0, 0);
            this.lblValue.Margin = new Padding(0);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new Size(217, 18);
            this.lblValue.TabIndex = 0;
            this.lblValue.Text = "Value";
            this.lblValue.UseMnemonic = false;
            //
            // linkValue
            //
            this.linkValue.ActiveLinkColor = Color.FromArgb(52, 48, 115);
            this.linkValue.Dock = DockStyle.Fill;
            this.linkValue.AutoEllipsis = true;
            this.linkValue.Font = new Font("Segoe UI", 9F);
            this.linkValue.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkValue.LinkColor = Color.FromArgb(52, 48, 115);
            this.linkValue.Location = new Point(0, 0);
            this.linkValue.Margin = new Padding(0);
            this.linkValue.Name = "linkValue";
            this.linkValue.Size = new Size(217, 18);
            this.linkValue.TabIndex = 1;
            this.linkValue.TabStop = true;
            this.linkValue.UseMnemonic = false;
            this.linkValue.Visible = false;
            this.linkValue.VisitedLinkColor = Color.FromArgb(52, 48, 115);
            this.linkValue.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkValue_LinkClicked);
            //
            // ContactFieldItemControl
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ContactFieldItemControl";
            this.Size = new Size(300, 22);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.valuePanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
