/*
 * Handles the application's requests: reading the weight, opening the scale configuration window,
 * returning the saved scale settings and opening the log window. Each method catches its own
 * exceptions and maps them to a response object. The result is either an ErroResposta with a user
 * message or an ErroNaoTratadoResposta carrying the exception. Failures therefore come back as a
 * RespostaBase instead of propagating.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalreDor.Aplicacao;
using DalreDor.Exceptions;
using DalreDor.Fabricas;
using DalreDor.ObjetosDeValor;
using DalreDor.ObjetosDeValor.Enums;
using DalreDor.ObjetosDeValor.Respostas;

namespace DalreDor.Services
{
    public static class MsgExec
    {
        public static RespostaBase LerPeso()
        {
            try
            {
                // This throws FileNotFoundException when the XML file is missing, and the first
                // catch turns that into a message with the path.
                var configBalanca = ServicoBalanca.ObterBalancaConfigurada();

                if (configBalanca == null)
                    return new ErroResposta("Configuração da balança não encontrada!");

                // The factory picks the scale manager for the configured model, and ObtemPeso does
                // the read, reporting zero and negative weights as LeituraBalancaException.
                var gm = GestorBalanca.RetornaGerenciadorBalanca((ModeloBalanca) configBalanca.Modelo);
                return new Resposta<float>(gm.ObtemPeso(configBalanca));
            }
            catch (FileNotFoundException ex)
            {
                return new ErroResposta("Arquivo de configuração não localizado!\n" + ex.Message);
            }
            catch (LeituraBalancaException ex)
            {
                return new ErroResposta(ex.Message);
            }
            catch (Exception ex)
            {
                // Communication failures are recognised only by this text in the exception
                // message, compared in lower case.
                if (ex.Message.ToLower().Contains("communication error"))
                    return new ErroResposta("Erro de comunicação com a balança!");
                return new ErroNaoTratadoResposta(ex);
            }
        }

        public static RespostaBase AbrirConfiguracao()
        {
            try
            {
                // An already open configuration form is looked for, so that a repeat request
                // brings it forward instead of opening another copy.
                var form = Application
                           .OpenForms
                           .OfType<Forms.FrmConfigBalanca>()
                           .FirstOrDefault();

                // Both branches do their form work inside Program.Invoke rather than directly
                // here.
                if (form == null)
                    Program.Invoke(() =>
                    {
                        var frmConfigBalanca = new Forms.FrmConfigBalanca();
                        frmConfigBalanca.Show();
                        frmConfigBalanca.Focus();
                    });
                else
                    Program.Invoke(() =>
                    {
                        form.Show();
                        form.Focus();
                    });

                return new SucessoResposta();
            }
            catch (FileNotFoundException ex)
            {
                return new ErroResposta("Arquivo de configuração não localizado!\n" + ex.Message);
            }
            catch (LeituraBalancaException ex)
            {
                return new ErroResposta(ex.Message);
            }
            catch (Exception ex)
            {
                return new ErroNaoTratadoResposta(ex);
            }
        }

        public static RespostaBase ObterConfiguracoes()
        {
            try
            {
                var configBalanca = ServicoBalanca.ObterBalancaConfigurada();

                if (configBalanca == null)
                    return new ErroResposta("Configuração da balança não encontrada!");

                // The settings are returned as loaded from the file, wrapped in Resposta<Balanca>.
                return new Resposta<Balanca>(configBalanca);
            }
            catch (FileNotFoundException ex)
            {
                return new ErroResposta("Arquivo de configuração não localizado!\n" + ex.Message);
            }
            catch (Exception ex)
            {
                return new ErroNaoTratadoResposta(ex);
            }
        }

        public static RespostaBase AbrirLog()
        {
            try
            {
                // This is the same action as the log item in the tray menu of IconeTaskbar.
                Program.Invoke(() =>
                {
                    FormLogger.Instancia.Show();
                    FormLogger.Instancia.Focus();
                });
                return new SucessoResposta();
            }
            catch (Exception ex)
            {
                return new ErroNaoTratadoResposta(ex);
            }
        }
    }
}
