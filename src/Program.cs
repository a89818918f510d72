using System;
using System.Windows.Forms;

namespace CamAzureDeployer
{
    static class Program
    {
        /// <summary>
        /// Hooks the embedded-assembly resolver and writes the bundled files into the working
        /// folder before the wizard opens; without those files the wizard cannot run.
        /// </summary>
        [STAThread]
        static void Main()
        {
            AssemblyResolver.Initialize();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!FileInstaller.Install())
                return;
            Application.Run(new Wizard());
        }
    }
}
