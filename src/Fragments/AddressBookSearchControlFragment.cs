/*
 * Shows a query box and a source choice in a header row above a single scrolling column of result
 * rows, and reports the user's intent to a presenter. A pause in typing, or the user picking
 * another source, raises SearchParametersChanged; the presenter then reads SearchQuery and
 * SelectedSourceIndex and sets SearchResults. Any change to that collection rebuilds the rows
 * through UpdateResults. Each row's call request is passed on as a MakeCall Action and its add-in
 * action as PerformCrmAction, and row widths follow the list's width.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using IXRIRIX.Common.Branding;
using IXRIRIX.Common.Extensions;
using IXRIRIX.Common.Misc;
using IXRIRIX.Common.Presentation;
using IXRIRIX.Common.Windows.Extensions;
using IXRIRIX.Common.Windows.Utils;
using IXRIRIX.Presentation.EventArgs;
using IXRIRIX.Presentation.Fragments;
using IXRIRIX.Presentation.ViewModels;
using IXRIRIX.Presentation.Windows.Controls;
using IXRIRIX.Presentation.Windows.EventArgs;

namespace IXRIRIX.Presentation.Windows.Fragments
{
    [BrandableProperty("Font", "GeneralFont")]
    [BrandableField("BackColor", "GeneralDarkHeaderBackColor", "headerTableLayoutPanel")]
    public class AddressBookSearchControlFragment : Controls.BaseControl, IFragment, IAddressBookSearchFragment, ICommonActionsFragment, ICrmAddinActionFragment
    {
        public enum AddressBookSearchControlKind
        {
            Default
        }

        private ObservableCollectionEx<SearchAddressBookRecordViewModel> _searchResults;
        private string[] _sources;
        private bool _showTags;
        // Set while the code itself changes the combo, so only the user's choice is reported.
        private bool _updatingSources;

        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel headerTableLayoutPanel;
        private SearchControl searchControl;
        private ComboBox sourceComboBox;
        private FlowLayoutPanel resultsFlowLayoutPanel;

        public AddressBookSearchControlFragment()
        {
            this.InitializeComponent();
            this.ApplyBranding();
        }

        public event EventHandler<FragmentActionEventArgs> Action;

        public event EventHandler<CrmAddinActionViewModelEventArgs> PerformCrmAction;

        /// <summary>
        /// Raised when the query changes once typing pauses, or when the user picks another source.
        /// </summary>
        public event EventHandler SearchParametersChanged;

        #region Properties

        public AddressBookSearchControlKind Kind { get; set; }

        /// <summary>
        /// Passed to every result row, which shows the record and contact type tags when true.
        /// </summary>
        public bool ShowTags
        {
            get { return this._showTags; }
            set
            {
                this._showTags = value;
                this.UpdateResults();
            }
        }

        /// <summary>
        /// The names the source choice offers. The selected index is kept when it is still in
        /// range, otherwise nothing is selected; null offers none.
        /// </summary>
        public string[] Sources
        {
            get { return this._sources; }
            set
            {
                this._sources = value;

                // Read before Clear, which drops the selection. E.g. with index 2, three new names
                // keep 2, while two new names give 2 < 2 false and so -1; an index of -1 stays -1.
                var index = this.sourceComboBox.SelectedIndex;
                // Clear and the re-selection both raise SelectedIndexChanged; without the flag,
                // each refresh of Sources by the presenter would ask for a new search.
                this._updatingSources = true;
                this.sourceComboBox.BeginUpdate();
                this.sourceComboBox.Items.Clear();
                if (value != null)
                {
                    this.sourceComboBox.Items.AddRange(value);
                }
                this.sourceComboBox.SelectedIndex = index < this.sourceComboBox.Items.Count ? index : -1;
                this.sourceComboBox.EndUpdate();
                this._updatingSources = false;
            }
        }

        /// <summary>
        /// The index of the chosen source in Sources; -1 when none is chosen.
        /// </summary>
        public int SelectedSourceIndex
        {
            get { return this.sourceComboBox.SelectedIndex; }
            set
            {
                // The value must be -1 or an index into the current items, as
                // ComboBox.SelectedIndex requires. A presenter restoring a choice this way does
                // not set off a search.
                this._updatingSources = true;
                this.sourceComboBox.SelectedIndex = value;
                this._updatingSources = false;
            }
        }

        /// <summary>
        /// The box's text as it stands, which may run ahead of the last SearchParametersChanged
        /// while typing has not yet paused.
        /// </summary>
        public string SearchQuery => this.searchControl.SearchQuery;

        /// <summary>
        /// One row is shown per record, in order, and the rows follow the collection's changes;
        /// null shows none.
        /// </summary>
        public ObservableCollectionEx<SearchAddressBookRecordViewModel> SearchResults
        {
            get { return this._searchResults; }
            set
            {
                // The old collection is unhooked first, so it no longer drives the rows.
                if (this._searchResults != null)
                {
                    this._searchResults.CollectionChanged -= this.SearchResultsOnCollectionChanged;
                }

                this._searchResults = value;

                if (this._searchResults != null)
                {
                    this._searchResults.CollectionChanged += this.SearchResultsOnCollectionChanged;
                }

                // Rebuilds the rows even when the same collection is set again.
                this.UpdateResults();
            }
        }

        #endregion

        /// <summary>
        /// Puts the focus in the query box, keeping the query typed so far.
        /// </summary>
        public void ActivateQueryText()
        {
            this.searchControl.ActivateEmptySearch(true);
        }

        private void SearchResultsOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Any change, whether an add, a remove or a reset, repopulates every row rather than
            // only the items that changed.
            this.UpdateResults();
        }

        private void UpdateResults()
        {
            // Rows are reused in order; each is as wide as the list and only as tall as its
            // content.
            this.resultsFlowLayoutPanel.Populate<SearchAddressBookRecordViewModel, AddressBookRecordItemControl2>(this._searchResults.ToEnumerableWithNullCheck(), (viewModel, row) =>
            {
                // Detach before attaching, so a reused row keeps exactly one handler of each.
                row.MakeCall -= this.Row_MakeCall;
                row.MakeCall += this.Row_MakeCall;
                row.ActionClicked -= this.Row_ActionClicked;
                row.ActionClicked += this.Row_ActionClicked;

                row.Margin = new Padding(0);
                // ShowTags and the view model go in before the width, and the height is adjusted
                // last, so it fits the row's final content and width.
                row.ShowTags = this._showTags;
                row.ViewModel = viewModel;
                row.Width = this.RowWidth;
                row.AdjustHeight();
            });
        }

        /// <summary>
        /// The list's width less room for its vertical scroll bar, which Mono draws inside the
        /// client area; without it the rows would run under the bar and scroll sideways. Never
        /// negative, e.g. while the window is minimized.
        /// </summary>
        private int RowWidth => Math.Max(0, this.resultsFlowLayoutPanel.ClientSize.Width - SystemInformation.VerticalScrollBarWidth);

        private void Row_MakeCall(object sender, MakeCallEventArgs e)
        {
            // The call source is null here. A failure placing the call goes to
            // MessageBoxUtils.MakeCallExceptionHandler rather than to the presenter's own display.
            this.Action.Raise(this, FragmentActionEventArgs.MakeCall(e.Number, null, MessageBoxUtils.MakeCallExceptionHandler));
        }

        private void Row_ActionClicked(object sender, CrmAddinActionViewModelEventArgs e)
        {
            // Passes the row's arguments on unchanged, so the presenter sees the same action
            // object.
            this.PerformCrmAction.Raise(this, e);
        }

        private void resultsFlowLayoutPanel_ClientSizeChanged(object sender, System.EventArgs e)
        {
            // Rows follow the list's width.
            foreach (var row in this.resultsFlowLayoutPanel.Controls.OfType<AddressBookRecordItemControl2>())
            {
                row.Width = this.RowWidth;
                row.AdjustHeight();
            }
        }

        private void searchControl_DelayedSearchQueryChanged(object sender, System.EventArgs e)
        {
            // Only the search box's delayed event is wired, so neither single keystrokes before
            // the pause nor Enter reach the presenter.
            this.SearchParametersChanged.Raise(this);
        }

        private void sourceComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this._updatingSources)
            {
                this.SearchParametersChanged.Raise(this);
            }
        }

        /// <summary>
        /// Lays out a one-column table with two rows. The first is an auto-sized header: its first
        /// column stretches with the search box and its second fits the source choice. The second
        /// row takes the remaining height for the results. The choice is a drop-down list, so only
        /// listed sources can be picked. The results panel flows top-down without wrapping and
        /// scrolls, giving one column of rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.headerTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.searchControl = new IXRIRIX.Presentation.Windows.Controls.SearchControl();
            this.sourceComboBox = new System.Windows.Forms.ComboBox();
            this.resultsFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.headerTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.headerTableLayoutPanel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.resultsFlowLayoutPanel, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(845, 450);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // headerTableLayoutPanel
            // 
            this.headerTableLayoutPanel.AutoSize = true;
            this.headerTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.headerTableLayoutPanel.BackColor = System.Drawing.Color.FromArgb(52, 48, 115);
            this.headerTableLayoutPanel.ColumnCount = 2;
            this.headerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.headerTableLayoutPanel.Controls.Add(this.searchControl, 0, 0);
            this.headerTableLayoutPanel.Controls.Add(this.sourceComboBox, 1, 0);
            this.headerTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.headerTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.headerTableLayoutPanel.Name = "headerTableLayoutPanel";
            this.headerTableLayoutPanel.RowCount = 1;
            this.headerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerTableLayoutPanel.Size = new System.Drawing.Size(845, 38);
            this.headerTableLayoutPanel.TabIndex = 0;
            // 
            // searchControl
            // 
            this.searchControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.searchControl.BackColor = System.Drawing.Color.White;
            this.searchControl.Location = new System.Drawing.Point(7, 7);
            this.searchControl.Margin = new System.Windows.Forms.Padding(7, 7, 5, 7);
            this.searchControl.Name = "searchControl";
            this.searchControl.SearchQuery = "";
            this.searchControl.Size = new System.Drawing.Size(621, 24);
            this.searchControl.TabIndex = 0;
            this.searchControl.DelayedSearchQueryChanged += new System.EventHandler(this.searchControl_DelayedSearchQueryChanged);
            // 
            // sourceComboBox
            // 
            this.sourceComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.sourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sourceComboBox.FormattingEnabled = true;
            this.sourceComboBox.Location = new System.Drawing.Point(633, 8);
            this.sourceComboBox.Margin = new System.Windows.Forms.Padding(0, 7, 7, 7);
            this.sourceComboBox.Name = "sourceComboBox";
            this.sourceComboBox.Size = new System.Drawing.Size(205, 21);
            this.sourceComboBox.TabIndex = 1;
            this.sourceComboBox.SelectedIndexChanged += new System.EventHandler(this.sourceComboBox_SelectedIndexChanged);
            // 
            // resultsFlowLayoutPanel
            // 
            this.resultsFlowLayoutPanel.AutoScroll = true;
            this.resultsFlowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.resultsFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsFlowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.resultsFlowLayoutPanel.Location = new System.Drawing.Point(0, 38);
            this.resultsFlowLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.resultsFlowLayoutPanel.Name = "resultsFlowLayoutPanel";
            this.resultsFlowLayoutPanel.Size = new System.Drawing.Size(845, 412);
            this.resultsFlowLayoutPanel.TabIndex = 1;
            this.resultsFlowLayoutPanel.WrapContents = false;
            this.resultsFlowLayoutPanel.ClientSizeChanged += new System.EventHandler(this.resultsFlowLayoutPanel_ClientSizeChanged);
            // 
            // AddressBookSearchControlFragment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AddressBookSearchControlFragment";
            this.Size = new System.Drawing.Size(845, 450);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.headerTableLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
