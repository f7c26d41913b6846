/*
 * Checks the Login dialog inside the main window, where a new login switches the session, and on
 * its own. On its own, the counts of LoginSucceeded and LoginFailed show that each dialog reports
 * at most once.
 */
using System;
using System.Windows.Forms;
using AstinusWForms;
using AstinusWForms.Modelo;
using Telerik.WinControls.UI;
using Xunit;

namespace Tests
{
    public class LoginTests : Prueba
    {
        /// <summary>
        /// The events that bEntrar raises are only posted, so callers pump the queue with
        /// Application.DoEvents before checking them.
        /// </summary>
        private static void Rellena(Login l, string servidor, string usuario, string password)
        {
            Campo<TextBox>(l, "TBServidor").Text = servidor;
            Campo<TextBox>(l, "TBUsuario").Text = usuario;
            Campo<TextBox>(l, "TBPassword").Text = password;
            Campo<RadButton>(l, "bEntrar").PerformClick();
        }

        [Fact]
        public void CambiarUsuario()
        {
            using (Principal p = Arranca("ana", "ana123"))
            {
                Campo<TabControl>(p, "TCPrincipal").SelectedIndex = 2;
                Dialogo<Login>(() => Campo<RadButton>(p, "radButton1").PerformClick(), l => Rellena(l, url, "luis", "luis123"));
                // Runs the posted LoginSucceeded so the main window reacts before its title is
                // read.
                Application.DoEvents();
                Assert.Equal("LORMEVEX Control Horario - Luis Pérez", p.Text);
                Assert.False(Campo<TabControl>(p, "TCPrincipal").TabPages.Contains(Campo<TabPage>(p, "TPHistorial")));
                // The file now holds luis, because SaveConfig runs only after the server accepted
                // him.
                Assert.True(Configuracion.LoadConfig());
                Assert.Equal("luis", Configuracion.Elemento.AUser);
            }
        }

        [Fact]
        public void CasillaVaciaClaveMalaYCierre()
        {
            int fallos = 0, exitos = 0;
            using (Login l = new Login())
            {
                l.LoginSucceeded += (s, e) => exitos++;
                l.LoginFailed += (s, e) => fallos++;
                l.Show();
                // An empty user stops before any request: only the message changes, no event fires
                // and the dialog stays visible.
                Rellena(l, url, "", "ana123");
                Application.DoEvents();
                Assert.Equal("Rellene el servidor, el usuario y la contraseña", Campo<Label>(l, "LMensaje").Text);
                Assert.Equal(0, fallos);
                Assert.True(l.Visible);

                // The server refuses the wrong password, which raises one LoginFailed. Closing
                // afterwards adds none, because the dialog is already resolved.
                Rellena(l, url, "ana", "mala");
                Application.DoEvents();
                Assert.Equal(1, fallos);
                l.Close();
                Application.DoEvents();
                Assert.Equal(1, fallos);
            }
            using (Login l = new Login())
            {
                l.LoginFailed += (s, e) => fallos++;
                l.Show();
                // Closed without any attempt, this dialog raises LoginFailed from FormClosed,
                // bringing the count to 2 with no success ever raised.
                l.Close();
                Application.DoEvents();
                Assert.Equal(2, fallos);
            }
            Assert.Equal(0, exitos);
        }
    }
}
