/*
 * Asks the user whether the image projected at width x height looks right, and shows
 * calib_from_settings.txt, when it exists, in the read-only text box. Oui keeps the new size
 * through three Resizing calls. Non returns the projector to the initial size and recalibrates
 * from settings at the initial width. Both buttons then close the form.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ResizingNoDamierCng
{
    public partial class CheckOkayForm : Form
    {
        private int width;
        private int height;
        private int initWidth;
        private int initHeight;
        private Resizing resizing;
        /// <summary>
        /// Relative path, so it is resolved against the current working folder.
        /// </summary>
        private string logFilePath = "calib_from_settings.txt";

        public CheckOkayForm(int width, int height, int initWidth, int initHeight, Resizing resizing)
        {
            InitializeComponent();
            this.width = width;
            this.height = height;
            this.initWidth = initWidth;
            this.initHeight = initHeight;
            this.resizing = resizing;

            labelQuestion.Text = "L'image projetée en " + width + " x " + height + " est-elle correcte ?";
            if (File.Exists(logFilePath))
                textBoxCalib.Text = File.ReadAllText(logFilePath);
        }

        private void buttonOui_Click(object sender, EventArgs e)
        {
            resizing.saveMode(width, height);
            resizing.writeNewMode(width, height);
            resizing.saveModeInSD410(width.ToString());
            Close();
        }

        private void buttonNon_Click(object sender, EventArgs e)
        {
            resizing.setProjSize(initWidth, initHeight);
            resizing.initCalibFromSettings(initWidth.ToString());
            Close();
        }
    }
}
