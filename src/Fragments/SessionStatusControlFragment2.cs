/*
 * Shows the signed-in user's name in bold above their number, set through User and restyled
 * whenever the control's font changes.
 */
using System.Drawing;
using System.Windows.Forms;
using IXRIRIX.Common.Branding;
using IXRIRIX.Common.Presentation;
using IXRIRIX.Common.Windows.Extensions;
using IXRIRIX.Domain.Models;
using IXRIRIX.Presentation.Fragments;

namespace IXRIRIX.Presentation.Windows.Fragments
{
    [BrandableProperty("Font", "GeneralFont")]
    public class SessionStatusControlFragment2 : Controls.BaseControl, IFragment, ISessionStatusFragment
    {
        private UserModel _user;

        private Label nameLabel;
        private Label numberLabel;

        public SessionStatusControlFragment2()
        {
            this.InitializeComponent();
            this.ApplyBranding();
        }

        /// <summary>
        /// The signed-in user; null shows no name and no number.
        /// </summary>
        public UserModel User
        {
            get { return this._user; }
            set
            {
                this._user = value;
                // A null Name or Number blanks only its own label.
                this.nameLabel.Text = value?.Name ?? string.Empty;
                this.numberLabel.Text = value?.Number ?? string.Empty;
            }
        }

        public object Availabilities { get; set; }

        public object FastLoginQrCode { get; set; }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            // The name stands out in the bold of whatever font the control is given.
            this.nameLabel.Font = new Font(this.Font, FontStyle.Bold);
        }

        /// <summary>
        /// The name docks to the top 40 pixels and is aligned to its bottom edge, while the number
        /// fills the rest and is aligned to its top, so the two lines meet in the middle. Long text
        /// ends in an ellipsis, and an ampersand shows as typed rather than as a mnemonic.
        /// </summary>
        private void InitializeComponent()
        {
            this.nameLabel = new System.Windows.Forms.Label();
            this.numberLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.AutoEllipsis = true;
            this.nameLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.nameLabel.Location = new System.Drawing.Point(10, 0);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(488, 40);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.nameLabel.UseMnemonic = false;
            // 
            // numberLabel
            // 
            this.numberLabel.AutoEllipsis = true;
            this.numberLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numberLabel.Location = new System.Drawing.Point(10, 40);
            this.numberLabel.Name = "numberLabel";
            this.numberLabel.Size = new System.Drawing.Size(488, 40);
            this.numberLabel.TabIndex = 1;
            this.numberLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.numberLabel.UseMnemonic = false;
            // 
            // SessionStatusControlFragment2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numberLabel);
            this.Controls.Add(this.nameLabel);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "SessionStatusControlFragment2";
            this.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.Size = new System.Drawing.Size(508, 80);
            this.ResumeLayout(false);
        }
    }
}
