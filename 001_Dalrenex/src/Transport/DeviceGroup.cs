/*
 * Pairs a group Id with the set of its members' device indices.
 */
using System.Collections.Generic;

namespace Dalrenex.Transport
{
    public class DeviceGroup
    {
        public int Id = -1;
        public HashSet<int> DeviceIndexCollection = new HashSet<int>();
    }
}
