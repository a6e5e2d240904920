using IXRIRIX.Common.Logging;

namespace IXRIRIX.Common.Analytics
{
    /// <summary>Records usage events through the Logger.</summary>
    public class Analyst
    {
        public static Analyst Current { get; } = new Analyst();

        public void TrackEvent(string name) => Logger.Info("event " + name);
    }
}
