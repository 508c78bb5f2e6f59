using DalreDor.Aplicacao;

namespace DalreDor.Interfaces
{
    /// <summary>
    /// Implemented by UranoDLLLePeso and ACBr, chosen per model by GestorBalanca.
    /// </summary>
    public interface IGerenciadorBalanca
    {
        //Pega o Peso da Balanca
        float ObtemPeso(Balanca balanca);
    }
}
