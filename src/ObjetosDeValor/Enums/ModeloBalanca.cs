/*
 * Lists the values stored in Balanca.Modelo. Values 1 to 9 and 2000 to 2006 form two groups, and
 * GestorBalanca sends only the second group to UranoDLLLePeso.
 */
namespace DalreDor.ObjetosDeValor.Enums
{
    public enum ModeloBalanca
    {
        //Modelos de Balanca
        Nenhum = 0,
        Filizola = 1,
        Toledo = 2,
        Toledo2180 = 3,
        Urano = 4,
        LucasTec = 5,
        Magna = 6,
        Digitron = 7,
        Magellan = 8,
        UranoPOP = 9,

        Urano10ou11 = 2000,
        Urano6 = 2001,
        Urano12ouUDCPOP = 2002,
        UranoUSPOP = 2003,
        UranoCPPOPL = 2004,
        UranoCPPOP1 = 2005,
        UranoC = 2006,
    }
}
