/*
 * Carries one Gerencia row, whose id TipoDocumento rows refer to through IdGerencia.
 */
namespace Caltavan.SGCPD.BE
{
    public class Gerencia
    {
        public int IdGerencia { get; set; }
        public string Descripcion { get; set; }
    }
}
