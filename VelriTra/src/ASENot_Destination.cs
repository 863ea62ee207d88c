/*
 * Declares named collection types for notification groups, destinations, addresses, PLC
 * destinations and user destinations. Each adds only a parameterless constructor and one that
 * copies an existing sequence. Three derive from XMLAwareEventCollection and two from a plain
 * List.
 */
using System.Collections.Generic;

namespace VelriTra
{
    // Child application notification settings
    public class NotificationGroupCollection : XMLAwareEventCollection<NotificationGroup>
    {
        public NotificationGroupCollection() : base() { }
        public NotificationGroupCollection(IEnumerable<NotificationGroup> prototype) : base(prototype) { }
    }

    // Child application notification settings
    public class DestinationCollection : XMLAwareEventCollection<Destination>
    {
        public DestinationCollection() : base() { }
        public DestinationCollection(IEnumerable<Destination> prototype) : base(prototype) { }
    }

    // Child application notification settings
    public class PLCDestinationCollection : List<PLCDestination>
    {
        public PLCDestinationCollection() : base() { }
        public PLCDestinationCollection(IEnumerable<PLCDestination> prototype) : base(prototype) { }
    }

    // Child application notification settings
    public class AddressCollection : XMLAwareEventCollection<Address>
    {
        public AddressCollection() : base() { }
        public AddressCollection(IEnumerable<Address> prototype) : base(prototype) { }
    }


    // Child application notification settings
    public class UserDestinationCollection : List<UserDestination>
    {
        public UserDestinationCollection() : base() { }
        public UserDestinationCollection(IEnumerable<UserDestination> prototype) : base(prototype) { }
    }
}
