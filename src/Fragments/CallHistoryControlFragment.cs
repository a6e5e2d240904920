/*
 * Shows a call history as a virtual-mode tile list split into groups, with a "No calls" label in
 * place of the tiles while the history is empty. Changes to the CallHistory collection, or to an
 * item's translated group name, rebuild _groupedViewModels. The tile control then reads group
 * sizes from that array through VirtualModeInfo and fills each tile through
 * VirtualModeUpdateControl. The Calls collection is watched separately for its first connected
 * call, which decides the call, consult, transfer and conference buttons on each item tile. Clicks
 * on tiles become Action or PerformCrmAction events, and header icon clicks expand or collapse a
 * group.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IXRIRIX.Common;
using IXRIRIX.Common.Branding;
using IXRIRIX.Common.Extensions;
using IXRIRIX.Common.Graphics.Primitives;
using IXRIRIX.Common.Misc;
using IXRIRIX.Common.Presentation;
using IXRIRIX.Common.Windows.Controls;
using IXRIRIX.Common.Windows.Extensions;
using IXRIRIX.Domain.Models;
using IXRIRIX.Presentation.EventArgs;
using IXRIRIX.Presentation.Fragments;
using IXRIRIX.Presentation.Fragments.Configuration;
using IXRIRIX.Presentation.Misc;
using IXRIRIX.Presentation.ViewModels;
using IXRIRIX.Presentation.Windows.Controls;
using IXRIRIX.Presentation.Windows.Views;
using IXRIRIX.Common.Windows.Utils;

namespace IXRIRIX.Presentation.Windows.Fragments
{
    [BrandableProperty("Font", "GeneralFont")]
    public partial class CallHistoryControlFragment : BaseControl, ICallHistoryFragment, IFragment, IThumbnailImageProfileProvider, ICommonActionsFragment, ICrmAddinActionFragment, ICallAwareFragment
    {
        private ThumbnailImageProfile _thumbnailImageProfile;
        private ObservableCollectionEx<CallHistoryViewModel> _callHistory;
        /// <summary>
        /// Starts as an empty array so VisibleItems and VirtualModeInfo work before any grouping;
        /// UpdateGrouping replaces the whole array, and it is indexed by group, then by record
        /// within the group.
        /// </summary>
        private GroupState<CallHistoryViewModel>[] _groupedViewModels = new GroupState<CallHistoryViewModel>[] { };
        /// <summary>
        /// The connected call the tiles were last built for; UpdateConnectedCall compares its Id
        /// with the current one, and UpdateControl reads its Can* flags.
        /// </summary>
        private MergedCallViewModel _connectedCall;
        private ObservableCollectionEx<MergedCallViewModel> _calls;
        private readonly PerAddinActionImageProfileProvider _actionImageProfileProvider = new PerAddinActionImageProfileProvider(UcSizeF.Size24, UcColor.Transparent, 2);
        private readonly string _updateGroupingAction = Guid.NewGuid().ToString();

        public CallHistoryControlFragment()
        {
            // The designer controls must exist before CallHistory is assigned, because its setter
            // toggles tileControl1 and label1 and re-lays out the tiles; with the new empty
            // collection this shows the label and hides the tiles.
            InitializeComponent();
            this.ApplyBranding();
            CallHistory = new ObservableCollectionEx<CallHistoryViewModel>();
        }

        private void tileControl1_VisibleItemsChanged(object sender, System.EventArgs e)
        {
            VisibleItemsChanged?.Invoke(this, e);
        }

        protected override void InnerDispose()
        {
        }

        public override void Pinned()
        {
            // Re-lays out the tiles when the fragment is pinned, passing true where every other
            // call in this class passes false.
            tileControl1.ReorganizeControls(true);
        }

        #region Properties

        public ObservableCollectionEx<MergedCallViewModel> Calls
        {
            get { return _calls; }
            // Handlers move from the old collection to the new one, so only the assigned
            // collection drives updates; assigning null leaves no connected call, which rebuilds
            // the tiles if one was connected before.
            set
            {
                if (_calls != null)
                {
                    _calls.CollectionChanged -= CallsOnCollectionChanged;
                    _calls.ItemPropertyChanged -= CallsOnItemPropertyChanged;
                }

                _calls = value;

                if (_calls != null)
                {
                    _calls.CollectionChanged += CallsOnCollectionChanged;
                    _calls.ItemPropertyChanged += CallsOnItemPropertyChanged;
                }

                UpdateConnectedCall();
            }
        }

        private void UpdateConnectedCall()
        {
            // Only the first connected call counts. The tiles are rebuilt when that call's Id
            // changes; a change in the same call's Can* flags rebuilds them in
            // CallsOnItemPropertyChanged.
            var connectedCall = Calls?.ToEnumerableWithNullCheck().FirstOrDefault(f => f.CallState == CallState.CallConnected);
            var callId = connectedCall?.Id;
            var currentCallId = _connectedCall?.Id;
            if (callId != currentCallId)
            {
                _connectedCall = connectedCall;
                tileControl1.ReorganizeControls(false);
            }
        }

        private void CallsOnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A CallState change can change which call is connected, and ScheduleUpdate catches
            // that by Id. A Can* change on the connected call keeps the same Id, so ScheduleUpdate
            // would not rebuild, and the tiles are rebuilt here to refresh their buttons.
            if (e.PropertyName == "CanTransferBlind" || e.PropertyName == "CanTransferConsult" || e.PropertyName == "CanConferenceStart" || e.PropertyName == "CallState")
            {
                ScheduleUpdate();
                if (sender == _connectedCall && e.PropertyName != "CallState")
                    tileControl1.ReorganizeControls(false);
            }
        }

        private void ScheduleUpdate()
        {
            // The check runs at once on the calling thread; nothing is deferred or batched here.
            UpdateConnectedCall();
        }

        private void CallsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ScheduleUpdate();
        }

        public IThumbnailImageProfileProvider ThumbnailImageProfileProvider { get { return this; } }

        [DefaultValue(false)]
        public bool IsRecent { get; set; }

        public IAddinActionImageProfileProvider AddinActionImageProfileProvider { get { return _actionImageProfileProvider; } }

        public IAddinImageProfileProvider AddinImageProfileProvider { get { return null; } }

        public IHookStateThumbnailImageProfileProvider HookStateThumbnailImageProfileProvider { get { return null; } }

        public IHookStateImageProfileProvider HookStateImageProfileProvider { get { return null; } }

        /// <summary>
        /// Each visible tile reports a (group index, record index) pair, which is looked up in the
        /// current _groupedViewModels, so this relies on that array matching what the tile control
        /// last laid out.
        /// </summary>
        public IEnumerable<CallHistoryViewModel> VisibleItems { get { return tileControl1.VisibleItems.Select(s => _groupedViewModels[s.Item1][s.Item2]); } }

        public event System.EventHandler VisibleItemsChanged;

        public bool DisplayGroups { get { return tileControl1.GroupHeaderVisible; } set { tileControl1.GroupHeaderVisible = value; } }

        public event System.EventHandler<AsyncEventArgs> RefreshCallHistory;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ObservableCollectionEx<CallHistoryViewModel> CallHistory
        {
            get { return _callHistory; }
            set
            {
                if (_callHistory != null)
                {
                    _callHistory.CollectionChanged -= CallHistoryOnCollectionChanged;
                    _callHistory.ItemPropertyChanged -= CallHistoryOnItemPropertyChanged;
                }
                _callHistory = value;
                if (_callHistory != null)
                {
                    _callHistory.CollectionChanged += CallHistoryOnCollectionChanged;
                    _callHistory.ItemPropertyChanged += CallHistoryOnItemPropertyChanged;
                }
                // A new collection is regrouped at once, and an empty one says so.
                CallHistoryOnCollectionChanged(this, null);
            }
        }

        private void CallHistoryOnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Group titles come from TranslatedGroupName, so a change regroups and re-lays out;
            // other item property changes are ignored here.
            if (e.PropertyName == "TranslatedGroupName")
            {
                UpdateGrouping();
                tileControl1.ReorganizeControls(false);
            }
        }

        private void CallHistoryOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The setter calls this with null event args, which is harmless because they are not
            // read; a null or empty collection hides the tiles and shows the label.
            if (CallHistory.ToEnumerableWithNullCheck().Any())
            {
                tileControl1.Visible = true;
                label1.Visible = false;
            }
            else
            {
                tileControl1.Visible = false;
                label1.Visible = true;
            }
            UpdateGrouping();
            tileControl1.ReorganizeControls(false);
        }
        private void UpdateGrouping()
        {
            // Records are grouped by GroupNameForSorting, groups are ordered by that key
            // ascending, and records within a group are ordered newest first by DateTime. For
            // example, records keyed "1" at 10:00 and 12:00 plus one keyed "0" give group "0"
            // first, then group "1" with the 12:00 record at index 0. Each call builds new
            // GroupState objects and copies no IsExpanded value from the earlier array.
            this._groupedViewModels = this._callHistory
                .ToEnumerableWithNullCheck()
                .GroupBy(g => g.GroupNameForSorting)
                .Select(s => new
                {
                    GroupNameSort = s.Key,
                    GroupName = s.First().TranslatedGroupName,
                    Records = s.OrderByDescending(o => o.DateTime),
                    GroupDateTime = s.First().DateTime
                })
                .OrderBy(o => o.GroupNameSort)
                .Select(s => new GroupState<CallHistoryViewModel>(s.Records.First().GroupName, s.GroupName, s.Records))
                .ToArray();
        }



        #endregion


        private void tileControl1_VirtualModeCreateControl(object sender, TileControl.VirtualModeControlEventArgs e)
        {
            // Group headers use PresenceGroupHeaderControl and every other tile uses
            // CallHistoryItemControl; the casts in VirtualModeUpdateControl depend on this choice.
            e.ControlType = e.IsGroupHeader ? typeof(PresenceGroupHeaderControl) : typeof(CallHistoryItemControl);
        }

        private void tileControl1_VirtualModeInfo(object sender, TileControl.VirtualModeInfoEventArgs e)
        {
            // A collapsed group reports zero controls, so only its header is laid out. The
            // GroupState goes in Tag and comes back as e.GroupTag in VirtualModeUpdateControl.
            e.Groups = _groupedViewModels.Select(s => new TileControl.GroupInfo() { Tag = s, ControlCount = s.IsExpanded ? s.Count : 0, Size = new Size(391, 40), GroupHeaderHeight = 40 }).ToArray();
        }

        private void UpdateControl(CallHistoryItemControl c, CallHistoryViewModel vm)
        {
            // Call back is offered only when no call is connected and the contact is known. A null
            // Contact makes the comparison false, so the button is hidden. Consult, transfer and
            // conference are offered only while a connected call allows them and the record has a
            // contact.
            c.ShowMakeCall = _connectedCall == null && vm.Contact?.IsUnknown == false;
            c.ShowConsult = vm.Contact != null && (_connectedCall?.CanTransferConsult ?? false);
            c.ShowTransfer = vm.Contact != null && (_connectedCall?.CanTransferBlind ?? false);
            c.ShowConferenceStart = vm.Contact != null && (_connectedCall?.CanConferenceStart ?? false);
            // Tag is set to the record because the click handlers attached in
            // VirtualModeControlCreated read the control's Tag at click time to find which record
            // was clicked.
            c.ViewModel = vm;
            c.Tag = vm;
        }

        private void tileControl1_VirtualModeUpdateControl(object sender, TileControl.VirtualModeControlEventArgs e)
        {
            // The tag is the GroupState given in VirtualModeInfo; for item tiles, e.Index selects
            // a record in that group's newest-first order.
            var tag = (GroupState<CallHistoryViewModel>)e.GroupTag;
            if (e.IsGroupHeader)
            {
                var c = (PresenceGroupHeaderControl)e.Control;
                c.Text = tag.Title;
                c.Tag = tag;
                c.IsOpen = tag.IsExpanded;
                return;
            }

            var control = (CallHistoryItemControl)e.Control;
            var vm = tag[e.Index];
            UpdateControl(control, vm);
        }

        private void tileControl1_VirtualModeControlCreated(object sender, TileControl.VirtualModeControlEventArgs e)
        {
            // Handlers are attached once per created control, but the control is refilled with
            // other records later. For that reason they read the control's Tag when clicked
            // instead of capturing a view model.
            var ic = e.Control as CallHistoryItemControl;
            if (ic != null)
            {
                // Consult and transfer both raise a Transfer action, with true for consult and
                // false for blind transfer. Their buttons are shown only for records whose Contact
                // is non-null (see UpdateControl).
                ic.Consult += (s, args) =>
                {
                    s.Cast<Control>().Tag.Cast<CallHistoryViewModel>().IfNotNull(vm =>
                    {
                        var model = vm.Contact.ContactModel;
                        Action.Raise(this, FragmentActionEventArgs.Transfer(model.DialString, true));
                    });
                };
                ic.Contact += (s, args) =>
                {
                    // Navigates to the contact form, passing the contact's Id as the state object
                    // and the contact model under the "#ContactModel" key.
                    s.Cast<Control>().Tag.Cast<CallHistoryViewModel>().IfNotNull(vm =>
                    {
                        var model = vm.Contact.ContactModel;
                        Action.Raise(this, FragmentActionEventArgs.Navigate<ContactFormView>(StateObject.New(model.Id).Add("#ContactModel", model)));
                    });
                };
                ic.Transfer += (s, args) =>
                {
                    s.Cast<Control>().Tag.Cast<CallHistoryViewModel>().IfNotNull(vm =>
                    {
                        var model = vm.Contact.ContactModel;
                        Action.Raise(this, FragmentActionEventArgs.Transfer(model.DialString, false));
                    });
                };
                ic.ConferenceStart += (s, args) =>
                {
                    s.Cast<Control>().Tag.Cast<CallHistoryViewModel>().IfNotNull(vm =>
                    {
                        var model = vm.Contact.ContactModel;
                        Action.Raise(this, FragmentActionEventArgs.ConferenceStart(model.DialString));
                    });
                };
                ic.Call += (s, args) =>
                {
                    s.Cast<Control>().Tag.Cast<CallHistoryViewModel>().IfNotNull(vm =>
                    {
                        var model = vm.Contact.ContactModel;
                        // The make-call request carries MessageBoxUtils.MakeCallExceptionHandler
                        // along with the dial string.
                        Action.Raise(this, FragmentActionEventArgs.MakeCall(model.DialString, null, MessageBoxUtils.MakeCallExceptionHandler));
                    });
                };
                // CRM action clicks are forwarded with their original event args.
                ic.ActionClicked += (o, args) => PerformCrmAction.Raise(this, args);
            }
            var phc = e.Control as PresenceGroupHeaderControl;
            if (phc != null)
            {
                // A header whose Tag is still null has not been filled by VirtualModeUpdateControl
                // and is ignored. Otherwise the group's IsExpanded flag is flipped, which changes
                // the ControlCount that VirtualModeInfo reports on the following re-layout.
                phc.IconClicked += (s, args) =>
                {
                    var ph = (PresenceGroupHeaderControl)s;
                    if (ph.Tag == null)
                    {
                        return;
                    }
                    var group = (GroupState<CallHistoryViewModel>)ph.Tag;
                    group.IsExpanded = !group.IsExpanded;
                    ph.IsOpen = group.IsExpanded;
                    tileControl1.ReorganizeControls(false);
                };
            }
        }

        /// <summary>
        /// Created on first access with a 48 by 48 image size, and the same instance is returned
        /// after that.
        /// </summary>
        public ThumbnailImageProfile ThumbnailImageProfile { get { return _thumbnailImageProfile ?? (_thumbnailImageProfile = new ThumbnailImageProfile() { ImageSize = new UcSizeF(48, 48) }); } }
        public event System.EventHandler<FragmentActionEventArgs> Action;
        public event System.EventHandler<CrmAddinActionViewModelEventArgs> PerformCrmAction;
    }
}
