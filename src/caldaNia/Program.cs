using System;
using System.IO;
using System.Windows.Forms;

using RemoteDisplay;

namespace caldaNia
{
    static class Program
    {
        private static string text;
        private static ScaledText scaledText;

        /// <summary>
        /// Shows the text file named by the first argument (standard input when there is none)
        /// and prints the selected line each time it changes.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            text = args.Length > 0 ? File.ReadAllText(args[0]) : Console.In.ReadToEnd();
            Application.EnableVisualStyles();
            Form form = new Form();
            scaledText = new ScaledText();
            scaledText.Dock = DockStyle.Fill;
            scaledText.EnableClick = true;
            scaledText.SelectedLineChanged += new ScaledText.SelectedLineChangedHandler(ScaledText_SelectedLineChanged);
            form.Controls.Add(scaledText);
            form.Load += new EventHandler(Form_Load);
            Application.Run(form);
        }

        private static void Form_Load(object sender, EventArgs e)
        {
            // The control exists by now, so its own Load has already run (see ScaledText_Load).
            scaledText.Text = text;
        }

        private static void ScaledText_SelectedLineChanged(object sender, EventArgs e)
        {
            Console.WriteLine(scaledText.SelectedLine);
        }
    }
}
