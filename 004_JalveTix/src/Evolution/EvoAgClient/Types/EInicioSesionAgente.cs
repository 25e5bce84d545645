/*
 * Login outcome codes: zero is failure, while one and two are the two success variants.
 */
using System.Xml.Serialization;

namespace Evolution.EvoAgClient.Types
{
    public enum EInicioSesionAgente : int
    {
        EISA_FALLO = 0,
        EISA_OK = 1,
        EISA_OK_SIN_PARTICIPACIONES = 2
    }

}
