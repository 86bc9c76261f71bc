using System.Runtime.CompilerServices;

// Inicio's Busqueda command names the database the picker lists (PSHotel.ultimaRuta).
[assembly: InternalsVisibleTo("Inicio")]
