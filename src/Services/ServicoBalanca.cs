/*
 * Offers scale operations through IServicoBalanca as string-array results, where element 0 is the
 * numeric RetornoServico code and element 1 is a message. Settings are read from
 * ConfiguracaoBalanca.xml under the user's Documents folder. The weight read by ObterPeso is kept
 * in a static field so that a later ObterQuantidade can divide it by a unit value, which means
 * ObterPeso must run first.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DalreDor.Aplicacao;
using DalreDor.Exceptions;
using DalreDor.Fabricas;
using DalreDor.Interfaces;
using DalreDor.ObjetosDeValor.Enums;

namespace DalreDor.Services
{
    public class ServicoBalanca : IServicoBalanca
    {
        /// <summary>
        /// This holds the last successful weight and is shared by all instances. It stays 0 until
        /// ObterPeso succeeds and keeps its old value when a later read throws.
        /// </summary>
        private static float _valorTotal;

        #region private methods

        private static string[] ObterRetorno(RetornoServico codigo, string mensagem)
        {
            return new[]
            {
                ((int) codigo).ToString(),
                mensagem
            };
        }

        private static string[] ObterOkRetorno()
        {
            return ObterRetorno(RetornoServico.Ok, string.Empty);
        }

        private static string[] ObterErroRetorno(string mensagem)
        {
            return ObterRetorno(RetornoServico.Erro, mensagem);
        }

        /// <summary>
        /// Exceptions are swallowed because SetCompatibleTextRenderingDefault throws once any
        /// window has been created.
        /// </summary>
        private static void HabilitarTema()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }
            catch
            {
            }
        }

        internal static Balanca ObterBalancaConfigurada()
        {
            var caminhoCompletoDoArquivo = ObterCaminhoCompletoDoArquivo();

            if (!File.Exists(caminhoCompletoDoArquivo))
                throw new FileNotFoundException("Arquivo '" + caminhoCompletoDoArquivo + "' NÃO encontrado!");

            // The file is deserialized as BalancaXml and returned as a Balanca.
            return SerializadorXml.Desserializar<BalancaXml>(new FileInfo(caminhoCompletoDoArquivo));
        }

        internal static string ObterCaminhoCompletoDoArquivo()
        {
            return Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                "Talrotec", "DalreDor", "ConfiguracaoBalanca.xml");
        }

        #endregion

        #region public methods

        /// <summary>
        /// Any failure returns Erro with the exception message, including a missing file, an
        /// unstable reading and a zero reading.
        /// </summary>
        public string[] ObterPeso(ref float peso)
        {
            try
            {
                var configBalanca = ObterBalancaConfigurada();

                var gm = GestorBalanca.RetornaGerenciadorBalanca((ModeloBalanca) configBalanca.Modelo);
                peso = _valorTotal = gm.ObtemPeso(configBalanca);

                return ObterOkRetorno();
            }
            catch (Exception ex)
            {
                return ObterErroRetorno(ex.Message);
            }
        }

        public string[] BalancaConfigurada(ref bool configurada)
        {
            try
            {
                var caminhoCompletoDoArquivo = ObterCaminhoCompletoDoArquivo();

                // A missing file is not an error here: configurada becomes false and the result
                // code is OkComMensagem.
                if (!File.Exists(caminhoCompletoDoArquivo))
                {
                    configurada = false;
                    return ObterRetorno(RetornoServico.OkComMensagem, "Arquivo de configuração não encontrado!");
                }

                var configBalanca = (Balanca) SerializadorXml.Desserializar<BalancaXml>(new FileInfo(caminhoCompletoDoArquivo));
                // An existing file still counts as unconfigured when its model is Nenhum.
                configurada = configBalanca.Modelo != (int) ModeloBalanca.Nenhum;

                return ObterOkRetorno();
            }
            catch (Exception ex)
            {
                return ObterErroRetorno(ex.Message);
            }
        }

        public string[] ObterQuantidade(float valorUnitario, ref float quantidade)
        {
            try
            {
                // For example, after a reading of 1.5 with valorUnitario 0.3, quantidade is 5. A
                // zero or negative unit value gives 0 instead of dividing, and the result is
                // rounded to four decimals.
                quantidade = (float) Math.Round(valorUnitario > 0 ? _valorTotal / valorUnitario : 0, 4);
                return ObterOkRetorno();
            }
            catch (Exception ex)
            {
                return ObterErroRetorno(ex.Message);
            }
        }

        #endregion
    }
}
