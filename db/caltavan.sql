-- Esquema de la base de datos caltavan (PostgreSQL)

create table UsuarioAcceso (
    Usuario varchar(50) not null,
    Pagina varchar(100) not null,
    primary key (Usuario, Pagina)
);

insert into UsuarioAcceso (Usuario, Pagina) values
    ('admin', 'Gerencias_Form.aspx'),
    ('admin', 'TipoDocumento_Form.aspx'),
    ('admin', 'TipoProceso_Form.aspx'),
    ('admin', 'Empresas_Form.aspx'),
    ('admin', 'Carteras_Form.aspx'),
    ('admin', 'Secciones_Form.aspx'),
    ('admin', 'SubSecciones_Form.aspx'),
    ('admin', 'Temas_Form.aspx'),
    ('admin', 'Series_Form.aspx'),
    ('admin', 'SubSeries_Form.aspx'),
    ('admin', 'FondoDoc_Form.aspx');

create table Gerencia (
    IdGerencia serial primary key,
    Descripcion varchar(100) not null
);

create table TipoProceso (
    IdTipoProceso serial primary key,
    Descripcion varchar(100) not null
);

create table Empresa (
    IdEmpresa serial primary key,
    Razon varchar(200) not null,
    Alias varchar(100) not null,
    Estado boolean not null
);

create table Parametros (
    Id serial primary key,
    Descripcion varchar(200) not null,
    Valor varchar(100) not null,
    Grupo varchar(50) not null
);

-- IdGerencia -1 es "Todas": sin clave foranea a Gerencia
create table TipoDocumento (
    IdTipoDocumento serial primary key,
    Descripcion varchar(100) not null,
    IdGerencia integer not null
);

create table TipoDocumento2 (
    IdTipoDocumento serial primary key,
    Descripcion varchar(100) not null
);

create table Temas (
    IdTema serial primary key,
    Descripcion varchar(100) not null
);

create table Seccion (
    IdSeccion serial primary key,
    Descripcion varchar(100) not null
);

create table SubSeccion (
    IdSubSeccion serial primary key,
    Descripcion varchar(100) not null,
    IdSeccion integer not null references Seccion (IdSeccion)
);

create table Serie (
    IdSerie serial primary key,
    Descripcion varchar(100) not null,
    Estado boolean not null
);

create table SubSerie (
    IdSubSerie serial primary key,
    Descripcion varchar(100) not null,
    IdSerie integer not null references Serie (IdSerie),
    Estado boolean not null
);

create table FondoDocumental (
    IdFondoDoc serial primary key,
    Descripcion varchar(100) not null
);
