using System.Runtime.CompilerServices;

// The start (Inicio) drives the part's internal clsBaseDatos.
[assembly: InternalsVisibleTo("Inicio")]
