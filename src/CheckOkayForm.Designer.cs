namespace ResizingNoDamierCng
{
    partial class CheckOkayForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelQuestion = new System.Windows.Forms.Label();
            this.textBoxCalib = new System.Windows.Forms.TextBox();
            this.buttonOui = new System.Windows.Forms.Button();
            this.buttonNon = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelQuestion
            // 
            this.labelQuestion.AutoSize = true;
            this.labelQuestion.Location = new System.Drawing.Point(12, 9);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new System.Drawing.Size(0, 13);
            this.labelQuestion.TabIndex = 0;
            // 
            // textBoxCalib
            // 
            this.textBoxCalib.Location = new System.Drawing.Point(12, 32);
            this.textBoxCalib.Multiline = true;
            this.textBoxCalib.Name = "textBoxCalib";
            this.textBoxCalib.ReadOnly = true;
            this.textBoxCalib.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxCalib.Size = new System.Drawing.Size(360, 150);
            this.textBoxCalib.TabIndex = 1;
            // 
            // buttonOui
            // 
            this.buttonOui.Location = new System.Drawing.Point(216, 192);
            this.buttonOui.Name = "buttonOui";
            this.buttonOui.Size = new System.Drawing.Size(75, 23);
            this.buttonOui.TabIndex = 2;
            this.buttonOui.Text = "Oui";
            this.buttonOui.UseVisualStyleBackColor = true;
            this.buttonOui.Click += new System.EventHandler(this.buttonOui_Click);
            // 
            // buttonNon
            // 
            this.buttonNon.Location = new System.Drawing.Point(297, 192);
            this.buttonNon.Name = "buttonNon";
            this.buttonNon.Size = new System.Drawing.Size(75, 23);
            this.buttonNon.TabIndex = 3;
            this.buttonNon.Text = "Non";
            this.buttonNon.UseVisualStyleBackColor = true;
            this.buttonNon.Click += new System.EventHandler(this.buttonNon_Click);
            // 
            // CheckOkayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 227);
            this.Controls.Add(this.labelQuestion);
            this.Controls.Add(this.textBoxCalib);
            this.Controls.Add(this.buttonOui);
            this.Controls.Add(this.buttonNon);
            this.Name = "CheckOkayForm";
            this.Text = "Resizing";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelQuestion;
        private System.Windows.Forms.TextBox textBoxCalib;
        private System.Windows.Forms.Button buttonOui;
        private System.Windows.Forms.Button buttonNon;
    }
}
