/*
 * Picks the weighing implementation for a scale model. The seven Urano models numbered 2000 to
 * 2006 get UranoDLLLePeso. Every other value, including Nenhum and the models numbered 1 to 9,
 * gets ACBr.
 */
using DalreDor.Interfaces;
using DalreDor.ObjetosDeValor.Enums;
using DalreDor.Services;

namespace DalreDor.Fabricas
{
    public class GestorBalanca
    {
        public static IGerenciadorBalanca RetornaGerenciadorBalanca(ModeloBalanca modelo)
        {
            switch (modelo)
            {
                case ModeloBalanca.Urano10ou11:
                case ModeloBalanca.Urano6:
                case ModeloBalanca.Urano12ouUDCPOP:
                case ModeloBalanca.UranoUSPOP:
                case ModeloBalanca.UranoCPPOPL:
                case ModeloBalanca.UranoCPPOP1:
                case ModeloBalanca.UranoC:
                    return new UranoDLLLePeso();
                // This also catches integers cast to ModeloBalanca that match no member.
                default:
                    return new ACBr();
            }
        }
    }
}
