using System.Runtime.CompilerServices;

// clsBaseDatos is internal: the suite's start and its tests reach it.
[assembly: InternalsVisibleTo("Inicio")]
[assembly: InternalsVisibleTo("Pruebas")]
