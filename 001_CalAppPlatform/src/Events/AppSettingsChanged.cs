/*
 * An IMessage pairing a changed setting's name with its untyped new value.
 */
namespace CalAppPlatform.Events {
  public class AppSettingsChanged : IMessage{
		public string SettingName { get; set;}
		public object NewValue { get; set;}
  }
}
