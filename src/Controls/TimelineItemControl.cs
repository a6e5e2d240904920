/*
 * Displays one timeline record as an icon, title, optional time and description, with a row of
 * action buttons below. Setting ViewModel moves the action subscriptions to the new model, then
 * refreshes the labels and rebuilds the actions. Later changes to the actions collection, or to
 * any item in it, rebuild the actions again. Action clicks come out through ActionClicked.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IXRIRIX.Common;
using IXRIRIX.Common.Extensions;
using IXRIRIX.Common.Graphics.Default.Extensions;
using IXRIRIX.Common.Windows.Attributes;
using IXRIRIX.Common.Windows.Components;
using IXRIRIX.Common.Windows.Controls;
using IXRIRIX.Common.Windows.Extensions;
using IXRIRIX.Presentation.ViewModels;
using IXRIRIX.Presentation.Windows.Utils;

namespace IXRIRIX.Presentation.Windows.Controls
{
    [NonTranslatableControl]
    public class TimelineItemControl : RollingPanelUserControl
    {
        private const int TooltipLength = 1024;
        private CrmRelatedDataRecordViewModel _viewModel;
        private bool _showDateTime = true;

        private System.ComponentModel.IContainer components;
        private Label lblName;
        private HoverImageExtenderProvider hoverImageComponent1;
        private PictureBox pictureBox1;
        private BorderComponent borderComponent1;
        private TableLayoutPanel tableLayoutPanel1;
        private VirtualFlowLayoutPanel actionsFlowLayoutPanel;
        private ToolTip toolTip1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label lblTitle;
        private Label lblTime;

        public TimelineItemControl()
        {
            InitializeComponent();
            this.ApplyBranding();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            lblName.AdjustHeight();
            lblTitle.AdjustHeight();
        }

        public event EventHandler<Presentation.EventArgs.CrmAddinActionViewModelEventArgs> ActionClicked;

        public CrmRelatedDataRecordViewModel ViewModel
        {
            get => _viewModel;
            set
            {
                // Detach from the old model first, so only the current model's action changes
                // trigger a rebuild here.
                if (_viewModel != null)
                {
                    _viewModel.Actions.CollectionChanged -= ActionsOnCollectionChanged;
                    _viewModel.Actions.ItemPropertyChanged -= ActionsOnItemPropertyChanged;
                }
                _viewModel = value;
                if (_viewModel != null)
                {
                    _viewModel.Actions.CollectionChanged += ActionsOnCollectionChanged;
                    _viewModel.Actions.ItemPropertyChanged += ActionsOnItemPropertyChanged;
                }

                UpdateAll();
                PopulateActions();
            }
        }


        [System.ComponentModel.DefaultValue(true)]
        public bool ShowDateTime
        {
            get => _showDateTime;
            set
            {
                // Skips the refresh when the value is unchanged.
                if (value != _showDateTime)
                {
                    _showDateTime = value;
                    UpdateAll();
                }
            }
        }

        #region Event Handlers

        /// <summary>
        /// Any property change on any action rebuilds the whole actions panel, not just that
        /// action's button.
        /// </summary>
        private void ActionsOnItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            PopulateActions();
        }

        private void ActionsOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            PopulateActions();
        }


        #endregion

        private void PopulateActions()
        {
            // Each click on a 24x24 action button is raised again through ActionClicked, with this
            // control as the sender.
            PopulationUtils.PopulateVPanelWithCrmActions(actionsFlowLayoutPanel, ViewModel?.Actions,
                new Size(24, 24),
                args => ActionClicked.Raise(this, args), hoverImageComponent1, toolTip1);
        }

        public void AdjustHeight()
        {
            // The height follows the bottom of the icon, title and description grid only.
            this.Height = tableLayoutPanel2.Bottom;
        }

        private void UpdateAll()
        {
            // Data
            lblName.Text = ViewModel?.Description;
            lblTitle.Text = ViewModel?.Title;
            lblTime.Text = ViewModel?.TimeFormatted;
            pictureBox1.Image = ViewModel?.Icon?.ToImage();

            // With no view model, the null-conditional chain gives null, !null stays null, and
            // null == true is false, so the time is hidden.
            var showTime = ShowDateTime && !ViewModel?.TimeFormatted.IsNullOrEmpty() == true;
            lblTime.Visible = showTime;
            // The description spans two columns while the time is shown and one otherwise.
            tableLayoutPanel2.SetColumnSpan(lblName, showTime ? 2 : 1);

            // UI Behavior
            var txt = ViewModel?.Description ?? string.Empty;
            // Splitting on both '\r' and '\n' and dropping blank pieces turns "a\r\n\r\nb" into
            // "a\nb" for the tooltip.
            txt = string.Join("\n", txt.Split('\n', '\r').Where(w => !w.Trim().IsNullOrEmpty()));
            toolTip1.SetToolTip(lblName, txt.Ellipsis(TooltipLength, "..."));
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks the view model, which would otherwise keep this control alive.
            if (disposing)
                ViewModel = null;

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The actions grid starts hidden and becomes the RollOverPanel, and lblTime starts empty
        /// at zero width.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblName = new Label();
            this.pictureBox1 = new PictureBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.actionsFlowLayoutPanel = new VirtualFlowLayoutPanel();
            this.toolTip1 = new ToolTip(this.components);
            this.hoverImageComponent1 = new HoverImageExtenderProvider();
            this.borderComponent1 = new BorderComponent(this.components);
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.lblTitle = new Label();
            this.lblTime = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            //
            // lblName
            //
            this.lblName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblName.AutoEllipsis = true;
            this.lblName.BackColor = Color.Transparent;
            this.borderComponent1.SetBorderWidths(this.lblName, new Padding(0));
            this.lblName.Font = new Font("Segoe UI", 10F);
            this.lblName.ForeColor = Color.Gray;
            this.lblName.Location = new Point(26, 26);
            this.lblName.Margin = new Padding(0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new Size(350, 20);
            this.lblName.TabIndex = 24;
            this.lblName.TabStop = true;
            this.lblName.Text = "Descr";
            this.lblName.TextAlign = ContentAlignment.MiddleLeft;
            //
            // pictureBox1
            //
            this.pictureBox1.Anchor = AnchorStyles.Left;
            this.borderComponent1.SetBorderWidths(this.pictureBox1, new Padding(0));
            this.pictureBox1.Location = new Point(5, 5);
            this.pictureBox1.Margin = new Padding(5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(16, 16);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 27;
            this.pictureBox1.TabStop = false;
            //
            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = Color.White;
            this.borderComponent1.SetBorderWidths(this.tableLayoutPanel1, new Padding(1, 1, 0, 1));
            this.borderComponent1.SetBottomBorderColor(this.tableLayoutPanel1, Color.Gray);
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 4F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.actionsFlowLayoutPanel, 1, 0);
            this.borderComponent1.SetLeftBorderColor(this.tableLayoutPanel1, Color.Gray);
            this.tableLayoutPanel1.Location = new Point(154, 1);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.MinimumSize = new Size(0, 40);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(4, 88);
            this.tableLayoutPanel1.TabIndex = 30;
            this.borderComponent1.SetTopBorderColor(this.tableLayoutPanel1, Color.Gray);
            this.tableLayoutPanel1.Visible = false;
            //
            // actionsFlowLayoutPanel
            //
            this.actionsFlowLayoutPanel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.actionsFlowLayoutPanel.AutoSize = true;
            this.actionsFlowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.borderComponent1.SetBorderWidths(this.actionsFlowLayoutPanel, new Padding(0));
            this.actionsFlowLayoutPanel.ChildrenMargin = new Padding(0, 0, 4, 0);
            this.actionsFlowLayoutPanel.Location = new Point(4, 44);
            this.actionsFlowLayoutPanel.Margin = new Padding(0);
            this.actionsFlowLayoutPanel.Name = "actionsFlowLayoutPanel";
            this.actionsFlowLayoutPanel.Size = new Size(1, 0);
            this.actionsFlowLayoutPanel.TabIndex = 2;
            this.actionsFlowLayoutPanel.WrapContents = false;
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel2.AutoSize = true;
            this.borderComponent1.SetBorderWidths(this.tableLayoutPanel2, new Padding(0));
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblName, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblTitle, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblTime, 2, 0);
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.Size = new Size(376, 46);
            this.tableLayoutPanel2.TabIndex = 31;
            //
            // lblTitle
            //
            this.lblTitle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblTitle.AutoEllipsis = true;
            this.lblTitle.BackColor = Color.Transparent;
            this.borderComponent1.SetBorderWidths(this.lblTitle, new Padding(0));
            this.lblTitle.Font = new Font("Segoe UI", 10F);
            this.lblTitle.Location = new Point(26, 4);
            this.lblTitle.Margin = new Padding(0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(350, 17);
            this.lblTitle.TabIndex = 25;
            this.lblTitle.Text = "Title";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblTime
            //
            this.lblTime.Anchor = AnchorStyles.Right;
            this.lblTime.AutoSize = true;
            this.borderComponent1.SetBorderWidths(this.lblTime, new Padding(0));
            this.lblTime.Font = new Font("Segoe UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblTime.Location = new Point(377, 3);
            this.lblTime.Margin = new Padding(0);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new Size(0, 20);
            this.lblTime.TabIndex = 28;
            //
            // TimelineItemControl
            //
            this.AutoScaleMode = AutoScaleMode.None;
            this.borderComponent1.SetBorderWidths(this, new Padding(0));
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "TimelineItemControl";
            this.RollOverPanel = this.tableLayoutPanel1;
            this.Size = new Size(376, 89);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
