namespace IXRIRIX.Presentation.Windows.EventArgs
{
    /// <summary>A number a user clicked to call.</summary>
    public class MakeCallEventArgs : System.EventArgs
    {
        public MakeCallEventArgs(string number)
        {
            this.Number = number;
        }

        public string Number { get; }
    }
}
