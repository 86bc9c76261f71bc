using System.Runtime.CompilerServices;

// The helpers are internal: the suite's start (Inicio) and its tests call them.
[assembly: InternalsVisibleTo("Inicio")]
[assembly: InternalsVisibleTo("Pruebas")]
