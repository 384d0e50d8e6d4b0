/*
 * Carries one Empresa row: an id, Razon and Alias text, and a boolean Estado.
 */
namespace Caltavan.SGCPD.BE
{
    public class Empresa
    {
        public int IdEmpresa { get; set; }
        public string Razon { get; set; }
        public string Alias { get; set; }
        public bool Estado { get; set; }
    }
}
