using System;
using System.Windows.Forms;
using Dalrenex.Backend;
using Dalrenex.Models;
using Dalrenex.Protection;
using Ninject;

namespace BelvoNor
{
    static class Program
    {
        /// <summary>
        /// "-l &lt;key&gt;" stores a licence key, checked as the settings form checks it; a refused
        /// key changes nothing.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Di.InitDi(new StandardKernel());
            if (args.Length >= 2 && args[0] == "-l")
            {
                MainSettings.InitSettings();
                if (Guard.CheckSerial(args[1], false))
                {
                    Guard.CheckSerial(args[1], true);
                    Guard.SaveSerial(args[1]);
                }
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new SplashScreen.Splash().Run(args);
        }
    }
}
