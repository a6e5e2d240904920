/*
 * Shows a contact's related CRM records as a single-column, virtual-mode tile list, grouped by
 * translated group name with the most recently active group first. Setting Contact subscribes to
 * the view model's RelatedData collection and item changes. Each relevant change rebuilds the
 * group array and reorganizes the tile control, which then queries group info and creates and
 * fills header and item controls through the four virtual-mode handlers. Group headers toggle
 * expansion on their stored group, and collapsed groups report no item controls. Item action
 * clicks and contact, refresh and save requests are passed on as this control's events.
 */
namespace IXRIRIX.Presentation.Windows.Fragments
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using IXRIRIX.Common;
    using IXRIRIX.Common.CrmAddin;
    using IXRIRIX.Common.Extensions;
    using IXRIRIX.Common.Graphics.Primitives;
    using IXRIRIX.Common.Presentation;
    using IXRIRIX.Common.Text;
    using IXRIRIX.Common.Windows.Attributes;
    using IXRIRIX.Common.Windows.Controls;
    using IXRIRIX.Common.Windows.Controls.Primitives;
    using IXRIRIX.Common.Windows.Extensions;
    using IXRIRIX.Common.Windows.Styles;
    using IXRIRIX.Domain.Models;
    using IXRIRIX.Presentation.EventArgs;
    using IXRIRIX.Presentation.Fragments;
    using IXRIRIX.Presentation.Misc;
    using IXRIRIX.Presentation.ViewModels;
    using IXRIRIX.Presentation.Windows.Controls;

    [NonTranslatableControl]
    public class RelatedTimelineControlFragment : BaseControl, IContactFragment, ICrmAddinActionFragment
    {
        /// <summary>
        /// Static, so every instance shares one provider; it is what
        /// AddinActionImageProfileProvider returns.
        /// </summary>
        static readonly PerAddinActionImageProfileProvider PerAddinActionImageProfileProvider = new PerAddinActionImageProfileProvider(UcSizeF.Size24, UcColor.Transparent, 2);
        ContactViewModel _contactViewModel;

        /// <summary>
        /// Starts empty so VirtualModeInfo has something to enumerate before a contact is set;
        /// UpdateGrouping sets it to null when there is no contact, because the null-conditional
        /// chain then yields null.
        /// </summary>
        GroupState<CrmRelatedDataRecordViewModel>[] _groupedViewModels = new GroupState<CrmRelatedDataRecordViewModel>[0];

        int _relatedDataProgress;

        IContainer components;

        TileControl tileControl1;

        /// <summary>
        /// Only records of this kind are grouped and shown, and Communication also turns on item
        /// date display.
        /// </summary>
        [DefaultValue(RelatedDataKind.Communication)]
        public RelatedDataKind RelatedDataKind { get; set; } = RelatedDataKind.Communication;

        public RelatedTimelineControlFragment()
        {
            this.InitializeComponent();
            this.ApplyBranding();

            // Measured once, on first use: a throwaway item control is parented to this fragment
            // so AdjustHeight runs in its context, then its size is read and the control disposed.
            // Every item slot in the tile list uses this one size.
            this.TimelineControlSize = new Lazy<Size>(() =>
            {
                using (TimelineItemControl control = new TimelineItemControl())
                {
                    control.Parent = this;
                    control.AdjustHeight();
                    return control.Size;
                }
            });
        }

        Lazy<Size> TimelineControlSize { get; }

        [Browsable(false)]
        public bool WithRelatedData => true;

        [Browsable(false)]
        public bool TrackConnectedCall { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContactViewModel Contact
        {
            get
            {
                return this._contactViewModel;
            }

            set
            {
                // Handlers are removed from the old contact first, so a replaced contact no longer
                // triggers regrouping here.
                if (this._contactViewModel != null)
                {
                    this._contactViewModel.RelatedData.CollectionChanged -= this.RelatedDataOnCollectionChanged;
                    this._contactViewModel.RelatedData.ItemPropertyChanged -= this.RelatedDataOnItemPropertyChanged;
                }

                this._contactViewModel = value;
                if (this._contactViewModel != null)
                {
                    this._contactViewModel.RelatedData.CollectionChanged += this.RelatedDataOnCollectionChanged;
                    this._contactViewModel.RelatedData.ItemPropertyChanged += this.RelatedDataOnItemPropertyChanged;
                }

                // Regrouping also runs for a null contact, which clears the list.
                this.UpdateGrouping();
                this.tileControl1.ReorganizeControls();
            }
        }

        public event EventHandler<ChangeContactEventArgs> ChangeContact;
        public event EventHandler RefreshCrmInfo;
        public event EventHandler<CrmAddinActionViewModelEventArgs> PerformCrmAction;
        public event EventHandler SaveRecordTypes;

        public event EventHandler RelatedDataProgressChanged;

        [Browsable(false)]
        public int RelatedDataProgress
        {
            get { return this._relatedDataProgress; }

            set
            {
                // The event fires only on a real change, so setting the same value twice raises it
                // once.
                if (value != this._relatedDataProgress)
                {
                    this._relatedDataProgress = value;
                    this.RelatedDataProgressChanged.Raise(this);
                }
            }
        }

        public override void Detached()
        {
            base.Detached();

            // The contact reference is kept; a later Contact assignment unsubscribes again, which
            // is harmless.
            if (this._contactViewModel != null)
            {
                this._contactViewModel.RelatedData.CollectionChanged -= this.RelatedDataOnCollectionChanged;
                this._contactViewModel.RelatedData.ItemPropertyChanged -= this.RelatedDataOnItemPropertyChanged;
            }
        }

        void RelatedDataOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.UpdateGrouping();
            this.tileControl1.ReorganizeControls();
        }

        void RelatedDataOnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of group name can move a record between groups, so other property
            // changes are ignored.
            if (e.PropertyName == nameof(CrmRelatedDataRecordViewModel.TranslatedGroupName))
            {
                this.UpdateGrouping();
                this.tileControl1.ReorganizeControls();
            }
        }

        void UpdateGrouping()
        {
            // Groups are first sorted by key descending, then by their newest DateTime descending;
            // LINQ ordering is stable, so groups with equal newest times keep key-descending
            // order. Example: group A newest 11:00 and group B newest 10:00 gives A, then B. Items
            // inside a group are newest first, and the first item's GroupName goes along with the
            // translated key. New GroupState objects are built each time, so expansion set on the
            // previous ones is not carried over.
            this._groupedViewModels = this._contactViewModel?
                .RelatedData
                .Where(w => w.RelatedDataKind == this.RelatedDataKind)
                .GroupBy(g => g.TranslatedGroupName)
                .OrderByDescending(o => o.Key)
                .Select(s => new
                {
                    Key = s.Key,
                    Values = s.OrderByDescending(o => o.DateTime),
                    Date = s.Max(m => m.DateTime)
                })
                .OrderByDescending(o => o.Date)
                .Select(s => new GroupState<CrmRelatedDataRecordViewModel>(s.Values.First().GroupName, s.Key, s.Values))
                .ToArray();
        }

        public void TrackRelatedDataProgress(int state)
        {
            this.RelatedDataProgress = state;
        }

        public IAddinActionImageProfileProvider AddinActionImageProfileProvider
        {
            get { return PerAddinActionImageProfileProvider; }
        }

        public IHookStateThumbnailImageProfileProvider HookStateThumbnailImageProfileProvider
        {
            // No thumbnail provider is offered by this fragment.
            get { return null; }
        }

        public CrmRelatedDataRecordTypeViewModel[] RelatedRecordTypes { get; set; }

        void tileControl1_VirtualModeUpdateControl(object sender, TileControl.VirtualModeControlEventArgs e)
        {
            // GroupTag is the GroupState that VirtualModeInfo assigned as the group's Tag.
            var group = (GroupState<CrmRelatedDataRecordViewModel>)e.GroupTag;
            if (e.IsGroupHeader)
            {
                var control = (PresenceGroupHeaderControl)e.Control;
                control.Text = group.Title;
                // The header keeps its group in Tag so IconClicked can find it later.
                control.Tag = group;
                control.IsOpen = group.IsExpanded;
            }
            else
            {
                var control = (TimelineItemControl)e.Control;
                // Index counts within the group, whose items are ordered newest first.
                var item = group[e.Index];
                control.ViewModel = item;
            }
        }

        void tileControl1_VirtualModeInfo(object sender, TileControl.VirtualModeInfoEventArgs e)
        {
            // A collapsed group reports zero controls, so only its 40-pixel header is laid out.
            e.Groups = this._groupedViewModels
                .ToEnumerableWithNullCheck()
                .Select(s => new TileControl.GroupInfo
                {
                    Tag = s,
                    ControlCount = s.IsExpanded ? s.Count : 0,
                    Size = this.TimelineControlSize.Value,
                    GroupHeaderHeight = 40
                })
                .ToArray();
        }

        void tileControl1_VirtualModeCreateControl(object sender, TileControl.VirtualModeControlEventArgs e)
        {
            // Headers and items use different control types, and the tile control creates
            // whichever type is set here.
            e.ControlType = e.IsGroupHeader
                ? typeof(PresenceGroupHeaderControl)
                : typeof(TimelineItemControl);
        }

        void tileControl1_VirtualModeControlCreated(object sender, TileControl.VirtualModeControlEventArgs e)
        {
            // Handlers are attached here, once per created control; refilling a reused control
            // only goes through VirtualModeUpdateControl.
            if (e.Control is TimelineItemControl timelineItemControl)
            {
                timelineItemControl.ShowDateTime = this.RelatedDataKind == RelatedDataKind.Communication;
                timelineItemControl.ActionClicked += (o, args) => this.PerformCrmAction.Raise(this, args);

                return;
            }

            if (e.Control is PresenceGroupHeaderControl presenceGroupHeaderControl)
            {
                presenceGroupHeaderControl.IconClicked += (s, args) =>
                {
                    var control = (PresenceGroupHeaderControl)s;
                    // A header clicked before it has been filled has no group to toggle.
                    if (control.Tag == null)
                    {
                        return;
                    }

                    var group = (GroupState<CrmRelatedDataRecordViewModel>)control.Tag;
                    // The group's flag is flipped and the layout rebuilt, so VirtualModeInfo
                    // reports the new control count.
                    group.IsExpanded = !group.IsExpanded;
                    control.IsOpen = group.IsExpanded;
                    this.tileControl1.ReorganizeControls();
                };
            }
        }

        public void LoadContact(object payload, ICallSourceModel call = null)
        {
            // The contact is not changed here; the request is raised for a listener to handle.
            this.ChangeContact.Raise(this, new ChangeContactEventArgs(payload, call));
        }

        public void RaiseSaveRecordTypes()
        {
            this.SaveRecordTypes.Raise(this);
        }

        public void RaiseRefreshCrmInfo()
        {
            this.RefreshCrmInfo.Raise(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds one docked, full-width, single-column tile control with no padding and wires its
        /// four virtual-mode events to this fragment's handlers.
        /// </summary>
        void InitializeComponent()
        {
            this.tileControl1 = new TileControl();
            this.SuspendLayout();

            this.tileControl1.ColumnCount = 1;
            this.tileControl1.ControlPadding = new Padding(0);
            this.tileControl1.Dock = DockStyle.Fill;
            this.tileControl1.FullWidth = true;
            this.tileControl1.GroupDistance = 1;
            this.tileControl1.GroupHeaderVisible = true;
            this.tileControl1.Location = new Point(0, 0);
            this.tileControl1.Margin = new Padding(0);
            this.tileControl1.Name = "tileControl1";
            this.tileControl1.OverflowControls = false;
            this.tileControl1.Size = new Size(150, 150);
            this.tileControl1.TabIndex = 0;
            this.tileControl1.VirtualModeInfo += this.tileControl1_VirtualModeInfo;
            this.tileControl1.VirtualModeCreateControl += this.tileControl1_VirtualModeCreateControl;
            this.tileControl1.VirtualModeUpdateControl += this.tileControl1_VirtualModeUpdateControl;
            this.tileControl1.VirtualModeControlCreated += this.tileControl1_VirtualModeControlCreated;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tileControl1);
            this.Margin = new Padding(0);
            this.Name = "RelatedTimelineControlFragment";
            this.ResumeLayout(false);
        }
    }
}
