/*
 * Carries one Temas row, its IdTema key and description text.
 */
namespace Caltavan.SCGDE.BE
{
    public class Temas
    {
        public int IdTema { get; set; }
        public string Descripcion { get; set; }
    }
}
