/*
 * Carries one SubSerie row; IdSerie links it to its parent Serie, plus an Estado flag.
 */
namespace Caltavan.Inv.BE
{
    public class SubSerie
    {
        public int IdSubSerie { get; set; }
        public string Descripcion { get; set; }
        public int IdSerie { get; set; }
        public bool Estado { get; set; }
    }
}
