/*
 * Carries one Seccion row, the parent that SubSeccion rows point to by IdSeccion.
 */
namespace Caltavan.Inv.BE
{
    public class Seccion
    {
        public int IdSeccion { get; set; }
        public string Descripcion { get; set; }
    }
}
