using System;
using System.Windows.Forms;
using IXRIRIX.Presentation.Windows.Views;
using IXRIRIX.StandIn;

namespace IXRIRIX.Presentation.Windows
{
    public static class Program
    {
        /// <summary>
        /// Loads the stand-in from the data file named on the command line, then opens the main
        /// window and the Address Book; closing the main window ends the program.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Program.exe <data file>, e.g. stubs/sample.xml");
                Environment.Exit(2);
            }

            Application.EnableVisualStyles();
            var presenter = new ViewPresenter(StandInServer.Load(args[0]));
            var main = new MainFormView(presenter);
            new SearchFormView(presenter.New()).Show();
            Application.Run(main);
        }
    }
}
