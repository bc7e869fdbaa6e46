using System;
using System.Windows.Forms;
using Sybase.DWSySAM;

// Plays the host of the licence wizard: opens it for a host ID and runs the message loop
// until the wizard's first step is closed (Cancel or Finish close every step).
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        new DWSySAM(args.Length > 0 ? args[0] : "0123456789ab");
        Application.Run(DWSySAM.modeForm);
    }
}
