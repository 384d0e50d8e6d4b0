/*
 * Carries one TipoDocumento row; an IdGerencia of -1 is listed as applying to all.
 */
namespace Caltavan.Comun.BE
{
    public class TipoDocumento
    {
        public int IdTipoDocumento { get; set; }
        public string Descripcion { get; set; }
        public int IdGerencia { get; set; }
    }
}
