namespace IXRIRIX.Presentation.Windows.Fragments
{
    partial class PresenceControlFragment
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tileControl1 = new IXRIRIX.Common.Windows.Controls.TileControl();
            this.emptyLabel = new System.Windows.Forms.Label();
            this.nonTranslableControlsComponent1 = new IXRIRIX.Common.Windows.Components.NonTranslableControlsComponent(this.components);
            this.SuspendLayout();
            // 
            // tileControl1
            // 
            this.tileControl1.ColumnCount = 1;
            this.tileControl1.ControlPadding = new System.Windows.Forms.Padding(0);
            this.tileControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tileControl1.FullWidth = true;
            this.tileControl1.GroupDistance = 0;
            this.tileControl1.GroupHeaderVisible = true;
            this.tileControl1.Location = new System.Drawing.Point(0, 0);
            this.tileControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tileControl1.Name = "tileControl1";
            this.tileControl1.OverflowControls = false;
            this.tileControl1.Size = new System.Drawing.Size(150, 150);
            this.tileControl1.TabIndex = 0;
            this.tileControl1.VScrollbarMode = IXRIRIX.Common.Windows.ScrollbarMode.Hidden;
            this.tileControl1.VirtualModeInfo += new System.EventHandler<IXRIRIX.Common.Windows.Controls.TileControl.VirtualModeInfoEventArgs>(this.tileControl1_VirtualModeInfo);
            this.tileControl1.VirtualModeCreateControl += new System.EventHandler<IXRIRIX.Common.Windows.Controls.TileControl.VirtualModeControlEventArgs>(this.tileControl1_VirtualModeCreateControl);
            this.tileControl1.VirtualModeUpdateControl += new System.EventHandler<IXRIRIX.Common.Windows.Controls.TileControl.VirtualModeControlEventArgs>(this.tileControl1_VirtualModeUpdateControl);
            this.tileControl1.VirtualModeControlCreated += new System.EventHandler<IXRIRIX.Common.Windows.Controls.TileControl.VirtualModeControlEventArgs>(this.tileControl1_VirtualModeControlCreated);
            this.tileControl1.VisibleItemsChanged += new System.EventHandler(this.tileControl1_VisibleItemsChanged);
            // 
            // emptyLabel
            // 
            this.emptyLabel.BackColor = System.Drawing.Color.White;
            this.emptyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.emptyLabel.Location = new System.Drawing.Point(0, 0);
            this.emptyLabel.Name = "emptyLabel";
            this.emptyLabel.Size = new System.Drawing.Size(150, 150);
            this.emptyLabel.TabIndex = 1;
            this.emptyLabel.Text = "Add favorites to appear here";
            this.emptyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.nonTranslableControlsComponent1.SetTranslatable(this.emptyLabel, IXRIRIX.Common.Windows.TranslatableState.NonTranslatable);
            this.emptyLabel.Visible = false;
            // 
            // PresenceControlFragment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.emptyLabel);
            this.Controls.Add(this.tileControl1);
            this.Name = "PresenceControlFragment";
            this.ResumeLayout(false);
        }

        private IXRIRIX.Common.Windows.Controls.TileControl tileControl1;
        private System.Windows.Forms.Label emptyLabel;
        private IXRIRIX.Common.Windows.Components.NonTranslableControlsComponent nonTranslableControlsComponent1;
    }
}
