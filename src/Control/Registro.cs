/*
 * Renders one time record as a row. The Entrada setter fills the entry labels, and the Salida
 * setter fills the exit labels and an elapsed-time label coloured by sign and length. Salida reads
 * the stored entrada, so Entrada must be set first. Hovering draws a border. A click anywhere on
 * the row opens an EditarHora dialog preloaded with id, user_id and both times, then raises
 * Editado.
 */
using AstinusWForms.Modelo;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AstinusWForms.Control
{
    public partial class Registro : UserControl
    {
        public string id;
        public string user_id;
        public event EventHandler Editado;

        private DateTime entrada;
        public DateTime Entrada
        {
            get { return entrada; }
            set
            {
                entrada = value;
                LEntrada.Text = value.ToShortTimeString();
                LFechaEntrada.Text = value.ToShortDateString();
                // Also shows the entry date on the right-hand label, so a record with no exit
                // still shows its date until Salida replaces it.
                LFechaSalida.Text = value.ToShortDateString();
            }
        }
        private DateTime? salida;
        public DateTime? Salida
        {
            get { return salida; }
            set
            {
                // A null value only stores the field and leaves every label as it was.
                salida = value;
                if (value.HasValue)
                {
                    LSalida.Text = value.Value.ToShortTimeString();
                    LFechaSalida.Text = value.Value.ToShortDateString();
                    LDiferencial.ForeColor = Color.LightSeaGreen;

                    // For a negative span such as 1.5 hours before entry, Ceiling gives -1 and the
                    // absolute Minutes gives 30, so the label reads -1h, 30m in red.
                    if ((value.Value - entrada).TotalHours < 0)
                    {
                        LDiferencial.Text = Math.Ceiling((value.Value - entrada).TotalHours).ToString() + "h, " + Math.Abs((value.Value - entrada).Minutes).ToString() + "m";
                        LDiferencial.ForeColor = Color.Red;
                    }
                    else
                    {
                        LDiferencial.Text = "+ " + Math.Floor((value.Value - entrada).TotalHours).ToString() + "h, " + (value.Value - entrada).Minutes.ToString() + "m";
                        // From 09:00 to 17:30, TotalHours is 8.5, so the label reads + 8h, 30m and
                        // turns orange.
                        if ((value.Value - entrada).TotalHours > 8)
                        {
                            LDiferencial.ForeColor = Color.Orange;
                        }
                    }

                    if (value.Value.ToShortDateString() != entrada.ToShortDateString())
                    {
                        LFechaSalida.ForeColor = Color.Red;
                        LFechaEntrada.ForeColor = Color.Red;
                        LFechaEntrada.Visible = true;
                    }
                }
            }
        }

        public Registro()
        {
            InitializeComponent();
        }

        private void Registro_MouseEnter(object sender, EventArgs e)
        {
            this.BorderStyle = BorderStyle.FixedSingle;
        }

        private void Registro_MouseLeave(object sender, EventArgs e)
        {
            // Changing the border recreates the window under Mono, which raises a leave while the
            // pointer is still inside; only a real leave drops the border.
            if (!ClientRectangle.Contains(PointToClient(Cursor.Position)))
                this.BorderStyle = BorderStyle.None;
        }

        private void Registro_MouseClick(object sender, MouseEventArgs e)
        {
            EditarHora h = new EditarHora();
            h.id = id;
            h.user_id = user_id;
            h.Entrada = entrada;
            h.Salida = salida;
            h.ShowDialog(this);
            h.Dispose();

            // Raised after every dialog close, whatever its result.
            Editado?.Invoke(this, EventArgs.Empty);
        }
    }
}
