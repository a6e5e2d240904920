using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXRIRIX.Common.Windows.Controls;
using IXRIRIX.Presentation;
using IXRIRIX.Presentation.ViewModels;
using IXRIRIX.Presentation.Windows.Controls;
using IXRIRIX.Presentation.Windows.Fragments;
using IXRIRIX.Presentation.Windows.Views;
using IXRIRIX.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program.Tests
{
    /// <summary>Starts the program's parts on the sample data and reaches into its windows.</summary>
    internal static class Support
    {
        public static ViewPresenter Presenter() => Presenter(out _);

        public static ViewPresenter Presenter(out StandInServer server) => new ViewPresenter(server = StandInServer.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.xml")));

        /// <summary>A private field of the object or of a base class.</summary>
        public static T Field<T>(object target, string name)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
            }

            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static PresenceControlFragment PresenceList(MainFormView view) => Field<PresenceControlFragment>(Field<PresenceCompoundControlFragment>(view, "presenceCompoundControl"), "presenceControl1");

        /// <summary>The presence list's tile that shows the colleague now.</summary>
        public static PresenceItemControl Tile(MainFormView view, string name)
            => Field<TileControl>(PresenceList(view), "tileControl1").HostedControls.OfType<PresenceItemControl>().Single(c => ((PeerHubModelViewModel)c.Tag).Line1 == name);

        /// <summary>The call history's row that shows the past call now.</summary>
        public static CallHistoryItemControl HistoryRow(MainFormView view, string callId)
            => Field<TileControl>(Field<CallHistoryControlFragment>(view, "callHistoryControl"), "tileControl1").HostedControls.OfType<CallHistoryItemControl>().First(c => ((CallHistoryViewModel)c.Tag).Model.Id == callId);

        /// <summary>Raises the object's event as the object itself would.</summary>
        public static void Raise(object target, string eventName) => Field<EventHandler>(target, eventName)?.Invoke(target, EventArgs.Empty);

        public static void Click(Control control) => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>Shows the form and lets it lay out.</summary>
        public static T Shown<T>(T form) where T : Form
        {
            form.Show();
            Pump();
            return form;
        }

        public static void Pump()
        {
            for (var i = 0; i < 10; i++)
            {
                Application.DoEvents();
            }
        }

        /// <summary>Whether the button shows once the item's roll-over panel is shown, as on hover.</summary>
        public static bool ShowsOnHover(Control item, string button)
        {
            ((IXRIRIX.Presentation.Windows.Controls.RollingPanelUserControl)item).RollOverPanel.Visible = true;
            return Field<Control>(item, button).Visible;
        }
    }
}
