/*
 * Exercises the main window: its starting state with a saved login, clocking in and out through
 * bFichar, the record checks shown in LComprobacion, and the Splash dialog. State changes that the
 * window shows on its timer are triggered by calling timer1_Tick directly, and tab switches are
 * used to make it read the records again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AstinusWForms;
using AstinusWForms.Modelo;
using Telerik.WinControls.UI;
using Xunit;

namespace Tests
{
    public class PrincipalTests : Prueba
    {
        [Fact]
        public void ArrancaConLoginGuardado()
        {
            using (Principal p = Arranca("ana", "ana123"))
            {
                Assert.Equal("LORMEVEX Control Horario - Ana García", p.Text);
                // A user with no records starts with no last entry, and the button offers to clock
                // in.
                Assert.Equal("Sin registros", Campo<Label>(p, "lUltimo").Text);
                Assert.Equal("Registrar Entrada", Campo<RadButton>(p, "bFichar").Text);
            }
        }

        [Fact]
        public void FichaEntradaYSalida()
        {
            using (Principal p = Arranca("ana", "ana123"))
            {
                RadButton bFichar = Campo<RadButton>(p, "bFichar");
                Label lUltimo = Campo<Label>(p, "lUltimo");
                // The first click stores an entry. The label changes at once, but the button text
                // is read only after the test calls timer1_Tick itself.
                bFichar.PerformClick();
                Assert.StartsWith("Entrada ", lUltimo.Text);
                Assert.True(Campo<Timer>(p, "timer1").Enabled);
                Llama(p, "timer1_Tick", null, EventArgs.Empty);
                Assert.Equal("Registrar Salida", bFichar.Text);

                bFichar.PerformClick();
                Assert.StartsWith("Salida ", lUltimo.Text);
                ClienteHoras c = new ClienteHoras();
                c.Lista();
                // The exit closes the same record rather than adding one: the server holds a
                // single record, now with salida set.
                Assert.NotNull(Assert.Single(c.horas).salida);

                Llama(p, "timer1_Tick", null, EventArgs.Empty);
                // With the server stopped, the next click can't reach it and the button shows the
                // retry text.
                servidor.Parar();
                bFichar.PerformClick();
                Assert.Equal("Error de conexión Reintentar", bFichar.Text);
            }
        }

        [Fact]
        public void CompruebaRegistros()
        {
            DateTime ocho = DateTime.Today.AddHours(8);
            Configuracion.SaveConfig(url, "ana", "ana123");
            // One 8-hour record for today checks as correct.
            Guarda(new Hora {entrada = ocho, salida = ocho.AddHours(8)});
            using (Principal p = Arranca("ana", "ana123"))
            {
                TabControl tc = Campo<TabControl>(p, "TCPrincipal");
                Label l = Campo<Label>(p, "LComprobacion");
                Assert.Equal("Registros correctos", l.Text);

                // A second record of 9.5 hours turns the label Orange. The test switches to tab 2
                // and back to 0 before reading the label again.
                Hora larga = Guarda(new Hora {entrada = ocho, salida = ocho.AddHours(9.5)});
                tc.SelectedIndex = 2;
                tc.SelectedIndex = 0;
                Assert.Equal(Color.Orange, l.ForeColor);

                // Moving that record's exit to 07:00, an hour before its 08:00 entry, makes the
                // interval negative, which gives the red error text.
                larga.salida = ocho.AddHours(-1);
                Guarda(larga);
                tc.SelectedIndex = 2;
                tc.SelectedIndex = 0;
                Assert.Equal("ERROR, Intervalo(s) negativos", l.Text);
                Assert.Equal(Color.Red, l.ForeColor);
            }
        }

        [Fact]
        public void AcercaDe()
        {
            using (Principal p = Arranca("luis", "luis123"))
            {
                Campo<TabControl>(p, "TCPrincipal").SelectedIndex = 1;
                // The Splash opened from tab 1 starts with timer1 off and is closed through its
                // own radButton1.
                Dialogo<Splash>(() => Campo<RadButton>(p, "radButton2").PerformClick(), s =>
                {
                    Assert.False(Campo<Timer>(s, "timer1").Enabled);
                    Assert.Equal("1.0.0", Campo<Label>(s, "label1").Text);
                    Campo<RadButton>(s, "radButton1").PerformClick();
                });
            }
        }
    }
}
