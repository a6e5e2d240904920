using IXRIRIX.Presentation.ViewModels;

namespace IXRIRIX.Presentation.EventArgs
{
    /// <summary>The base of the presentation layer's event arguments.</summary>
    public class EventArgs : System.EventArgs
    {
    }

    /// <summary>An add-in action a user asked to perform.</summary>
    public class CrmAddinActionViewModelEventArgs : EventArgs
    {
        public CrmAddinActionViewModelEventArgs(CrmAddinActionViewModel action)
        {
            this.Action = action;
        }

        public CrmAddinActionViewModel Action { get; }
    }

    /// <summary>A request the handler may complete later.</summary>
    public class AsyncEventArgs : EventArgs
    {
    }

    /// <summary>Adds the colleague to the favourites or removes it; Completed gets any failure.</summary>
    public class FavouritesAddRemoveEventArgs : EventArgs
    {
        public FavouritesAddRemoveEventArgs(PeerHubModelViewModel peer)
        {
            this.Peer = peer;
        }

        public PeerHubModelViewModel Peer { get; }

        public System.Action<System.Exception> Completed { get; set; }
    }
}
