/*
 * Adds nothing to Exception beyond constructors with and without a message.
 */
using System;

namespace DalreDor.Exceptions
{
    public class LeituraBalancaException : Exception
    {
        public LeituraBalancaException() { }

        public LeituraBalancaException(string message) : base(message) { }

    }
}
