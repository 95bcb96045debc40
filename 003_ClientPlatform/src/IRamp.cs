/*
 * Declares a three-channel ramp of 16-bit values that can be flattened to bytes.
 */
using System;

namespace ClientPlatform
{
    public interface IRamp
    {
        UInt16[] Red { get; }
        UInt16[] Green { get; }
        UInt16[] Blue { get; }
        Byte[] ToBytes();
    }
}
