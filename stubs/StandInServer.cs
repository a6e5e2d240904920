// A stand-in for the telephone system and CRM add-in servers, not the real ones: in-process, state read from an XML file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using IXRIRIX.Common;
using IXRIRIX.Common.CrmAddin;
using IXRIRIX.Domain.Models;

namespace IXRIRIX.StandIn
{
    public class StandInServer
    {
        private readonly Dictionary<AppCap, DateTime> _capDue = new Dictionary<AppCap, DateTime>();
        private readonly List<ContactModel> _contacts = new List<ContactModel>();
        private int _nextCallId = 1;

        public UserModel User { get; private set; }
        public List<PeerHubPeerModel> Peers { get; } = new List<PeerHubPeerModel>();
        public Dictionary<AppCap, bool> Caps { get; } = new Dictionary<AppCap, bool>();
        public List<CallModel> Calls { get; } = new List<CallModel>();
        public List<CallModel> History { get; } = new List<CallModel>();
        public List<DirectorySourceModel> Sources { get; } = new List<DirectorySourceModel>();
        public List<string> PerformedActions { get; } = new List<string>();

        public event EventHandler Changed;
        public event Action<AppCap, bool> CapReady;

        public static StandInServer Load(string path)
        {
            var root = XDocument.Load(path).Root;
            var s = new StandInServer();
            var user = root.Element("user");
            s.User = new UserModel { Name = Attr(user, "name"), Number = Attr(user, "number") };

            foreach (var e in root.Elements("capabilities").Elements("capability"))
            {
                var cap = (AppCap)Enum.Parse(typeof(AppCap), Attr(e, "name"));
                s.Caps[cap] = Flag(e, "ready", false);
                if (e.Attribute("readyAfterSeconds") != null)
                    s._capDue[cap] = DateTime.Now.AddSeconds((double)e.Attribute("readyAfterSeconds"));
            }

            // Directory and CRM first, so that calls can take their names from them.
            foreach (var e in root.Elements("directory").Elements("source"))
            {
                var source = new DirectorySourceModel { Name = Attr(e, "name") };
                foreach (var r in e.Elements("record"))
                {
                    var record = new DirectoryRecordModel
                    {
                        Name = Attr(r, "name"),
                        RecordType = Colored(r.Element("recordType")),
                        ContactType = Colored(r.Element("contactType")),
                    };
                    record.Phones.AddRange(r.Elements("phone").Select(p => p.Value));
                    record.Actions.AddRange(r.Elements("action").Select(ActionOf));
                    source.Records.Add(record);
                }
                s.Sources.Add(source);
            }

            foreach (var e in root.Elements("crm").Elements("contact"))
            {
                var c = new ContactModel
                {
                    Id = Attr(e, "id"),
                    Name = Attr(e, "name"),
                    DialString = Attr(e, "dialString"),
                    Department = Attr(e, "department"),
                    Title = Attr(e, "title"),
                    Company = Attr(e, "company"),
                    AkaName = Attr(e, "akaName"),
                    Location = Attr(e, "location"),
                };
                c.Notes.AddRange(e.Elements("note").Select(n => n.Value));
                c.RecordTypes.AddRange(e.Elements("recordType").Select(Colored));
                c.ContactTypes.AddRange(e.Elements("contactType").Select(Colored));
                c.Fields.AddRange(e.Elements("field").Select(f => new ContactFieldModel
                {
                    WellKnownName = (FieldWellKnownName)Enum.Parse(typeof(FieldWellKnownName), Attr(f, "name")),
                    Value = f.Value,
                }));
                c.Actions.AddRange(e.Elements("action").Select(ActionOf));
                foreach (var r in e.Elements("related"))
                {
                    var record = new RelatedRecordModel
                    {
                        Kind = (RelatedDataKind)Enum.Parse(typeof(RelatedDataKind), Attr(r, "kind") ?? "Communication"),
                        Group = Attr(r, "group"),
                        Title = Attr(r, "title"),
                        Description = Attr(r, "description"),
                        Time = Ago(r),
                    };
                    record.Actions.AddRange(r.Elements("action").Select(ActionOf));
                    c.Related.Add(record);
                }
                s._contacts.Add(c);
            }

            foreach (var e in root.Elements("peers").Elements("peer"))
            {
                var peer = new PeerHubPeerModel
                {
                    Id = Attr(e, "id"),
                    Name = Attr(e, "name"),
                    Number = Attr(e, "number"),
                    Email = Attr(e, "email"),
                    Status = Attr(e, "status"),
                    HasAvailability = Flag(e, "hasAvailability", false),
                    Group = Attr(e, "group"),
                    IsFavourite = Flag(e, "favourite", false),
                    TeamsAddress = Attr(e, "teams"),
                    WebexAddress = Attr(e, "webex"),
                };
                s.Peers.Add(peer);
            }
            // Ringing calls after all peers, so a ringing number may name any colleague.
            foreach (var e in root.Elements("peers").Elements("peer").Where(p => p.Element("ringingCall") != null))
                s.Peers.First(p => p.Id == Attr(e, "id")).RingingCall = s.CallOf(e.Element("ringingCall"), CallState.Ringing);

            foreach (var e in root.Elements("calls").Elements("call"))
                s.Calls.Add(s.CallOf(e, (CallState)Enum.Parse(typeof(CallState), Attr(e, "state") ?? "CallConnected")));
            foreach (var e in root.Elements("history").Elements("call"))
            {
                var call = s.CallOf(e, CallState.CallConnected);
                call.End = call.Start.AddSeconds((double?)e.Attribute("durationSeconds") ?? 0);
                s.History.Add(call);
            }
            s.History.Sort((a, b) => b.Start.CompareTo(a.Start));

            Console.WriteLine("stand-in: loaded " + path);
            return s;
        }

        public void Tick()
        {
            foreach (var cap in _capDue.Keys.ToList())
            {
                if (DateTime.Now < _capDue[cap])
                    continue;
                _capDue.Remove(cap);
                Caps[cap] = true;
                CapReady?.Invoke(cap, true);
            }
        }

        public void MakeCall(string number)
        {
            Console.WriteLine("stand-in: MakeCall " + number);
            CheckNumber(number);
            HoldConnected();
            Place(number);
            OnChanged();
        }

        public void PickupCall(string number)
        {
            Console.WriteLine("stand-in: PickupCall " + number);
            CheckNumber(number);
            var peer = Peers.FirstOrDefault(p => SameNumber(p.Number, number) && p.RingingCall != null);
            if (peer == null)
                throw new InvalidOperationException("Nothing to pick up at " + number);
            HoldConnected();
            var call = peer.RingingCall;
            peer.RingingCall = null;
            call.Direction = CallDirection.Incoming;
            call.State = CallState.CallConnected;
            call.Start = DateTime.Now;
            call.CanTransferBlind = call.CanTransferConsult = call.CanConferenceStart = true;
            Calls.Add(call);
            OnChanged();
        }

        public void Transfer(string number, bool consult)
        {
            Console.WriteLine("stand-in: Transfer " + number + (consult ? " (consult)" : " (blind)"));
            CheckNumber(number);
            var connected = Connected();
            if (consult)
            {
                connected.State = CallState.OnHold;
                Place(number);
            }
            else
            {
                // The call the consult put on hold is the last one held.
                var held = Calls.LastOrDefault(c => c.State == CallState.OnHold);
                if (held != null && SameNumber(connected.RemoteNumber, number))
                    Leave(held);
                Leave(connected);
            }
            OnChanged();
        }

        public void ConferenceStart(string number)
        {
            Console.WriteLine("stand-in: ConferenceStart " + number);
            CheckNumber(number);
            var connected = Connected();
            var held = Calls.FirstOrDefault(c => c.State == CallState.OnHold && SameNumber(c.RemoteNumber, number));
            var party = held?.RemoteName ?? NameFor(number) ?? number;
            if (held != null)
                Leave(held);
            var old = connected.RemoteName ?? connected.RemoteNumber;
            connected.RemoteName = old.StartsWith("Conference: ") ? old + ", " + party : "Conference: " + old + ", " + party;
            OnChanged();
        }

        public void ToggleFavourite(string peerId)
        {
            var peer = Peers.FirstOrDefault(p => p.Id == peerId);
            Console.WriteLine("stand-in: ToggleFavourite " + peerId + " -> " + (peer == null ? "unknown" : peer.IsFavourite ? "not favourite" : "favourite"));
            if (peer == null)
                throw new InvalidOperationException("Unknown colleague " + peerId);
            peer.IsFavourite = !peer.IsFavourite;
            OnChanged();
        }

        public List<DirectoryRecordModel> Search(int sourceIndex, string query)
        {
            var prefix = "stand-in: Search source=" + sourceIndex + " query=\"" + query + "\" -> ";
            if (sourceIndex < 0 || sourceIndex >= Sources.Count)
            {
                Console.WriteLine(prefix + "unknown source");
                throw new InvalidOperationException("Unknown directory source " + sourceIndex);
            }
            var q = query ?? "";
            var found = Sources[sourceIndex].Records
                .Where(r => Contains(r.Name, q) || r.Phones.Any(p => Contains(p, q)))
                .ToList();
            Console.WriteLine(prefix + found.Count + " records");
            return found;
        }

        public ContactModel FindContact(string number)
        {
            var dial = string.IsNullOrWhiteSpace(number) ? "" : number;
            var contact = _contacts.FirstOrDefault(c => SameNumber(c.DialString, dial))
                ?? new ContactModel { Id = dial, DialString = dial, IsUnknown = true, Name = NameFor(dial) };
            Console.WriteLine("stand-in: FindContact " + number + " -> " + (contact.IsUnknown ? "no CRM contact" : contact.Name));
            return contact;
        }

        public void PerformCrmAction(string actionId, string target)
        {
            Console.WriteLine("stand-in: PerformCrmAction " + actionId + " on " + target);
            PerformedActions.Add(actionId + " on " + target);
        }

        private void Place(string number)
        {
            var call = new CallModel
            {
                Id = "c" + _nextCallId++,
                Direction = CallDirection.Outgoing,
                State = CallState.CallConnected,
                RemoteNumber = number,
                RemoteName = NameFor(number),
                Start = DateTime.Now,
                CanTransferBlind = true, CanTransferConsult = true, CanConferenceStart = true,
            };
            Calls.Add(call);
        }

        private CallModel CallOf(XElement e, CallState state)
        {
            var number = Attr(e, "number");
            return new CallModel
            {
                Id = Attr(e, "id") ?? "c" + _nextCallId++,
                Direction = (CallDirection)Enum.Parse(typeof(CallDirection), Attr(e, "direction") ?? "Incoming"),
                State = state,
                RemoteNumber = number,
                RemoteName = Attr(e, "name") ?? NameFor(number),
                EndpointName = Attr(e, "endpoint"),
                Start = Ago(e),
                CanTransferBlind = Flag(e, "canTransferBlind", true),
                CanTransferConsult = Flag(e, "canTransferConsult", true),
                CanConferenceStart = Flag(e, "canConferenceStart", true),
            };
        }

        private CallModel Connected()
        {
            var call = Calls.FirstOrDefault(c => c.State == CallState.CallConnected);
            if (call == null)
                throw new InvalidOperationException("There is no connected call");
            return call;
        }

        private void HoldConnected()
        {
            foreach (var call in Calls.Where(c => c.State == CallState.CallConnected))
                call.State = CallState.OnHold;
        }

        private void Leave(CallModel call)
        {
            call.End = DateTime.Now;
            Calls.Remove(call);
            History.Insert(0, call);
        }

        /// <summary>The name a number is known by: a colleague, a CRM contact, a directory record, or null.</summary>
        private string NameFor(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                return null;
            return Peers.FirstOrDefault(p => SameNumber(p.Number, number))?.Name
                ?? _contacts.FirstOrDefault(c => SameNumber(c.DialString, number))?.Name
                ?? Sources.SelectMany(s => s.Records).FirstOrDefault(r => r.Phones.Any(p => SameNumber(p, number)))?.Name;
        }

        private void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        private static void CheckNumber(string number)
        {
            if (string.IsNullOrWhiteSpace(number) || !number.Any(char.IsDigit) || number.Any(ch => !char.IsDigit(ch) && "+- ()".IndexOf(ch) < 0))
                throw new InvalidOperationException("Cannot dial '" + number + "'");
        }

        private static string Digits(string number) => new string((number ?? "").Where(char.IsDigit).ToArray());

        private static bool SameNumber(string a, string b) => Digits(a).Length > 0 && Digits(a) == Digits(b);

        private static bool Contains(string text, string query) => (text ?? "").IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0;

        private static string Attr(XElement e, string name) => (string)e?.Attribute(name);

        private static bool Flag(XElement e, string name, bool otherwise) => (bool?)e.Attribute(name) ?? otherwise;

        /// <summary>Now minus the element's daysAgo, hoursAgo, minutesAgo and secondsAgo.</summary>
        private static DateTime Ago(XElement e)
        {
            double Get(string name) => (double?)e.Attribute(name) ?? 0;
            return DateTime.Now.AddDays(-Get("daysAgo")).AddHours(-Get("hoursAgo")).AddMinutes(-Get("minutesAgo")).AddSeconds(-Get("secondsAgo"));
        }

        private static ColoredTextModel Colored(XElement e) =>
            e == null ? null : new ColoredTextModel { Text = Attr(e, "text"), ShortText = Attr(e, "shortText"), Color = Attr(e, "color") };

        private static CrmActionModel ActionOf(XElement e)
        {
            return new CrmActionModel
            {
                Id = Attr(e, "id"),
                DisplayText = Attr(e, "text"),
                Ordinal = (int?)e.Attribute("ordinal") ?? 0,
                IsVisible = Flag(e, "visible", true),
            };
        }
    }
}
