/*
 * Fans each log entry out to a list of ILogger sinks, which the static constructor fills with one
 * FormLogger. An entry can also be appended to a daily text file and raised as a tray balloon
 * through IconeTaskbar.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DalreDor.Interfaces;
using DalreDor.ObjetosDeValor;
using DalreDor.ObjetosDeValor.Enums;

namespace DalreDor.Services
{
    public static class Log
    {
        private static List<ILogger> _loggers;

        static Log()
        {
            _loggers = new List<ILogger>();
            _loggers.Add(new FormLogger());
        }

        public static void Write(LogNivel nivel, string conteudo, bool persistir = false, bool notificar = false,
                                 bool notificarTodos = false)
        {
            // The time is taken once, so every logger receives the same timestamp.
            var datetime = DateTime.Now;
            foreach (var item in _loggers)
            {
                // The file write and the notification sit inside the loop and run once per
                // registered logger, which with the single FormLogger means once per call.
                if (persistir)
                    WriteInFile(nivel, conteudo);

                item.Write(nivel, datetime, conteudo);

                if (notificar)
                {
                    if (nivel == LogNivel.Erro)
                        IconeTaskbar.NotificarErro("Erro", conteudo);
                    else
                        IconeTaskbar.NotificarMensagem("Informação", conteudo);
                }
            }
        }

        /// <summary>
        /// Exceptions are always persisted and notified, but only their Message is recorded.
        /// </summary>
        public static void Write(Exception exception)
        {
            Write(LogNivel.Erro, exception.Message, true, true);
        }

        #region private methods

        private static void WriteInFile(LogNivel nivel, string conteudo)
        {
            var datetime = DateTime.Now;
            var logFolderName = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                "Talrotec", "DalreDor", "Logs");
            // There is one file per day, named log_dd.MM.yyyy.txt, in a Logs folder under the
            // user's Documents folder.
            var logFileName = $@"{logFolderName}/log_{datetime:dd.MM.yyyy}";

            if (!Directory.Exists(logFolderName))
                Directory.CreateDirectory(logFolderName);

            // The second argument opens the file in append mode and creates it if absent.
            using (var streamWriter = new StreamWriter(logFileName + ".txt", true))
            {
                // Each line holds the sortable timestamp, then the level left-aligned in 20
                // characters, then the text.
                streamWriter.WriteLine($@"{datetime:s} {nivel,-20} {conteudo}");
            }
        }

        #endregion
    }
}
