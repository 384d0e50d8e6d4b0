using System.Configuration;
using System.Data;
using Npgsql;

namespace Caltavan.Comun.BL.Databases
{
    //Acceso a la base de datos de la cadena de conexion "Caltavan" del web.config.
    //Los valores se pasan a la sentencia como parametros @p0, @p1, ...
    public static class BaseDatos
    {
        private static NpgsqlConnection AbrirConexion()
        {
            NpgsqlConnection objConexion = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Caltavan"].ConnectionString);
            objConexion.Open();
            return objConexion;
        }

        private static NpgsqlCommand CrearComando(NpgsqlConnection objConexion, string sql, object[] valores)
        {
            NpgsqlCommand objComando = new NpgsqlCommand(sql, objConexion);
            for (int i = 0; i < valores.Length; i++)
            {
                objComando.Parameters.AddWithValue("p" + i, valores[i]);
            }
            return objComando;
        }

        //Ejecuta una consulta y devuelve sus filas
        public static DataTable EjecutarConsulta(string sql, params object[] valores)
        {
            using (NpgsqlConnection objConexion = AbrirConexion())
            {
                DataTable dtDatos = new DataTable();
                new NpgsqlDataAdapter(CrearComando(objConexion, sql, valores)).Fill(dtDatos);
                return dtDatos;
            }
        }

        //Ejecuta una sentencia y devuelve las filas afectadas
        public static int EjecutarComando(string sql, params object[] valores)
        {
            using (NpgsqlConnection objConexion = AbrirConexion())
            {
                return CrearComando(objConexion, sql, valores).ExecuteNonQuery();
            }
        }
    }
}
