/*
 * Writes log entries to one window held in a static field and created once by the static
 * constructor through Program.Invoke; each Write formats the timestamp, level and text into a
 * single line.
 */
using DalreDor.Forms;
using DalreDor.Interfaces;
using DalreDor.ObjetosDeValor.Enums;
using System;

namespace DalreDor.ObjetosDeValor
{
    public class FormLogger : ILogger
    {
        static FrmLog _instancia;

        public static FrmLog Instancia => _instancia;

        static FormLogger()
        {
            Program.Invoke(() =>
            {
                _instancia = new FrmLog();
            });
        }

        public bool Persistente => false;

        public void Write(LogNivel nivel, DateTime datahora, string conteudo)
        {
            // The "s" format gives a sortable date-time stamp, and the level is left-aligned in a
            // 20-character column.
            _instancia.Write($"{datahora:s} {nivel,-20} {conteudo}");
        }
    }
}
