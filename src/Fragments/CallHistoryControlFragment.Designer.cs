namespace IXRIRIX.Presentation.Windows.Fragments
{
    partial class CallHistoryControlFragment
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tileControl1 = new IXRIRIX.Common.Windows.Controls.TileControl();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tileControl1
            // 
            this.tileControl1.BackColor = System.Drawing.SystemColors.Control;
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
            this.tileControl1.VirtualModeInfo += new System.EventHandler<IXRIRIX.Common.Windows.Controls.TileControl.VirtualModeInfoEventArgs>(this.tileControl1_VirtualModeInfo);
            this.tileControl1.VirtualModeCreateControl += new System.EventHandler<IXRIRIX.Common.Windows.Controls.TileControl.VirtualModeControlEventArgs>(this.tileControl1_VirtualModeCreateControl);
            this.tileControl1.VirtualModeUpdateControl += new System.EventHandler<IXRIRIX.Common.Windows.Controls.TileControl.VirtualModeControlEventArgs>(this.tileControl1_VirtualModeUpdateControl);
            this.tileControl1.VirtualModeControlCreated += new System.EventHandler<IXRIRIX.Common.Windows.Controls.TileControl.VirtualModeControlEventArgs>(this.tileControl1_VirtualModeControlCreated);
            this.tileControl1.VisibleItemsChanged += new System.EventHandler(this.tileControl1_VisibleItemsChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 150);
            this.label1.TabIndex = 1;
            this.label1.Text = "No calls to display";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CallHistoryControlFragment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tileControl1);
            this.Controls.Add(this.label1);
            this.Name = "CallHistoryControlFragment";
            this.ResumeLayout(false);

        }

        #endregion

        private Common.Windows.Controls.TileControl tileControl1;
        private System.Windows.Forms.Label label1;

    }
}
