/*
 * Drives the history tab of the main window and the Registro row control through xUnit. It uses
 * helpers inherited from Prueba to reach controls and handlers by name.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AstinusWForms;
using AstinusWForms.Control;
using AstinusWForms.Modelo;
using Telerik.WinControls.UI;
using Xunit;

namespace Tests
{
    public class HistorialTests : Prueba
    {
        [Fact]
        public void EditaRegistro()
        {
            DateTime ocho = DateTime.Today.AddHours(8);
            // Saved first, because ClienteHoras, used at the end of the test, takes its server and
            // credentials from Configuracion.Elemento.
            Configuracion.SaveConfig(url, "ana", "ana123");
            Guarda(new Hora {entrada = ocho, salida = ocho.AddHours(7)});
            using (Principal p = Arranca("ana", "ana123"))
            {
                Campo<TabControl>(p, "TCPrincipal").SelectedIndex = 1;
                FlowLayoutPanel lista = Campo<FlowLayoutPanel>(p, "FLPHistorial");
                Registro fila = lista.Controls.Cast<Registro>().Single();
                // The dialog shows the stored 15:00 exit. Saving moves the entry two hours back,
                // from 08:00 to 06:00.
                Dialogo<EditarHora>(() => Llama(fila, "Registro_MouseClick", null, null), e =>
                {
                    Assert.Equal(ocho.AddHours(7), e.Salida);
                    e.Entrada = ocho.AddHours(-2);
                    Campo<RadButton>(e, "bGuardar").PerformClick();
                });
                // After the save the list holds a new single row with the new entry, and the
                // clicked row is disposed: the history is rebuilt, not patched.
                Assert.Equal(ocho.AddHours(-2), lista.Controls.Cast<Registro>().Single().Entrada);
                Assert.True(fila.IsDisposed);
                ClienteHoras c = new ClienteHoras();
                c.Lista();
                // The server still has one record: with the id kept, Nuevo sent a PUT that
                // replaced the record instead of a POST adding a second.
                Assert.Equal(ocho.AddHours(-2), Assert.Single(c.horas).entrada);
            }
        }

        [Fact]
        public void RegistroMuestraLaDiferencia()
        {
            DateTime ocho = new DateTime(2026, 3, 2, 8, 0, 0);
            // Each row runs from 08:00 to the given number of hours later; a negative number puts
            // the exit before the entry.
            Func<double, Registro> fila = horas => new Registro {Entrada = ocho, Salida = ocho.AddHours(horas)};
            Label diferencia = Campo<Label>(fila(8), "LDiferencial");
            // Exactly 8 hours shows a plus sign and a space, in LightSeaGreen; 9.25 hours (9h 15m)
            // turns the label Orange.
            Assert.Equal("+ 8h, 0m", diferencia.Text);
            Assert.Equal(Color.LightSeaGreen, diferencia.ForeColor);
            Assert.Equal(Color.Orange, Campo<Label>(fila(9.25), "LDiferencial").ForeColor);
            diferencia = Campo<Label>(fila(-1.5), "LDiferencial");
            // Minus 1.5 hours shows the minus sign with no space and 30 minutes, in Red.
            Assert.Equal("-1h, 30m", diferencia.Text);
            Assert.Equal(Color.Red, diferencia.ForeColor);

            // 20 hours after 08:00 is 04:00 the next day, so the entry date shows and the exit
            // date turns Red. A same-day row hides the entry date.
            Registro otroDia = fila(20);
            Assert.True(Campo<Label>(otroDia, "LFechaEntrada").Visible);
            Assert.Equal(Color.Red, Campo<Label>(otroDia, "LFechaSalida").ForeColor);
            Assert.False(Campo<Label>(fila(8), "LFechaEntrada").Visible);
        }
    }
}
