/*
 * Gives the feature list for the Version12 hardware type, a new empty list on every call.
 */
using System.Collections.Generic;

namespace Dalrenex.Backend
{
    public static class HardwareFeaturesV12
    {
        public static List<HardwareFeatures> GetFeatures()
        {
            return new List<HardwareFeatures>();
        }
    }
}
