/*
 * Lists, inserts, updates and deletes Empresa rows through BaseDatos, each call on its own
 * connection; writes return the affected row count.
 */
using System.Data;
using Caltavan.Comun.BL.Databases;
using Caltavan.SGCPD.BE;

namespace Caltavan.SGCPD.BL
{
    public class EmpresaBL
    {
        public DataTable ListarEmpresa()
        {
            return BaseDatos.EjecutarConsulta("select IdEmpresa, Razon, Alias, Estado from Empresa order by IdEmpresa");
        }

        public int InsertarEmpresa(Empresa objEmpresa)
        {
            return BaseDatos.EjecutarComando("insert into Empresa (Razon, Alias, Estado) values (@p0, @p1, @p2)",
                objEmpresa.Razon, objEmpresa.Alias, objEmpresa.Estado);
        }

        public int ActualizarEmpresa(Empresa objEmpresa)
        {
            // Every column is overwritten, so callers must fill Razon, Alias and Estado, not just
            // the changed field; IdEmpresa goes last as @p3.
            return BaseDatos.EjecutarComando("update Empresa set Razon = @p0, Alias = @p1, Estado = @p2 where IdEmpresa = @p3",
                objEmpresa.Razon, objEmpresa.Alias, objEmpresa.Estado, objEmpresa.IdEmpresa);
        }

        public int EliminarEmpresa(int idEmpresa)
        {
            return BaseDatos.EjecutarComando("delete from Empresa where IdEmpresa = @p0", idEmpresa);
        }
    }
}
