namespace AstinusWForms.Control
{
    partial class Registro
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LEntrada = new System.Windows.Forms.Label();
            this.LFechaEntrada = new System.Windows.Forms.Label();
            this.LFechaSalida = new System.Windows.Forms.Label();
            this.LSalida = new System.Windows.Forms.Label();
            this.LDiferencial = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LEntrada
            // 
            this.LEntrada.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LEntrada.ForeColor = System.Drawing.Color.DarkGreen;
            this.LEntrada.Location = new System.Drawing.Point(6, 7);
            this.LEntrada.Name = "LEntrada";
            this.LEntrada.Size = new System.Drawing.Size(75, 23);
            this.LEntrada.TabIndex = 0;
            this.LEntrada.Text = "--:--";
            this.LEntrada.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LEntrada.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Registro_MouseClick);
            this.LEntrada.MouseEnter += new System.EventHandler(this.Registro_MouseEnter);
            this.LEntrada.MouseLeave += new System.EventHandler(this.Registro_MouseLeave);
            // 
            // LFechaEntrada
            // 
            this.LFechaEntrada.Location = new System.Drawing.Point(7, 38);
            this.LFechaEntrada.Name = "LFechaEntrada";
            this.LFechaEntrada.Size = new System.Drawing.Size(135, 21);
            this.LFechaEntrada.TabIndex = 1;
            this.LFechaEntrada.Text = "label1";
            this.LFechaEntrada.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LFechaEntrada.Visible = false;
            this.LFechaEntrada.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Registro_MouseClick);
            this.LFechaEntrada.MouseEnter += new System.EventHandler(this.Registro_MouseEnter);
            this.LFechaEntrada.MouseLeave += new System.EventHandler(this.Registro_MouseLeave);
            // 
            // LFechaSalida
            // 
            this.LFechaSalida.Location = new System.Drawing.Point(174, 38);
            this.LFechaSalida.Name = "LFechaSalida";
            this.LFechaSalida.Size = new System.Drawing.Size(135, 21);
            this.LFechaSalida.TabIndex = 2;
            this.LFechaSalida.Text = "label2";
            this.LFechaSalida.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LFechaSalida.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Registro_MouseClick);
            this.LFechaSalida.MouseEnter += new System.EventHandler(this.Registro_MouseEnter);
            this.LFechaSalida.MouseLeave += new System.EventHandler(this.Registro_MouseLeave);
            // 
            // LSalida
            // 
            this.LSalida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LSalida.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LSalida.ForeColor = System.Drawing.Color.Firebrick;
            this.LSalida.Location = new System.Drawing.Point(234, 6);
            this.LSalida.Name = "LSalida";
            this.LSalida.Size = new System.Drawing.Size(75, 24);
            this.LSalida.TabIndex = 3;
            this.LSalida.Text = "--:--";
            this.LSalida.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.LSalida.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Registro_MouseClick);
            this.LSalida.MouseEnter += new System.EventHandler(this.Registro_MouseEnter);
            this.LSalida.MouseLeave += new System.EventHandler(this.Registro_MouseLeave);
            // 
            // LDiferencial
            // 
            this.LDiferencial.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LDiferencial.ForeColor = System.Drawing.Color.LightSeaGreen;
            this.LDiferencial.Location = new System.Drawing.Point(87, 7);
            this.LDiferencial.Name = "LDiferencial";
            this.LDiferencial.Size = new System.Drawing.Size(141, 23);
            this.LDiferencial.TabIndex = 4;
            this.LDiferencial.Text = "--:--";
            this.LDiferencial.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LDiferencial.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Registro_MouseClick);
            this.LDiferencial.MouseEnter += new System.EventHandler(this.Registro_MouseEnter);
            this.LDiferencial.MouseLeave += new System.EventHandler(this.Registro_MouseLeave);
            // 
            // Registro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.LDiferencial);
            this.Controls.Add(this.LSalida);
            this.Controls.Add(this.LFechaSalida);
            this.Controls.Add(this.LFechaEntrada);
            this.Controls.Add(this.LEntrada);
            this.Name = "Registro";
            this.Size = new System.Drawing.Size(316, 62);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Registro_MouseClick);
            this.MouseEnter += new System.EventHandler(this.Registro_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.Registro_MouseLeave);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label LEntrada;
        private System.Windows.Forms.Label LFechaEntrada;
        private System.Windows.Forms.Label LFechaSalida;
        private System.Windows.Forms.Label LSalida;
        private System.Windows.Forms.Label LDiferencial;
    }
}
