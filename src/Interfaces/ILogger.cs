/*
 * Defines an internal contract for log sinks: each entry has a level, a timestamp and text, and
 * Persistente is read-only.
 */
using DalreDor.ObjetosDeValor.Enums;
using System;

namespace DalreDor.Interfaces
{
    internal interface ILogger
    {
        bool Persistente
        {
            get;
        }

        void Write(LogNivel nivel, DateTime datahora, string conteudo);
    }
}
