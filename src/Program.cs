/*
 * Resizes the projected image to a width given as the single command-line argument. Main first
 * checks the device version and loads the initial mode from mode.txt, and either failure ends the
 * process. A width from 400 to 1280 gets a 16:9 height and is sent to the device, then a
 * calibration command runs in a hidden cmd shell before a form opens with the new and initial
 * sizes. Resizing wraps the device calls, the shell commands and mode.txt.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace ResizingNoDamierCng
{
    static class Program
    {
        static int width = 0;
        static int height = 0;
        static string modeFilePath = "mode.txt";
       static string logFilePath = "calib_from_settings.txt";
        static Resizing resizing = new Resizing();


        static bool permitResizing = false;
        private static void setSizeWithArgs(string arg)
        {
            // The argument is parsed as a double and truncated, and the height keeps the 1280x720
            // ratio with integer division: "1000" gives 1000 and 720000/1280 = 562. A non-numeric
            // argument makes double.Parse throw.
            if (!arg.Equals("")) {
                width = (int)(double.Parse(arg));
                height = 720 * width / 1280;

                // Inclusive bounds; outside them width and height are still set, but
                // permitResizing stays false and nothing is resized.
                if (width >= 400 && width <= 1280)
                    permitResizing = true;

            }
        }

        [STAThread]
        static void Main(string[] args)
        {
            // checkVersion only returns true, since it exits the process on failure.
            if (resizing.checkVersion()) {
                resizing.setInitMode();


                if (args.Length == 1) {
                    setSizeWithArgs(args[0]);
                    if (permitResizing) {
                        File.Delete(logFilePath);
                        resizing.setProjSize(width, height);
                        // The finally opens the form even if the calibration command throws.
                        try {
                            resizing.initCalibFromSettings(args[0]);

                        }

                        finally
                        {
                            Application.EnableVisualStyles();
                            Application.SetCompatibleTextRenderingDefault(false);
                            Application.Run(new CheckOkayForm(width, height, resizing.initWidth, resizing.initHeight, resizing));
                        }
                    }
                }

            }

        }
    }

    public class Resizing
    {

        
        /// <summary>
        /// Static and extended by appending in initCalibFromSettings, which is why that method
        /// resets it first.
        /// </summary>
        private static string launchCalibrationCmd = "CalibFromSettings";
        private static int comExpressMode = 1;
        private int width = 0;
        private int height = 0;
        public int initWidth = 0;
        public int initHeight = 0;
        private string modeFilePath = "mode.txt";



        public Resizing()
        {        }

        /// <summary>
        /// Keeps only letters, digits and . , - + so the argument stays one token on the cmd line:
        /// "1024 &amp; x" becomes "1024x", and null becomes "".
        /// </summary>
        private static string sanitizeArgument(string value)
        {
            if (value == null)
                return "";
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value) {
                if (char.IsLetterOrDigit(ch) || ch == '.' || ch == ',' || ch == '-' || ch == '+')
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes the command to a hidden cmd, then "exit"; ReadToEnd blocks until the shell closes
        /// its output, so the method returns after the command ends. For "1000" the line is
        /// "saveModeSD410 1000 1".
        /// </summary>
        public void saveModeInSD410(string widthStr)
        {
            
            Process cmd = new Process();
            ProcessStartInfo cmdStartInfo = new ProcessStartInfo();
            cmdStartInfo.FileName = "cmd";
            cmdStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            cmdStartInfo.CreateNoWindow = true;
            cmdStartInfo.RedirectStandardInput = true;
            cmdStartInfo.RedirectStandardOutput = true;
            cmdStartInfo.UseShellExecute = false;

            cmd.StartInfo = cmdStartInfo;
            cmd.Start();

            StreamReader reader = cmd.StandardOutput;
            StreamWriter writer = cmd.StandardInput;

            string s = "saveModeSD410 ";
            s += sanitizeArgument(widthStr);
            s += " ";
            s += comExpressMode.ToString();


            writer.WriteLine(s);
            writer.WriteLine("exit");

            reader.ReadToEnd();

            writer.Close();
            reader.Close();
            cmd.WaitForExit();
            cmd.Close();

        }

        public void initCalibDamier()
        {
            Process cmd = new Process();
            ProcessStartInfo cmdStartInfo = new ProcessStartInfo();
            cmdStartInfo.FileName = "cmd";
            cmdStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            cmdStartInfo.CreateNoWindow = true;
            cmdStartInfo.RedirectStandardInput = true;
            cmdStartInfo.RedirectStandardOutput = true;
            cmdStartInfo.UseShellExecute = false;

            cmd.StartInfo = cmdStartInfo;
            cmd.Start();

            StreamReader reader = cmd.StandardOutput;
            StreamWriter writer = cmd.StandardInput;

            string s = "ObvolixROICalibration_v2 " + comExpressMode.ToString();


            writer.WriteLine(s);
            writer.WriteLine("exit");

            reader.ReadToEnd();

            writer.Close();
            reader.Close();
            cmd.WaitForExit();
            cmd.Close();
        }

        public void initCalibFromSettings(string widthStr)
        {   
            // Without this reset each call would keep the previous call's arguments in the static
            // string. For "1000" the sent line is "CalibFromSettings 1000 1".
            launchCalibrationCmd = "CalibFromSettings";
            Process cmd = new Process();
            ProcessStartInfo cmdStartInfo = new ProcessStartInfo();
            cmdStartInfo.FileName = "cmd";
            cmdStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            cmdStartInfo.CreateNoWindow = true;
            cmdStartInfo.RedirectStandardInput = true;
            cmdStartInfo.RedirectStandardOutput = true;
            cmdStartInfo.UseShellExecute = false;

            cmd.StartInfo = cmdStartInfo;
            cmd.Start();

            StreamReader reader = cmd.StandardOutput;
            StreamWriter writer = cmd.StandardInput;

            launchCalibrationCmd += " ";
            launchCalibrationCmd += sanitizeArgument(widthStr);
            launchCalibrationCmd += " ";
            launchCalibrationCmd += comExpressMode.ToString();


            writer.WriteLine(launchCalibrationCmd);
            writer.WriteLine("exit");

            reader.ReadToEnd();

            writer.Close();
            reader.Close();
            cmd.WaitForExit();
            cmd.Close();
        }

        public void writeNewMode(int newInitWidth, int newInitHeight)
        {
            // Deleting first leaves exactly one line "width height", which setInitMode reads back.
            File.Delete(modeFilePath);
            string data = newInitWidth.ToString() + " " + newInitHeight.ToString();
            File.AppendAllLines(modeFilePath, new[] { data });
        }

        public void setInitMode()
        {
            try {
                string content = File.ReadAllText(modeFilePath);
                // "1280 720" plus a line break splits into "1280" and "720" with the break, which
                // int.Parse accepts as trailing whitespace. A missing file, one token or a
                // non-number exits with code 404.
                string[] widthHeight = content.Split(' ');

                initWidth = int.Parse(widthHeight[0]);
                initHeight = int.Parse(widthHeight[1]);

            }
            catch (Exception) {
                MessageBox.Show("Le fichier mode.txt est introuvable !", "Erreur Resizing", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Thread.Sleep(1000);
                Environment.Exit(404);
            }


        }
        public void saveMode(int width, int height)
        {
            
            CgosResizing.saveMode(width, height);

        }
        public bool checkVersion()
        {
            return CgosResizing.checkVersion();
        }
        
        public void setProjSize(int w, int h)
        { CgosResizing.setProjSize(w, h); }

    }
}
