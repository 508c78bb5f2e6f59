/*
 * Calls ServicoBalanca through IServicoBalanca the way a calling program would, checking
 * string-array returns whose first element is a status code, "0" on success. Also checks that
 * ProtocolHandler adds and then removes the talrotec scheme under the current user's registry
 * classes.
 */
using System.IO;
using DalreDor.Interfaces;
using DalreDor.Services;
using Microsoft.Win32;
using Xunit;

namespace DalreDor.Tests
{
    public class ServicoBalancaTests
    {
        [Fact]
        public void ServicoBalanca_ComoUmProgramaChamador()
        {
            IServicoBalanca servico = new ServicoBalanca();
            var configurada = true;
            float peso = 0, quantidade = 0;

            Ambiente.SemConfiguracao();
            Assert.Equal(new[] { "1", "Arquivo de configuração não encontrado!" }, servico.BalancaConfigurada(ref configurada));
            Assert.False(configurada);

            // The port is given as a path under Ambiente.Pasta, while the simulated scale is still
            // opened by the name COM1.
            Ambiente.Configurar(2, Path.Combine(Ambiente.Pasta, "COM1"));
            Assert.Equal("0", servico.BalancaConfigurada(ref configurada)[0]);
            Assert.True(configurada);

            Ambiente.Com(Ambiente.Balanca("COM1", "01250"), balanca => Assert.Equal(new[] { "0", "" }, servico.ObterPeso(ref peso)));
            Assert.Equal(1.25f, peso);

            // Quantity is weight over unit weight: 1.25 / 0.25 gives 5. A unit weight of 0 gives 0
            // rather than a division result.
            servico.ObterQuantidade(0.25f, ref quantidade);
            Assert.Equal(5f, quantidade);
            servico.ObterQuantidade(0, ref quantidade);
            Assert.Equal(0f, quantidade);
        }

        [Fact]
        public void ProtocolHandler_RegistraEDesregistraOLinkTalrotec()
        {
            ProtocolHandler.Inicializar();
            using (var comando = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Classes\talrotec\shell\open\command"))
                Assert.Contains("DalreDor.exe", (string)comando.GetValue(""));

            ProtocolHandler.Desinstalar();
            // Uninstalling removes the whole talrotec key, not just the command subkey.
            Assert.Null(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Classes\talrotec"));
        }
    }
}
