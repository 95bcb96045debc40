/*
 * Process-wide concurrent caches keyed by string: one maps each key to a dictionary of instrument
 * commands, the other maps each key to a device capability.
 */
using Selretec.Rest.DTO;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Selretec.ContextServices
{
    public class InstrumentContext
    {
        public static readonly ConcurrentDictionary<string, Dictionary<string, InstrumentCommand>> AllCapabilityCommands = new ConcurrentDictionary<string, Dictionary<string, InstrumentCommand>>();
        public static readonly ConcurrentDictionary<string, DeviceCapability> AllDeviceCapability = new ConcurrentDictionary<string, DeviceCapability>(); 
    }
}
