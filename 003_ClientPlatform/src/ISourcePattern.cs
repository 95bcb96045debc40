/*
 * Declares a source pattern with its type and two command strings. It also has settable bit-depth,
 * video-level and window-size options, plus a read-only speciality flag.
 */
using System;

namespace ClientPlatform
{
    public interface ISourcePattern 
    {
        SourcePatternType PatternType { get; }
        String MetaCommand { get; }
        String Command { get; }

        bool Is8Bit { get; set; }
        bool IsVideoLevel { get; set; }
        Int32 WindowSize { get; set; }

        Boolean IsSpecialty { get; }
    }
}
