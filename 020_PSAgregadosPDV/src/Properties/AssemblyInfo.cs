using System.Runtime.CompilerServices;

// The helpers are internal: the suite's start (Inicio) and 012's
// PS_ComponentesNET.ComponentesNetGeneral (LeerArchivoINI) call them.
[assembly: InternalsVisibleTo("Inicio")]
[assembly: InternalsVisibleTo("ActualizacionPaquetesModificables")]
