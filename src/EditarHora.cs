/*
 * Shows one record's entry and exit in two pickers and, on Guardar, sends them with the id and
 * user_id fields through ClienteHoras.Nuevo. The form closes only when that call succeeds. The
 * caller must fill id, user_id, Entrada and Salida before showing the form, in that order, because
 * the Salida setter falls back on the entry picker.
 */
using System;
using System.Windows.Forms;
using AstinusWForms.Modelo;

namespace AstinusWForms
{
    /// <summary>
    /// Edits the times of one record and stores it with the same id. An empty exit leaves the
    /// record open.
    /// </summary>
    public class EditarHora : Form
    {
        /// <summary>
        /// Copied unchanged into the Hora that is sent; when it is null, Nuevo posts a new record
        /// instead of replacing one.
        /// </summary>
        public string id;
        public string user_id;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DTPEntrada;
        private System.Windows.Forms.DateTimePicker DTPSalida;
        private System.Windows.Forms.Label LMensaje;
        private Telerik.WinControls.UI.RadButton bGuardar;

        public DateTime Entrada
        {
            get { return DTPEntrada.Value; }
            set { DTPEntrada.Value = value; }
        }

        public DateTime? Salida
        {
            // The picker's checkbox decides the result, not its date: when it is unchecked this
            // returns null, whatever date the picker shows.
            get { return DTPSalida.Checked ? DTPSalida.Value : (DateTime?) null; }
            set
            {
                // A DateTimePicker can't hold null, so a null exit leaves the picker on the entry
                // time and unchecked; set Entrada first, or the fallback is the old entry.
                DTPSalida.Value = value ?? DTPEntrada.Value;
                DTPSalida.Checked = value.HasValue;
            }
        }

        public EditarHora()
        {
            InitializeComponent();
        }

        private void bGuardar_Click(object sender, EventArgs e)
        {
            ClienteHoras horas = new ClienteHoras();
            horas.hora = new Hora {id = id, user_id = user_id, entrada = Entrada, salida = Salida};
            // Nuevo gives false only when Pide returned null, which happens on a WebException. The
            // dialog then stays open with the message, so Guardar can be pressed again.
            if (horas.Nuevo())
            {
                Close();
            }
            else
            {
                LMensaje.Text = "Error de conexión, no se ha guardado";
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.DTPEntrada = new System.Windows.Forms.DateTimePicker();
            this.DTPSalida = new System.Windows.Forms.DateTimePicker();
            this.LMensaje = new System.Windows.Forms.Label();
            this.bGuardar = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.bGuardar)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 20);
            this.label1.Text = "Entrada";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 20);
            this.label2.Text = "Salida";
            // 
            // DTPEntrada
            // 
            this.DTPEntrada.CustomFormat = "dd/MM/yyyy HH:mm";
            this.DTPEntrada.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DTPEntrada.Location = new System.Drawing.Point(95, 17);
            this.DTPEntrada.Name = "DTPEntrada";
            this.DTPEntrada.Size = new System.Drawing.Size(180, 20);
            // 
            // DTPSalida
            // 
            this.DTPSalida.CustomFormat = "dd/MM/yyyy HH:mm";
            this.DTPSalida.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.DTPSalida.Location = new System.Drawing.Point(95, 52);
            this.DTPSalida.Name = "DTPSalida";
            this.DTPSalida.ShowCheckBox = true;
            this.DTPSalida.Size = new System.Drawing.Size(180, 20);
            // 
            // LMensaje
            // 
            this.LMensaje.ForeColor = System.Drawing.Color.Red;
            this.LMensaje.Location = new System.Drawing.Point(20, 85);
            this.LMensaje.Name = "LMensaje";
            this.LMensaje.Size = new System.Drawing.Size(255, 20);
            // 
            // bGuardar
            // 
            this.bGuardar.Location = new System.Drawing.Point(175, 112);
            this.bGuardar.Name = "bGuardar";
            this.bGuardar.Size = new System.Drawing.Size(100, 28);
            this.bGuardar.Text = "Guardar";
            this.bGuardar.Click += new System.EventHandler(this.bGuardar_Click);
            // 
            // EditarHora
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(295, 155);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DTPEntrada);
            this.Controls.Add(this.DTPSalida);
            this.Controls.Add(this.LMensaje);
            this.Controls.Add(this.bGuardar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditarHora";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Editar registro";
            ((System.ComponentModel.ISupportInitialize)(this.bGuardar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
