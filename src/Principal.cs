/*
 * Main time-clock window: at startup it loads the stored configuration and tests the saved
 * credentials, and it shows a login dialog if either step fails. Once logged in, InicializaTodo
 * builds the hours client, shows the splash and refreshes the screen. ActualizaDatos reads the
 * last record and sets proximaEntrada, which then drives both the button text in
 * ActualizaBotonFichar and the action in bFichar_Click. A successful registration hides the button
 * and starts a timer that brings it back. The history tab rebuilds its rows from horas.Lista and
 * reloads itself whenever a row reports an edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Drawing;
using System.Windows.Forms;
using AstinusWForms.Modelo;

namespace AstinusWForms
{
    public partial class Principal : Form
    {
        /// <summary>
        /// True means the next click records an entry, false means it closes the open record;
        /// ActualizaDatos sets it after every refresh.
        /// </summary>
        private bool proximaEntrada = false;
        /// <summary>
        /// Null until InicializaTodo runs, so ActualizaDatos, CompruebaRegistros and the click and
        /// tab handlers must not run before a successful login.
        /// </summary>
        private ClienteHoras horas;

        private System.Windows.Forms.Label lUltimo;
        private System.Windows.Forms.Label lResultado;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.TabControl TCPrincipal;
        private System.Windows.Forms.TabPage TPFichar;
        private System.Windows.Forms.TabPage TPHistorial;
        private System.Windows.Forms.FlowLayoutPanel FLPHistorial;
        private System.Windows.Forms.Label LComprobacion;
        private Telerik.WinControls.UI.RadButton bFichar;
        private Telerik.WinControls.RoundRectShape roundRectShape1;
        private Telerik.WinControls.UI.RadButton radButton1;
        private System.Windows.Forms.TabPage TPOpciones;
        private Telerik.WinControls.UI.RadButton radButton2;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Owns timer1 and roundRectShape1, which are released through Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Principal()
        {
            InitializeComponent();
            InicializaAplicacion();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InicializaAplicacion()
        {
            // Either a missing configuration or a failed test login with the stored server, user
            // and password ends in the login dialog.
            if (Configuracion.LoadConfig())
            {
                //hacemos login test
                ClienteUsuarios cu = new ClienteUsuarios(Configuracion.Elemento.AServer,Configuracion.Elemento.AUser,Configuracion.Elemento.APassword);
                if (cu.TestLogin())
                {
                    InicializaTodo();
                }
                else
                {
                    AbrirLogin();
                }
            }
            else
            {
                AbrirLogin();
            }
        }

        private void AbrirLogin()
        {
            Login l =new Login();
            l.LoginSucceeded += LoginOnLoginSucceeded;
            l.LoginFailed += LoginOnLoginFailed;
            // Modal, so this blocks until one of the two handlers disposes the dialog.
            l.ShowDialog(this);
        }

        /// <summary>
        /// Disposing the sender closes the modal login before the main screen is initialized.
        /// </summary>
        private void LoginOnLoginSucceeded(object sender, EventArgs eventArgs)
        {
            ((Form) sender).Dispose();
            InicializaTodo();
        }

        /// <summary>
        /// Order matters: horas must exist before ActualizaDatos, and ActualizaDatos must set
        /// proximaEntrada before ActualizaBotonFichar picks the button text; the splash is modal
        /// and delays both.
        /// </summary>
        private void InicializaTodo()
        {
            //aplicar titulo
            Text = "LORMEVEX Control Horario - "+Estaticos.NombreUsuario;

            //cliente horas
            horas =new ClienteHoras();

            //splash
            Splash s = new Splash();
            s.ShowDialog(this);

            //si no tiene permiso esconder la pestaña
            if (!Estaticos.historial)
            {
                // With the tab removed, TCPrincipal_SelectedIndexChanged never reaches the history
                // branch, so CargaHistorial is not called.
                TCPrincipal.TabPages.Remove(TPHistorial);
            }
            ActualizaDatos();
            ActualizaBotonFichar();
        }

        /// <summary>
        /// A failed login closes the dialog and ends the whole application rather than leaving an
        /// empty main window.
        /// </summary>
        private void LoginOnLoginFailed(object sender, EventArgs eventArgs)
        {
            WindowState = FormWindowState.Minimized;
            ((Form)sender).Dispose();
            Application.Exit();
        }

        private void BSalir_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Colours the label blue when there are no records, green when the last record is an open
        /// entry and red when it is closed.
        /// </summary>
        private void  ActualizaDatos()
        {
            CompruebaRegistros();
            horas.Ultima();

            //comprobamos si es vacío
            if (horas.hora.id == null)
            {
                lUltimo.Text = "Sin registros";
                lUltimo.ForeColor = Color.Blue;
            }
            else
            {
                //comprobamos si es in o out
                if (horas.hora.salida == null)
                {
                    lUltimo.Text = "Entrada " + horas.hora.entrada.ToShortDateString() +
                                   " a las " + horas.hora.entrada.ToShortTimeString();
                    lUltimo.ForeColor = Color.Green;
                }
                else
                {
                    // salida is nullable; the cast is valid because this branch only runs when it
                    // is not null.
                    lUltimo.Text = "Salida " + ((DateTime) horas.hora.salida).ToShortDateString() +
                                   " a las " + ((DateTime)horas.hora.salida).ToShortTimeString();
                    lUltimo.ForeColor = Color.Red;
                }
            }

            // Example: last record with an id and no salida is an open shift, so the next action
            // is exit; no records (null id) or a closed record make the next action an entry.
            if (horas.hora.salida == null && horas.hora.id != null)
            {
                //proxima será salida;
                proximaEntrada = false;
            }
            else
            {
                //proxima será entrada
                proximaEntrada = true;
            }
        }

        private void ActualizaBotonFichar()
        {
            lResultado.Visible = false;
            if (proximaEntrada)
            {
                bFichar.Text = "Registrar Entrada";
            }
            else
            {
                bFichar.Text = "Registrar Salida";
            }
            bFichar.Enabled = true;
            bFichar.Visible = true;
        }

        /// <summary>
        /// Both branches share the success path; on failure the button stays enabled with retry
        /// text and proximaEntrada is unchanged, so the next click repeats the same action.
        /// </summary>
        private void bFichar_Click(object sender, EventArgs e)
        {
            if (proximaEntrada)
            {
                // An entry is a new Hora for the current user stamped with the current time and no
                // salida.
                horas.hora = new Hora() {user_id = Estaticos.userID, entrada = DateTime.Now};
                if (horas.Nuevo())
                {
                    bFichar.Enabled = false;
                    bFichar.Text = "Registrado";
                    bFichar.Visible = false;
                    lResultado.Visible = true;
                    ActualizaDatos();
                    // timer1 fires after 3000 ms, so the confirmation label shows for about 3
                    // seconds before timer1_Tick restores the button.
                    timer1.Enabled = true;
                }
                else
                {
                    bFichar.Text = "Error de conexión Reintentar";
                }

            }
            else
            {
                // An exit stamps salida on horas.hora, relying on it still being the open record
                // read by Ultima in ActualizaDatos.
                horas.hora.salida = DateTime.Now;
                if (horas.Nuevo())
                {
                    bFichar.Enabled = false;
                    bFichar.Text = "Registrado";
                    bFichar.Visible = false;
                    lResultado.Visible = true;
                    ActualizaDatos();
                    timer1.Enabled = true;
                }
                else
                {
                    bFichar.Text = "Error de conexión Reintentar";
                }
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so the tick runs only once per registration.
            timer1.Enabled = false;
            ActualizaBotonFichar();
        }

        /// <summary>
        /// Matches on the tab's Name string, so renaming a TabPage in the designer silently stops
        /// its refresh; the options tab has no case and does nothing.
        /// </summary>
        private void TCPrincipal_SelectedIndexChanged(object sender, EventArgs e)
        {
            //a pulso
            switch (TCPrincipal.SelectedTab.Name)
            {
                case "TPFichar":
                    CompruebaRegistros();
                    break;
                case "TPHistorial":
                    CargaHistorial();
                    break;
            }
        }

        private void CargaHistorial()
        {
            // The cast assumes FLPHistorial holds only Registro controls; any other control throws
            // here. Handlers are detached and the old rows disposed, so they no longer call back.
            foreach (AstinusWForms.Control.Registro c in new System.Collections.ArrayList(FLPHistorial.Controls))
            {
                c.Editado -= ManejaRegistroEditado;
                c.Dispose();
            }
            FLPHistorial.Controls.Clear();

            // Row counter used only for striping: rows 0, 2, 4 get a white background and odd rows
            // keep the default.
            int i = 0;
            horas.Lista();
            foreach (Hora hora in horas.horas)
            {
                AstinusWForms.Control.Registro c = new Control.Registro();
                // Any edit in a row reloads the whole list from horas.Lista.
                c.Editado += ManejaRegistroEditado;
                c.id = hora.id;
                c.user_id = hora.user_id;
                c.Entrada = hora.entrada;
                c.Salida = hora.salida;
                if (i%2 == 0)
                {
                    c.BackColor = Color.White;
                }
                // Combined with the top-down flow panel, rows stack in the order returned by
                // horas.Lista.
                c.Dock = DockStyle.Top;
                FLPHistorial.Controls.Add(c);
                i++;
            }
        }

        private void ManejaRegistroEditado(object sender, EventArgs e)
        {
            CargaHistorial();
        }

        /// <summary>
        /// Resets the label to OK and then scans every closed record, stopping at the first
        /// offending one; open records without salida are skipped. Example: entry 08:00 and exit
        /// 17:30 gives 9.5 hours, so the orange alert is shown.
        /// </summary>
        private void  CompruebaRegistros()
        {
            horas.Lista();
            LComprobacion.ForeColor = Color.Black;
            LComprobacion.Text = "Registros correctos";

            foreach (Hora h in horas.horas)
            {
                //comprobamos intervalos negativos
                if (h.salida != null)
                {
                    // Subtracting from a nullable DateTime yields a nullable TimeSpan; Value is
                    // present because salida was checked above.
                    if ((h.salida - h.entrada).Value.TotalHours < 0)
                    {
                        LComprobacion.ForeColor = Color.Red;
                        LComprobacion.Text = "ERROR, Intervalo(s) negativos";
                        return;
                    }

                    // Checked after the negative test for the same record, but an earlier record
                    // over 8 hours ends the scan before a later negative one is reached.
                    if ((h.salida - h.entrada).Value.TotalHours > 8)
                    {
                        LComprobacion.ForeColor = Color.Orange;
                        LComprobacion.Text = "ALERTA, Intervalo(s) superiores a 8 horas";
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The about mode of Splash stops its timer and waits for its close button; the dialog is
        /// disposed after it returns.
        /// </summary>
        private void radButton2_Click(object sender, EventArgs e)
        {
            Splash s =new Splash(true);
            s.ShowDialog(this);
            s.Dispose();

        }

        /// <summary>
        /// Change of user: on success InicializaTodo runs again and recreates horas with the new
        /// session; on failure the application exits.
        /// </summary>
        private void radButton1_Click(object sender, EventArgs e)
        {
            Login l = new Login();
            l.LoginSucceeded += LoginOnLoginSucceeded;
            l.LoginFailed += LoginOnLoginFailed;
            l.ShowDialog(this);
        }

        private Telerik.WinControls.UI.RadButton BSalir;

        /// <summary>
        /// Builds the three tabs and wires the tab change, the button clicks and the 3000 ms timer
        /// to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TCPrincipal = new System.Windows.Forms.TabControl();
            this.TPFichar = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lUltimo = new System.Windows.Forms.Label();
            this.bFichar = new Telerik.WinControls.UI.RadButton();
            this.roundRectShape1 = new Telerik.WinControls.RoundRectShape(this.components);
            this.lResultado = new System.Windows.Forms.Label();
            this.LComprobacion = new System.Windows.Forms.Label();
            this.TPHistorial = new System.Windows.Forms.TabPage();
            this.FLPHistorial = new System.Windows.Forms.FlowLayoutPanel();
            this.TPOpciones = new System.Windows.Forms.TabPage();
            this.radButton1 = new Telerik.WinControls.UI.RadButton();
            this.radButton2 = new Telerik.WinControls.UI.RadButton();
            this.BSalir = new Telerik.WinControls.UI.RadButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bFichar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BSalir)).BeginInit();
            this.SuspendLayout();
            // 
            // TCPrincipal
            // 
            this.TCPrincipal.Controls.Add(this.TPFichar);
            this.TCPrincipal.Controls.Add(this.TPHistorial);
            this.TCPrincipal.Controls.Add(this.TPOpciones);
            this.TCPrincipal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TCPrincipal.Name = "TCPrincipal";
            this.TCPrincipal.SelectedIndexChanged += new System.EventHandler(this.TCPrincipal_SelectedIndexChanged);
            // 
            // TPFichar
            // 
            this.TPFichar.Controls.Add(this.pictureBox1);
            this.TPFichar.Controls.Add(this.lUltimo);
            this.TPFichar.Controls.Add(this.bFichar);
            this.TPFichar.Controls.Add(this.lResultado);
            this.TPFichar.Controls.Add(this.LComprobacion);
            this.TPFichar.Name = "TPFichar";
            this.TPFichar.Text = "Fichar";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(20, 15);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(310, 90);
            // 
            // lUltimo
            // 
            this.lUltimo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lUltimo.Location = new System.Drawing.Point(20, 120);
            this.lUltimo.Name = "lUltimo";
            this.lUltimo.Size = new System.Drawing.Size(310, 30);
            this.lUltimo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bFichar
            // 
            this.bFichar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.bFichar.Location = new System.Drawing.Point(75, 165);
            this.bFichar.Name = "bFichar";
            this.bFichar.Shape = this.roundRectShape1;
            this.bFichar.Size = new System.Drawing.Size(200, 60);
            this.bFichar.Click += new System.EventHandler(this.bFichar_Click);
            // 
            // lResultado
            // 
            this.lResultado.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lResultado.ForeColor = System.Drawing.Color.Green;
            this.lResultado.Location = new System.Drawing.Point(20, 180);
            this.lResultado.Name = "lResultado";
            this.lResultado.Size = new System.Drawing.Size(310, 30);
            this.lResultado.Text = "Registrado correctamente";
            this.lResultado.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lResultado.Visible = false;
            // 
            // LComprobacion
            // 
            this.LComprobacion.Location = new System.Drawing.Point(20, 250);
            this.LComprobacion.Name = "LComprobacion";
            this.LComprobacion.Size = new System.Drawing.Size(310, 40);
            this.LComprobacion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TPHistorial
            // 
            this.TPHistorial.Controls.Add(this.FLPHistorial);
            this.TPHistorial.Name = "TPHistorial";
            this.TPHistorial.Text = "Historial";
            // 
            // FLPHistorial
            // 
            this.FLPHistorial.AutoScroll = true;
            this.FLPHistorial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FLPHistorial.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.FLPHistorial.Name = "FLPHistorial";
            this.FLPHistorial.WrapContents = false;
            // 
            // TPOpciones
            // 
            this.TPOpciones.Controls.Add(this.radButton1);
            this.TPOpciones.Controls.Add(this.radButton2);
            this.TPOpciones.Controls.Add(this.BSalir);
            this.TPOpciones.Name = "TPOpciones";
            this.TPOpciones.Text = "Opciones";
            // 
            // radButton1
            // 
            this.radButton1.Location = new System.Drawing.Point(75, 40);
            this.radButton1.Name = "radButton1";
            this.radButton1.Size = new System.Drawing.Size(200, 40);
            this.radButton1.Text = "Cambiar usuario";
            this.radButton1.Click += new System.EventHandler(this.radButton1_Click);
            // 
            // radButton2
            // 
            this.radButton2.Location = new System.Drawing.Point(75, 100);
            this.radButton2.Name = "radButton2";
            this.radButton2.Size = new System.Drawing.Size(200, 40);
            this.radButton2.Text = "Acerca de";
            this.radButton2.Click += new System.EventHandler(this.radButton2_Click);
            // 
            // BSalir
            // 
            this.BSalir.Location = new System.Drawing.Point(75, 160);
            this.BSalir.Name = "BSalir";
            this.BSalir.Size = new System.Drawing.Size(200, 40);
            this.BSalir.Text = "Salir";
            this.BSalir.Click += new System.EventHandler(this.BSalir_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Principal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 340);
            this.Controls.Add(this.TCPrincipal);
            this.Name = "Principal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LORMEVEX Control Horario";
            ((System.ComponentModel.ISupportInitialize)(this.bFichar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radButton2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BSalir)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
