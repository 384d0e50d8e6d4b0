/*
 * Carries one TipoProceso row, its IdTipoProceso key and description.
 */
namespace Caltavan.SGCPD.BE
{
    public class TipoProceso
    {
        public int IdTipoProceso { get; set; }
        public string Descripcion { get; set; }
    }
}
