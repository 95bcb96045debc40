using System.Linq;

namespace CalAppPlatform
{
    /// <summary>
    /// Describes one device control's range in normalized units, with Min, Default, Max, StepSize
    /// and StepNative.
    /// </summary>
    public interface IAutomatiableControlDescription {
        /// <summary>
        /// Minimum normalized value from manufacturer for control
        /// </summary>
        double Min { get; }
        /// <summary>
        /// Default valid normalized value from manufacturer for control
        /// </summary>
        double Default { get; }
        /// <summary>
        /// Maximum normalized value from manufacturer for control
        /// </summary>
        double Max { get; }
        /// <summary>
        /// Incremental valid normalized value to be passed to the device controls
        /// </summary>
        double StepSize { get; }

        /// <summary>
        /// Incremental normalized value from manufacturer for control
        /// </summary>
        double StepNative { get; }

        /// <summary>
        /// Interpolated step size between the native control {0 - stepSize} &amp;&amp; {default - stepSize}
        /// </summary>
        double LinearScalar { get; }
    }
}
