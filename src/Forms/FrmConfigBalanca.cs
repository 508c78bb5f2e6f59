/*
 * Builds the scale-settings dialog from Balanca's option lists and preselects the entries matching
 * the saved settings file when it exists, or a new Balanca otherwise. Each combo holds DataSource
 * items shown by Valor. Model, parity, stop bits and handshake are matched and stored by Codigo;
 * port, baud rate and data bits are matched and stored by Valor, with the numeric ones parsed back
 * from text. On Salvar the chosen items become a new Balanca, written through SerializadorXml to
 * the same path the constructor checked, so the next opening reads it back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalreDor.Aplicacao;
using DalreDor.Services;

namespace DalreDor.Forms
{
    /// <summary>
    /// Scale settings window: shows the saved settings, or the defaults, and saves them encrypted.
    /// </summary>
    public partial class FrmConfigBalanca : Form
    {
        public FrmConfigBalanca()
        {
            InitializeComponent();

            var balanca = File.Exists(ServicoBalanca.ObterCaminhoCompletoDoArquivo())
                ? ServicoBalanca.ObterBalancaConfigurada()
                : new Balanca();

            Preencher(cmbModelo, Balanca.ObterModelos(), d => d.Codigo == balanca.Modelo);
            Preencher(cmbPorta, Balanca.ObterPortas(), d => d.Valor == balanca.Porta);
            // BaudRate and DataBits are ints while Valor is text, so they are compared as strings:
            // 9600 matches the item whose Valor is "9600".
            Preencher(cmbBaudRate, Balanca.ObterBaudRates(), d => d.Valor == balanca.BaudRate.ToString());
            Preencher(cmbParity, Balanca.ObterParities(), d => d.Codigo == balanca.Parity);
            Preencher(cmbDataBits, Balanca.ObterDataBits(), d => d.Valor == balanca.DataBits.ToString());
            Preencher(cmbStopBits, Balanca.ObterStopBits(), d => d.Codigo == balanca.StopBits);
            Preencher(cmbHandShake, Balanca.ObterHandShakes(), d => d.Codigo == balanca.HandShake);
            numTimeOut.Value = balanca.TimeOut;
        }

        /// <summary>
        /// The items go in as objects, so SelectedItem returns the same DataSource instance that
        /// Escolha later casts back.
        /// </summary>
        private static void Preencher(ComboBox combo, List<DataSource> lista, Func<DataSource, bool> selecionado)
        {
            combo.DisplayMember = nameof(DataSource.Valor);
            combo.Items.AddRange(lista.ToArray());
            // FirstOrDefault gives null when no item matches, which leaves the combo with no
            // selection.
            combo.SelectedItem = lista.FirstOrDefault(selecionado);
        }

        private static DataSource Escolha(ComboBox combo)
        {
            return (DataSource)combo.SelectedItem;
        }

        private void BtnSalvar_Click(object sender, EventArgs e)
        {
            var balanca = new Balanca
            {
                Modelo = Escolha(cmbModelo).Codigo,
                Porta = Escolha(cmbPorta).Valor,
                BaudRate = int.Parse(Escolha(cmbBaudRate).Valor),
                Parity = Escolha(cmbParity).Codigo,
                DataBits = int.Parse(Escolha(cmbDataBits).Valor),
                StopBits = Escolha(cmbStopBits).Codigo,
                HandShake = Escolha(cmbHandShake).Codigo,
                TimeOut = (int)numTimeOut.Value
            };

            // The cast to BalancaXml gives the form that is serialised; the file is replaced by
            // the new settings.
            SerializadorXml.Serializar((BalancaXml)balanca, new FileInfo(ServicoBalanca.ObterCaminhoCompletoDoArquivo()));
            Close();
        }
    }
}
