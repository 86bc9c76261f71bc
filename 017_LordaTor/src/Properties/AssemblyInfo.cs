using System.Runtime.CompilerServices;

// The start (Inicio) drives the part's internal classes.
[assembly: InternalsVisibleTo("Inicio")]
