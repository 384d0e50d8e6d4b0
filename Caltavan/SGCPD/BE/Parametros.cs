/*
 * Carries one Parametros row: id, Descripcion, Valor text and the Grupo it belongs to.
 */
namespace Caltavan.SGCPD.BE
{
    public class Parametros
    {
        public int Id { get; set; }
        public string Descripcion { get; set; }
        public string Valor { get; set; }
        public string Grupo { get; set; }
    }
}
