using System;
using System.Windows.Forms;

namespace CLIP.eForm.ExcutableViewer
{
    public static class Program
    {
        /// <summary>
        /// The .epp or .fos file named first on the command line, or null when none is named.
        /// </summary>
        public static string OpenEppFile;

        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                OpenEppFile = args[0];
            }

            Application.Run(new ViewerForm());
        }
    }
}
