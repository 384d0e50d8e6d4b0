/*
 * Reads and writes two separate lookup tables, TipoDocumento and TipoDocumento2, each with a list,
 * insert, update and delete method. Each call goes straight to BaseDatos, which opens its own
 * connection, binds the trailing arguments in order as @p0, @p1 and so on, and closes the
 * connection afterward, so no state is kept between calls. The write methods return the affected
 * row count, so 0 means no row matched the id.
 */
using System.Data;
using Caltavan.Comun.BE;
using Caltavan.Comun.BL.Databases;

namespace Caltavan.Comun.BL
{
    public class TipoDocumentoBL
    {
        //Tipos de documento de prestamos, con la gerencia a la que pertenecen (-1: Todas)
        public DataTable ListarTipoDocumento()
        {
            // The left join keeps types whose IdGerencia matches no Gerencia row; for -1 the case
            // gives 'Todas', and any other unmatched id gets a null Gerencia.
            return BaseDatos.EjecutarConsulta("select t.IdTipoDocumento, t.Descripcion, t.IdGerencia, " +
                "case when t.IdGerencia = -1 then 'Todas' else g.Descripcion end as Gerencia " +
                "from TipoDocumento t left join Gerencia g on g.IdGerencia = t.IdGerencia order by t.IdTipoDocumento");
        }

        public int InsertarTipoDocumento(TipoDocumento objTipoDocumento)
        {
            // The id is left out of the insert, so the object's IdTipoDocumento is not used here.
            return BaseDatos.EjecutarComando("insert into TipoDocumento (Descripcion, IdGerencia) values (@p0, @p1)",
                objTipoDocumento.Descripcion, objTipoDocumento.IdGerencia);
        }

        public int ActualizarTipoDocumento(TipoDocumento objTipoDocumento)
        {
            return BaseDatos.EjecutarComando("update TipoDocumento set Descripcion = @p0, IdGerencia = @p1 where IdTipoDocumento = @p2",
                objTipoDocumento.Descripcion, objTipoDocumento.IdGerencia, objTipoDocumento.IdTipoDocumento);
        }

        public int EliminarTipoDocumento(int idTipoDocumento)
        {
            return BaseDatos.EjecutarComando("delete from TipoDocumento where IdTipoDocumento = @p0", idTipoDocumento);
        }

        //Tipos de documento de catalogacion
        public DataTable ListarTipoDocumento2()
        {
            return BaseDatos.EjecutarConsulta("select IdTipoDocumento, Descripcion from TipoDocumento2 order by IdTipoDocumento");
        }

        /// <summary>
        /// Reuses the TipoDocumento entity, but only Descripcion (and IdTipoDocumento on update)
        /// reach TipoDocumento2; IdGerencia is ignored.
        /// </summary>
        public int InsertarTipoDocumento2(TipoDocumento objTipoDocumento)
        {
            return BaseDatos.EjecutarComando("insert into TipoDocumento2 (Descripcion) values (@p0)", objTipoDocumento.Descripcion);
        }

        public int ActualizarTipoDocumento2(TipoDocumento objTipoDocumento)
        {
            return BaseDatos.EjecutarComando("update TipoDocumento2 set Descripcion = @p0 where IdTipoDocumento = @p1",
                objTipoDocumento.Descripcion, objTipoDocumento.IdTipoDocumento);
        }

        public int EliminarTipoDocumento2(int idTipoDocumento)
        {
            return BaseDatos.EjecutarComando("delete from TipoDocumento2 where IdTipoDocumento = @p0", idTipoDocumento);
        }
    }
}
