/*
 * Holds an immutable code/label pair that Balanca's setting lists return; both values are fixed at
 * construction.
 */
namespace DalreDor.Aplicacao
{
    public class DataSource
    {
        public int Codigo { get; }
        public string Valor { get; }

        public DataSource(int codigo, string valor)
        {
            this.Codigo = codigo;
            this.Valor = valor;
        }
    }
}
