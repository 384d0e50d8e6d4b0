/*
 * Lists, inserts, updates and deletes Gerencia rows through BaseDatos with positional @p
 * parameters; writes return the affected row count.
 */
using System.Data;
using Caltavan.Comun.BL.Databases;
using Caltavan.SGCPD.BE;

namespace Caltavan.SGCPD.BL
{
    public class GerenciaBL
    {
        public DataTable ListarGerencia()
        {
            return BaseDatos.EjecutarConsulta("select IdGerencia, Descripcion from Gerencia order by IdGerencia");
        }

        public int InsertarGerencia(Gerencia objGerencia)
        {
            return BaseDatos.EjecutarComando("insert into Gerencia (Descripcion) values (@p0)", objGerencia.Descripcion);
        }

        public int ActualizarGerencia(Gerencia objGerencia)
        {
            return BaseDatos.EjecutarComando("update Gerencia set Descripcion = @p0 where IdGerencia = @p1",
                objGerencia.Descripcion, objGerencia.IdGerencia);
        }

        public int EliminarGerencia(int idGerencia)
        {
            // This leaves TipoDocumento rows with the same IdGerencia untouched; TipoDocumentoBL's
            // left join would then list them with a null Gerencia.
            return BaseDatos.EjecutarComando("delete from Gerencia where IdGerencia = @p0", idGerencia);
        }
    }
}
