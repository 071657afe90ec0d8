using System;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace ZalleTia
{
	internal static class Program
	{

		[MTAThread]
        static void Main()
		{
			// The form is created outside the try so the handler can still read its configuration
			// and clean it up. An exception from this constructor is not caught.
			MainForm mainForm = new MainForm();
            try
            {
                // Windows Forms hands an exception from an event handler to ThreadException and
                // goes on; throw it on, with its stack trace, so that it leaves Application.Run.
                Application.ThreadException += (sender, e) => ExceptionDispatchInfo.Capture(e.Exception).Throw();
                Application.Run(mainForm);
            }
            catch (Exception ex)
            {
                // Write the exception details to file.
                TextWriter writer = new StreamWriter(MainForm.appDirectory + "crash.txt");
                // Each crash overwrites any earlier crash.txt in the application directory.
                writer.WriteLine("Exception Details");
                writer.Write(ex.ToString());
                writer.WriteLine("\r\nSettings");
                writer.Write(mainForm.GetConfiguration());
                writer.Close();
                // Message box to user.
                mainForm.CleanUp();

                String msg = "An error has occurred and ZalleTia must close.\r\n\r\n";
                msg += "A file containing information about this event has been created.\r\n\r\n";
                msg += "If you would like to help improve ZalleTia email the file 'crash.txt' to support@zalletia.example.";
                MessageBox.Show(msg, "Application Error");
                System.Threading.Thread.Sleep(5000);
                mainForm.Close();
                Application.Exit();
            }
		}
	}
}
