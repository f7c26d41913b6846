/*
 * Collects server, user and password, checks them with ClienteUsuarios.TestLogin and reports the
 * outcome through LoginSucceeded or LoginFailed. The login is saved to Configuracion only when the
 * server accepts it. Both events go through Avisa, which marks the dialog resolved before posting
 * the event, so the FormClosed that follows adds no second LoginFailed.
 */
using System;
using System.Windows.Forms;
using AstinusWForms.Modelo;

namespace AstinusWForms
{
    /// <summary>
    /// Asks for the server, user and password. Each dialog raises LoginSucceeded or LoginFailed,
    /// once; closing it without a login counts as failed.
    /// </summary>
    public class Login : Form
    {
        public event EventHandler LoginSucceeded;
        public event EventHandler LoginFailed;

        /// <summary>
        /// Login_FormClosed reads this, so only a dialog closed with no result so far raises
        /// LoginFailed.
        /// </summary>
        private bool resuelto = false;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TBServidor;
        private System.Windows.Forms.TextBox TBUsuario;
        private System.Windows.Forms.TextBox TBPassword;
        private System.Windows.Forms.Label LMensaje;
        private Telerik.WinControls.UI.RadButton bEntrar;

        public Login()
        {
            InitializeComponent();
        }

        private void bEntrar_Click(object sender, EventArgs e)
        {
            string servidor = TBServidor.Text.Trim();
            string usuario = TBUsuario.Text.Trim();
            // The server and user are trimmed, but the password is checked and sent exactly as
            // typed. An empty field only shows the message: no event is raised and the dialog
            // stays open.
            if (servidor == "" || usuario == "" || TBPassword.Text == "")
            {
                LMensaje.Text = "Rellene el servidor, el usuario y la contraseña";
                return;
            }

            ClienteUsuarios cu = new ClienteUsuarios(servidor, usuario, TBPassword.Text);
            if (cu.TestLogin())
            {
                // A refused password never overwrites the stored login.
                Configuracion.SaveConfig(servidor, usuario, TBPassword.Text);
                Avisa(LoginSucceeded);
            }
            else
            {
                // A refused login and an unreachable server both end here, because TestLogin
                // returns false for both.
                Avisa(LoginFailed);
            }
            // This is set after either result, so a modal dialog ends on a failed login too.
            // Callers must tell the outcomes apart by the events, not by DialogResult.
            DialogResult = DialogResult.OK;
        }

        private void Login_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!resuelto)
            {
                Avisa(LoginFailed);
            }
        }

        /// <summary>
        /// The event is raised once the dialog's own loop has ended, so that its handlers may
        /// dispose it and, from the program's loop, end the program.
        /// </summary>
        private void Avisa(EventHandler evento)
        {
            // Set now rather than inside the posted call, because FormClosed can run before the
            // queued event does.
            resuelto = true;
            // The handlers that run are the ones attached when Avisa is called; with none
            // attached, nothing happens.
            BeginInvoke(new Action(() => evento?.Invoke(this, EventArgs.Empty)));
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.TBServidor = new System.Windows.Forms.TextBox();
            this.TBUsuario = new System.Windows.Forms.TextBox();
            this.TBPassword = new System.Windows.Forms.TextBox();
            this.LMensaje = new System.Windows.Forms.Label();
            this.bEntrar = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.bEntrar)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = "Servidor";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.Text = "Usuario";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(20, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 20);
            this.label3.Text = "Contraseña";
            // 
            // TBServidor
            // 
            this.TBServidor.Location = new System.Drawing.Point(105, 17);
            this.TBServidor.Name = "TBServidor";
            this.TBServidor.Size = new System.Drawing.Size(210, 20);
            this.TBServidor.TabIndex = 0;
            // 
            // TBUsuario
            // 
            this.TBUsuario.Location = new System.Drawing.Point(105, 52);
            this.TBUsuario.Name = "TBUsuario";
            this.TBUsuario.Size = new System.Drawing.Size(210, 20);
            this.TBUsuario.TabIndex = 1;
            // 
            // TBPassword
            // 
            this.TBPassword.Location = new System.Drawing.Point(105, 87);
            this.TBPassword.Name = "TBPassword";
            this.TBPassword.Size = new System.Drawing.Size(210, 20);
            this.TBPassword.TabIndex = 2;
            this.TBPassword.UseSystemPasswordChar = true;
            // 
            // LMensaje
            // 
            this.LMensaje.ForeColor = System.Drawing.Color.Red;
            this.LMensaje.Location = new System.Drawing.Point(20, 120);
            this.LMensaje.Name = "LMensaje";
            this.LMensaje.Size = new System.Drawing.Size(295, 30);
            // 
            // bEntrar
            // 
            this.bEntrar.Location = new System.Drawing.Point(215, 155);
            this.bEntrar.Name = "bEntrar";
            this.bEntrar.Size = new System.Drawing.Size(100, 28);
            this.bEntrar.TabIndex = 3;
            this.bEntrar.Text = "Entrar";
            this.bEntrar.Click += new System.EventHandler(this.bEntrar_Click);
            // 
            // Login
            // 
            this.AcceptButton = this.bEntrar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 200);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TBServidor);
            this.Controls.Add(this.TBUsuario);
            this.Controls.Add(this.TBPassword);
            this.Controls.Add(this.LMensaje);
            this.Controls.Add(this.bEntrar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Iniciar sesión";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Login_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.bEntrar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
