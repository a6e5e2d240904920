/*
 * A Windows Forms control that stacks a warning banner, a session status fragment, a search bar
 * and a presence list, and wires the search bar and a context menu into that list. Typed text
 * reaches the list only through the search control's delayed change event, while the immediate
 * change event just shows or hides the clear button. The group-by and sort-by menus are rebuilt
 * from the list's available options whenever it reports a change, and their check marks are synced
 * each time the menu opens. A capability set, then readiness reports for one capability, decide
 * whether the red banner shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using System.Windows.Forms;
using IXRIRIX.Common;
using IXRIRIX.Common.Branding;
using IXRIRIX.Common.Extensions;
using IXRIRIX.Common.Presentation;
using IXRIRIX.Common.Windows.Extensions;
using IXRIRIX.Presentation.Fragments;
using IXRIRIX.Presentation.Windows.Controls;

namespace IXRIRIX.Presentation.Windows.Fragments
{
	using EventArgs = System.EventArgs;

	/// <summary>
	/// The string arrays name fields declared below, such as searchControl1 and pictureBox1, so
	/// renaming one of those fields leaves these strings out of step.
	/// </summary>
	[BrandableField("SearchBackColor", "PresenceSearchBackColor", new[] { "searchControl1" })]
	[BrandableField("SearchFont", "PresenceSearchFont", new[] { "searchControl1" })]
	[BrandableField("SearchForeColor", "PresenceSearchForeColor", new[] { "searchControl1" })]
	[BrandableField("WatermarkFont", "PresenceSearchWatermarkFont", new[] { "searchControl1" })]
	[BrandableField("WatermarkForeColor", "PresenceSearchWatermarkForeColor", new[] { "searchControl1" })]
	[BrandableField("Image", "PresenceWindowMenuImage", new[] { "menuPictureOnlyControlEx" })]
	[BrandableField("Image", "PresenceWindowClearSearchImage", new[] { "clearPictureOnlyControlEx" })]
	[BrandableProperty("BackColor", "GeneralDarkHeaderBackColor")]
	[BrandableField("BackColor", "PresenceSearchBackColor", new[] { "tableLayoutPanel2", "pictureBox1" })]
	[BrandableField("UnselectedColor", "PresenceSearchBackColor", new[] { "menuPictureOnlyControlEx", "clearPictureOnlyControlEx" })]
	[BrandableField("Image", "PresenceWindowMagnifierImage", new[] { "pictureBox1" })]
	[BrandableProperty("Font", "GeneralFont")]


	public class PresenceCompoundControlFragment : Controls.BaseControl, ICompoundFragment, IAppCapsFragment
	{

		// Stays null until ApplyCaps runs; HandleCapReady reads it, so ApplyCaps must be called
		// first.
		private ISet < AppCap > _caps;

		private System.ComponentModel.IContainer components;
		private SessionStatusControlFragment2 sessionStatusControl1;
		private PresenceControlFragment presenceControl1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private IXRIRIX.Presentation.Windows.Controls.SearchControl searchControl1;
		private IXRIRIX.Common.Windows.Components.ResizableFormComponent resizableFormComponent1;
		private System.Windows.Forms.Label infoLabel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private IXRIRIX.Presentation.Windows.Controls.PictureOnlyControlEx menuPictureOnlyControlEx;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem groupByToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sortByToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem telephoneToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem nameToolStripMenuItem;
		private IXRIRIX.Presentation.Windows.Controls.PictureOnlyControlEx clearPictureOnlyControlEx;

		public PresenceCompoundControlFragment()
		{
			this.InitializeComponent();
			// Branding runs after InitializeComponent so the fields named in the attributes
			// already hold their controls.
			this.ApplyBranding();

			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

			this.menuPictureOnlyControlEx.Forward = BaseControlEx.ForwardEvents.All;
			this.clearPictureOnlyControlEx.Forward = BaseControlEx.ForwardEvents.All;
		}

		// Paints only the search control's cell with its search back color, so the 5 and 7 pixel
		// margins around the box match the box instead of showing the panel color.
		private void tableLayoutPanel2_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
		{

			var searchCellPosition = this.tableLayoutPanel2.GetCellPosition(this.searchControl1);
			if(searchCellPosition.Column == e.Column && searchCellPosition.Row == e.Row)
				e.Graphics.FillRectangle(this.searchControl1.SearchBackColor, e.CellBounds);
		}

		private void searchControl1_DelayedSearchQueryChanged(object sender, EventArgs e)
		{
			// Only this delayed event filters the list; the immediate SearchQueryChanged handler
			// below changes nothing but the clear button.
			this.presenceControl1.SearchText = this.searchControl1.SearchQuery;
		}

		private void PresenceHeaderControl1_Close(object sender, EventArgs e)
		{

		}

		public void ApplyCaps(ISet<AppCap> cap)
		{
			this._caps = cap;
			// The banner shows as soon as the capability is in the set, before any readiness is
			// reported; HandleCapReady hides it once ready.
			this.infoLabel.Visible = cap.Contains(AppCap.UC_AppCap_DataFabric_FabricChannelWriteReady);
		}

		public void HandleCapReady(AppCap cap, bool isReady)
		{
			// Readiness reports are ignored when the last applied set lacked the capability, so
			// the banner then stays hidden.
			if (cap == AppCap.UC_AppCap_DataFabric_FabricChannelWriteReady && this._caps.Contains(AppCap.UC_AppCap_DataFabric_FabricChannelWriteReady))
			{
				this.infoLabel.Visible = !isReady;
			}
		}

		private void GroupByToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

		private void SortByToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Serves the designer items, whose Tag is a string: Tag "Name" parses to
			// PresenceSortBy.Name. After AvailableSortByChanged rebuilds the menu, those items are
			// gone and this handler no longer runs.
			var sortBy = (PresenceSortBy)Enum.Parse(typeof(PresenceSortBy), ((ToolStripMenuItem)sender).Tag.ToString());

			this.presenceControl1.SortBy = sortBy;
		}

		private void SearchControl1_BackColorChanged(object sender, EventArgs e)
		{

		}

		private void MenuPictureOnlyControlEx_LeftMouseButtonClick(object sender, MouseEventArgs e)
		{
			var control = (Control)sender;
			// Point (0, Height) is the button's bottom-left corner, so a 24 pixel button opens the
			// menu at (0, 24), just beneath it.
			this.contextMenuStrip1.Show(control, new System.Drawing.Point(0, control.Height), ToolStripDropDownDirection.BelowRight);
		}

		private void PresenceFormView_Resize(object sender, EventArgs e)
		{
		}

		// Builds a new array on each call, holding the session status and presence fragments in
		// that order.
		public IEnumerable<IXRIRIX.Common.Presentation.IFragment> Fragments { get	{ return new IXRIRIX.Common.Presentation.IFragment[] { this.sessionStatusControl1, this.presenceControl1 }; } }

		private void PresenceCompoundControlFragment_Enter(object sender, EventArgs e)
		{

		}

		public void ActivateSearch()
		{
			this.searchControl1.ActivateEmptySearch(false);
		}

		private void clearPictureOnlyControlEx_LeftMouseButtonClick(object sender, MouseEventArgs e)
		{
			this.searchControl1.ResetSearchQuery();
		}

		private void clearPictureOnlyControlEx_Load(object sender, EventArgs e)
		{

		}

		private void searchControl1_SearchQueryChanged_1(object sender, EventArgs e)
		{
			// A null or empty query hides the clear button; any text shows it.
			this.clearPictureOnlyControlEx.Visible = !this.searchControl1.SearchQuery.IsNullOrEmpty();
		}

		private void searchControl1_SizeChanged(object sender, EventArgs e)
		{

		}

		private void searchControl1_Load(object sender, EventArgs e)
		{

		}

		private void presenceControl1_AvailableSortByChanged(object sender, EventArgs e)
		{
			// Clearing first makes a repeated event replace the items rather than append to them,
			// and also drops the designer's Telephone and Name items.
			this.sortByToolStripMenuItem.DropDownItems.Clear();
			this.sortByToolStripMenuItem.DropDownItems.AddRange(this.presenceControl1.AvailableSortBy.Select(	s =>
					{
						var menuItem = new ToolStripMenuItem(s.TranslatedDescription);
						// The view model is kept in Tag so the click handler and
						// contextMenuStrip1_Opening can read its Value.
						menuItem.Tag = s;
						// Keeps the item's text in step when the option's translated description
						// changes after the menu was built.
						s.PropertyChanged += (o, args) => { if(args.PropertyName == "TranslatedDescription") menuItem.Text = s.TranslatedDescription; };
						menuItem.Click += (o, args) => { var item = o as ToolStripMenuItem; if(item == null) return; this.presenceControl1.SortBy = (PresenceSortBy)item.Tag.Cast < EnumViewModel >().Value; };
						return menuItem;
					}).Cast < ToolStripItem >().ToArray());
			

			// An empty option list hides the whole "Sort by" entry.
			this.sortByToolStripMenuItem.Visible = this.sortByToolStripMenuItem.DropDownItems.Count > 0;

		}

		private void presenceControl1_AvailableGroupByChanged(object sender, EventArgs e)
		{
			// Same rebuild as the sort menu, but the chosen Value is cast to PresenceGroupBy.
			this.groupByToolStripMenuItem.DropDownItems.Clear();
			this.groupByToolStripMenuItem.DropDownItems.AddRange(this.presenceControl1.AvailableGroupBy.Select(	s =>
					   {
						   var menuItem = new ToolStripMenuItem(s.TranslatedDescription);
						   menuItem.Tag = s;
						   s.PropertyChanged += (o, args) => { if(args.PropertyName == "TranslatedDescription") menuItem.Text = s.TranslatedDescription; };
						   menuItem.Click += (o, args) => { var item = o as ToolStripMenuItem; if(item == null) return; this.presenceControl1.GroupBy = (PresenceGroupBy)item.Tag.Cast < EnumViewModel >().Value; };
						   return menuItem;
					   }).Cast < ToolStripItem >().ToArray());
			

			this.groupByToolStripMenuItem.Visible = this.groupByToolStripMenuItem.DropDownItems.Count > 0;

		}

		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			// Check marks are refreshed each time the menu opens, so they match the current
			// setting even if it changed elsewhere. Both sides are compared as strings, so the
			// enum and the view model's Value, or a designer item's string Tag, only need the same
			// name.
			foreach(var item in this.groupByToolStripMenuItem.DropDownItems.OfType < ToolStripMenuItem >())
				item.Checked = this.presenceControl1.GroupBy.ToString() == item.Tag.Cast < EnumViewModel >().Value.ToString();
				
			
			// A string Tag, such as "Telephone" on a designer item, makes the as-cast yield null,
			// so the Tag itself is compared.
			foreach(var item in this.sortByToolStripMenuItem.DropDownItems.OfType < ToolStripMenuItem >())
				item.Checked = this.presenceControl1.SortBy.ToString() == ((item.Tag as EnumViewModel)?.Value ?? item.Tag).ToString();

		}

		private void searchControl1_SearchAction(object sender, IXRIRIX.Common.Windows.Controls.WatermarkTextBox.EnterPressedEventArgs e)
		{
			// Pressing Enter clears the typed text only when the list is not in large mode.
			e.ClearInputText = !this.presenceControl1.IsLargeMode;
		}

		protected override void Dispose(bool disposing)
		{
			// components owns resizableFormComponent1 and contextMenuStrip1, since both were
			// created with it, so they are disposed here.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		// Row 0 of the outer panel is left empty; rows 1 to 4 hold the banner, the session status,
		// the search bar and the list, and only the list's row stretches. The search bar's columns
		// are the magnifier, the stretching search box, the clear button and the menu button, in
		// that order.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PresenceCompoundControlFragment));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.sessionStatusControl1 = new SessionStatusControlFragment2();
			this.presenceControl1 = new PresenceControlFragment();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.searchControl1 = new IXRIRIX.Presentation.Windows.Controls.SearchControl();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.menuPictureOnlyControlEx = new IXRIRIX.Presentation.Windows.Controls.PictureOnlyControlEx();
			this.clearPictureOnlyControlEx = new IXRIRIX.Presentation.Windows.Controls.PictureOnlyControlEx();
			this.infoLabel = new System.Windows.Forms.Label();
			this.resizableFormComponent1 = new IXRIRIX.Common.Windows.Components.ResizableFormComponent(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.groupByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.telephoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.nameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.sessionStatusControl1, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.presenceControl1, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.infoLabel, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 5;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(508, 448);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// sessionStatusControl1
			// 
			this.sessionStatusControl1.Availabilities = null;
			this.sessionStatusControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sessionStatusControl1.FastLoginQrCode = null;
			this.sessionStatusControl1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.sessionStatusControl1.Location = new System.Drawing.Point(0, 20);
			this.sessionStatusControl1.Margin = new System.Windows.Forms.Padding(0);
			this.sessionStatusControl1.Name = "sessionStatusControl1";
			this.sessionStatusControl1.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.sessionStatusControl1.Size = new System.Drawing.Size(508, 80);
			this.sessionStatusControl1.TabIndex = 0;
			// 
			// presenceControl1
			// 
			this.presenceControl1.BackColor = System.Drawing.Color.White;
			this.presenceControl1.Calls = null;
			this.presenceControl1.CollapsedGroups = null;
			this.presenceControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.presenceControl1.IsLargeMode = false;
			this.presenceControl1.Location = new System.Drawing.Point(0, 138);
			this.presenceControl1.Margin = new System.Windows.Forms.Padding(0);
			this.presenceControl1.Name = "presenceControl1";
			this.presenceControl1.SearchText = null;
			this.presenceControl1.Size = new System.Drawing.Size(508, 310);
			this.presenceControl1.SortBy = IXRIRIX.Common.PresenceSortBy.Name;
			this.presenceControl1.TabIndex = 1;
			this.presenceControl1.ToolTip = null;
			this.presenceControl1.UnselectedColor = System.Drawing.Color.White;
			this.presenceControl1.AvailableGroupByChanged += new System.EventHandler(this.presenceControl1_AvailableGroupByChanged);
			this.presenceControl1.AvailableSortByChanged += new System.EventHandler(this.presenceControl1_AvailableSortByChanged);
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel2.ColumnCount = 4;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.searchControl1, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.pictureBox1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.menuPictureOnlyControlEx, 3, 0);
			this.tableLayoutPanel2.Controls.Add(this.clearPictureOnlyControlEx, 2, 0);
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 100);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(508, 38);
			this.tableLayoutPanel2.TabIndex = 2;
			this.tableLayoutPanel2.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanel2_CellPaint);
			// 
			// searchControl1
			// 
			this.searchControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.searchControl1.BackColor = System.Drawing.Color.White;
			this.searchControl1.Location = new System.Drawing.Point(35, 7);
			this.searchControl1.Margin = new System.Windows.Forms.Padding(5, 7, 5, 7);
			this.searchControl1.Name = "searchControl1";
			this.searchControl1.SearchQuery = "";
			this.searchControl1.Size = new System.Drawing.Size(420, 24);
			this.searchControl1.TabIndex = 1;
			this.searchControl1.DelayedSearchQueryChanged += new System.EventHandler(this.searchControl1_DelayedSearchQueryChanged);
			this.searchControl1.SearchQueryChanged += new System.EventHandler(this.searchControl1_SearchQueryChanged_1);
			this.searchControl1.SearchAction += new System.EventHandler<IXRIRIX.Common.Windows.Controls.WatermarkTextBox.EnterPressedEventArgs>(this.searchControl1_SearchAction);
			this.searchControl1.Load += new System.EventHandler(this.searchControl1_Load);
			this.searchControl1.BackColorChanged += new System.EventHandler(this.SearchControl1_BackColorChanged);
			this.searchControl1.SizeChanged += new System.EventHandler(this.searchControl1_SizeChanged);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.pictureBox1.Image = IXRIRIX.Presentation.Windows.Properties.Resources.placeholder24;
			this.pictureBox1.Location = new System.Drawing.Point(6, 7);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(24, 24);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// menuPictureOnlyControlEx
			// 
			this.menuPictureOnlyControlEx.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.menuPictureOnlyControlEx.BackColor = System.Drawing.Color.White;
			this.menuPictureOnlyControlEx.HoverColor = System.Drawing.SystemColors.Highlight;
			this.menuPictureOnlyControlEx.Image = ((System.Drawing.Image)(resources.GetObject("menuPictureOnlyControlEx.Image")));
			this.menuPictureOnlyControlEx.Location = new System.Drawing.Point(484, 7);
			this.menuPictureOnlyControlEx.Margin = new System.Windows.Forms.Padding(0);
			this.menuPictureOnlyControlEx.Name = "menuPictureOnlyControlEx";
			this.menuPictureOnlyControlEx.Size = new System.Drawing.Size(24, 24);
			this.menuPictureOnlyControlEx.TabIndex = 3;
			this.menuPictureOnlyControlEx.ToolTip = null;
			this.menuPictureOnlyControlEx.UnselectedColor = System.Drawing.Color.White;
			this.menuPictureOnlyControlEx.LeftMouseButtonClick += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.MenuPictureOnlyControlEx_LeftMouseButtonClick);
			// 
			// clearPictureOnlyControlEx
			// 
			this.clearPictureOnlyControlEx.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.clearPictureOnlyControlEx.BackColor = System.Drawing.Color.White;
			this.clearPictureOnlyControlEx.HoverColor = System.Drawing.SystemColors.Highlight;
			this.clearPictureOnlyControlEx.Image = ((System.Drawing.Image)(resources.GetObject("clearPictureOnlyControlEx.Image")));
			this.clearPictureOnlyControlEx.Location = new System.Drawing.Point(460, 7);
			this.clearPictureOnlyControlEx.Margin = new System.Windows.Forms.Padding(0);
			this.clearPictureOnlyControlEx.Name = "clearPictureOnlyControlEx";
			this.clearPictureOnlyControlEx.Size = new System.Drawing.Size(24, 24);
			this.clearPictureOnlyControlEx.TabIndex = 3;
			this.clearPictureOnlyControlEx.ToolTip = null;
			this.clearPictureOnlyControlEx.UnselectedColor = System.Drawing.Color.White;
			this.clearPictureOnlyControlEx.Visible = false;
			this.clearPictureOnlyControlEx.LeftMouseButtonClick += new System.EventHandler<System.Windows.Forms.MouseEventArgs>(this.clearPictureOnlyControlEx_LeftMouseButtonClick);
			this.clearPictureOnlyControlEx.Load += new System.EventHandler(this.clearPictureOnlyControlEx_Load);
			// 
			// infoLabel
			// 
			this.infoLabel.BackColor = System.Drawing.Color.Red;
			this.infoLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infoLabel.ForeColor = System.Drawing.Color.White;
			this.infoLabel.Location = new System.Drawing.Point(0, 0);
			this.infoLabel.Margin = new System.Windows.Forms.Padding(0);
			this.infoLabel.Name = "infoLabel";
			this.infoLabel.Size = new System.Drawing.Size(508, 20);
			this.infoLabel.TabIndex = 4;
			this.infoLabel.Text = "Status cannot be changed at this time";
			this.infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.infoLabel.Visible = false;
			// 
			// resizableFormComponent1
			// 
			this.resizableFormComponent1.GripSize = 5;
			this.resizableFormComponent1.Owner = null;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.groupByToolStripMenuItem,
			this.sortByToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(124, 48);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// groupByToolStripMenuItem
			// 
			this.groupByToolStripMenuItem.Name = "groupByToolStripMenuItem";
			this.groupByToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.groupByToolStripMenuItem.Text = "Group by";
			this.groupByToolStripMenuItem.Visible = false;
			// 
			// sortByToolStripMenuItem
			// 
			this.sortByToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.telephoneToolStripMenuItem,
			this.nameToolStripMenuItem});
			this.sortByToolStripMenuItem.Name = "sortByToolStripMenuItem";
			this.sortByToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
			this.sortByToolStripMenuItem.Text = "Sort by";
			// 
			// telephoneToolStripMenuItem
			// 
			this.telephoneToolStripMenuItem.Name = "telephoneToolStripMenuItem";
			this.telephoneToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
			this.telephoneToolStripMenuItem.Tag = "Telephone";
			this.telephoneToolStripMenuItem.Text = "Telephone";
			this.telephoneToolStripMenuItem.Click += new System.EventHandler(this.SortByToolStripMenuItem_Click);
			// 
			// nameToolStripMenuItem
			// 
			this.nameToolStripMenuItem.Name = "nameToolStripMenuItem";
			this.nameToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
			this.nameToolStripMenuItem.Tag = "Name";
			this.nameToolStripMenuItem.Text = "Name";
			this.nameToolStripMenuItem.Click += new System.EventHandler(this.SortByToolStripMenuItem_Click);
			// 
			// PresenceCompoundControlFragment
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Name = "PresenceCompoundControlFragment";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.Size = new System.Drawing.Size(510, 450);
			this.Enter += new System.EventHandler(this.PresenceCompoundControlFragment_Enter);
			this.Resize += new System.EventHandler(this.PresenceFormView_Resize);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
