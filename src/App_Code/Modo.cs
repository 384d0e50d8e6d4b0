//Modos del formulario de mantenimiento (cada pagina usa su propio juego de nombres)
public enum Modo
{
    Lectura, Nuevo, Edicion, Listar, Editar, Buscar, Modificar, ModoLectura, ModoInsercion, ModoEditar
}
