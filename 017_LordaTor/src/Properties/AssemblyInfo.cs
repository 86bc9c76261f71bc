using System.Runtime.CompilerServices;

// The start (Inicio) and the tests drive the part's internal classes.
[assembly: InternalsVisibleTo("Inicio")]
[assembly: InternalsVisibleTo("Pruebas")]
