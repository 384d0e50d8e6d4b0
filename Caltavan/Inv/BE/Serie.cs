/*
 * Carries one Serie row with its description and a boolean Estado flag.
 */
namespace Caltavan.Inv.BE
{
    public class Serie
    {
        public int IdSerie { get; set; }
        public string Descripcion { get; set; }
        public bool Estado { get; set; }
    }
}
