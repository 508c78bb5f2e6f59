/*
 * Each service call returns a string array and passes its result back through a ref parameter.
 */
namespace DalreDor.Interfaces
{
    public interface IServicoBalanca
    {
        string[] ObterPeso(ref float peso);
        string[] BalancaConfigurada(ref bool configurada);
        string[] ObterQuantidade(float valorUnitario, ref float quantidade);
    }
}
