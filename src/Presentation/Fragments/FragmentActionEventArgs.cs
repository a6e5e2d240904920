/*
 * Carries one request from a fragment to its presenter in a single argument type, told apart by
 * Kind. Each static factory sets Kind and Target and only the members that kind uses, leaving the
 * rest null or false. The private setters keep the arguments unchanged after creation. The
 * protected constructor lets subclasses such as MakeCallFragmentActionEventArgs fix a kind of
 * their own.
 */
using System;
using IXRIRIX.Common.Presentation;
using IXRIRIX.Domain.Models;

namespace IXRIRIX.Presentation.Fragments
{
    /// <summary>What a fragment asks the presenter to do: mail, browse, call or open a view.</summary>
    public class FragmentActionEventArgs : System.EventArgs
    {
        public enum ActionKind
        {
            Email,
            Website,
            MakeCall,
            PickupCall,
            Transfer,
            ConferenceStart,
            Navigate,
        }

        protected FragmentActionEventArgs(ActionKind kind, string target)
        {
            this.Kind = kind;
            this.Target = target;
        }

        public ActionKind Kind { get; }

        /// <summary>The number, address or url the action is for.</summary>
        public string Target { get; }

        public string Subject { get; private set; }

        public string Body { get; private set; }

        public bool Consult { get; private set; }

        /// <summary>Gets a failure of the action; without one the presenter shows it.</summary>
        public Action<Exception> Handler { get; private set; }

        public Type ViewType { get; private set; }

        public StateObject State { get; private set; }

        public static FragmentActionEventArgs Email(string to, string subject, string body, string cc = null, string bcc = null)
            => new FragmentActionEventArgs(ActionKind.Email, to) { Subject = subject, Body = body };

        public static FragmentActionEventArgs Website(string url, string title, object context)
            => new FragmentActionEventArgs(ActionKind.Website, url);

        /// <summary>
        /// Only this factory and PickupCall set Handler. Every other factory, and
        /// MakeCallFragmentActionEventArgs, leave it null, so the presenter shows those failures
        /// itself.
        /// </summary>
        public static FragmentActionEventArgs MakeCall(string number, ICallSourceModel call, Action<Exception> handler)
            => new FragmentActionEventArgs(ActionKind.MakeCall, number) { Handler = handler };

        public static FragmentActionEventArgs PickupCall(string number, ICallSourceModel call, Action<Exception> handler)
            => new FragmentActionEventArgs(ActionKind.PickupCall, number) { Handler = handler };

        /// <summary>
        /// Consult true asks for a consultative transfer, false for a blind one.
        /// </summary>
        public static FragmentActionEventArgs Transfer(string number, bool consult)
            => new FragmentActionEventArgs(ActionKind.Transfer, number) { Consult = consult };

        public static FragmentActionEventArgs ConferenceStart(string number)
            => new FragmentActionEventArgs(ActionKind.ConferenceStart, number);

        /// <summary>
        /// Target stays null and the view is named by the type argument; e.g.
        /// Navigate&lt;AddressBookSearchControlFragment&gt;(state) sets ViewType to that type, and
        /// State goes along with it.
        /// </summary>
        public static FragmentActionEventArgs Navigate<TView>(StateObject state)
            => new FragmentActionEventArgs(ActionKind.Navigate, null) { ViewType = typeof(TView), State = state };
    }

    public class MakeCallFragmentActionEventArgs : FragmentActionEventArgs
    {
        /// <summary>
        /// Same Kind as the MakeCall factory but with no Handler, so a failure falls to the
        /// presenter.
        /// </summary>
        public MakeCallFragmentActionEventArgs(string dialString)
            : base(ActionKind.MakeCall, dialString)
        {
        }
    }

    /// <summary>Asks for the contact of a payload (a number or model), seen in a call if any.</summary>
    public class ChangeContactEventArgs : System.EventArgs
    {
        public ChangeContactEventArgs(object payload, ICallSourceModel call)
        {
            this.Payload = payload;
        }

        public object Payload { get; }
    }
}
