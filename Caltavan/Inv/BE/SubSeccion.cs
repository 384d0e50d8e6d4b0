/*
 * Carries one SubSeccion row; IdSeccion links it to its parent Seccion.
 */
namespace Caltavan.Inv.BE
{
    public class SubSeccion
    {
        public int IdSubSeccion { get; set; }
        public string Descripcion { get; set; }
        public int IdSeccion { get; set; }
    }
}
