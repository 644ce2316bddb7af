/*
 * Writes a one-line batch file next to the executable that sets the system date to today, runs it
 * and waits, then runs date.bat from the same folder and waits. Only the second launch is guarded;
 * its errors are printed to the console.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace DateChange
{
    class Program
    {
        static void Main(string[] args)
        {
            DateTime expectedDate = DateTime.Today;
            string currentPath = AppDomain.CurrentDomain.BaseDirectory;
            string filePath = currentPath + "\\FixDate.bat";

            if (!File.Exists(filePath))
            {
                // Create a file to write to.
                using (FileStream fs = File.Create(filePath))
                {
                    fs.Close();
                }
            }

            // This constructor creates or truncates the file, so it holds only the single line
            // written below.
            using (StreamWriter tw = new StreamWriter(filePath))
            {
                // The date command takes the date alone, in the current culture's short format.
                tw.WriteLine("date " + expectedDate.ToShortDateString());
            }
            // This launch sits outside the try block, so a failure here ends the program
            // unhandled.
            Process processMoveDate = Process.Start(filePath);
            processMoveDate.WaitForExit();

            Process p = new Process();

            try
            {
                expectedDate = DateTime.Today;
                string path = string.Format(currentPath);
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.WorkingDirectory = path;
                // Since UseShellExecute is true, date.bat is looked up in WorkingDirectory, the
                // program's base folder.
                p.StartInfo.FileName = "date.bat";
                p.StartInfo.CreateNoWindow = false;
                p.Start();
                p.WaitForExit();
                Thread.Sleep(0);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Occurred :{0},{1}", ex.Message, ex.StackTrace);
            }

        }
    }
}
