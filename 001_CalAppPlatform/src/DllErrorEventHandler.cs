/*
 * Declares the handler signature for events that carry DllErrorEventArgs with their sender.
 */
namespace CalAppPlatform {
    public delegate void DllErrorEventHandler(object sender, DllErrorEventArgs e);
}
