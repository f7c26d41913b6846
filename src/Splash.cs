/*
 * Borderless startup and about window. By default its timer, which the designer enables with a 500
 * ms interval, steps through status messages and then closes the form. With acerca set, the timer
 * is stopped, the product version is shown and a close button appears instead.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace AstinusWForms
{
    public class Splash : Form
    {
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label1;
        private Telerik.WinControls.UI.RadButton radButton1;
        /// <summary>
        /// Index of the next status message; each tick moves it from 0 up to 3.
        /// </summary>
        private int fase = 0;
        private System.ComponentModel.IContainer components = null;

        public Splash(bool acerca = false)
        {
            InitializeComponent();
            // About mode turns off the automatic close, so the window stays open until radButton1
            // is pressed.
            if (acerca)
            {
                timer1.Enabled = false;
                label1.Text = Application.ProductVersion;
                radButton1.Visible = true;
            }
        }

        /// <summary>
        /// Four ticks at 500 ms apart close the form about 2 seconds after it appears: three
        /// message changes, then the close.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            switch (fase)
            {
                case 0:
                    label1.Text = "Activada";
                    fase++;
                    break;
                case 1:
                    label1.Text = "Cargando aplicación";
                    fase++;
                    break;
                case 2:
                    label1.Text = "Iniciando";
                    fase++;
                    break;
                // fase is not advanced here, so any tick that arrives after Close would close
                // again rather than fall through.
                case 3:
                    this.Close();
                    break;

            }
        }

        private void radButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Splash));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.radButton1 = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(27, 252);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(276, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "Comprobando licencia...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radButton1
            // 
            this.radButton1.Location = new System.Drawing.Point(405, 264);
            this.radButton1.Name = "radButton1";
            this.radButton1.Size = new System.Drawing.Size(58, 24);
            this.radButton1.TabIndex = 1;
            this.radButton1.Text = "Cerrar";
            this.radButton1.Visible = false;
            this.radButton1.Click += new System.EventHandler(this.radButton1_Click);
            // 
            // Splash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(475, 300);
            this.Controls.Add(this.radButton1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Splash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Splash";
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
