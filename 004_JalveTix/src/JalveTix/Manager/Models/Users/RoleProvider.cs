using System.Collections.Generic;

namespace JalveTix.Manager.Models.Users
{
    public static class RoleProvider
    {
        /// <summary>
        /// Keys compare ordinally ignoring case, so Ids differing only in case collide, and
        /// Register throws ArgumentException on a duplicate.
        /// </summary>
        private static Dictionary<string, Rol> _dictionary = new Dictionary<string, Rol>( System.StringComparer.OrdinalIgnoreCase );

        /// <summary>
        /// The built-in roles register themselves when BuiltInRol is initialised: that is done here,
        /// so that the first lookup already sees them.
        /// </summary>
        static RoleProvider()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor( typeof( BuiltInRol ).TypeHandle );
        }

        public static Rol Register( Rol rol )
        {
            _dictionary.Add( rol.Id, rol );
            return rol;
        }

        public static bool Remove( string id )
        {
            return _dictionary.Remove( id );
        }

        public static Rol Get( string id )
        {
            // Throws KeyNotFoundException for an unknown id; TryGet avoids that.
            return _dictionary[ id ];
        }

        public static IEnumerable<Rol> GetRoles()
        {
            return _dictionary.Values;
        }

        public static bool TryGet( string id, out Rol rol )
        {
            return _dictionary.TryGetValue( id, out rol );
        }
    }
}
