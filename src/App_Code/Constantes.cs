/// <summary>
/// Supplies the fixed user messages for a successful insert, update or delete and for a failed
/// operation; each call returns the same literal text.
/// </summary>
public static class Constantes
{
    public static string TraerMensajeInsercion()
    {
        return "Registro grabado correctamente";
    }

    public static string TraerMensajeActualizacion()
    {
        return "Registro actualizado correctamente";
    }

    public static string TraerMensajeEliminacion()
    {
        return "Registro eliminado correctamente";
    }

    public static string TraerMensajeError()
    {
        return "Error en la operacion, consulte a su administrador";
    }
}
