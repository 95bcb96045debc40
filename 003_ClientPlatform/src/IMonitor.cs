namespace ClientPlatform
{
	/// <summary>
	/// The monitor that owns a profile.
	/// </summary>
	public interface IMonitor
	{
	}

	/// <summary>
	/// Description of a monitor's VCP codes.
	/// </summary>
	public class VCP_Props
	{
	}
}
