/*
 * Lists and edits SubSeccion rows, each tied to a Seccion through IdSeccion. Calls pass straight
 * to BaseDatos, which binds the arguments as @p0, @p1 in order and returns the affected row count
 * for writes.
 */
using System.Data;
using Caltavan.Comun.BL.Databases;
using Caltavan.Inv.BE;

namespace Caltavan.Inv.BL
{
    public class SubSeccionBL
    {
        //Subsecciones con la descripcion de su seccion
        public DataTable ListarSubSeccion()
        {
            // The inner join drops any SubSeccion whose IdSeccion has no Seccion row, so such rows
            // do not appear in the list.
            return BaseDatos.EjecutarConsulta("select s.IdSubSeccion, s.Descripcion, s.IdSeccion, p.Descripcion as Seccion " +
                "from SubSeccion s join Seccion p on p.IdSeccion = s.IdSeccion order by s.IdSubSeccion");
        }

        public int InsertarSubSeccion(SubSeccion objSubSeccion)
        {
            return BaseDatos.EjecutarComando("insert into SubSeccion (Descripcion, IdSeccion) values (@p0, @p1)",
                objSubSeccion.Descripcion, objSubSeccion.IdSeccion);
        }

        public int ActualizarSubSeccion(SubSeccion objSubSeccion)
        {
            // Changing IdSeccion here moves the row under another parent Seccion.
            return BaseDatos.EjecutarComando("update SubSeccion set Descripcion = @p0, IdSeccion = @p1 where IdSubSeccion = @p2",
                objSubSeccion.Descripcion, objSubSeccion.IdSeccion, objSubSeccion.IdSubSeccion);
        }

        public int EliminarSubSeccion(int idSubSeccion)
        {
            return BaseDatos.EjecutarComando("delete from SubSeccion where IdSubSeccion = @p0", idSubSeccion);
        }
    }
}
