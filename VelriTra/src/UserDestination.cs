/*
 * Destination of type NOTIFY_USER holding a collection of addresses; both constructors set that
 * type.
 */
using System;

namespace VelriTra
{
    // Child application notification settings
    public class UserDestination : Destination
    {
        public UserDestination()
        {
            base.Type = NotificationType.NOTIFY_USER;
        }

        public UserDestination( string name, AddressCollection addresses, bool isActive ) : base( name, NotificationType.NOTIFY_USER, isActive)
        {
            _addresses = addresses;
        }

        AddressCollection _addresses = new AddressCollection();
        public AddressCollection Addresses
        {
            get { return _addresses; }
            set
            {
                // Null clears the current collection instead of being stored, but the constructor
                // assigns the field directly, so a null argument passed there is kept.
                if (value == null) _addresses.Clear();
                else
                _addresses = value;
            }
        }
    }

}
