/*
 * Carries one FondoDocumental row: its id and description, as used by FondoDocumentalBL.
 */
namespace Caltavan.Inv.BE
{
    public class FondoDocumental
    {
        public int IdFondoDoc { get; set; }
        public string Descripcion { get; set; }
    }
}
