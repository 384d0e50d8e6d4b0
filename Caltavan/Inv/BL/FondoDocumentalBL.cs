/*
 * Lists, inserts, updates and deletes FondoDocumental rows through BaseDatos, one connection per
 * call. List results come ordered by IdFondoDoc; write methods return the affected row count.
 */
using System.Data;
using Caltavan.Comun.BL.Databases;
using Caltavan.Inv.BE;

namespace Caltavan.Inv.BL
{
    public class FondoDocumentalBL
    {
        public DataTable ListarFondoDocumental()
        {
            return BaseDatos.EjecutarConsulta("select IdFondoDoc, Descripcion from FondoDocumental order by IdFondoDoc");
        }

        public int InsertarFondoDocumental(FondoDocumental objFondoDocumental)
        {
            // IdFondoDoc is not inserted, so the object's id is unused here.
            return BaseDatos.EjecutarComando("insert into FondoDocumental (Descripcion) values (@p0)",
                objFondoDocumental.Descripcion);
        }

        public int ActualizarFondoDocumental(FondoDocumental objFondoDocumental)
        {
            // Matches by IdFondoDoc; an id with no row updates nothing and returns 0.
            return BaseDatos.EjecutarComando("update FondoDocumental set Descripcion = @p0 where IdFondoDoc = @p1",
                objFondoDocumental.Descripcion, objFondoDocumental.IdFondoDoc);
        }

        public int EliminarFondoDocumental(int idFondoDoc)
        {
            return BaseDatos.EjecutarComando("delete from FondoDocumental where IdFondoDoc = @p0", idFondoDoc);
        }
    }
}
